/*
 * Turns raw Nortel BCM call-detail text into the comma-separated form that a shared PBXEdit
 * handler parses, and passes on the bills that handler produces. ProcessOriginRecord splits a
 * batch on dashed separators and turns runs of spaces into commas. It marks the number after
 * DIGITS DIALED or CALLING NUMBER with ampersands and carries a transferred station forward to
 * later FROMTRANSFER records. It then pads each record, hands it to pbxCommon and appends it to a
 * daily log file. InitialPBX copies ID, brand and model into pbxCommon and subscribes once to its
 * bill event; bills reach this class's subscribers only after that.
 */
using System;
using System.Collections.Generic;
using PBXInterface;
using PBXCommon;
using TELSALIA.BillCommon.Models.DataModel;
using System.Windows.Forms;
using System.IO;


namespace PBXNortel
{    
    public class Nortel:IPBX
    {
        /// <summary>
        /// Parsing, configuration, the panel and disposal are all handed to this PBXEdit instance.
        /// </summary>
        private PBXInterface.IPBX pbxCommon = new PBXCommon.PBXEdit();
        
        #region IPBX 成员
        static string uPCallNumber;
        /// <summary>
        /// Guards the subscription, so calling InitialPBX again does not attach the handler twice
        /// and raise each bill twice.
        /// </summary>
        private int bindCount = 0;
        public event Action<string> SendToPBXEvent;
        public string Brand
        {
            get { return "Nortel"; }
        }
        public List<string> Model
        {
            get
            {
                // A new list is built on each read, so a caller that edits it does not change
                // later reads.
                List<string> vModel = new List<string> { "BCM" };
                return vModel;
            }
        }
        string iCurrentBrand;
        public string CurrentBrand 
        {
            get 
            {
                return iCurrentBrand;
            }
            set 
            {
                iCurrentBrand = value;
            }
         }
        string iCurrentModel;
        public string CurrentModel
        {
            get
            {
                return iCurrentModel;
            }
            set
            {
                iCurrentModel = value;
            }
        }
        int iPbxid;
        public int ID
        {
            get
            {
                return iPbxid;
            }
            set
            {
                iPbxid = value;
            }
        }

        public event Action<StandardBill> GenerateStandardBillEvent;

