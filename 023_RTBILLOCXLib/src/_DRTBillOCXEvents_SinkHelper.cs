/*
 * Receives GenBill calls from the COM event source and forwards each one to a single stored
 * delegate, with the same arguments in the same order.
 */
using System.Runtime.InteropServices;
namespace RTBILLOCXLib
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DRTBillOCXEvents_SinkHelper : _DRTBillOCXEvents
	{
		/// <summary>
		/// Assigning this field replaces any earlier handler, while a multicast delegate still runs
		/// all of its targets.
		/// </summary>
		public _DRTBillOCXEvents_GenBillEventHandler m_GenBillDelegate;
		/// <summary>
		/// Starts at zero in the constructor, and nothing in this class changes it.
		/// </summary>
		public int m_dwCookie;
		public void GenBill(int idx, string caller, string called, string beginTime, string endTime, int timelen, int calltype, int in_phy_chn, int out_phy_chn)
		{
			// With no delegate set the event is dropped, so a call that arrives after the handler
			// is cleared does nothing.
			if (m_GenBillDelegate != null)
			{
				m_GenBillDelegate(idx, caller, called, beginTime, endTime, timelen, calltype, in_phy_chn, out_phy_chn);
				return;
			}
		}
		internal _DRTBillOCXEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_GenBillDelegate = null;
		}
	}
}
