/*
 * Hosts an ActiveX control in Windows Forms through AxHost, forwarding three int-returning methods
 * to it and exposing its GenBill event to managed code. AttachInterfaces stores the control's
 * interface in ocx, and each method throws InvalidActiveXStateException while ocx is still null.
 * CreateSink joins an event multicaster to the control's event interface via a connection point
 * cookie, and DetachSink disconnects it. RaiseOnGenBill hands a GenBill event, carried as a data
 * object, to subscribers.
 */
using System;

namespace AxRTBILLOCXLib
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("GenBill")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{a363e8d3-3c52-4c29-8286-b189330bc4f1}")]
    public class AxRTBillOCX : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Stays null if AttachInterfaces has not run or its cast threw, because that exception is
        /// swallowed.
        /// </summary>
        private RTBILLOCXLib._DRTBillOCX ocx;
        private AxRTBillOCXEventMulticaster eventMulticaster;
        /// <summary>
        /// Set only in CreateSink; if that failed, Disconnect in DetachSink throws and the catch
        /// absorbs it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// The CLSID string passed here matches the ClsidAttribute value, without braces.
        /// </summary>
        public AxRTBillOCX() : 
                base("a363e8d3-3c52-4c29-8286-b189330bc4f1")
        {
        }
        public event _DRTBillOCXEvents_GenBillEventHandler GenBill;
        public virtual int Connect(string pbxip)
        {
            // Guards against calling before the control's interface is attached.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Connect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.Connect(pbxip);
            return retVal;
        }
        public virtual int Close()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Close", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.Close();
            return retVal;
        }
        public virtual int Test()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Test", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.Test();
            return retVal;
        }
        protected override void CreateSink()
        {
            try
            {
                // The multicaster must exist before the cookie, which registers it on the
                // _DRTBillOCXEvents interface of ocx.
                this.eventMulticaster = new AxRTBillOCXEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(RTBILLOCXLib._DRTBillOCXEvents));
            }
            catch (System.Exception)
            {
            }
        }
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the hosted COM object, cast here to the control's dispatch
                // interface.
                this.ocx = ((RTBILLOCXLib._DRTBillOCX)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        internal void RaiseOnGenBill(object sender, _DRTBillOCXEvents_GenBillEvent e)
        {
            // With no subscribers the event is dropped silently.
            if ((this.GenBill != null))
            {
                this.GenBill(sender, e);
            }
        }
    }
    /// <summary>
    /// Holds the GenBill event arguments as public fields, one per constructor parameter.
    /// </summary>
    public class _DRTBillOCXEvents_GenBillEvent
    {
        public int idx;
        public string caller;
        public string called;
        public string beginTime;
        public string endTime;
        public int timelen;
        public int calltype;
        public int in_phy_chn;
        public int out_phy_chn;
        public _DRTBillOCXEvents_GenBillEvent(int idx, string caller, string called, string beginTime, string endTime, int timelen, int calltype, int in_phy_chn, int out_phy_chn)
        {
            this.idx = idx;
            this.caller = caller;
            this.called = called;
            this.beginTime = beginTime;
            this.endTime = endTime;
            this.timelen = timelen;
            this.calltype = calltype;
            this.in_phy_chn = in_phy_chn;
            this.out_phy_chn = out_phy_chn;
        }
    }
    /// <summary>
    /// Signature subscribers to GenBill must match.
    /// </summary>
    public delegate void _DRTBillOCXEvents_GenBillEventHandler(object sender, _DRTBillOCXEvents_GenBillEvent e);
}
