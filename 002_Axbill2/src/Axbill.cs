/*
 * Wraps an ActiveX control in a Windows Forms AxHost so .NET code can set its connection and login
 * properties, call its login, logout and command methods, and subscribe to its callbacks as
 * ordinary events. AxHost drives the lifecycle. Once the native control exists, it calls
 * AttachInterfaces, which casts the control to bill2.bill___v1 and stores it in ocx. It then calls
 * CreateSink, which advises an AxbillEventMulticaster on the control's __bill connection point.
 * Every property and method goes through ocx and throws InvalidActiveXStateException while ocx is
 * still null. The internal RaiseOn methods hand each callback to the matching event, and the
 * __bill_*Event classes carry the callback arguments as public fields.
 */
using System;

namespace Axbill2
{
    /// <summary>
    /// Hosts the vendor's bill control through AxHost; calls are valid only after the control is
    /// created and AttachInterfaces has bound its bill___v1 interface.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("billArrival")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{51ff25c0-18f2-4501-9a26-414434355664}")]
    public class Axbill : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Typed reference to the hosted control, set only by AttachInterfaces. It is null before
        /// the control exists or when the cast there fails, and that null is the state every guard
        /// below checks.
        /// </summary>
        private bill2.bill___v1 ocx;
        /// <summary>
        /// Sink advised on the control's connection point. It is built with this host so it can
        /// reach the internal RaiseOn methods, and a new one is created each time CreateSink runs.
        /// </summary>
        private AxbillEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection handle from advising the sink, used by DetachSink to disconnect. It stays
        /// null if CreateSink failed before the cookie was made; Disconnect then throws in
        /// DetachSink, and that exception is swallowed.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Passes the control's class id to AxHost, which creates the native control from it. The
        /// string is the same value as in the ClsidAttribute on the class.
        /// </summary>
        public Axbill() :
                base("51ff25c0-18f2-4501-9a26-414434355664")
        {
        }

        /// <summary>
        /// Declared with plain EventHandler because RaiseOnloginOK passes System.EventArgs. Every
        /// other event carries one of the argument objects through its RaiseOn method.
        /// </summary>
        public event EventHandler loginOK;
        public event __bill_loginErrEventHandler loginErr;
        /// <summary>
        /// billArrival is the class's DefaultEvent, the event the Windows Forms designer wires up
        /// when the control is double-clicked.
        /// </summary>
        public event __bill_billArrivalEventHandler billArrival;
        public event __bill_ErrorEventHandler Error;
        public event __bill_checkAccountEventHandler checkAccount;
        public event __bill_callOutEventHandler callOut;
        public event __bill_changePasswordEventHandler changePassword;
        public event __bill_queryCharagesEventHandler queryCharages;
        public event __bill_srvClsInfoArrivalEventHandler srvClsInfoArrival;
        public event __bill_morningCallSetArrivalEventHandler morningCallSetArrival;
        public event __bill_morningCallGetArrivalEventHandler morningCallGetArrival;
        public event __bill_morningCallCancelArrivalEventHandler morningCallCancelArrival;
        public event __bill_otherIDTisInfoArrivalEventHandler otherIDTisInfoArrival;
        public event __bill_otherIDTisInfoArrival2EventHandler otherIDTisInfoArrival2;

