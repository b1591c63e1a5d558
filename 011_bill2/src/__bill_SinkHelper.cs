using System;
using System.Runtime.InteropServices;

namespace bill2
{

    /// <summary>
    /// COM event sink for the __bill source interface. ClassInterfaceType.None exposes only the
    /// implemented __bill methods to COM, and FHidden keeps the type out of type-library browsers.
    /// Each callback forwards to at most one delegate field; a null field means the event is
    /// silently dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __bill_SinkHelper : bill2.__bill
    {
        #region Implementation of __bill

        /* This is the actual method that will be called back by the native COM object.
         * We simply forward the call back to the user. */
        public void loginOK()
        {
            // The delegate field is read twice with no local copy, so if another thread clears it
            // between the check and the call, the call can throw NullReferenceException inside a
            // COM callback.
            if( m_loginOKDelegate != null )
                m_loginOKDelegate();
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void loginErr( [In] int a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b )
        {
            // The string is passed by ref and marshaled In/Out as a BSTR, so a value the handler
            // assigns to b is marshaled back to the native caller.
            if( m_loginErrDelegate != null )
                m_loginErrDelegate(a, ref b);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void billArrival( [In] Int16 a, [In, MarshalAs(UnmanagedType.BStr)] string b )
        {
            if( m_billArrivalDelegate != null )
                m_billArrivalDelegate(a, b);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void Error( [In] Int16 a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b )
        {
            // Like loginErr, b is In/Out, so a handler may replace the error text and the native
            // side receives the new BSTR.
            if( m_ErrorDelegate != null )
                m_ErrorDelegate(a, ref b);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void checkAccount( [In] Int16 a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In, MarshalAs(UnmanagedType.BStr)] string c, [In, MarshalAs(UnmanagedType.BStr)] string d )
        {
            if( m_checkAccountDelegate != null )
                m_checkAccountDelegate(a, b, c, d);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void callOut( [In] Int16 a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In] Int16 c, [In, MarshalAs(UnmanagedType.BStr)] string d )
        {
            if( m_callOutDelegate != null )
                m_callOutDelegate(a, b, c, d);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void changePassword( [In] Int16 a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In, MarshalAs(UnmanagedType.BStr)] string c, [In, MarshalAs(UnmanagedType.BStr)] string d )
        {
            if( m_changePasswordDelegate != null )
                m_changePasswordDelegate(a, b, c, d);
        }
        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void queryCharages( [In] Int16 a, [In, MarshalAs(UnmanagedType.BStr)] string b )
        {
            // The queryCharages spelling matches the __bill interface member and must stay, or the
            // class no longer implements that interface method.
            if( m_queryCharagesDelegate != null )
                m_queryCharagesDelegate(a, b);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void srvClsInfoArrival( [In] Int16 a, [In] Int16 b, [In, MarshalAs(UnmanagedType.BStr)] string c )
        {
            if( m_srvClsInfoArrivalDelegate != null )
                m_srvClsInfoArrivalDelegate(a, b, c);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void morningCallSetArrival( [In] Int16 a, [In] Int16 b, [In] Int16 c, [In, MarshalAs(UnmanagedType.BStr)] string d )
        {
            if( m_morningCallSetArrivalDelegate != null )
                m_morningCallSetArrivalDelegate(a, b, c, d);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void morningCallGetArrival( [In] Int16 a, [In] Int16 b, [In] Int16 c, [In, MarshalAs(UnmanagedType.BStr)] string d )
        {
            if( m_morningCallGetArrivalDelegate != null )
                m_morningCallGetArrivalDelegate(a, b, c, d);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void morningCallCancelArrival( [In] Int16 a, [In] Int16 b, [In] Int16 c )
        {
            if( m_morningCallCancelArrivalDelegate != null )
                m_morningCallCancelArrivalDelegate(a, b, c);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void otherIDTisInfoArrival( [In] Int16 a, [In] Int16 b, [In] Int16 c, [In] Int16 d, 
                                           [In] Int16 e, [In] Byte f, [In, MarshalAs(UnmanagedType.BStr)] string g, 
                                           [In, MarshalAs(UnmanagedType.BStr)] string h, [In] Int16 i )
        {
            // Here f is a Byte, while the otherIDTisInfoArrival2 variant takes f as Int16. The two
            // handler types are not interchangeable, and each signature must match its interface
            // slot exactly.
            if( m_otherIDTisInfoArrivalDelegate != null )
                m_otherIDTisInfoArrivalDelegate(a, b, c, d, e, f, g, h, i);
        }

        /* This is the actual method that will be called back by the native COM object.
            * We simply forward the call back to the user. */
        public void otherIDTisInfoArrival2 ( [In] Int16	a,
                                             [In] Int16 b, [In] Int16 c, [In] Int16 d,
                                             [In] Int16 e, [In] Int16 f, 
                                             [In, MarshalAs(UnmanagedType.BStr)] string g,
                                             [In, MarshalAs(UnmanagedType.BStr)] string h, [In] Int16 i )
        {
            // Nine arguments are forwarded in declaration order; reordering them here would hand
            // values to the wrong handler parameters without any compile error whenever the types
            // coincide.
            if( m_otherIDTisInfoArrival2Delegate != null )
                m_otherIDTisInfoArrival2Delegate(a, b, c, d, e, f, g, h, i);
        }

        #endregion

        /// <summary>
        /// Internal constructor, so instances come only from code in this assembly, which fills the
        /// public delegate fields and the cookie after construction.
        /// </summary>
        internal __bill_SinkHelper()
        {
        }

        /// <summary>
        /// Holds the connection-point cookie, which stays 0 until a connection is made. The same
        /// value is needed to disconnect this sink.
        /// </summary>
        public int			m_dwCookie							= 0;

        /// <summary>
        /// Only one delegate per event is held; whoever assigns these fields decides whether
        /// several subscribers are combined into a multicast delegate or one replaces another.
        /// </summary>
        public __bill_loginOKEventHandler				m_loginOKDelegate			= null;
        public __bill_loginErrEventHandler				m_loginErrDelegate			= null;
        public __bill_billArrivalEventHandler				m_billArrivalDelegate			= null;
        public __bill_ErrorEventHandler				m_ErrorDelegate			= null;
        public __bill_checkAccountEventHandler				m_checkAccountDelegate			= null;
        public __bill_callOutEventHandler				m_callOutDelegate			= null;
        public __bill_changePasswordEventHandler				m_changePasswordDelegate			= null;
        public __bill_queryCharagesEventHandler				m_queryCharagesDelegate			= null;
        public __bill_srvClsInfoArrivalEventHandler				m_srvClsInfoArrivalDelegate			= null;
        public __bill_morningCallSetArrivalEventHandler				m_morningCallSetArrivalDelegate			= null;
        public __bill_morningCallGetArrivalEventHandler				m_morningCallGetArrivalDelegate			= null;
        public __bill_morningCallCancelArrivalEventHandler				m_morningCallCancelArrivalDelegate			= null;
        public __bill_otherIDTisInfoArrivalEventHandler				m_otherIDTisInfoArrivalDelegate			= null;
        public __bill_otherIDTisInfoArrival2EventHandler				m_otherIDTisInfoArrival2Delegate			= null;

    }
}
