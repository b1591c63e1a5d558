// Stand-in: the vendors' ActiveX billing controls ("bill" for ZTE exchanges and RTBillOCX), which are devices'
// client software that can't be had here, and Mono has no COM to host them. These plain objects take the place of
// the controls behind the AxHost wrappers (Axbill, AxRTBillOCX) so that the project's code runs: they keep the
// settings they are given and record the commands they are sent. The events the controls would raise are raised
// through the wrappers' event multicasters.
using System;
using System.Collections.Generic;
using bill2;
using RTBILLOCXLib;

namespace OcxControlStub
{
    public class BillControl : bill___v1
    {
        /// <summary>The commands sent to the control, in order, e.g. "login admin pw".</summary>
        public readonly List<string> Commands = new List<string>();

        private void Record(string name, params object[] args) { Commands.Add(name + (args.Length > 0 ? " " + string.Join(" ", args) : "")); }

        public void login(string userName, string password) { Record("login", userName, password); }
        public void getOldBills() { Record("getOldBills"); }
        public void logout() { Record("logout"); }
        public string userName { get; set; }
        public string password { get; set; }
        public string RemotePort { get; set; }
        public string RemoteHost { get; set; }
        public bool billModel { get; set; }
        public bool billWeb { get; set; }
        public string getBillFromWeb() { Record("getBillFromWeb"); return ""; }
        public void cmdCheckAccountResult(short ID, string strStatus, short srvCls) { Record("cmdCheckAccountResult", ID, strStatus, srvCls); }
        public void cmdSetMaxConnectionTime(short ID, short iMaxConnectionTime) { Record("cmdSetMaxConnectionTime", ID, iMaxConnectionTime); }
        public void cmdChangePasswordResult(short ID, string strStatus) { Record("cmdChangePasswordResult", ID, strStatus); }
        public void cmdQueryChargesResult(short ID, string strStatus, int charges) { Record("cmdQueryChargesResult", ID, strStatus, charges); }
        public void cmdSetSrvCls(short ID, short setID, short setSrvCls) { Record("cmdSetSrvCls", ID, setID, setSrvCls); }
        public void rCommand(short ID, ref Array cmdReq) { Record("rCommand", ID); }
        public void cmdGetSrvClsInfo(short ID, short srvCls) { Record("cmdGetSrvClsInfo", ID, srvCls); }
        public void cmdCancelMorningCall(short ID, short userType, short dstID) { Record("cmdCancelMorningCall", ID, userType, dstID); }
        public void cmdGetMorningCall(short ID, short userType, short dstID) { Record("cmdGetMorningCall", ID, userType, dstID); }
        public void cmdSetMorningCall(short ID, short userType, short dstID, string morningCallTime) { Record("cmdSetMorningCall", ID, userType, dstID, morningCallTime); }
        public void cmdGetOtherIDTisStatu(short ID, short userType, short dstID) { Record("cmdGetOtherIDTisStatu", ID, userType, dstID); }
        public void cmdSetNoDisturb(short ID, bool setFlag) { Record("cmdSetNoDisturb", ID, setFlag); }
        public void cmdSetUserInfo(short ID, short userType, short dstID, short dstUserType, string strInfo) { Record("cmdSetUserInfo", ID, userType, dstID, dstUserType, strInfo); }
    }

    public class RTBillControl : _DRTBillOCX
    {
        /// <summary>The exchange address it is connected to, or null.</summary>
        public string ConnectedTo;

        public int Connect(string pbxip) { ConnectedTo = pbxip; return 0; }
        public int Close() { ConnectedTo = null; return 0; }
        public int Test() { return ConnectedTo == null ? -1 : 0; }
    }
}
