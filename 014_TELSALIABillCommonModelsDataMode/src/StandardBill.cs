using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    /// <summary>
    /// 标准话单：PBX插件把原始话单解析后交给计费的统一格式
    /// </summary>
    public class StandardBill
    {
        /// <summary>
        /// 交换机ID
        /// </summary>
        public int PbxId { get; set; }

        /// <summary>
        /// 交换机品牌
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// 交换机型号
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 分机号
        /// </summary>
        public string ExtensionNum { get; set; }

        /// <summary>
        /// 通话日期
        /// </summary>
        public string CallDate { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// 通话时长
        /// </summary>
        public string CallTime { get; set; }

        /// <summary>
        /// 中继号
        /// </summary>
        public string TrunkNum { get; set; }

        /// <summary>
        /// 呼叫方向（去电/来电/内线）
        /// </summary>
        public string CallDirection { get; set; }

        /// <summary>
        /// 呼叫类型
        /// </summary>
        public string InitType { get; set; }

        /// <summary>
        /// 对方号码
        /// </summary>
        public string CallNum { get; set; }

        /// <summary>
        /// 转接号码
        /// </summary>
        public string TargetNum { get; set; }

        /// <summary>
        /// 随身密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 话单ID
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        /// MITEL话单ID
        /// </summary>
        public string MITELID { get; set; }

        /// <summary>
        /// 是否导入话单（1导入，0不导入）
        /// </summary>
        public int IsImportRecord { get; set; }

        /// <summary>
        /// 是否重新计费
        /// </summary>
        public bool RepeatCalculate { get; set; }
    }
}
