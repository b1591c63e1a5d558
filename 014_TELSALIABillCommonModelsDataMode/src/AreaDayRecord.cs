/*
 * Holds one per-area daily total of call count, duration and charge, along with branch and PBX
 * labels and an upload status. All members are plain get/set pairs without logic, so the counts
 * and the charge are stored exactly as assigned and are not recomputed from any call records.
 * System is imported for the DateTime used by RecordDate.
 */
using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    public class Areadayrecord
    {
        #region 实体字段

        /// <summary>
        /// 记录ID
        /// </summary>
        private int _areadayrecordid;

        public int AreaDayRecordID
        {
            get { return _areadayrecordid; }
            set { _areadayrecordid = value; }
        }

        /// <summary>
        /// 国家区号
        /// </summary>
        private string _area;

        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>
        /// 区号名称
        /// </summary>
        private string _areaname;

        public string AreaName
        {
            get { return _areaname; }
            set { _areaname = value; }
        }

        /// <summary>
        /// 总数
        /// </summary>
        private int _callcount;

        /// <summary>
        /// CallCount and CallDuration are int, so a total above int.MaxValue (2,147,483,647) cannot
        /// be held. CallCharge is decimal, which keeps fractional amounts without binary rounding.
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
        /// 纪录日期
        /// </summary>
        private DateTime _recorddate;

        /// <summary>
        /// An unset RecordDate reads as DateTime.MinValue because DateTime is a value type. The
        /// setter keeps any time-of-day part exactly as given.
        /// </summary>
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
        /// UploadState is a bare int that defaults to 0. The class defines no named states, so the
        /// meaning of each number lives with the code that reads and writes it.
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
        /// 话务时长格式化
        /// </summary>
        private string callDurationFormat;

        /// <summary>
        /// CallDurationFormat is a separate string, not computed from CallDuration. Changing the
        /// duration leaves it unchanged until a caller sets it again.
        /// </summary>
        public string CallDurationFormat
        {
            get { return callDurationFormat; }
            set { callDurationFormat = value; }
        }


        /// <summary>
        /// 呼叫方向描述
        /// </summary>
        private string callDirection;

        public string CallDirection
        {
            get { return callDirection; }
            set { callDirection = value; }
        }



        #endregion
    }
}
