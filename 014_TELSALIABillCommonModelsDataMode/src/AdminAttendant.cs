/*
 * Describes the phone settings bound to one account: an int key, an int account ID, the phone
 * number and phone IP, a console login, and a set of per-operation call settings. Every member is
 * a plain property over a private field with no checks, so strings start as null and ints as 0
 * until a caller assigns them. Nothing in the class links AdminID to an Admin object; it is only
 * an int with the same name and type as Admin.AdminID, and any match is left to the code that
 * reads it.
 */
namespace TELSALIA.BillCommon.Models.DataModel
{
    /// <summary>
    /// 绑定帐号话机属性
    /// </summary>
    public class AdminAttendant
    {

        #region get set

        /// <summary>
        /// ID
        /// </summary>
        private int _id;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 帐号ID
        /// </summary>
        private int _adminID;

        /// <summary>
        /// Holds only the number, with no lookup or existence check when it is set; 0 is also what
        /// an unassigned instance reports.
        /// </summary>
        public int AdminID
        {
            get { return _adminID; }
            set { _adminID = value; }
        }

        /// <summary>
        /// 话机号
        /// </summary>
        private string _phoneNum;
        /// <summary>
        /// Kept as a string, so leading zeros or separators survive exactly as entered; nothing
        /// normalises or checks the format.
        /// </summary>
        public string PhoneNum
        {
            get { return _phoneNum; }
            set { _phoneNum = value; }
        }

        /// <summary>
        /// 话机ip
        /// </summary>
        private string _phoneIP;
        public string PhoneIP
        {
            get { return _phoneIP; }
            set { _phoneIP = value; }
        }
        /// <summary>
        /// 管控台帐号名称
        /// </summary>
        private string _phoneUserName;
        public string PhoneUserName
        {
            get { return _phoneUserName; }
            set { _phoneUserName = value; }
        }
        /// <summary>
        /// 管控台密码
        /// </summary>
        private string _phonePassword;

        public string PhonePassword
        {
            get { return _phonePassword; }
            set { _phonePassword = value; }
        }
        /// <summary>
        /// 会话模式
        /// </summary>
        private string _callMode;
        /// <summary>
        /// CallMode and the operation settings that follow, CallOut through CallDemolitions, are
        /// all free-form strings. The class fixes no set of allowed values, so any comparison
        /// against them must agree with whatever writer fills them.
        /// </summary>
        public string CallMode
        {
            get { return _callMode; }
            set { _callMode = value; }
        }

        /// <summary>
        /// 外呼
        /// </summary>
        private string _callOut;

        public string CallOut
        {
            get { return _callOut; }
            set { _callOut = value; }
        }

        /// <summary>
        /// 应答
        /// </summary>
        private string _callAnswer;

        public string CallAnswer
        {
            get { return _callAnswer; }
            set { _callAnswer = value; }
        }

        /// <summary>
        /// 转接
        /// </summary>
        private string _callTransfer;

        public string CallTransfer
        {
            get { return _callTransfer; }
            set { _callTransfer = value; }
        }

        /// <summary>
        /// 代接
        /// </summary>
        private string _callRetrieve;

        public string CallRetrieve
        {
            get { return _callRetrieve; }
            set { _callRetrieve = value; }
        }

        /// <summary>
        /// 挂断
        /// </summary>
        private string _callHangup;

        public string CallHangup
        {
            get { return _callHangup; }
            set { _callHangup = value; }
        }

        /// <summary>
        /// 会议
        /// </summary>
        private string _callConference;
        public string CallConference
        {
            get { return _callConference; }
            set { _callConference = value; }
        }

        /// <summary>
        /// 保持
        /// </summary>
        private string _callHold;
        public string CallHold
        {
            get { return _callHold; }
            set { _callHold = value; }
        }

        /// <summary>
        /// 重现
        /// </summary>
        private string _callRestore;
        public string CallRestore
        {
            get { return _callRestore; }
            set { _callRestore = value; }
        }

        /// <summary>
        /// 强插
        /// </summary>
        private string _callIntrusion;
        public string CallIntrusion
        {
            get { return _callIntrusion; }
            set { _callIntrusion = value; }
        }

        /// <summary>
        /// 强拆
        /// </summary>
        private string _callDemolitions;
        public string CallDemolitions
        {
            get { return _callDemolitions; }
            set { _callDemolitions = value; }
        }

        /// <summary>
        /// 预留文本
        /// </summary>
        private string _reservedFile;
        /// <summary>
        /// Uses the same ReservedFile name as several other models here, but each class stores its
        /// own string and nothing ties their contents together.
        /// </summary>
        public string ReservedFile
        {
            get { return _reservedFile; }
            set { _reservedFile = value; }
        }
        #endregion


    }
}
