/*
 * Pairs a count with Caller, Called, CallOM and Outerid strings, all held in private fields
 * declared together at the top and exposed through plain properties. Nothing is computed: Count
 * starts at 0 and every string at null until a caller sets it. The String fields and the string
 * properties are the same System.String type under two spellings.
 */
using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    public class CallMethod
    {
        private int _count;
        private String _caller;
        private String _called;
        private String _callOM;
        private String outerid;

        /// <summary>
        /// 总数
        /// </summary>
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// 主叫名称
        /// </summary>
        public string Caller
        {
            get { return _caller; }
            set { _caller = value; }
        }

        /// <summary>
        /// 被叫名称
        /// </summary>
        public string Called
        {
            get { return _called; }
            set { _called = value; }
        }

        public string CallOM
        {
            get { return _callOM; }
            set { _callOM = value; }
        }


        /// <summary>
        /// 交互数据关联ID
        /// </summary>
        public string Outerid
        {
            get
            {
                return outerid;
            }

            set
            {
                outerid = value;
            }
        }
    }
}
