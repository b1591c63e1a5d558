/*
 * Declares the COM event side of the bill control for .NET. __bill is the dispatch interface the
 * control calls on every sink advised on its connection point, and each callback is identified by
 * its DispId. __bill_Event expresses the same fourteen callbacks as add_ and remove_ method pairs.
 * The delegates at the end give each callback a signature with the same parameter types, so a
 * handler attached through those pairs receives exactly what the control sends.
 */
namespace bill2
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The bill control's source (event) interface: the control calls these back on each advised sink
	/// (__bill_SinkHelper, AxbillEventMulticaster). Declared from those callers; the dispatch ids follow their order.
	/// </summary>
	[Guid("CC88ABD3-220A-4069-BF1B-A9C7022BC162"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4240)]
	public interface __bill
	{
		/// <summary>
		/// The control dispatches by these DispId values, not by method name, so renumbering an
		/// entry would route that callback to a different method.
		/// </summary>
		[DispId(1)]
		void loginOK();
		[DispId(2)]
		void loginErr([In] int a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b);
		[DispId(3)]
		void billArrival([In] short a, [In, MarshalAs(UnmanagedType.BStr)] string b);
		[DispId(4)]
		void Error([In] short a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b);
		[DispId(5)]
		void checkAccount([In] short a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In, MarshalAs(UnmanagedType.BStr)] string c, [In, MarshalAs(UnmanagedType.BStr)] string d);
		[DispId(6)]
		void callOut([In] short a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In] short c, [In, MarshalAs(UnmanagedType.BStr)] string d);
		[DispId(7)]
		void changePassword([In] short a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In, MarshalAs(UnmanagedType.BStr)] string c, [In, MarshalAs(UnmanagedType.BStr)] string d);
		[DispId(8)]
		void queryCharages([In] short a, [In, MarshalAs(UnmanagedType.BStr)] string b);
		[DispId(9)]
		void srvClsInfoArrival([In] short a, [In] short b, [In, MarshalAs(UnmanagedType.BStr)] string c);
		[DispId(10)]
		void morningCallSetArrival([In] short a, [In] short b, [In] short c, [In, MarshalAs(UnmanagedType.BStr)] string d);
		[DispId(11)]
		void morningCallGetArrival([In] short a, [In] short b, [In] short c, [In, MarshalAs(UnmanagedType.BStr)] string d);
		[DispId(12)]
		void morningCallCancelArrival([In] short a, [In] short b, [In] short c);
		/// <summary>
		/// The two otherIDTisInfoArrival callbacks differ only in their sixth argument, a byte here
		/// and a short in the second; the delegates below keep the same difference.
		/// </summary>
		[DispId(13)]
		void otherIDTisInfoArrival([In] short a, [In] short b, [In] short c, [In] short d, [In] short e, [In] byte f, [In, MarshalAs(UnmanagedType.BStr)] string g, [In, MarshalAs(UnmanagedType.BStr)] string h, [In] short i);
		[DispId(14)]
		void otherIDTisInfoArrival2([In] short a, [In] short b, [In] short c, [In] short d, [In] short e, [In] short f, [In, MarshalAs(UnmanagedType.BStr)] string g, [In, MarshalAs(UnmanagedType.BStr)] string h, [In] short i);
	}

	/// <summary>
	/// The events of __bill as add_/remove_ pairs, as __bill_EventProvider implements them.
	/// </summary>
	[ComVisible(false), TypeLibType((short)16)]
	public interface __bill_Event
	{
		/// <summary>
		/// Each pair takes the delegate declared for that callback below, and the pairs follow the
		/// DispId order of __bill.
		/// </summary>
		void add_loginOK(__bill_loginOKEventHandler handler);
		void remove_loginOK(__bill_loginOKEventHandler handler);
		void add_loginErr(__bill_loginErrEventHandler handler);
		void remove_loginErr(__bill_loginErrEventHandler handler);
		void add_billArrival(__bill_billArrivalEventHandler handler);
		void remove_billArrival(__bill_billArrivalEventHandler handler);
		void add_Error(__bill_ErrorEventHandler handler);
		void remove_Error(__bill_ErrorEventHandler handler);
		void add_checkAccount(__bill_checkAccountEventHandler handler);
		void remove_checkAccount(__bill_checkAccountEventHandler handler);
		void add_callOut(__bill_callOutEventHandler handler);
		void remove_callOut(__bill_callOutEventHandler handler);
		void add_changePassword(__bill_changePasswordEventHandler handler);
		void remove_changePassword(__bill_changePasswordEventHandler handler);
		void add_queryCharages(__bill_queryCharagesEventHandler handler);
		void remove_queryCharages(__bill_queryCharagesEventHandler handler);
		void add_srvClsInfoArrival(__bill_srvClsInfoArrivalEventHandler handler);
		void remove_srvClsInfoArrival(__bill_srvClsInfoArrivalEventHandler handler);
		void add_morningCallSetArrival(__bill_morningCallSetArrivalEventHandler handler);
		void remove_morningCallSetArrival(__bill_morningCallSetArrivalEventHandler handler);
		void add_morningCallGetArrival(__bill_morningCallGetArrivalEventHandler handler);
		void remove_morningCallGetArrival(__bill_morningCallGetArrivalEventHandler handler);
		void add_morningCallCancelArrival(__bill_morningCallCancelArrivalEventHandler handler);
		void remove_morningCallCancelArrival(__bill_morningCallCancelArrivalEventHandler handler);
		void add_otherIDTisInfoArrival(__bill_otherIDTisInfoArrivalEventHandler handler);
		void remove_otherIDTisInfoArrival(__bill_otherIDTisInfoArrivalEventHandler handler);
		void add_otherIDTisInfoArrival2(__bill_otherIDTisInfoArrival2EventHandler handler);
		void remove_otherIDTisInfoArrival2(__bill_otherIDTisInfoArrival2EventHandler handler);
	}

	/// <summary>
	/// The delegates mirror the callbacks parameter for parameter. loginErr and Error keep ref
	/// string so a handler's assignment reaches the argument the control gets back.
	/// </summary>
	public delegate void __bill_loginOKEventHandler();
	public delegate void __bill_loginErrEventHandler(int a, ref string b);
	public delegate void __bill_billArrivalEventHandler(short a, string b);
	public delegate void __bill_ErrorEventHandler(short a, ref string b);
	public delegate void __bill_checkAccountEventHandler(short a, string b, string c, string d);
	public delegate void __bill_callOutEventHandler(short a, string b, short c, string d);
	public delegate void __bill_changePasswordEventHandler(short a, string b, string c, string d);
	public delegate void __bill_queryCharagesEventHandler(short a, string b);
	public delegate void __bill_srvClsInfoArrivalEventHandler(short a, short b, string c);
	public delegate void __bill_morningCallSetArrivalEventHandler(short a, short b, short c, string d);
	public delegate void __bill_morningCallGetArrivalEventHandler(short a, short b, short c, string d);
	public delegate void __bill_morningCallCancelArrivalEventHandler(short a, short b, short c);
	public delegate void __bill_otherIDTisInfoArrivalEventHandler(short a, short b, short c, short d, short e, byte f, string g, string h, short i);
	public delegate void __bill_otherIDTisInfoArrival2EventHandler(short a, short b, short c, short d, short e, short f, string g, string h, short i);
}
