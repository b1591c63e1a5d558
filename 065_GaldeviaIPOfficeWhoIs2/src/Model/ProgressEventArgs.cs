/*
 * Carries a progress pair for the scan progress event: the total number of addresses in the scan
 * and how many of them have been handled.
 */
using System;

namespace Galdevia.IPOffice.WhoIs2.Model
{
    public class ProgressEventArgs : System.EventArgs
    {
        uint m_iProgress;
        uint m_iMaxValue;

        /// <summary>
        /// The maximum comes first and the progress second.
        /// </summary>
        public ProgressEventArgs(uint uiMaxScanRange, uint uiProgress)
        {
            MaxValue    = uiMaxScanRange;
            Progress    = uiProgress;
        }
        
        public uint Progress
        {
            set
            {
                m_iProgress = value;

            }
            get
            {
                return m_iProgress;
            }
        }

        public uint MaxValue
        {
            set
            {
                m_iMaxValue = value;
            }
            get
            {
                return m_iMaxValue;
            }
        }
    }
}
