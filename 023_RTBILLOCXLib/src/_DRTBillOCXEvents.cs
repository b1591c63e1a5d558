/*
 * Describes the outgoing dispatch interface the control fires events on. Its one method, GenBill
 * at DispId 1, delivers each record as integers and BSTR strings. A sink must implement it to
 * receive them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RTBILLOCXLib
{
	[ComImport]
	[Guid("00CBBF8D-C467-4EF8-9869-27C0B11BC1B8")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DRTBillOCXEvents
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void GenBill(int idx, [MarshalAs(UnmanagedType.BStr)] string caller, [MarshalAs(UnmanagedType.BStr)] string called, [MarshalAs(UnmanagedType.BStr)] string beginTime, [MarshalAs(UnmanagedType.BStr)] string endTime, int timelen, int calltype, int in_phy_chn, int out_phy_chn);
	}
}
