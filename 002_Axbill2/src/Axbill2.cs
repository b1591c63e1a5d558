/*
 * Turns callbacks from a bill2.__bill event source into .NET events raised on an Axbill control.
 * AxbillEventMulticaster receives each callback, packs its arguments into a matching
 * event-argument object, and hands that object to the parent's RaiseOn method, with the parent
 * itself as sender. For the two callbacks whose description is passed by ref, a handler may change
 * the description on the event object, and that value is copied back to the caller once raising
 * returns. The delegates at the end give the handler signature for each event-argument type. Every
 * callback goes through parent, so the multicaster must be built with a non-null parent before any
 * callback arrives.
 */
using System;

namespace Axbill2
{
    /// <summary>
    /// Holds the arguments of a morningCallGetArrival callback as public fields, copied without
    /// checks; morningCallTime stays the raw string the callback passed and is never parsed here.
    /// </summary>
    public class __bill_morningCallGetArrivalEvent
    {
        public short iD;
        public short userType;
        public short dstID;
        public string morningCallTime;

        public __bill_morningCallGetArrivalEvent(short iD, short userType, short dstID, string morningCallTime)
        {
            this.iD = iD;
            this.userType = userType;
            this.dstID = dstID;
            this.morningCallTime = morningCallTime;
        }
    }

    /// <summary>
    /// Same identifiers as the get and set events but with no time, since a cancel callback carries
    /// only iD, userType and dstID.
    /// </summary>
    public class __bill_morningCallCancelArrivalEvent
    {
        public short iD;
        public short userType;
        public short dstID;
        public __bill_morningCallCancelArrivalEvent(short iD, short userType, short dstID)
        {
            this.iD = iD;
            this.userType = userType;
            this.dstID = dstID;
        }
    }

    /// <summary>
    /// Carries one otherIDTisInfoArrival callback as nine public fields, copied unchanged from the
    /// constructor arguments.
    /// </summary>
    public class __bill_otherIDTisInfoArrivalEvent
    {
        public short iD;
        public short userType;
        public short dstID;
        public short dstUserType;
        public short dstStatu;
        public byte srvCls;
        public string dstPhone;
        public string dstUserName;
        public short mixData;
        public __bill_otherIDTisInfoArrivalEvent(short iD, short userType, short dstID, short dstUserType,
                                                 short dstStatu,
                                                 byte srvCls, string dstPhone, string dstUserName, short mixData)
        {
            this.iD = iD;
            this.userType = userType;
            this.dstID = dstID;
            this.dstUserType = dstUserType;
            this.dstStatu = dstStatu;
            this.srvCls = srvCls;
            this.dstPhone = dstPhone;
            this.dstUserName = dstUserName;
            this.mixData = mixData;
        }
    }

