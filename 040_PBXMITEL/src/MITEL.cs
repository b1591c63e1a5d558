/*
 * Reformats fixed-column MITEL call-record lines and passes them to a shared PBXCommon.PBXEdit
 * instance, which parses them and raises standard bills. Settings, the panel, config and disposal
 * are all passed straight through to that same instance. When it raises a bill, this class stamps
 * its own brand, model and ID on it and re-raises it to its own subscribers. InitialPBX must run
 * before any bills can come back, because that is where the relay handler is attached.
 */
using System;
using System.Collections.Generic;
using TELSALIA.BillCommon.Models.DataModel;

namespace PBXMITEL
{
    public class MITEL : PBXInterface.IPBX
    {
        #region "IPBX成员"

        private Action<string> SendToPBXEventHandler;

        public event Action<string> SendToPBXEvent
        {
            add
            {
                SendToPBXEventHandler += value;
            }
            remove
            {
                SendToPBXEventHandler -= value;
            }
        }

        private Action<StandardBill> GenerateStandardBillEventHandler;

        public event Action<StandardBill> GenerateStandardBillEvent
        {
            add
            {
                GenerateStandardBillEventHandler += value;
            }
            remove
            {
                GenerateStandardBillEventHandler -= value;
            }
        }
        /// <summary>
        /// Counts subscriptions to pbxCommon's bill event, so repeated InitialPBX calls attach the
        /// relay handler only once and each bill is forwarded once.
        /// </summary>
        private int bindCount = 0;
        PBXInterface.IPBX pbxCommon = new PBXCommon.PBXEdit();

        public void ProcessOriginRecord(string originRecord)
        {
            // Blank lines and lines of 80 characters or fewer are dropped without reaching
            // pbxCommon.
            if (originRecord.Trim().Length > 0)
            {
                string sMITEL = originRecord;
                if (sMITEL.Length > 80)
                {
                    string sChinese = sMITEL;
                    string sTrans = sMITEL.Substring(28, 1);
                    string sBuHu = sMITEL.Substring(69, 1);
                    // Exchanges the 7-character fields at offsets 28 and 69; the rest of the line
                    // stays as it is.
                    if (sTrans == "T" || (sBuHu != "T" && sBuHu != "X"))
                    {
                        string sFormat = sMITEL.Substring(28, 7);
                        string sFormatTo = sMITEL.Substring(69, 7);
                        sChinese = sChinese.Substring(0, 28) + sFormatTo + sChinese.Substring(35, 34) + sFormat + sChinese.Substring(76, sChinese.Length - 76);
                    }
                    // Columns 41 to 61 lie between the two swapped fields, so reading them from
                    // the unswapped sMITEL gives the same text as sChinese.
                    string sFirst = sMITEL.Substring(45, 1);
                    if (sFirst.Trim().Length > 0)
                    {
                        string sTelName = sMITEL.Substring(41, sMITEL.Length - 41);
                        string sTel = sTelName.Substring(0, sTelName.IndexOf(" "));
                        // The 9 characters start at the space after the number; after trimming,
                        // anything longer than 4 characters loses its first 4.
                        string sName = sTelName.Substring(sTelName.IndexOf(" "), 9).Trim();
                        if (sName.Trim().Length > 4)
                        {
                            sName = sName.Substring(4, sName.Length - 4).Trim();
                        }
                        string sFinal = sName + " " + sTel;
                        // Pads to exactly 21 characters, the width of the slot it replaces: "ABC"
                        // and "1234" give "ABC 1234" (8), and the loop adds 13 spaces.
                        if (sFinal.Length <= 20)
                        {
                            for (int i = sFinal.Length; i < 21; i++)
                            {
                                sFinal += " ";
                            }
                        }
                        // Columns 41 to 61 are replaced with the name first and the number second.
                        sChinese = sChinese.Substring(0, 41) + sFinal + sChinese.Substring(62, sChinese.Length - 62);
                    }

                    pbxCommon.ProcessOriginRecord(sChinese);
                }
            }
        }

        public System.Windows.Forms.Panel CurrentPanel
        {
            get
            {
                return pbxCommon.CurrentPanel;
            }
        }

        public List<string> Model
        {
            get
            {
                // A new single-entry list is built on each read.
                List<string> lstmodeltypes = new List<string>();
                lstmodeltypes.Add("3300MXe");
                return lstmodeltypes;
            }
        }

        public string Brand
        {
            get { return "MITEL"; }
        }

        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        public void Dispose()
        {
            pbxCommon.Dispose();
        }

        #endregion

        private int id=0;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private string currentbrand;

        public string CurrentBrand
        {
            get { return currentbrand; }
            set { currentbrand = value; }
        }

        private string currentmodel;

        public string CurrentModel
        {
            get { return currentmodel; }
            set { currentmodel = value; }
        }

        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            // These values are copied before pbxCommon.InitialPBX runs, so they are already set on
            // it during its initialization.
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += pbxCommon_GenerateStandardBillEvent;
                bindCount++;
            }
            // Always reports 0, whatever pbxCommon.InitialPBX returns.
            return 0;
        }

        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // Bills are stamped only when someone subscribes to this class; with no subscriber
            // they are left unchanged.
            if (GenerateStandardBillEventHandler != null)
            {
                obj.Brand = this.CurrentBrand;
                obj.Model = this.CurrentModel;
                obj.PbxId = this.ID;
                GenerateStandardBillEventHandler(obj);
            }
        }
    }
}
