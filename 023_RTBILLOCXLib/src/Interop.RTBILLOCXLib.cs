/*
 * Connects .NET handlers for the GenBill event to a COM object's connection point. The first added
 * handler triggers a lookup of the connection point by a fixed interface ID. Each added handler
 * gets its own sink helper, advised on that point, with the returned cookie stored in the helper.
 * Removing the last handler releases the connection point, so a later add looks it up again.
 */
namespace RTBILLOCXLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed class _DRTBillOCXEvents_EventProvider : _DRTBillOCXEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers currently advised, one per added handler; null until the first add and
        /// again after the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint point = null;
            // Interface ID of the event source interface whose connection point is looked up.
            Guid gUID = new Guid(new byte[] { 0x8d, 0xbf, 0xcb, 0, 0x67, 0xc4, 0xf8, 0x4e, 0x98, 0x69, 0x27, 0xc0, 0xb1, 0x1b, 0xc1, 0xb8 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref gUID, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_GenBill(_DRTBillOCXEvents_GenBillEventHandler eventHandler)
        {
            lock (this)
            {
                // Null here means either no lookup has happened yet or every handler was removed,
                // so Init runs again.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRTBillOCXEvents_SinkHelper helper = new _DRTBillOCXEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_GenBillDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        public void remove_GenBill(_DRTBillOCXEvents_GenBillEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRTBillOCXEvents_SinkHelper helper = (_DRTBillOCXEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Matches by delegate equality and stops at the first match, so a handler
                        // added twice needs two removals.
                        if ((helper.m_GenBillDelegate != null) && helper.m_GenBillDelegate.Equals(eventHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was read before RemoveAt, so 1 means the list is now
                            // empty.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public _DRTBillOCXEvents_EventProvider(object pContainer)
        {
            // This cast throws InvalidCastException when the object lacks
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
        }
    }
}
