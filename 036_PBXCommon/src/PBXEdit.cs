/*
 * Generic IPBX bill converter: InitialPBX stores and validates the position settings, and
 * ProcessOriginRecord then turns each raw record into a StandardBill through CommonPbx_Param,
 * raises it, and sends any feedback text back toward the PBX. It has no settings of its own, so
 * GetConfig is empty and CurrentPanel returns a fresh empty panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PBXInterface;
using TELSALIA.BillCommon.Models.DataModel;
using LogLib = Loglib;

namespace PBXCommon
{
    /// <summary>
    /// 自定义话单：按Commonpbxparam的位置设置用CommonPbx_Param把原始话单转换为标准话单，
    /// 各品牌插件把改写后的话单交给它
    /// </summary>
    public class PBXEdit : IPBX
    {
        private CommonPbx_Param commonPbxParam = new CommonPbx_Param();
        private Commonpbxparam param;

        public string Brand
        {
            get { return "自定义"; }
        }

        public List<string> Model
        {
            get { return new List<string>() { "自定义" }; }
        }

        public int ID { get; set; }

        public string CurrentBrand { get; set; }

        public string CurrentModel { get; set; }

        public event Action<string> SendToPBXEvent;

        public event Action<StandardBill> GenerateStandardBillEvent;

        /// <summary>
        /// 参数由InitialPBX传入，本身没有设置面板
        /// </summary>
        public Panel CurrentPanel
        {
            get { return new Panel(); }
        }

        public string[] GetConfig()
        {
            return new string[0];
        }

        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            param = CommonPbxParam;
            // The settings are kept even when validation fails and -1 is returned, so later
            // records are still converted with them.
            string result = commonPbxParam.ValidateParam(param);
            if (result != "Success")
            {
                LogLib.LogWriter.Log.Error("自定义话单参数有误：" + result);
                return -1;
            }
            return 0;
        }

        public void ProcessOriginRecord(string originRecord)
        {
            if (String.IsNullOrEmpty(originRecord))
            {
                return;
            }
            string feedback;
            StandardBill bill = commonPbxParam.CreateStandardBill(param, originRecord, false, out feedback);
            // A null bill drops the record without logging and without feedback.
            if (bill == null)
            {
                return;
            }
            bill = commonPbxParam.ValidateStandardBill(bill);
            // ID, brand and model are set after validation, so these values are the last ones
            // written.
            bill.PbxId = ID;
            bill.Brand = CurrentBrand;
            bill.Model = CurrentModel;
            if (GenerateStandardBillEvent != null)
            {
                GenerateStandardBillEvent(bill);
            }
            // Feedback is sent after the bill is raised, and only when it is non-empty.
            if (!String.IsNullOrEmpty(feedback) && SendToPBXEvent != null)
            {
                SendToPBXEvent(feedback);
            }
        }

        public void Dispose()
        {
        }
    }
}
