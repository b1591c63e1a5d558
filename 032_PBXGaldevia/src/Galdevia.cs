/*
 * Galdevia IPBX plug-in that hands all bill conversion to an inner PBXEdit: ProcessOriginRecord
 * splits the incoming text into lines and feeds each one to it, InitialPBX copies the identity and
 * parameters across and subscribes to its events once, and the forwarding handlers restamp bills
 * before raising this plug-in's own events. computerCalled is static, so every instance shares the
 * value last passed to InitialPBX.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PBXCommon;
using PBXInterface;
using TELSALIA.BillCommon.Models.DataModel;

namespace PBXGaldevia
{
    /// <summary>
    /// Galdevia IP Office：每行一条逗号分隔的SMDR话单（字段见PBXConfig），交给自定义话单处理
    /// </summary>
    public class Galdevia : IPBX
    {
        /// <summary>
        /// 话务台分机号，由参数设置（PBXConfig）保存并显示
        /// </summary>
        public static string computerCalled = "";

        public string Brand
        {
            get { return "Galdevia"; }
        }

        public List<string> Model
        {
            get { return new List<string>() { "IP Office", "IP Office(R11)" }; }
        }

        public int ID { get; set; }

        public string CurrentBrand { get; set; }

        public string CurrentModel { get; set; }

        public event Action<string> SendToPBXEvent;

        public event Action<StandardBill> GenerateStandardBillEvent;

        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                // 文本文档按"   @#@&"连接多行话单
                originRecord = originRecord.Replace("   @#@&", "\r\n");
                // Both CRLF and bare LF end a line, empty entries are dropped, and the Trim check
                // also skips whitespace-only lines. Any exception silently ends the whole batch,
                // so the lines after a failing one are not processed.
                foreach (string line in originRecord.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (line.Trim().Length > 0)
                    {
                        pbxCommon.ProcessOriginRecord(line);
                    }
                }
            }
            catch
            {
            }
        }

        private PBXConfig config;
        public Panel CurrentPanel
        {
            get
            {
                if (config == null)
                {
                    config = new PBXConfig();
                }
                return config.pnl;
            }
        }

        public string[] GetConfig()
        {
            // Before the panel has been opened, only the stored extension is returned.
            return config == null ? new string[] { computerCalled } : config.GetConfig();
        }

        public void Dispose()
        {
            pbxCommon.Dispose();
        }

        private int bindCount = 0;
        private IPBX pbxCommon = new PBXEdit();
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            computerCalled = para ?? "";
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            // bindCount keeps repeated InitialPBX calls from subscribing the handlers again, which
            // would raise every bill twice.
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                pbxCommon.SendToPBXEvent += new Action<string>(pbxCommon_SendToPBXEvent);
                bindCount++;
            }
            return 0;
        }

        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            if (GenerateStandardBillEvent != null)
            {
                // The bill is restamped from this instance's current properties, which may have
                // changed since InitialPBX copied them to the inner PBXEdit; the stamping happens
                // only when someone is subscribed.
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }

        private void pbxCommon_SendToPBXEvent(string obj)
        {
            if (SendToPBXEvent != null)
            {
                SendToPBXEvent(obj);
            }
        }
    }
}
