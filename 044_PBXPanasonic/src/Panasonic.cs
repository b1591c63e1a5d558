/*
 * Adapts a shared PBX implementation to a Panasonic model: it filters and rewrites raw call
 * records before passing them on, and re-raises the shared implementation's bills with this
 * instance's brand, model and ID. Records arrive one at a time through ProcessOriginRecord, which
 * may keep an extension from one record in _EXT for use in the next. InitialPBX must run before
 * any bills flow, because it copies the identity settings to the wrapped object and subscribes to
 * its bill event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PBXInterface;
using TELSALIA.BillCommon.Models.DataModel;

namespace PBXPanasonic
{
    public class Panasonic : IPBX, IDisposable
    {
        /// <summary>
        /// Counts subscriptions to the wrapped bill event, so repeated InitialPBX calls attach the
        /// handler only once.
        /// </summary>
        private int bindCount = 0;
        /// <summary>
        /// Receives the rewritten records and the configuration, panel and disposal calls that this
        /// class forwards.
        /// </summary>
        IPBX pbxCommon = new PBXCommon.PBXEdit();

        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand{
            get { return "Panasonic"; }
        }

        /// <summary>
        /// 型号列表
        /// </summary>
        public List<string> Model
        {
            get { return new List<string> { "KX-NS TPYEA" }; }
        }

        /// <summary>
        /// 分机上发送话单给pbx的事件
        /// </summary>
        public event Action<string> SendToPBXEvent;

        /// <summary>
        /// PbxId
        /// </summary>
        public int ID { get;  set; }

        /// <summary>
        /// 当前品牌
        /// </summary>
        public string CurrentBrand { get;  set; }

        /// <summary>
        /// 当前型号
        /// </summary>
        public string CurrentModel { get;  set; }

        /// <summary>
        /// 生成标准话单
        /// </summary>
        public event Action<StandardBill> GenerateStandardBillEvent;

        /// <summary>
        /// Holds the extension saved from a "&lt;I&gt;" record, and is empty when none is waiting.
        /// </summary>
        private string _EXT = "";

        /// <summary>
        /// 处理原始记录
        /// </summary>
        /// <param name="originRecord"></param>
        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                // Drops any record that contains "T", "<I>" and "00:00'00" together, before any
                // state changes.
                if (originRecord.Contains("T") && originRecord.Contains("<I>") && originRecord.Contains("00:00'00")) return;
                // Ignores records of 50 characters or fewer.
                if (originRecord.Length > 50)
                {
                    //保存号码 以等待下个报文包含呼出号码 
                    if (originRecord.Contains("T") && originRecord.Contains("<I>"))
                    {
                        // Takes the 11 characters after the first ">" and trims trailing spaces;
                        // this record itself is not forwarded. If fewer than 11 characters remain,
                        // Substring throws and the empty catch drops the record.
                        _EXT = originRecord.Substring(originRecord.IndexOf(">") + 1, 11).TrimEnd();
                    }
                    else
                    {
                        if ((_EXT.Length > 0) && (_EXT.Length == 4))
                        {
                            // For example, with _EXT "1001" and "T05 " at the first "T", tempEXT
                            // is "T05", and every "T05" in the record becomes "1001".
                            string tempEXT = originRecord.Substring(originRecord.IndexOf("T"), 4).TrimEnd();
                            originRecord = originRecord.Replace(tempEXT, _EXT);
                        }
                        pbxCommon.ProcessOriginRecord(originRecord);
                        // Cleared after each forwarded record, so a saved extension applies to one
                        // record only.
                        _EXT = "";
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 当前面板
        /// </summary>
        public Panel CurrentPanel { get { return pbxCommon.CurrentPanel; } }

        /// <summary>
        /// 参数配置项关键字
        /// </summary>
        /// <returns></returns>
        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)pbxCommon).Dispose();
        }

        /// <summary>
        /// 初始化PBX
        /// </summary>
        /// <param name="para"></param>
        /// <param name="CommonPbxParam"></param>
        /// <returns></returns>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            // Keeps repeated initialisation from raising each bill more than once.
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }

            return 0;
        }

        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // Stamps and passes bills on only when there is a subscriber; otherwise they are
            // discarded.
            if (GenerateStandardBillEvent != null)
            {
                obj.Brand = this.CurrentBrand;
                obj.Model = this.CurrentModel;
                obj.PbxId = this.ID;
                GenerateStandardBillEvent(obj);
            }
        }
    }
}