        public void ProcessOriginRecord(string originRecord)
        {
            // An exception outside the per-record try, such as from a null originRecord, ends the
            // call with nothing reported.
            try
            {
                // Input without the dashed separator is ignored entirely.
                if (originRecord.Contains("--------"))
                {
                    originRecord = originRecord.Replace("@#@&", "");

                    string[] vSplit = System.Text.RegularExpressions.Regex.Split(originRecord, "--------", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    string vDisplay = "";
                    // Pieces that are empty or only whitespace, such as the text before the first
                    // separator, are skipped.
                    foreach (string vOneSplit in vSplit)
                    {
                        //split
                        if (vOneSplit.Trim().Length > 0)
                        {
                            // The longest runs are replaced first, so each run of 2 to 20 spaces
                            // becomes one comma: "A   B" becomes "A,B". A run of 22 becomes ",,"
                            // because 20 spaces are replaced, then the remaining 2. Single spaces
                            // are deleted, which joins labels such as "DIGITS DIALED" into
                            // "DIGITSDIALED".
                            vDisplay = vOneSplit.Replace("                    ", ",")//20
                               .Replace("                   ", ",")//19
                               .Replace("                  ", ",")//18
                               .Replace("                 ", ",")//17
                               .Replace("                ", ",")//16
                               .Replace("               ", ",")//15
                               .Replace("              ", ",")//14
                               .Replace("             ", ",")//13
                               .Replace("            ", ",")//12
                               .Replace("           ", ",")//11
                               .Replace("          ", ",")//10
                               .Replace("         ", ",") //9
                               .Replace("        ", ",")  //8
                               .Replace("       ", ",")   //7
                               .Replace("      ", ",")    //6
                               .Replace("     ", ",")     //5
                               .Replace("    ", ",")      //4
                               .Replace("   ", ",")       //3
                               .Replace("  ", ",")        //2
                               .Replace(" ", "");

                            if (vDisplay.Contains("*"))
                            {
                                // Everything from the first '*' onward is dropped.
                                vDisplay = vDisplay.Substring(0, vDisplay.IndexOf('*'));
                            }

                            // Each label becomes ",&", so the field that followed it now starts
                            // right after an ampersand.
                            vDisplay = vDisplay.Replace("DIGITSDIALED,", ",&")
                                   .Replace("CALLINGNUMBER,", ",&");

                            // Example: "X,DIGITSDIALED,123,Y" becomes "X,,&123,Y" above. Here it
                            // becomes "X,,&123&,Y,", so the first field after the label is wrapped
                            // in ampersands and a trailing comma is added. Only the parts before
                            // and after the first '&' are used; text after a second '&' is
                            // dropped.
                            if (vDisplay.Contains("&"))
                            {
                                string[] vSplitArray = vDisplay.Split('&');
                                vDisplay = vSplitArray[0] + "&";
                                string[] vSplitArray1 = vSplitArray[1].Split(',');//拆分后面的部分
                                for (int j = 0; j < vSplitArray1.Length; j++)
                                {
                                    if (j == 0)
                                    {
                                        vDisplay = vDisplay + vSplitArray1[j] + "&,";
                                    }
                                    else
                                    {
                                        vDisplay = vDisplay + vSplitArray1[j] + ",";
                                    }
                                }
                            }

                            // A TRANSFERRED record is not changed here; only its station is
                            // captured.
                            if (vDisplay.Contains("TRANSFERRED") && vDisplay.Contains("STN="))
                            {
                                string[] vSplitArray = System.Text.RegularExpressions.Regex.Split(vDisplay, "STN=", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                // This value is static, so it is shared by every Nortel instance.
                                // A FROMTRANSFER call gets the station of the last TRANSFERRED
                                // call seen, so records must arrive in order. Before any transfer
                                // it is null, which appends "&&". If there is no comma after
                                // "STN=", the rest of the record is taken as the station.
                                int vCommaIndex = vSplitArray[1].IndexOf(',');
                                uPCallNumber = vCommaIndex >= 0 ? vSplitArray[1].Substring(0, vCommaIndex) : vSplitArray[1];
                            }
                            else if (vDisplay.Contains("FROMTRANSFER"))
                            {
                                vDisplay = vDisplay + "&" + uPCallNumber + "&";
                            }

                            // The trailing commas pad out fields the record lacks. The
                            // %NORTEL-BCM% tag is removed again before logging.
                            vDisplay += ",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,%NORTEL-BCM%"; //补充话单字段
                            // A record that fails is reported through Trace and the rest of the
                            // batch goes on.
                            try
                            {
                                pbxCommon.ProcessOriginRecord(vDisplay);

                                // A record is logged only after pbxCommon has accepted it without
                                // throwing.
                                LogWriteFunc(vDisplay.Replace("%NORTEL-BCM%", ""));
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.TraceError("{0}{1}{2}", ex, Environment.NewLine, vDisplay);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each line goes to debug output and is appended to a file named for the current local
        /// date, so a new file starts each day.
        /// </summary>
        public static void LogWriteFunc(string str)
        {
            System.Diagnostics.Debug.WriteLine(str);

            string vstrFilePath = GetFilePath();
            string vstrlogFileName = string.Format("Nortel-BCM原始话单{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
            Write(vstrFilePath, vstrlogFileName, str);
        }

        public static string GetFilePath()
        {
            string dicName = string.Empty;
            // The folder is under the application's base directory. It is checked, and created if
            // missing, on every log write.
            dicName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\Nortel_BCM");
            DirectoryInfo vfolder = new DirectoryInfo(dicName);
            if (!vfolder.Exists)
            {
                vfolder.Create();
            }
            return dicName;
        }

        public static void Write(string filePath, string fileName, string str)
        {
            // Append mode adds to an existing file and creates a missing one. The file is opened
            // and closed for every single line.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath + "\\" + fileName, true);
            sw.WriteLine(str);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Handed on to the PBXEdit instance.
        /// </summary>
        public Panel CurrentPanel
        {
            get { return pbxCommon.CurrentPanel; }
        }

        /// <summary>
        /// Handed on to the PBXEdit instance.
        /// </summary>
        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        /// <summary>
        /// Only the PBXEdit instance is disposed; this class holds no other resources.
        /// </summary>
        public void Dispose()
        {
            pbxCommon.Dispose();         
        }

        /// <summary>
        /// The properties are copied before pbxCommon.InitialPBX runs, so it sees this instance's
        /// ID, brand and model. The return value is always 0.
        /// </summary>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            if (bindCount == 0)
            { 
                 pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                 bindCount+=1;
            }
            return 0;
        }

        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // Without subscribers the bill is dropped. Otherwise the same object is changed in
            // place and then raised again.
            if (GenerateStandardBillEvent != null) 
            {
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = this.ID;
                GenerateStandardBillEvent(obj);
            }
        }

        #endregion
    }
}
