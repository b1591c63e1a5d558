/*
 * Groups one int per call category, from local calls to other, plus a BillType int. Every property
 * is a plain get/set pair, so all ten start at 0 and no value is checked against the others.
 */
namespace TELSALIA.BillCommon.Models.DataModel
{
    /// <summary>
    /// The class name Billtype differs from the BillType property only in letter case. C# forbids a
    /// member named exactly like its enclosing type, so renaming the class to BillType would stop
    /// it compiling unless the property is renamed too.
    /// </summary>
    public class Billtype
    {
        #region 实体字段

        /// <summary>
        /// 市话
        /// </summary>
        private int _localcalls;

        public int LocalCalls
        {
            get { return _localcalls; }
            set { _localcalls = value; }
        }

        /// <summary>
        /// 国内长途
        /// </summary>
        private int _internallong;

        public int InternalLong
        {
            get { return _internallong; }
            set { _internallong = value; }
        }

        /// <summary>
        /// 港澳台
        /// </summary>
        private int _hmtlong;

        public int HMTLong
        {
            get { return _hmtlong; }
            set { _hmtlong = value; }
        }

        /// <summary>
        /// 国际长途
        /// </summary>
        private int _internationallong;

        public int InternationalLong
        {
            get { return _internationallong; }
            set { _internationallong = value; }
        }

        /// <summary>
        /// IP电话
        /// </summary>
        private int _iplong;

        public int IPLong
        {
            get { return _iplong; }
            set { _iplong = value; }
        }

        /// <summary>
        /// 增值话音拨打
        /// </summary>
        private int _localvoice;

        public int LocalVoice
        {
            get { return _localvoice; }
            set { _localvoice = value; }
        }

        /// <summary>
        /// 增值上网
        /// </summary>
        private int _localinternet;

        public int LocalInternet
        {
            get { return _localinternet; }
            set { _localinternet = value; }
        }

        /// <summary>
        /// 增值被叫方
        /// </summary>
        private int _localcallin;

        public int LocalCallIn
        {
            get { return _localcallin; }
            set { _localcallin = value; }
        }

        /// <summary>
        /// 其他
        /// </summary>
        private int _other;

        public int Other
        {
            get { return _other; }
            set { _other = value; }
        }

        /// <summary>
        /// 可重新计费话单匹配值
        /// </summary>
        private int _billtype;

        /// <summary>
        /// Stored independently of the category ints above; the class has no rule combining them
        /// into this value, so any such mapping belongs to its callers.
        /// </summary>
        public int BillType
        {
            get { return _billtype; }
            set { _billtype = value; }
        }

        #endregion
    }
}
