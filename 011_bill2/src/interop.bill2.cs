/*
 * Declares two COM interfaces with identical members but distinct GUIDs, so managed code can cast
 * a COM object to whichever interface ID it answers and call login, bill retrieval and the
 * cmd-prefixed operations. No method body exists: the runtime builds each call, marshals strings
 * as BSTR and bool as VARIANT_BOOL, and passes short as a 16-bit integer. With no InterfaceType
 * attribute, each interface is treated as dual. Member order therefore fixes the vtable slots, and
 * the DispId values fix late-bound dispatch; both must stay in step with the COM object.
 */
namespace bill2
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// ComImport with this Guid makes a cast of a COM object to this type issue QueryInterface for
	/// exactly this ID, and the cast throws InvalidCastException if the object does not answer it.
	/// TypeLibType 16 sets the hidden type-library flag.
	/// </summary>
	[Guid("3E112B6D-5E05-4048-8751-9C5B8221DD56"), ComImport, TypeLibType((short)16)]
	public interface bill___v0
	{
		/// <summary>
		/// Members must keep this order, because inserting, removing or moving one shifts the
		/// vtable slot of every later member and sends calls to the wrong COM method.
		/// </summary>
		[DispId(1610809349)]
		void login([In, MarshalAs(UnmanagedType.BStr)] string userName, [In, MarshalAs(UnmanagedType.BStr)] string password);
		[DispId(1610809351)]
		void getOldBills();
		[DispId(1610809352)]
		void logout();
		
		/// <summary>
		/// Getter and setter share one DispId because a COM property's get and put use a single
		/// dispatch ID and are told apart by the invoke kind.
		/// </summary>
		[DispId(1745027076)]
		string userName
		{
			[return:MarshalAs(UnmanagedType.BStr)]
			[DispId(1745027076)]
			get;
			[DispId(1745027076)]
			set;
		}
		
		[DispId(1745027075)]
		string password
		{
			[return:MarshalAs(UnmanagedType.BStr)]
			[DispId(1745027075)]
			get;
			[DispId(1745027075)]
			set;
		}
		
		[DispId(1745027074)]
		string RemotePort
		{
			[return:MarshalAs(UnmanagedType.BStr)]
			[DispId(1745027074)]
			get;
			[DispId(1745027074)]
			set;
		}
		
		[DispId(1745027073)]
		string RemoteHost
		{
			[return:MarshalAs(UnmanagedType.BStr)]
			[DispId(1745027073)]
			get;
			[DispId(1745027073)]
			set;
		}
		
		/// <summary>
		/// In COM interop, bool marshals by default as VARIANT_BOOL, so unlike the string members
		/// it needs no MarshalAs.
		/// </summary>
		[DispId(1745027072)]
		bool billModel
		{
			[DispId(1745027072)]
			get;
			[DispId(1745027072)]
			set;
		}
		
		[DispId(1745027081)]
		bool billWeb
		{
			[DispId(1745027081)]
			get;
			[DispId(1745027081)]
			set;
		}
		
		/// <summary>
		/// The marshaler turns the returned BSTR into a managed string and frees the BSTR.
		/// </summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		[DispId(1610809365)]
		string getBillFromWeb();
		[DispId(1610809378)]
		void cmdCheckAccountResult([In] short ID, [In, MarshalAs(UnmanagedType.BStr)] string strStatus, [In] short srvCls);
		[DispId(1610809379)]
		void cmdSetMaxConnectionTime([In] short ID, [In] short iMaxConnectionTime);
		[DispId(1610809392)]
		void cmdChangePasswordResult([In] short ID, [In, MarshalAs(UnmanagedType.BStr)] string strStatus);
		[DispId(1610809393)]
		void cmdQueryChargesResult([In] short ID, [In, MarshalAs(UnmanagedType.BStr)] string strStatus, [In] int charges);
		[DispId(1610809407)]
		void cmdSetSrvCls([In] short ID, [In] short setID, [In] short setSrvCls);
		/// <summary>
		/// ref with In and Out sends the array to the COM side and copies back whatever the callee
		/// leaves in cmdReq, so the caller's variable may hold a different array after the call.
		/// </summary>
		[DispId(1610809408)]
		void rCommand([In] short ID, [In, Out] ref Array cmdReq);
		[DispId(1610809409)]
		void cmdGetSrvClsInfo([In] short ID, [In] short srvCls);
		[DispId(1610809410)]
		void cmdCancelMorningCall([In] short ID, [In] short userType, [In] short dstID);
		[DispId(1610809411)]
		void cmdGetMorningCall([In] short ID, [In] short userType, [In] short dstID);
		[DispId(1610809412)]
		void cmdSetMorningCall([In] short ID, [In] short userType, [In] short dstID, [In, MarshalAs(UnmanagedType.BStr)] string morningCallTime);
		[DispId(1610809413)]
		void cmdGetOtherIDTisStatu([In] short ID, [In] short userType, [In] short dstID);
		[DispId(1610809427)]
		void cmdSetNoDisturb([In] short ID, [In] bool setFlag);
		[DispId(1610809441)]
		void cmdSetUserInfo([In] short ID, [In] short userType, [In] short dstID, [In] short dstUserType, [In, MarshalAs(UnmanagedType.BStr)] string strInfo);
	}
	
	/// <summary>
	/// Same members, order and DispIds as bill___v0 under its own GUID. The two types are unrelated
	/// in .NET, so a reference typed as one cannot be used as the other.
	/// </summary>
	[Guid("51FF25C0-18F2-4501-9A26-414434355664"), ComImport, TypeLibType((short)16)]
	public interface bill___v1
	{
		[DispId(1610809349)]
		void login([In, MarshalAs(UnmanagedType.BStr)] string userName, [In, MarshalAs(UnmanagedType.BStr)] string password);
		[DispId(1610809351)]
		void getOldBills();
		[DispId(1610809352)]
		void logout();
		
		[DispId(1745027076)]
		string userName
		{
			[return:MarshalAs(UnmanagedType.BStr)]
			[DispId(1745027076)]
			get;
			[DispId(1745027076)]
			set;
		}
		
		[DispId(1745027075)]
		string password
		{
			[return:MarshalAs(UnmanagedType.BStr)]
			[DispId(1745027075)]
			get;
			[DispId(1745027075)]
			set;
		}
		
		[DispId(1745027074)]
		string RemotePort
		{
			[return:MarshalAs(UnmanagedType.BStr)]
			[DispId(1745027074)]
			get;
			[DispId(1745027074)]
			set;
		}
		
		[DispId(1745027073)]
		string RemoteHost
		{
			[return:MarshalAs(UnmanagedType.BStr)]
			[DispId(1745027073)]
			get;
			[DispId(1745027073)]
			set;
		}
		
		[DispId(1745027072)]
		bool billModel
		{
			[DispId(1745027072)]
			get;
			[DispId(1745027072)]
			set;
		}
		
		[DispId(1745027081)]
		bool billWeb
		{
			[DispId(1745027081)]
			get;
			[DispId(1745027081)]
			set;
		}
		
		[return:MarshalAs(UnmanagedType.BStr)]
		[DispId(1610809365)]
		string getBillFromWeb();
		[DispId(1610809378)]
		void cmdCheckAccountResult([In] short ID, [In, MarshalAs(UnmanagedType.BStr)] string strStatus, [In] short srvCls);
		[DispId(1610809379)]
		void cmdSetMaxConnectionTime([In] short ID, [In] short iMaxConnectionTime);
		[DispId(1610809392)]
		void cmdChangePasswordResult([In] short ID, [In, MarshalAs(UnmanagedType.BStr)] string strStatus);
		[DispId(1610809393)]
		void cmdQueryChargesResult([In] short ID, [In, MarshalAs(UnmanagedType.BStr)] string strStatus, [In] int charges);
		[DispId(1610809407)]
		void cmdSetSrvCls([In] short ID, [In] short setID, [In] short setSrvCls);
		[DispId(1610809408)]
		void rCommand([In] short ID, [In, Out] ref Array cmdReq);
		[DispId(1610809409)]
		void cmdGetSrvClsInfo([In] short ID, [In] short srvCls);
		[DispId(1610809410)]
		void cmdCancelMorningCall([In] short ID, [In] short userType, [In] short dstID);
		[DispId(1610809411)]
		void cmdGetMorningCall([In] short ID, [In] short userType, [In] short dstID);
		[DispId(1610809412)]
		void cmdSetMorningCall([In] short ID, [In] short userType, [In] short dstID, [In, MarshalAs(UnmanagedType.BStr)] string morningCallTime);
		[DispId(1610809413)]
		void cmdGetOtherIDTisStatu([In] short ID, [In] short userType, [In] short dstID);
		[DispId(1610809427)]
		void cmdSetNoDisturb([In] short ID, [In] bool setFlag);
		/// <summary>
		/// This is the last declared slot, so a member added here must follow it and must exist at
		/// that position in the COM object's interface.
		/// </summary>
		[DispId(1610809441)]
		void cmdSetUserInfo([In] short ID, [In] short userType, [In] short dstID, [In] short dstUserType, [In, MarshalAs(UnmanagedType.BStr)] string strInfo);
	}
}
