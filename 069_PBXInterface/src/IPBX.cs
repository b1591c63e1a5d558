using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TELSALIA.BillCommon.Models.DataModel;

namespace PBXInterface
{
    /// <summary>
    /// PBX插件接口：把一个品牌的原始话单转换为标准话单
    /// </summary>
    public interface IPBX : IDisposable
    {
        /// <summary>
        /// 品牌
        /// </summary>
        string Brand { get; }

        /// <summary>
        /// 支持的型号
        /// </summary>
        List<string> Model { get; }

        int ID { get; set; }

        string CurrentBrand { get; set; }

        string CurrentModel { get; set; }

        /// <summary>
        /// 需要回送给交换机的内容
        /// </summary>
        event Action<string> SendToPBXEvent;

        /// <summary>
        /// 生成标准话单
        /// </summary>
        event Action<StandardBill> GenerateStandardBillEvent;

        /// <summary>
        /// 处理一条原始话单
        /// </summary>
        void ProcessOriginRecord(string originRecord);

        /// <summary>
        /// 参数设置面板
        /// </summary>
        Panel CurrentPanel { get; }

        string[] GetConfig();

        int InitialPBX(string para, Commonpbxparam CommonPbxParam);
    }
}
