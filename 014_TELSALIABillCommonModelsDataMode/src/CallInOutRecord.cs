/*
 * Holds one employee's daily outbound and inbound call summary: outbound count, duration and
 * charge; inbound missed and answered counts with the answered duration; plus the record date and
 * branch, PBX and upload fields. Members are plain properties over private fields with no
 * computation. Totals such as all inbound calls are not stored and must be derived by the caller
 * from the missed and answered counts. Ints read 0, strings null and RecordDate DateTime.MinValue
 * when not set.
 */
using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    public class CallInOutRecord
    {
        #region 实体字段

        /// <summary>
        /// 记录ID
        /// </summary>
        private int _callinoutrecordid;

        public int CallInOutRecordID
        {
            get { return _callinoutrecordid; }
            set { _callinoutrecordid = value; }
        }

        /// <summary>
        /// 话单记录ID
        /// </summary>
        private string _callrecordid;

        /// <summary>
        /// CallRecordID is a string here while CallRecord.CallRecordID is an int, so linking the
        /// two needs a conversion such as int.Parse, which throws on null or non-numeric text.
        /// </summary>
        public string CallRecordID
        {
            get { return _callrecordid; }
            set { _callrecordid = value; }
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
        /// 部门ID
        /// </summary>
        private int _departmentid;

        public int DepartmentID
        {
            get { return _departmentid; }
            set { _departmentid = value; }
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
        /// 呼出次数
        /// </summary>
        private int _calloutcount;

        /// <summary>
        /// The outbound side has a charge but the inbound side has none; CallOutCharge is the only
        /// decimal in the class.
        /// </summary>
        public int CallOutCount
        {
            get { return _calloutcount; }
            set { _calloutcount = value; }
        }

        /// <summary>
        /// 呼出时长
        /// </summary>
        private int _calloutduration;

        public int CallOutDuration
        {
            get { return _calloutduration; }
            set { _calloutduration = value; }
        }

        /// <summary>
        /// 呼出费用
        /// </summary>
        private decimal _calloutcharge;

        public decimal CallOutCharge
        {
            get { return _calloutcharge; }
            set { _calloutcharge = value; }
        }

        /// <summary>
        /// 呼入漏接次数
        /// </summary>
        private int _callinmissedcount;

        /// <summary>
        /// Missed and answered inbound counts are kept apart. With 4 missed and 6 answered, a
        /// caller computes 10 inbound calls itself, since the class stores no such total.
        /// </summary>
        public int CallInMissedCount
        {
            get { return _callinmissedcount; }
            set { _callinmissedcount = value; }
        }

        /// <summary>
        /// 呼入应答次数
        /// </summary>
        private int _callinpickedupcount;

        public int CallInPickedUpCount
        {
            get { return _callinpickedupcount; }
            set { _callinpickedupcount = value; }
        }

        /// <summary>
        /// 呼入应答时长
        /// </summary>
        private int _callinpickedupduration;

        /// <summary>
        /// Only answered inbound calls carry a duration; missed calls have a count and nothing else
        /// here.
        /// </summary>
        public int CallInPickedUpDuration
        {
            get { return _callinpickedupduration; }
            set { _callinpickedupduration = value; }
        }

        /// <summary>
        /// 记录日期
        /// </summary>
        private DateTime _recorddate;

        public DateTime RecordDate
        {
            get { return _recorddate; }
            set { _recorddate = value; }
        }

        /// <summary>
        /// 预留字段
        /// </summary>
        private string _reservedfile;

        /// <summary>
        /// ReservedFile is an unrestricted string with no use inside this class.
        /// </summary>
        public string ReservedFile
        {
            get { return _reservedfile; }
            set { _reservedfile = value; }
        }

        /// <summary>
        /// WS上报
        /// </summary>
        private int _uploadstate;

        /// <summary>
        /// UploadState is a bare int defaulting to 0, with no named states defined in this class.
        /// </summary>
        public int UploadState
        {
            get { return _uploadstate; }
            set { _uploadstate = value; }
        }

        /// <summary>
        /// 分公司标识
        /// </summary>
        private string _subfieldid;

        /// <summary>
        /// The branch and PBX strings that follow are stored as given and not linked to each other.
        /// </summary>
        public string SubfieldID
        {
            get { return _subfieldid; }
            set { _subfieldid = value; }
        }

        /// <summary>
        /// 分公司名称
        /// </summary>		
        private string _subfieldname;

        public string SubfieldName
        {
            get { return _subfieldname; }
            set { _subfieldname = value; }
        }

        /// <summary>
        /// PBX品牌
        /// </summary>		
        private string _pbxbrand;

        public string PBXBrand
        {
            get { return _pbxbrand; }
            set { _pbxbrand = value; }
        }

        /// <summary>
        /// PBX型号
        /// </summary>		
        private string _pbxmodel;

        public string PBXModel
        {
            get { return _pbxmodel; }
            set { _pbxmodel = value; }
        }

        #endregion
    }
}
