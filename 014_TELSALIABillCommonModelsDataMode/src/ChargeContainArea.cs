/*
 * Links one charge scheme ID to one telephone area ID as a pair of ints, both 0 until set. It is
 * [Serializable], so binary formatters store the two private fields by name.
 */
using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    [Serializable]
    public class Chargecontainarea
    {
        #region 实体字段

        /// <summary>
        /// 套餐ID
        /// </summary>
        private int _chargeschemeid;

        public int ChargeSchemeID
        {
            get { return _chargeschemeid; }
            set { _chargeschemeid = value; }
        }

        /// <summary>
        /// 区域ID
        /// </summary>
        private int _telephoneareaid;

        public int TelephoneAreaID
        {
            get { return _telephoneareaid; }
            set { _telephoneareaid = value; }
        }

        #endregion
    }
}
