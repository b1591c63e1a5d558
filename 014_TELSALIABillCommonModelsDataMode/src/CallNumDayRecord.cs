/*
 * Holds one per-number daily total of count, duration and charge, together with a direction, a
 * date, an upload status and branch and PBX labels. Members are plain properties with no logic, so
 * the totals are stored as given rather than summed from call records. An unset RecordDate reads
 * DateTime.MinValue.
 */
using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    public class Callnumdayrecord
    {
        #region 实体字段

        /// <summary>
        /// 记录ID
        /// </summary>
        private int _callnumdayrecordid;

        public int CallNumDayRecordID
        {
            get { return _callnumdayrecordid; }
            set { _callnumdayrecordid = value; }
        }

        /// <summary>
        /// 国际号码
        /// </summary>
        private string _callnumber;

        public string CallNumber
        {
            get { return _callnumber; }
            set { _callnumber = value; }
        }

        /// <summary>
        /// 总数
        /// </summary>
        private int _callcount;

        /// <summary>
        /// CallCount and CallDuration are int, so neither can exceed 2,147,483,647; CallCharge is
        /// decimal for exact money arithmetic.
        /// </summary>
        public int CallCount
        {
            get { return _callcount; }
            set { _callcount = value; }
        }

        /// <summary>
        /// 总时长
        /// </summary>
        private int _callduration;

        public int CallDuration
        {
            get { return _callduration; }
            set { _callduration = value; }
        }

        /// <summary>
        /// 总计费
        /// </summary>
        private decimal _callcharge;

        public decimal CallCharge
        {
            get { return _callcharge; }
            set { _callcharge = value; }
        }

        /// <summary>
        /// 呼叫方向
        /// </summary>
        private int _calldirection;

        /// <summary>
        /// CallDirection is an int here, whereas CallRecord and Areadayrecord keep CallDirection as
        /// a string, so moving a direction between them needs a conversion. This class defines no
        /// named values for the int.
        /// </summary>
        public int CallDirection
        {
            get { return _calldirection; }
            set { _calldirection = value; }
        }

        /// <summary>
        /// 纪录日期
        /// </summary>
        private DateTime _recorddate;

        public DateTime RecordDate
        {
            get { return _recorddate; }
            set { _recorddate = value; }
        }

        /// <summary>
        /// WS上报
        /// </summary>
        private int uploadState;

        /// <summary>
        /// UploadState defaults to 0 and carries no named states within this class.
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
        /// SubfieldID and SubfieldName are independent strings; setting one leaves the other
        /// unchanged.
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

        #endregion

    }
}
