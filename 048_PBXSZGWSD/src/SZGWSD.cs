/*
 * Adapts a shared PBXCommon.PBXEdit parser to one brand. Raw call records are reformatted into
 * comma-separated fields and passed to the inner parser, whose standard bills are stamped with
 * this instance's ID, brand and model and then re-raised. InitialPBX should run before records
 * arrive, since it copies identity to the inner object and wires up the bill event. Panel and
 * configuration calls pass straight through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;

using PBXInterface;
using TELSALIA.BillCommon.Models.DataModel;

namespace PBXSZGWSD
{
    public class SZGWSD : IPBX, IDisposable
    {

        /// <summary>
        /// Counts bill-event subscriptions so that repeated InitialPBX calls attach the handler
        /// only once.
        /// </summary>
        private int bindCount = 0;
        IPBX pbxCommon = new PBXCommon.PBXEdit();

        public string Brand
        {
            get { return "国威时代"; }
        }

        public List<string> Model
        {
            get { return new List<string>() { "WS-848" }; }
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

                if (originRecord.Trim().Length > 0 && originRecord.Contains("V"))
                {
                    string _conf1 = " ";
                    string _conf2 = "V";

                    // The last space becomes a comma, and a comma is inserted four characters
                    // before the last "V". For example, "AB CD1234V" has its space at 2 and its V
                    // at 9, so the second split is 5 and the result is "AB,CD,1234V".
                    int FirstSplit = originRecord.LastIndexOf(_conf1);
                    int SecondSplit = originRecord.LastIndexOf(_conf2) - 4;
                    int length = originRecord.Length;
                    originRecord = originRecord.Substring(0, FirstSplit) + "," +
                                   originRecord.Substring(FirstSplit + 1, SecondSplit - (FirstSplit + 1)) + "," +
                                   originRecord.Substring(SecondSplit, length - SecondSplit);

                    // If the splits are out of order, Substring throws, and the record is silently
                    // dropped by the empty catch.
                    pbxCommon.ProcessOriginRecord(originRecord);
                }

            }
            catch { }

        }


        public Panel CurrentPanel
        {
            get
            {
                return pbxCommon.CurrentPanel;
            }
        }

        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }


        public void Dispose()
        {
            ((IDisposable)pbxCommon).Dispose();
        }



        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {

            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;

            pbxCommon.InitialPBX(para, CommonPbxParam);

            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }


            return 0;
        }

        /// <summary>
        /// Stamps and forwards the bill only when someone is subscribed to this instance's event.
        /// </summary>
        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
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
