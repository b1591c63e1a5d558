/*
 * Forwards COM GenBill events into .NET: each call is copied into a _DRTBillOCXEvents_GenBillEvent
 * object and handed to the owning AxRTBillOCX, which raises its own event.
 */
namespace AxRTBILLOCXLib {
    
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxRTBillOCXEventMulticaster : RTBILLOCXLib._DRTBillOCXEvents {
        
        private AxRTBillOCX parent;
        
        public AxRTBillOCXEventMulticaster(AxRTBillOCX parent) {
            this.parent = parent;
        }
        
        public virtual void GenBill(int idx, string caller, string called, string beginTime, string endTime, int timelen, int calltype, int in_phy_chn, int out_phy_chn) {
            _DRTBillOCXEvents_GenBillEvent e = new _DRTBillOCXEvents_GenBillEvent(idx, caller, called, beginTime, endTime, timelen, calltype, in_phy_chn, out_phy_chn);
            // The wrapper, not this multicaster, is passed as the first argument.
            parent.RaiseOnGenBill(parent, e);
        }
    }
}
