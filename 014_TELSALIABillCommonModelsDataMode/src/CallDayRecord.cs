/*
 * Holds one day's traffic summary for an employee, extension and department: a count, duration and
 * charge for each call category, matching totals, date fields, a block of twenty-four extra ints,
 * branch and PBX labels, an upload status and a few extra keys. Every member is a plain property
 * over a private field with no computed values, so the per-category figures and the totals are
 * independent numbers that only the filling code keeps in step. Counts and durations are int and
 * charges are decimal throughout. Unset ints and decimals read 0, strings null, and RecordDate
 * DateTime.MinValue.
 */
using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    public class Calldayrecord
    {
        #region 实体字段

        /// <summary>
        /// 记录ID
        /// </summary>
        private int _calldayrecordid;

        /// <summary>
        /// CallDayRecordID is the record's own key; OldCallDayRecordID further down is a separate
        /// int that is not kept in step with it.
        /// </summary>
        public int CallDayRecordID
        {
            get { return _calldayrecordid; }
            set { _calldayrecordid = value; }
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        private int _departmentid;

        /// <summary>
        /// DepartmentID and EmployeeID are ints that read 0 until assigned. The class makes no
        /// check that they refer to an existing department or employee.
        /// </summary>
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
        /// 分机
        /// </summary>
        private string _extensionnum;

        /// <summary>
        /// ExtensionNum is a string, so formatting is kept exactly as assigned and two spellings of
        /// one extension compare as different values.
        /// </summary>
        public string ExtensionNum
        {
            get { return _extensionnum; }
            set { _extensionnum = value; }
        }

        /// <summary>
        /// 员工姓名
        /// </summary>
        private string _employeename;

        /// <summary>
        /// EmployeeName and DepartmentName are names stored in the record itself, not looked up
        /// from the IDs, so they keep whatever text was assigned even if the IDs later change.
        /// </summary>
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
        /// 市话次数
        /// </summary>
        private int _localcount;

        /// <summary>
        /// The count block runs from LocalCount through InsideCount, one int per category, with
        /// TotalCount after them. The duration and charge blocks below use the same category order,
        /// so the three sets line up field by field.
        /// </summary>
        public int LocalCount
        {
            get { return _localcount; }
            set { _localcount = value; }
        }

        /// <summary>
        /// 国内次数
        /// </summary>
        private int _internalcount;

        /// <summary>
        /// int cannot hold null, so a category with no calls reads 0, the same as one that was
        /// never assigned.
        /// </summary>
        public int InternalCount
        {
            get { return _internalcount; }
            set { _internalcount = value; }
        }

        /// <summary>
        /// 港澳台次数
        /// </summary>
        private int _hmtcount;

        public int HMTCount
        {
            get { return _hmtcount; }
            set { _hmtcount = value; }
        }

        /// <summary>
        /// 国际长途次数
        /// </summary>
        private int _internationalcount;

        public int InternationalCount
        {
            get { return _internationalcount; }
            set { _internationalcount = value; }
        }

        /// <summary>
        /// IP电话次数
        /// </summary>
        private int _ipcount;

        public int IPCount
        {
            get { return _ipcount; }
            set { _ipcount = value; }
        }

        /// <summary>
        /// 增值话音拨打次数
        /// </summary>
        private int _localvoicecount;

        public int LocalVoiceCount
        {
            get { return _localvoicecount; }
            set { _localvoicecount = value; }
        }

        /// <summary>
        /// 增值上网次数
        /// </summary>
        private int _localinternetcount;

        public int LocalInternetCount
        {
            get { return _localinternetcount; }
            set { _localinternetcount = value; }
        }

        /// <summary>
        /// 其他次数
        /// </summary>
        private int _othercount;

        public int OtherCount
        {
            get { return _othercount; }
            set { _othercount = value; }
        }

        /// <summary>
        /// 内部次数
        /// </summary>
        private int _insidecount;

        /// <summary>
        /// InsideCount sits after OtherCount in the count block and has matching InsideDuration and
        /// InsideCharge members in the other two blocks.
        /// </summary>
        public int InsideCount
        {
            get { return _insidecount; }
            set { _insidecount = value; }
        }

        /// <summary>
        /// 总次数
        /// </summary>
        private int _totalcount;

        /// <summary>
        /// TotalCount is stored, not summed. With LocalCount 3, InternalCount 2 and every other
        /// count 0, it still reads 0 until a caller sets it to 5, and it is not updated when a
        /// category changes later.
        /// </summary>
        public int TotalCount
        {
            get { return _totalcount; }
            set { _totalcount = value; }
        }

        /// <summary>
        /// 市话时长
        /// </summary>
        private int _localduration;

        /// <summary>
        /// Durations are int. The class carries no unit, so the unit the writer uses must match the
        /// one readers assume.
        /// </summary>
        public int LocalDuration
        {
            get { return _localduration; }
            set { _localduration = value; }
        }

        /// <summary>
        /// 国内时长
        /// </summary>
        private int _internalduration;

        public int InternalDuration
        {
            get { return _internalduration; }
            set { _internalduration = value; }
        }

        /// <summary>
        /// 港澳台时长
        /// </summary>
        private int _hmtduration;

        public int HMTDuration
        {
            get { return _hmtduration; }
            set { _hmtduration = value; }
        }

        /// <summary>
        /// 国际长途时长
        /// </summary>
        private int _internationalduration;

        public int InternationalDuration
        {
            get { return _internationalduration; }
            set { _internationalduration = value; }
        }

        /// <summary>
        /// IP电话时长
        /// </summary>
        private int _ipduration;

        public int IPDuration
        {
            get { return _ipduration; }
            set { _ipduration = value; }
        }

        /// <summary>
        /// 增值话音拨打时长
        /// </summary>
        private int _localvoiceduration;

        public int LocalVoiceDuration
        {
            get { return _localvoiceduration; }
            set { _localvoiceduration = value; }
        }

        /// <summary>
        /// 增值上网时长
        /// </summary>
        private int _localinternetduration;

        public int LocalInternetDuration
        {
            get { return _localinternetduration; }
            set { _localinternetduration = value; }
        }

        /// <summary>
        /// 其他时长
        /// </summary>
        private int _otherduration;

        /// <summary>
        /// Each duration property pairs with the count of the same category above: OtherDuration
        /// goes with OtherCount, and InsideDuration with InsideCount.
        /// </summary>
        public int OtherDuration
        {
            get { return _otherduration; }
            set { _otherduration = value; }
        }

        /// <summary>
        /// 内部时长
        /// </summary>
        private int _insideduration;

        public int InsideDuration
        {
            get { return _insideduration; }
            set { _insideduration = value; }
        }

        /// <summary>
        /// 总时长
        /// </summary>
        private int _totalduration;

        /// <summary>
        /// TotalDuration, like TotalCount, is independent of the per-category durations. An int sum
        /// that passes int.MaxValue (2,147,483,647) cannot be stored here, and in an unchecked
        /// context such an addition wraps to a negative number.
        /// </summary>
        public int TotalDuration
        {
            get { return _totalduration; }
            set { _totalduration = value; }
        }

        /// <summary>
        /// 市话费用
        /// </summary>
        private decimal _localcharge;

        /// <summary>
        /// Charges use decimal, so amounts such as 0.1 add exactly, without the rounding errors a
        /// double would bring.
        /// </summary>
        public decimal LocalCharge
        {
            get { return _localcharge; }
            set { _localcharge = value; }
        }

        /// <summary>
        /// 国内费用
        /// </summary>
        private decimal _internalcharge;

        public decimal InternalCharge
        {
            get { return _internalcharge; }
            set { _internalcharge = value; }
        }

        /// <summary>
        /// 港澳台费用
        /// </summary>
        private decimal _hmtcharge;

        public decimal HMTCharge
        {
            get { return _hmtcharge; }
            set { _hmtcharge = value; }
        }

        /// <summary>
        /// 国际长途费用
        /// </summary>
        private decimal _internationalcharge;

        public decimal InternationalCharge
        {
            get { return _internationalcharge; }
            set { _internationalcharge = value; }
        }

        /// <summary>
        /// IP电话费用
        /// </summary>
        private decimal _ipcharge;

        public decimal IPCharge
        {
            get { return _ipcharge; }
            set { _ipcharge = value; }
        }

        /// <summary>
        /// 增值话音拨打费用
        /// </summary>
        private decimal _localvoicecharge;

        public decimal LocalVoiceCharge
        {
            get { return _localvoicecharge; }
            set { _localvoicecharge = value; }
        }

        /// <summary>
        /// 增值上网费用
        /// </summary>
        private decimal _localinternetcharge;

        public decimal LocalInternetCharge
        {
            get { return _localinternetcharge; }
            set { _localinternetcharge = value; }
        }

        /// <summary>
        /// 其他费用
        /// </summary>
        private decimal _othercharge;

        /// <summary>
        /// OtherCharge and InsideCharge follow the same category order as the counts and durations.
        /// </summary>
        public decimal OtherCharge
        {
            get { return _othercharge; }
            set { _othercharge = value; }
        }

        /// <summary>
        /// 内部费用
        /// </summary>
        private decimal _insidecharge;

        public decimal InsideCharge
        {
            get { return _insidecharge; }
            set { _insidecharge = value; }
        }

        /// <summary>
        /// 总费用
        /// </summary>
        private decimal _totalcharge;

        /// <summary>
        /// TotalCharge is set independently of the category charges. For example, LocalCharge 1.20
        /// plus InternalCharge 3.50 gives a caller 4.70 to store, but the class never performs that
        /// addition itself.
        /// </summary>
        public decimal TotalCharge
        {
            get { return _totalcharge; }
            set { _totalcharge = value; }
        }

        /// <summary>
        /// 记录日期
        /// </summary>
        private DateTime _recorddate;

        /// <summary>
        /// RecordDate is a full DateTime, while RecordYear and RecordMonth are separate ints that
        /// are not derived from it. A RecordDate in month 3 leaves RecordMonth at 0 unless it is
        /// also set to 3.
        /// </summary>
        public DateTime RecordDate
        {
            get { return _recorddate; }
            set { _recorddate = value; }
        }

        /// <summary>
        /// 记录年份
        /// </summary>
        private int _recordyear;

        /// <summary>
        /// RecordYear is an int, so a missing year reads 0, which no DateTime year can be; that
        /// keeps an unset year distinguishable from any assigned one.
        /// </summary>
        public int RecordYear
        {
            get { return _recordyear; }
            set { _recordyear = value; }
        }

        /// <summary>
        /// 记录月份
        /// </summary>
        private int _recordmonth;

        public int RecordMonth
        {
            get { return _recordmonth; }
            set { _recordmonth = value; }
        }

        /// <summary>
        /// _one through _twentyfour are twenty-four private ints, each exposed by a same-named
        /// property with no logic. Nothing in the class reads them together or ties them to the
        /// counts, durations or dates above.
        /// </summary>
        private int _one;

        public int One
        {
            get { return _one; }
            set { _one = value; }
        }

        private int _two;

        public int Two
        {
            get { return _two; }
            set { _two = value; }
        }

        private int _three;

        public int Three
        {
            get { return _three; }
            set { _three = value; }
        }

        private int _four;

        public int Four
        {
            get { return _four; }
            set { _four = value; }
        }

        private int _five;

        public int Five
        {
            get { return _five; }
            set { _five = value; }
        }

        private int _six;

        public int Six
        {
            get { return _six; }
            set { _six = value; }
        }

        private int _seven;

        public int Seven
        {
            get { return _seven; }
            set { _seven = value; }
        }

        private int _eight;

        public int Eight
        {
            get { return _eight; }
            set { _eight = value; }
        }

        private int _nine;

        public int Nine
        {
            get { return _nine; }
            set { _nine = value; }
        }

        private int _ten;

        public int Ten
        {
            get { return _ten; }
            set { _ten = value; }
        }

        private int _eleven;

        public int Eleven
        {
            get { return _eleven; }
            set { _eleven = value; }
        }

        private int _twelve;

        public int Twelve
        {
            get { return _twelve; }
            set { _twelve = value; }
        }

        private int _thirteen;

        public int Thirteen
        {
            get { return _thirteen; }
            set { _thirteen = value; }
        }

        private int _fourteen;

        public int Fourteen
        {
            get { return _fourteen; }
            set { _fourteen = value; }
        }

        private int _fifteen;

        public int Fifteen
        {
            get { return _fifteen; }
            set { _fifteen = value; }
        }

        private int _sixteen;

        public int Sixteen
        {
            get { return _sixteen; }
            set { _sixteen = value; }
        }

        private int _seventeen;

        public int Seventeen
        {
            get { return _seventeen; }
            set { _seventeen = value; }
        }

        private int _eighteen;

        public int Eighteen
        {
            get { return _eighteen; }
            set { _eighteen = value; }
        }

        private int _nineteen;

        public int Nineteen
        {
            get { return _nineteen; }
            set { _nineteen = value; }
        }

        private int _twenty;

        public int Twenty
        {
            get { return _twenty; }
            set { _twenty = value; }
        }

        private int _twentyone;

        public int TwentyOne
        {
            get { return _twentyone; }
            set { _twentyone = value; }
        }

        private int _twentytwo;

        public int TwentyTwo
        {
            get { return _twentytwo; }
            set { _twentytwo = value; }
        }

        private int _twentythree;

        public int TwentyThree
        {
            get { return _twentythree; }
            set { _twentythree = value; }
        }

        private int _twentyfour;

        public int TwentyFour
        {
            get { return _twentyfour; }
            set { _twentyfour = value; }
        }

        /// <summary>
        /// The 400800 members form one more count, duration and charge triple, with the same int,
        /// int and decimal types as the category blocks above. This class does not fold them into
        /// TotalCount, TotalDuration or TotalCharge.
        /// </summary>
        private int _duration400800;

        public int Duration400800
        {
            get { return _duration400800; }
            set { _duration400800 = value; }
        }

        private decimal _charge400800;

        public decimal Charge400800
        {
            get { return _charge400800; }
            set { _charge400800 = value; }
        }

        private int _count400800;

        public int Count400800
        {
            get { return _count400800; }
            set { _count400800 = value; }
        }

        /// <summary>
        /// 话务数据WS上传状态
        /// </summary>
        private int uploadState;

        /// <summary>
        /// UploadState is an int with no named states defined here, and it defaults to 0 when not
        /// set.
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

        /// <summary>
        /// SubfieldID, SubfieldName, PBXBrand and PBXModel are plain strings stored side by side;
        /// changing the ID does not update the name.
        /// </summary>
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
        /// Backs OldCallDayRecordID. It is separate storage, so assigning CallDayRecordID leaves it
        /// unchanged.
        /// </summary>
        private int _oldcalldayrecordid;

        /// <summary>
        /// 用于临时保存历史数据计算库的calldayrecordid
        /// </summary>
        public int OldCallDayRecordID
        {
            get { return _oldcalldayrecordid; }
            set { _oldcalldayrecordid = value; }
        }

        /// <summary>
        /// 接入密码
        /// </summary>
        private string _carryPassword;

        /// <summary>
        /// CarryPassword is a plain string property, returned exactly as set.
        /// </summary>
        public string CarryPassword
        {
            get { return _carryPassword; }
            set { _carryPassword = value; }
        }

        /// <summary>
        /// 中继号
        /// </summary>
        private string _trunkNum;

        /// <summary>
        /// TrunkNum is a string here, as in CallRecord and BillFilter, so values from those classes
        /// can be compared without conversion.
        /// </summary>
        public string TrunkNum
        {
            get { return _trunkNum; }
            set { _trunkNum = value; }
        }
        #endregion
    }
}
