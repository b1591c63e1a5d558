/*
 * Holds one filter entry over call direction, extension, called number and trunk, each a string
 * with a plain getter and setter. Nothing here decides how an entry matches a call. No field is
 * required, and null and empty strings are kept distinct, exactly as assigned.
 */
namespace TELSALIA.BillCommon.Models.DataModel
{
    public class BillFilter
    {
        #region 字段定义

        private int _BillFilterID;

        public int BillFilterID
        {
            get { return _BillFilterID; }
            set { _BillFilterID = value; }
        }


        /// <summary>
        /// 通话方向
        /// </summary>		
        private string _CallDirection;

        /// <summary>
        /// CallDirection is a string here, as in CallRecord.CallDirection, whereas Callnumdayrecord
        /// keeps its CallDirection as an int.
        /// </summary>
        public string CallDirection
        {
            get { return _CallDirection; }
            set { _CallDirection = value; }
        }


        /// <summary>
        /// 主叫
        /// </summary>		
        private string _ExtensionNum;

        public string ExtensionNum
        {
            get { return _ExtensionNum; }
            set { _ExtensionNum = value; }
        }


        /// <summary>
        /// 号码
        /// </summary>		
        private string _CallNumber;

        public string CallNumber
        {
            get { return _CallNumber; }
            set { _CallNumber = value; }
        }

        /// <summary>
        /// 中继
        /// </summary>
        private string _TrunkNum;

        public string TrunkNum
        {
            get { return _TrunkNum; }
            set { _TrunkNum = value; }
        }
        /// <summary>
        /// 预留字段-过滤HTTP
        /// </summary>		
        private string _ReservedFile;

        public string ReservedFile
        {
            get { return _ReservedFile; }
            set { _ReservedFile = value; }
        }
        #endregion

    }
}