        /// <summary>
        /// Like every member below, the getter and setter check ocx first. Touching them before the
        /// control is attached throws InvalidActiveXStateException naming the member and whether it
        /// was a get or a set, instead of a NullReferenceException.
        /// </summary>
        public virtual string RemoteHost
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoteHost", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RemoteHost;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoteHost", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RemoteHost = value;
            }
        }

        /// <summary>
        /// The port is a string here as on the control's interface. No parsing or range check
        /// happens, so any text is passed straight to the control.
        /// </summary>
        public virtual string RemotePort
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemotePort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RemotePort;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemotePort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RemotePort = value;
            }
        }

        public virtual string userName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("userName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.userName;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("userName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.userName = value;
            }
        }

        /// <summary>
        /// The password is passed through and read back as plain text from the control; this
        /// wrapper keeps no copy of its own.
        /// </summary>
        public virtual string password
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("password", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.password;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("password", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.password = value;
            }
        }

        /// <summary>
        /// A bool forwarded unchanged to the control; its effect is decided entirely inside the
        /// control.
        /// </summary>
        public virtual bool billModel
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("billModel", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.billModel;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("billModel", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.billModel = value;
            }
        }

        /// <summary>
        /// The credentials are handed to the control as arguments, independent of the userName and
        /// password properties, which this method neither reads nor sets.
        /// </summary>
        public virtual void login(string userName, string password)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("login", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.login(userName, password);
        }

        public virtual void logout()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("logout", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.logout();
        }

        /// <summary>
        /// All three ids are 16-bit shorts, matching the control's interface, so callers holding
        /// int values must cast and anything outside the short range cannot be passed.
        /// </summary>
        public virtual void cmdSetSrvCls(short iD, short setID, short setSrvCls)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("cmdSetSrvCls", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.cmdSetSrvCls(iD, setID, setSrvCls);
        }

        /// <summary>
        /// morningCallTime is passed as given. Its format is whatever the control accepts, and
        /// nothing is checked here.
        /// </summary>
        public virtual void cmdSetMorningCall(short iD, short userType, short dstID, string morningCallTime)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("cmdSetMorningCall", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.cmdSetMorningCall(iD, userType, dstID, morningCallTime);
        }

        /// <summary>
        /// Takes the same iD, userType and dstID as cmdSetMorningCall, without the time.
        /// </summary>
        public virtual void cmdCancelMorningCall(short iD, short userType, short dstID)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("cmdCancelMorningCall", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.cmdCancelMorningCall(iD, userType, dstID);
        }

        /// <summary>
        /// Connects the multicaster to the control's event connection point; a failure is swallowed,
        /// leaving the events silent.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxbillEventMulticaster(this);
                // Advising needs ocx, so this depends on AttachInterfaces having run first. If ocx
                // is null or the control has no __bill connection point, the constructor throws
                // and the catch leaves cookie unset.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(bill2.__bill));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this when the control is torn down; disconnecting stops the control from
        /// calling back into the multicaster. Any exception, including the one from a null cookie,
        /// is swallowed so teardown continues.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the native control object. If it does not implement bill___v1 the
                // cast throws, and the swallowed exception leaves ocx null, so every member then
                // throws InvalidActiveXStateException.
                this.ocx = ((bill2.bill___v1)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Internal raisers, one per event. Each skips the call when the event has no subscribers,
        /// so a callback with no handler is dropped rather than throwing, and the sender and
        /// argument object are passed through unchanged.
        /// </summary>
        internal void RaiseOnloginOK(object sender, System.EventArgs e)
        {
            if ((this.loginOK != null))
            {
                this.loginOK(sender, e);
            }
        }

        /// <summary>
        /// The loginErr argument object carries an int number, while Error below uses a short,
        /// following the two callbacks' types in __bill.
        /// </summary>
        internal void RaiseOnloginErr(object sender, __bill_loginErrEvent e)
        {
            if ((this.loginErr != null))
            {
                this.loginErr(sender, e);
            }
        }

        internal void RaiseOnbillArrival(object sender, __bill_billArrivalEvent e)
        {
            if ((this.billArrival != null))
            {
                this.billArrival(sender, e);
            }
        }

        internal void RaiseOnError(object sender, __bill_ErrorEvent e)
        {
            if ((this.Error != null))
            {
                this.Error(sender, e);
            }
        }

        internal void RaiseOncheckAccount(object sender, __bill_checkAccountEvent e)
        {
            if ((this.checkAccount != null))
            {
                this.checkAccount(sender, e);
            }
        }

        internal void RaiseOncallOut(object sender, __bill_callOutEvent e)
        {
            if ((this.callOut != null))
            {
                this.callOut(sender, e);
            }
        }

        internal void RaiseOnchangePassword(object sender, __bill_changePasswordEvent e)
        {
            if ((this.changePassword != null))
            {
                this.changePassword(sender, e);
            }
        }

        internal void RaiseOnqueryCharages(object sender, __bill_queryCharagesEvent e)
        {
            if ((this.queryCharages != null))
            {
                this.queryCharages(sender, e);
            }
        }

        internal void RaiseOnsrvClsInfoArrival(object sender, __bill_srvClsInfoArrivalEvent e)
        {
            if ((this.srvClsInfoArrival != null))
            {
                this.srvClsInfoArrival(sender, e);
            }
        }

        internal void RaiseOnmorningCallSetArrival(object sender, __bill_morningCallSetArrivalEvent e)
        {
            if ((this.morningCallSetArrival != null))
            {
                this.morningCallSetArrival(sender, e);
            }
        }

        internal void RaiseOnmorningCallGetArrival(object sender, __bill_morningCallGetArrivalEvent e)
        {
            if ((this.morningCallGetArrival != null))
            {
                this.morningCallGetArrival(sender, e);
            }
        }

        internal void RaiseOnmorningCallCancelArrival(object sender, __bill_morningCallCancelArrivalEvent e)
        {
            if ((this.morningCallCancelArrival != null))
            {
                this.morningCallCancelArrival(sender, e);
            }
        }

        internal void RaiseOnotherIDTisInfoArrival(object sender, __bill_otherIDTisInfoArrivalEvent e)
        {
            if ((this.otherIDTisInfoArrival != null))
            {
                this.otherIDTisInfoArrival(sender, e);
            }
        }

        internal void RaiseOnotherIDTisInfoArrival2(object sender, __bill_otherIDTisInfoArrival2Event e)
        {
            if ((this.otherIDTisInfoArrival2 != null))
            {
                this.otherIDTisInfoArrival2(sender, e);
            }
        }
    }

    /// <summary>
    /// Argument holder for loginErr. The constructor copies number and description in as given,
    /// into public mutable fields that handlers can read or overwrite.
    /// </summary>
    public class __bill_loginErrEvent
    {
        public int number;
        public string description;

        public __bill_loginErrEvent(int number, string description)
        {
            this.number = number;
            this.description = description;
        }
    }

    /// <summary>
    /// Holds the short and string passed with billArrival. strBillRec is kept exactly as received,
    /// with no parsing.
    /// </summary>
    public class __bill_billArrivalEvent
    {
        public short num;
        public string strBillRec;

        public __bill_billArrivalEvent(short num, string strBillRec)
        {
            this.num = num;
            this.strBillRec = strBillRec;
        }
    }

    public class __bill_ErrorEvent
    {
        public short number;
        public string description;

        public __bill_ErrorEvent(short number, string description)
        {
            this.number = number;
            this.description = description;
        }
    }

    /// <summary>
    /// checkAccount and changePassword carry the same four fields (iD, strExtNum, strAccount,
    /// strPassword) in the same order, but each event has its own argument class.
    /// </summary>
    public class __bill_checkAccountEvent
    {
        public short iD;
        public string strExtNum;
        public string strAccount;
        public string strPassword;

        public __bill_checkAccountEvent(short iD, string strExtNum, string strAccount, string strPassword)
        {
            this.iD = iD;
            this.strExtNum = strExtNum;
            this.strAccount = strAccount;
            this.strPassword = strPassword;
        }
    }

    /// <summary>
    /// trunkID sits between the two strings, in the same order as the constructor parameters and
    /// the callOut callback's arguments.
    /// </summary>
    public class __bill_callOutEvent
    {
        public short iD;
        public string strExtNum;
        public short trunkID;
        public string strCalledNum;

        public __bill_callOutEvent(short iD, string strExtNum, short trunkID, string strCalledNum)
        {
            this.iD = iD;
            this.strExtNum = strExtNum;
            this.trunkID = trunkID;
            this.strCalledNum = strCalledNum;
        }
    }

    public class __bill_changePasswordEvent
    {
        public short iD;
        public string strExtNum;
        public string strAccount;
        public string strPassword;

        public __bill_changePasswordEvent(short iD, string strExtNum, string strAccount, string strPassword)
        {
            this.iD = iD;
            this.strExtNum = strExtNum;
            this.strAccount = strAccount;
            this.strPassword = strPassword;
        }
    }

    public class __bill_queryCharagesEvent
    {
        public short iD;
        public string strExtNum;

        public __bill_queryCharagesEvent(short iD, string strExtNum)
        {
            this.iD = iD;
            this.strExtNum = strExtNum;
        }
    }

    /// <summary>
    /// Pairs the short srvCls with the srvClsName string, both for the given iD.
    /// </summary>
    public class __bill_srvClsInfoArrivalEvent
    {
        public short iD;
        public short srvCls;
        public string srvClsName;

        public __bill_srvClsInfoArrivalEvent(short iD, short srvCls, string srvClsName)
        {
            this.iD = iD;
            this.srvCls = srvCls;
            this.srvClsName = srvClsName;
        }
    }

    /// <summary>
    /// Holds the same four values, in the same order and types, that cmdSetMorningCall takes.
    /// </summary>
    public class __bill_morningCallSetArrivalEvent
    {
        public short iD;
        public short userType;
        public short dstID;
        public string morningCallTime;

        public __bill_morningCallSetArrivalEvent(short iD, short userType, short dstID, string morningCallTime)
        {
            this.iD = iD;
            this.userType = userType;
            this.dstID = dstID;
            this.morningCallTime = morningCallTime;
        }
    }
}
