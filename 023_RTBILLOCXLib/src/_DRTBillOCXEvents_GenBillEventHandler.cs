/*
 * Delegate type used to subscribe to GenBill. Its parameters mirror the event method, so arguments
 * pass straight through. ComVisible(false) keeps it out of COM exposure.
 */
using System.Runtime.InteropServices;

namespace RTBILLOCXLib
{
	[ComVisible(false)]
	public delegate void _DRTBillOCXEvents_GenBillEventHandler(int idx, [MarshalAs(UnmanagedType.BStr)] string caller, [MarshalAs(UnmanagedType.BStr)] string called, [MarshalAs(UnmanagedType.BStr)] string beginTime, [MarshalAs(UnmanagedType.BStr)] string endTime, int timelen, int calltype, int in_phy_chn, int out_phy_chn);
}
