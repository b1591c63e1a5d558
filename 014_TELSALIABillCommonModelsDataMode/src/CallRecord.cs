/*
 * Holds one call record. It covers who placed or received the call (department, employee,
 * extension), when and for how long, the trunk, direction, number, area and traffic type, and the
 * charge. It also holds review notes, aggregate count, duration and charge fields, branch and PBX
 * labels, downgrade details, recalculation flags and an optional Employee reference. It is marked
 * [Serializable], so formatters that honour that attribute write every instance field, including
 * the private ones. Every property is a plain pass-through with no validation; unset strings and
 * the Employee reference are null, numbers 0, CallDate DateTime.MinValue and bools false.
 */
using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    /// <summary>
    /// Under [Serializable], binary serialization stores fields by their private names, so renaming
    /// a field such as _charge_1 breaks reading data written under the old name.
    /// </summary>
    [Serializable]
    public class CallRecord
    {
        #region 实体字段

        /// <summary>
        /// 记录ID
        /// </summary>
        private int _callrecordid;

        public int CallRecordID
        {
            get { return _callrecordid; }
            set { _callrecordid = value; }
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        private int _departmentid;

        public int DepartmentID
        {
            get { return _departmentid; }
            set { _departmentid = value; }
        }

        /// <summary>
        /// 员工ID
        /// </summary>
        private int _employeeid;

        public int EmployeeID
        {
            get { return _employeeid; }
            set { _employeeid = value; }
        }

        /// <summary>
        /// 分机号码
        /// </summary>
        private string _extensionnum;

        public string ExtensionNum
        {
            get { return _extensionnum; }
            set { _extensionnum = value; }
        }

        /// <summary>
        /// 员工姓名
        /// </summary>
        private string _employeename;

        public string EmployeeName
        {
            get { return _employeename; }
            set { _employeename = value; }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        private string _departmentname;

        public string DepartmentName
        {
            get { return _departmentname; }
            set { _departmentname = value; }
        }

        /// <summary>
        /// 通话日期
        /// </summary>
        private DateTime _calldate;

        /// <summary>
        /// CallDate is a DateTime while StartTime and EndTime are text, so a caller that needs a
        /// full timestamp must combine the date and the times itself.
        /// </summary>
        public DateTime CallDate
        {
            get { return _calldate; }
            set { _calldate = value; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        private string _starttime;

        /// <summary>
        /// StartTime, EndTime and CallDuration are strings, unlike the int Duration below. They
        /// keep whatever text format the writer used and need parsing before any arithmetic.
        /// </summary>
        public string StartTime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private string _endtime;

        public string EndTime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        /// <summary>
        /// 持续时间
        /// </summary>
        private string _callduration;

        public string CallDuration
        {
            get { return _callduration; }
            set { _callduration = value; }
        }

        /// <summary>
        /// 中继号码
        /// </summary>
        private string _trunknum;

        public string TrunkNum
        {
            get { return _trunknum; }
            set { _trunknum = value; }
        }

        /// <summary>
        /// 呼叫方向
        /// </summary>
        private string _calldirection;

        /// <summary>
        /// CallDirection is a string here but an int in Callnumdayrecord, so copying between the
        /// two requires a conversion.
        /// </summary>
        public string CallDirection
        {
            get { return _calldirection; }
            set { _calldirection = value; }
        }

        /// <summary>
        /// 用户号码
        /// </summary>
        private string _callnumber;

        public string CallNumber
        {
            get { return _callnumber; }
            set { _callnumber = value; }
        }

        /// <summary>
        /// 呼叫类型
        /// </summary>
        private string _calltype;

        public string CallType
        {
            get { return _calltype; }
            set { _calltype = value; }
        }

        /// <summary>
        /// 区号
        /// </summary>
        private string _area;

        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>
        /// 区名称
        /// </summary>
        private string _areaname;

        public string AreaName
        {
            get { return _areaname; }
            set { _areaname = value; }
        }

        /// <summary>
        /// 话务类型
        /// </summary>
        private string _telephonetraffictype;

        /// <summary>
        /// TelephoneTrafficType and StrTelephoneTrafficType are two separate strings; setting one
        /// does not update the other.
        /// </summary>
        public string TelephoneTrafficType
        {
            get { return _telephonetraffictype; }
            set { _telephonetraffictype = value; }
        }

        /// <summary>
        /// 费用
        /// </summary>
        private decimal _charge;

        /// <summary>
        /// Charge is the value for this record, while Count, Duration and Charge_1 further down are
        /// separate aggregate fields. This class computes none of them from the others.
        /// </summary>
        public decimal Charge
        {
            get { return _charge; }
            set { _charge = value; }
        }

        /// <summary>
        /// 审查人
        /// </summary>
        private string _examineuser;

        public string ExamineUser
        {
            get { return _examineuser; }
            set { _examineuser = value; }
        }

        /// <summary>
        /// 审查内容
        /// </summary>
        private string _examinecontent;

        public string ExamineContent
        {
            get { return _examinecontent; }
            set { _examinecontent = value; }
        }

        /// <summary>
        /// 判定类型
        /// </summary>
        private string _callstrtype;

        public string CallStrType
        {
            get { return _callstrtype; }
            set { _callstrtype = value; }
        }

        /// <summary>
        /// 话务区域ID
        /// </summary>
        private int _telephoneareaid;

        /// <summary>
        /// TelephoneAreaID is an int, the same type as Chargecontainarea.TelephoneAreaID.
        /// </summary>
        public int TelephoneAreaID
        {
            get { return _telephoneareaid; }
            set { _telephoneareaid = value; }
        }

        /// <summary>
        /// 话单数量
        /// </summary>
        private int _count;

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// 累计通话时长
        /// </summary>
        private int _duration;

        /// <summary>
        /// Duration is an int, so a running total above 2,147,483,647 cannot be stored, and an
        /// unchecked addition past that wraps negative.
        /// </summary>
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// 累计费用
        /// </summary>
        private decimal _charge_1;

        public decimal Charge_1
        {
            get { return _charge_1; }
            set { _charge_1 = value; }
        }

        /// <summary>
        /// 是否长话累计
        /// </summary>
        private bool _isoverstep;

        /// <summary>
        /// IsOverStep is a plain bool defaulting to false; nothing here sets it from Duration or
        /// Charge_1.
        /// </summary>
        public bool IsOverStep
        {
            get { return _isoverstep; }
            set { _isoverstep = value; }
        }

        private string targetNum;
        /// <summary>
        /// 目标号码 插入时初始化 =CalledTelephoneNum
        /// 通过真实号码判断后，得到的号码为该号码，当最终话务类型为国外回源时，为去电号码
        /// </summary>
        public string TargetNum
        {
            get { return targetNum; }
            set { targetNum = value; }
        }
        /// <summary>
        /// Backs RecordID, a string distinct from the int CallRecordID; the two are stored
        /// independently.
        /// </summary>
        private string recordID;

        /// <summary>
        /// 呼叫标识
        /// </summary>
        public string RecordID
        {
            get { return recordID; }
            set { recordID = value; }
        }


        /// <summary>
        /// 话单数据WS上传状态
        /// </summary>
        private int uploadState;

        /// <summary>
        /// UploadState is an int defaulting to 0, with no named states declared in this class.
        /// </summary>
        public int UploadState
        {
            get { return uploadState; }
            set { uploadState = value; }
        }
        /// <summary>
        /// 分公司标识
        /// </summary>
        private string subfieldID;

        public string SubfieldID
        {
            get { return subfieldID; }
            set { subfieldID = value; }
        }

        /// <summary>
        /// 分公司名称
        /// </summary>		
        private string subfieldName;

        public string SubfieldName
        {
            get { return subfieldName; }
            set { subfieldName = value; }
        }

        /// <summary>
        /// PBX品牌
        /// </summary>		
        private string pbxBrand;

        public string PBXBrand
        {
            get { return pbxBrand; }
            set { pbxBrand = value; }
        }

        /// <summary>
        /// PBX型号
        /// </summary>		
        private string pbxModel;

        public string PBXModel
        {
            get { return pbxModel; }
            set { pbxModel = value; }
        }

        /// <summary>
        /// 是否降档本模板根据降档前跟降档后的话务类型不一致的时候为true
        /// </summary>
        private bool isDowngrade = false;

        /// <summary>
        /// ISDowngrade is a stored flag, not computed by comparing OrderDowngrade with
        /// TelephoneTrafficType. The explicit false initialiser gives the same start value as the
        /// bool default.
        /// </summary>
        public bool ISDowngrade
        {
            get { return isDowngrade; }
            set { isDowngrade = value; }
        }

        /// <summary>
        /// 降档前的话务类型
        /// </summary>
        private string orderDowngrade;

        /// <summary>
        /// OrderDowngrade keeps its own traffic type string and stays null unless a caller assigns
        /// it, whatever ISDowngrade holds.
        /// </summary>
        public string OrderDowngrade
        {
            get { return orderDowngrade; }
            set { orderDowngrade = value; }
        }

        /// <summary>
        /// 话务类型字符串
        /// </summary>
        private string strTelephoneTrafficType;

        public string StrTelephoneTrafficType
        {
            get { return strTelephoneTrafficType; }
            set { strTelephoneTrafficType = value; }
        }

        /// <summary>
        /// 卡密
        /// </summary>
        private string password;

        /// <summary>
        /// Password is a plain string returned exactly as set.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// 判定类型等级
        /// </summary>
        private string _grade;

        public string Grade
        {
            get { return _grade; }
            set { _grade = value; }
        }

        /// <summary>
        /// 是否重算
        /// </summary>
        private bool repeatCalculate;

        /// <summary>
        /// RepeatCalculate is a bool flag defaulting to false; the class attaches no behaviour to
        /// it.
        /// </summary>
        public bool RepeatCalculate
        {
            get { return repeatCalculate; }
            set { repeatCalculate = value; }
        }

        /// <summary>
        /// Holds a reference to an Employee instance, not a copy. EmployeeID and EmployeeName above
        /// are separate values that are not refreshed from it. Because the class is [Serializable],
        /// serializing a record with a non-null Employee through BinaryFormatter needs Employee to
        /// be serializable too, or a SerializationException is thrown.
        /// </summary>
        private Employee _employee;
        public Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }

        #endregion
    }
}
