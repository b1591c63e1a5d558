using System.Runtime.InteropServices;

namespace RTBILLOCXLib
{
	/// <summary>
	/// The RTBillOCX control's default interface with its events, implemented by RTBillOCXClass.
	/// </summary>
	[ComImport]
	[Guid("AD63FB4E-735B-46BB-AF4A-B217048FB3E3")]
	[CoClass(typeof(RTBillOCXClass))]
	public interface RTBillOCX : _DRTBillOCX, _DRTBillOCXEvents_Event
	{
	}

	/// <summary>
	/// The GenBill event of _DRTBillOCXEvents as the add_/remove_ pair that _DRTBillOCXEvents_EventProvider
	/// implements.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(_DRTBillOCXEvents), typeof(_DRTBillOCXEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DRTBillOCXEvents_Event
	{
		void add_GenBill(_DRTBillOCXEvents_GenBillEventHandler eventHandler);

		void remove_GenBill(_DRTBillOCXEvents_GenBillEventHandler eventHandler);
	}
}