    /// <summary>
    /// Field for field the same as __bill_otherIDTisInfoArrivalEvent except that srvCls is a short
    /// rather than a byte, so service-class values above 255, such as 300, fit only in this type.
    /// </summary>
    public class __bill_otherIDTisInfoArrival2Event
    {
        public short iD;
        public short userType;
        public short dstID;
        public short dstUserType;
        public short dstStatu;
        public short srvCls;
        public string dstPhone;
        public string dstUserName;
        public short mixData;
        public __bill_otherIDTisInfoArrival2Event(short iD, short userType, short dstID, short dstUserType,
                                                  short dstStatu,
                                                  short srvCls, string dstPhone, string dstUserName, short mixData)
        {
            this.iD = iD;
            this.userType = userType;
            this.dstID = dstID;
            this.dstUserType = dstUserType;
            this.dstStatu = dstStatu;
            this.srvCls = srvCls;
            this.dstPhone = dstPhone;
            this.dstUserName = dstUserName;
            this.mixData = mixData;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM callers
    /// reach this object only through the interfaces it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxbillEventMulticaster : bill2.__bill
    {

        /// <summary>
        /// Used both as the object whose RaiseOn methods fire the events and as the sender passed
        /// to them, so handlers see the control, not this multicaster.
        /// </summary>
        private Axbill parent;

        /// <summary>
        /// Stores the parent without a null check; a null parent fails only when the first callback
        /// tries to raise an event.
        /// </summary>
        public AxbillEventMulticaster(Axbill parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The login-success callback has no arguments, so a plain EventArgs is raised.
        /// </summary>
        public virtual void loginOK()
        {

            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnloginOK(parent, e);
        }

        /// <summary>
        /// The ref description makes a round trip: it goes into the event object, handlers may
        /// replace e.description, and the final value is written back. For example, if "x" comes in
        /// and a handler sets "y", the caller sees "y".
        /// </summary>
        public virtual void loginErr(int number, ref string description)
        {

            __bill_loginErrEvent e = new __bill_loginErrEvent(number, description);
            parent.RaiseOnloginErr(parent, e);
            // Runs only after RaiseOnloginErr returns, so it picks up whatever the handlers left
            // in e.description.
            description = e.description;

        }

        /// <summary>
        /// The bill record arrives as one string along with num and is passed on unparsed.
        /// </summary>
        public virtual void billArrival(short num, string strBillRec)
        {

            __bill_billArrivalEvent e = new __bill_billArrivalEvent(num, strBillRec);
            parent.RaiseOnbillArrival(parent, e);

        }

        /// <summary>
        /// Follows the same write-back pattern as loginErr, but the error number here is a short
        /// instead of an int.
        /// </summary>
        public virtual void Error(short number, ref string description)
        {


            __bill_ErrorEvent e = new __bill_ErrorEvent(number, description);
            parent.RaiseOnError(parent, e);
            description = e.description;

        }

        /// <summary>
        /// The account and password strings are passed to handlers exactly as received, with no
        /// checks or changes here.
        /// </summary>
        public virtual void checkAccount(short iD, string strExtNum, string strAccount, string strPassword)
        {


            __bill_checkAccountEvent e = new __bill_checkAccountEvent(iD, strExtNum, strAccount, strPassword);
            parent.RaiseOncheckAccount(parent, e);

        }

        public virtual void callOut(short iD, string strExtNum, short trunkID, string strCalledNum)
        {


            __bill_callOutEvent e = new __bill_callOutEvent(iD, strExtNum, trunkID, strCalledNum);
            parent.RaiseOncallOut(parent, e);

        }

        public virtual void changePassword(short iD, string strExtNum, string strAccount, string strPassword)
        {


            __bill_changePasswordEvent e = new __bill_changePasswordEvent(iD, strExtNum, strAccount, strPassword);
            parent.RaiseOnchangePassword(parent, e);

        }

        public virtual void queryCharages(short iD, string strExtNum)
        {


            __bill_queryCharagesEvent e = new __bill_queryCharagesEvent(iD, strExtNum);
            parent.RaiseOnqueryCharages(parent, e);

        }

        /// <summary>
        /// Delivers a service-class code together with its display name; no lookup or mapping
        /// happens here.
        /// </summary>
        public virtual void srvClsInfoArrival(short iD, short srvCls, string srvClsName)
        {


            __bill_srvClsInfoArrivalEvent e = new __bill_srvClsInfoArrivalEvent(iD, srvCls, srvClsName);
            parent.RaiseOnsrvClsInfoArrival(parent, e);
        }

        /// <summary>
        /// The set, get and cancel wake-up callbacks each raise their own event, so one handler
        /// does not see the others.
        /// </summary>
        public virtual void morningCallSetArrival(short iD, short userType, short dstID, string morningCallTime)
        {
            __bill_morningCallSetArrivalEvent e =
                new __bill_morningCallSetArrivalEvent(iD, userType, dstID, morningCallTime);
            parent.RaiseOnmorningCallSetArrival(parent, e);
        }

        public virtual void morningCallGetArrival(short iD, short userType, short dstID, string morningCallTime)
        {
            __bill_morningCallGetArrivalEvent e =
                new __bill_morningCallGetArrivalEvent(iD, userType, dstID, morningCallTime);
            parent.RaiseOnmorningCallGetArrival(parent, e);
        }

        public virtual void morningCallCancelArrival(short iD, short userType, short dstID)
        {
            __bill_morningCallCancelArrivalEvent e = new __bill_morningCallCancelArrivalEvent(iD, userType, dstID);
            parent.RaiseOnmorningCallCancelArrival(parent, e);
        }

        /// <summary>
        /// Takes srvCls as a byte and raises a separate event from otherIDTisInfoArrival2, so
        /// handlers must subscribe to both to receive both forms.
        /// </summary>
        public virtual void otherIDTisInfoArrival(short iD, short userType, short dstID, short dstUserType,
                                                  short dstStatu, byte srvCls, string dstPhone, string dstUserName, short mixData)
        {
            __bill_otherIDTisInfoArrivalEvent e =
                new __bill_otherIDTisInfoArrivalEvent(iD, userType, dstID, dstUserType, dstStatu, srvCls, dstPhone,
                                                      dstUserName, mixData);
            parent.RaiseOnotherIDTisInfoArrival(parent, e);
        }

        /// <summary>
        /// The wider-srvCls form of otherIDTisInfoArrival, raised through its own RaiseOn method
        /// and event type.
        /// </summary>
        public virtual void otherIDTisInfoArrival2(short iD, short userType, short dstID, short dstUserType,
                                                   short dstStatu, short srvCls, string dstPhone, string dstUserName, short mixData)
        {
            __bill_otherIDTisInfoArrival2Event e =
                new __bill_otherIDTisInfoArrival2Event(iD, userType, dstID, dstUserType, dstStatu, srvCls, dstPhone,
                                                       dstUserName, mixData);
            parent.RaiseOnotherIDTisInfoArrival2(parent, e);
        }
    }


    /// <summary>
    /// Each handler delegate pairs an object sender, which is the Axbill parent when raised through
    /// the multicaster, with one specific event-argument type.
    /// </summary>
    public delegate void __bill_ErrorEventHandler(object sender, __bill_ErrorEvent e);
    public delegate void __bill_billArrivalEventHandler(object sender, __bill_billArrivalEvent e);
    public delegate void __bill_callOutEventHandler(object sender, __bill_callOutEvent e);
    public delegate void __bill_changePasswordEventHandler(object sender, __bill_changePasswordEvent e);
    public delegate void __bill_checkAccountEventHandler(object sender, __bill_checkAccountEvent e);
    public delegate void __bill_loginErrEventHandler(object sender, __bill_loginErrEvent e);
    public delegate void __bill_morningCallCancelArrivalEventHandler(object sender, __bill_morningCallCancelArrivalEvent e);
    public delegate void __bill_morningCallGetArrivalEventHandler(object sender, __bill_morningCallGetArrivalEvent e);
    public delegate void __bill_morningCallSetArrivalEventHandler(object sender, __bill_morningCallSetArrivalEvent e);
    public delegate void __bill_otherIDTisInfoArrival2EventHandler(object sender, __bill_otherIDTisInfoArrival2Event e);
    public delegate void __bill_otherIDTisInfoArrivalEventHandler(object sender, __bill_otherIDTisInfoArrivalEvent e);
    public delegate void __bill_queryCharagesEventHandler(object sender, __bill_queryCharagesEvent e);
    public delegate void __bill_srvClsInfoArrivalEventHandler(object sender, __bill_srvClsInfoArrivalEvent e);

}
