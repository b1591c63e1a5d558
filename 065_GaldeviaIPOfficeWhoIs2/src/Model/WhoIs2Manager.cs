/*
 * Runs a scan over addresses given as text, with one WhoIs2 scanner per single address or range.
 * StartScan parses SearchCriteria, discards any earlier scanners, then creates and starts new
 * ones. It records the sum of their ActiveCount values as MaxScanRange and starts a 500 ms Windows
 * Forms timer. Each tick measures progress against that total, raises efireProgress and stops
 * everything once no scanner reports it is still scanning; hosts found by any scanner are passed
 * on through eFoundIPOCallback.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Net;

namespace Galdevia.IPOffice.WhoIs2.Model
{
    public class WhoIs2Manager
    {
        List<WhoIs2> m_lstWhoIs = new List<WhoIs2>();
        /// <summary>
        /// A Windows Forms timer, so Tick is raised through the creating thread's message loop
        /// rather than on a worker thread.
        /// </summary>
        Timer timerIPOsToCheck = new Timer();
        
        public delegate void fireProgress(object sender, ProgressEventArgs e);
        public event fireProgress efireProgress;



        String m_strSearchCriteria;
        uint m_MaxScanRange;

        public WhoIs2Manager()
        {
            this.timerIPOsToCheck.Tick += new EventHandler(this.timerIPOsToCheck_Tick);
            this.timerIPOsToCheck.Interval = 500;

        }

        /// <summary>
        /// Removing a newly built delegate works because delegates compare equal by target and
        /// method.
        /// </summary>
        void RemoveAllWhoIs()
        {
            foreach (WhoIs2 whoIs2Scan in m_lstWhoIs)
            {
                whoIs2Scan.StopScan();
                whoIs2Scan.eFoundIPO -= new WhoIs2.FoundIPO(FoundIPO);
            }
            m_lstWhoIs.Clear();
        }

        bool Scan()
        {
            bool bOk = false;
            if (!WhoIs2.ValidateSearchCriteria(m_strSearchCriteria))
            {
                return false;
            }
            try
            {
                RemoveAllWhoIs();

                String[] srchSplit = m_strSearchCriteria.Split(new Char[] { ';' });

                foreach (string sc in srchSplit)
                {
                    string[] srchSplit2 = sc.Split(new Char[] { '-' });
                    for (int i = 0; i < srchSplit2.Length; i++)
                    {
                        srchSplit2[i] = srchSplit2[i].Trim();
                    }

                    IPAddress New_Lower_IPAddress;
                    IPAddress New_Upper_IPAddress;

                    if ((srchSplit2.Length == 1) && IPAddress.TryParse(srchSplit2[0], out New_Lower_IPAddress))
                    {
                        AddWhoIs(New_Lower_IPAddress, New_Lower_IPAddress);
                    }
                    if (srchSplit2.Length == 2)
                    {
                        bool bLowerOk = IPAddress.TryParse(srchSplit2[0], out New_Lower_IPAddress);
                        bool bUpperOk = IPAddress.TryParse(srchSplit2[1], out New_Upper_IPAddress);
                        if (bLowerOk)
                        {
                            if (bUpperOk)
                            {
                                AddWhoIs(New_Lower_IPAddress, New_Upper_IPAddress);
                            }
                        }
                    }
                }
                // The total is fixed before any scanner starts, and every tick measures progress
                // against it.
                MaxScanRange = 0;
                foreach (WhoIs2 whoIs2Scan in m_lstWhoIs)
                {
                    MaxScanRange += (uint)whoIs2Scan.ActiveCount;
                }

                foreach (WhoIs2 whoIs2Scan in m_lstWhoIs)
                {
                    whoIs2Scan.Start();
                }
                if (!timerIPOsToCheck.Enabled)
                {
                    timerIPOsToCheck.Start();
                }
                bOk = true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return bOk;
        }

        void AddWhoIs(IPAddress ipLower, IPAddress ipUpper)
        {
            WhoIs2 whoIs2  = new WhoIs2();
            whoIs2.Intialise();
            whoIs2.eFoundIPO += new WhoIs2.FoundIPO(FoundIPO);
            whoIs2.Scan(ipLower, ipUpper);
            m_lstWhoIs.Add(whoIs2);
        }

        void timerIPOsToCheck_Tick(object sender, EventArgs e)
        {
            uint progress = 0;
            bool bScanning = false;

            foreach (WhoIs2 whoIs2Scan in m_lstWhoIs)
            {
                if (whoIs2Scan.IsStillScanning())
                {
                    bScanning = true;
                }
                progress += (uint)whoIs2Scan.ActiveCount;
            }
            // Example: MaxScanRange 20 with a remaining active sum of 5 gives progress 15.
            uint uiProgress = m_MaxScanRange - progress;

            if (efireProgress != null)
            {
                ProgressEventArgs parameters = new ProgressEventArgs(MaxScanRange, uiProgress);
                efireProgress(this, parameters);
            }

            // The progress event for this tick has already been raised, so listeners get a final
            // update before the timer stops.
            if (!bScanning)
            {
                StopScan();
            }
        }
    

        public bool StartScan()
        {
            return Scan();
        }

        public void StopScan()
        {
            timerIPOsToCheck.Stop();
            foreach (WhoIs2 whoIs2Scan in m_lstWhoIs)
            {
                whoIs2Scan.StopScan();
            }
        }

        public String SearchCriteria
        {
            set
            {
                m_strSearchCriteria = value;
            }
            get
            {
                return m_strSearchCriteria;
            }
        }

        public uint MaxScanRange
        {
            set
            {
                m_MaxScanRange = value;
            }
            get
            {
                return m_MaxScanRange;
            }
        }


        public delegate void FoundIPOCallback( LocatedIPOffice lipo );
        public event FoundIPOCallback eFoundIPOCallback;
        /// <summary>
        /// Forwards the found host without the sending scanner.
        /// </summary>
        void FoundIPO(object sender,LocatedIPOffice lipo )
        {
            if (eFoundIPOCallback != null)
            {
                eFoundIPOCallback(lipo);
            }
        }
    }
}
