/*
 * Exposes a creatable COM control to .NET. Each method is an extern call that the runtime forwards
 * to the COM object. GenBill handlers attach through the event interface named in
 * ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RTBILLOCXLib
{
	[ComImport]
	[Guid("A363E8D3-3C52-4C29-8286-B189330BC4F1")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("RTBILLOCXLib._DRTBillOCXEvents\0\0")]
	public class RTBillOCXClass : _DRTBillOCX, RTBillOCX, _DRTBillOCXEvents_Event
	{
		/// <summary>
		/// PreserveSig hands back the COM method's int result unchanged instead of throwing on a
		/// failure code, so callers must check the returned value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern int Connect([MarshalAs(UnmanagedType.BStr)] string pbxip);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern int Close();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern int Test();
		/// <summary>
		/// The runtime supplies the subscribe and unsubscribe for GenBill as externs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_GenBill(_DRTBillOCXEvents_GenBillEventHandler eventHandler);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_GenBill(_DRTBillOCXEvents_GenBillEventHandler eventHandler);
	}
}
