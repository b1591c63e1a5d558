/*
 * Stores one blocked number with a remark and a reserved string, plus an int ID that is 0 until
 * set. None of the strings is checked, so duplicates or differently formatted copies of one number
 * are kept as separate instances.
 */
namespace TELSALIA.BillCommon.Models.DataModel
{
    public class BlacklistInfo
    {
        #region 字段定义

        private int _blacklistInfoID;

        public int BlacklistInfoID
        {
            get { return _blacklistInfoID; }
            set { _blacklistInfoID = value; }
        }

        /// <summary>
        /// 黑名单号码
        /// </summary>		
        private string _callNumber;

        public string CallNumber
        {
            get { return _callNumber; }
            set { _callNumber = value; }
        }

       
        /// <summary>
        /// 备注
        /// </summary>		
        private string _remark;

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }


        /// <summary>
        /// 预留字段（黑名单类型）
        /// </summary>		
        private string _reservedFile;

        public string ReservedFile
        {
            get { return _reservedFile; }
            set { _reservedFile = value; }
        }
        #endregion
    }

}
