/*
 * Declares the control's dispatch-only interface. Calls are bound through IDispatch by the DispId
 * numbers, so 1 to 3 must match the control's type library, whatever the declaration order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RTBILLOCXLib
{
	[ComImport]
	[Guid("AD63FB4E-735B-46BB-AF4A-B217048FB3E3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	public interface _DRTBillOCX
	{
		/// <summary>
		/// Because of PreserveSig, the int comes back as the COM call produced it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		int Connect([MarshalAs(UnmanagedType.BStr)] string pbxip);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		int Close();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		int Test();
	}
}
