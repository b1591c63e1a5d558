/*
 * Holds room-state and billing helpers for the main form. LightsOff sends a message-light-off
 * command to the PBX, either as a configured key code or through the voice path, unless an unheard
 * voicemail remains. getJGBMZ and getRoomStateName turn a PBX room-state code into another code or
 * a display name by its position in parallel arrays that share arrayPBXBMZ.
 * HandleSend_MiddleRoomState and HandleSend_MiddleMNB build one middleware text line from the
 * template kept in MiddleRoomStateParameter or MiddleMNBParameter. The menu handlers open modal
 * dialogs, and two of them reload charge data after the dialog closes.
 */
using BillCommon.SystemSet;
using ContextMenuStripNew;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.BLL.BLLInterface;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib;
using NAudio.Wave;
using Pager;
using PBXCommon;
using PBXInterface;
using PublicAccount;
using PublicAccount.AppConfig.BaseConfig;
using PublicAccount.Common;
using SafeNetAuthorized;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Returns at once on an empty extension. With a null list the light is turned off
        /// unconditionally. An empty list also turns it off, because Find then returns null.
        /// </summary>
        private void LightsOff(List<Voicemail> Voicemails, string ExtensionNum, string visitor)
        {
            if (string.IsNullOrEmpty(ExtensionNum)) return;
            if (Voicemails!=null)
            {
                //有留言不关灯
                Voicemail voicemail = Voicemails.Find(v => v.ListenStatus == "未听");
                if (voicemail == null)
                {
                    // "0" selects the key-code path; any other value, or a missing setting, falls
                    // through to the voice path.
                    if (CommMethod.GetConfigValue("LightsWay") == "0")//键控
                    {
                        // The configured code is a template in which every "DN" is replaced by the
                        // extension. For example, a code of "*DN#" with extension 8012 becomes
                        // "*8012#". The status text returned through message is discarded.
                        string sendText = CommMethod.GetConfigValue("LightsoffCode").Replace("DN", ExtensionNum);
                        string message = "";
                        this.sendToWakePBXCommon.SendToWakePBX(sendText, "", 2, out message, "");
                    }
                    else //语音
                    {
                        // The false argument asks LightsSendToPBX to switch the light off rather
                        // than on.
                        sendToPBXCommon.LightsSendToPBX(upUsingPBX, ExtensionNum, false, "");
                    }
                }
            }
            else
            {
                // Same two-way choice as above, repeated for the case with no voicemail list.
                if (CommMethod.GetConfigValue("LightsWay") == "0")//键控
                {
                    string sendText = CommMethod.GetConfigValue("LightsoffCode").Replace("DN", ExtensionNum);
                    string message = "";
                    this.sendToWakePBXCommon.SendToWakePBX(sendText, "", 2, out message, "");
                }
                else //语音
                {
                    sendToPBXCommon.LightsSendToPBX(upUsingPBX, ExtensionNum, false, "");
                }
            }
        }

        /// <summary>
        /// Plain pass-through to _IsOMCdr with no validation.
        /// </summary>
        public string IsOMCdr
        {
            get { return _IsOMCdr; }
            set { _IsOMCdr = value; }
        }
        /// <summary>
        /// Matches by index: the entry of arrayJGBMZ at the position where arrayPBXBMZ equals
        /// PBXBMZ. The loop does not break, so with duplicate PBX codes the last match wins. If
        /// either array is null, their lengths differ, or nothing matches, the result is "".
        /// </summary>
        private string getJGBMZ(string PBXBMZ)
        {
            string result = "";
            if (arrayPBXBMZ != null && arrayJGBMZ != null && arrayPBXBMZ.Length == arrayJGBMZ.Length)
            {
                for (int i = 0; i < arrayPBXBMZ.Length; i++)
                {
                    if (PBXBMZ == arrayPBXBMZ[i])
                    {
                        result = arrayJGBMZ[i];
                    }
                }
            }
            return result;
        }
        private string getRoomStateName(string PBXBMZ)
        {
            string result = "";
            // The setting is a ';'-separated list of names. Each name is paired by position with
            // arrayPBXBMZ, so both must hold the same number of entries.
            string strRoomStateName = appConfigManager.GetModel("RoomStateName_Wineshop");
            string[] arrayRoomStateName = strRoomStateName.Split(';');
            // A count mismatch yields "" rather than a shifted pairing. As in getJGBMZ, the last
            // matching index wins.
            if (arrayRoomStateName.Length == arrayPBXBMZ.Length)
            {
                for (int i = 0; i < arrayPBXBMZ.Length; i++)
                {
                    if (PBXBMZ == arrayPBXBMZ[i])
                    {
                        result = arrayRoomStateName[i];
                    }
                }
            }
            return result;
        }

        public bool IsPingYealink { get { return _isPingYealink; } set { _isPingYealink = value; } }
        public string YealinkIP { get { return _YealinkIP; } set { _YealinkIP = value; } }
        /// <summary>
        /// Maps a prompt number to a voice file name. Both 6 and 10 give "user6language", and any
        /// number outside 1–10 gives "user0keywrong".
        /// </summary>
        private string getVoicefile(int Num)
        {
            string result = "user0keywrong";
            switch (Num)
            {
                case 1:
                    result = "user1employeenumber";
                    break;
                case 2:
                    result = "user2employeepassword";
                    break;
                case 3:
                    result = "user3welcomelanguage";
                    break;
                case 4:
                    result = "user4roomnumber";
                    break;
                case 5:
                    result = "user5roomstatenumber";
                    break;
                case 6:
                    result = "user6language";
                    break;
                case 7:
                    result = "user7roomnumber";
                    break;
                case 8:
                    result = "user8goodsnumber";
                    break;
                case 9:
                    result = "user9goodscount";
                    break;
                case 10:
                    result = "user6language";
                    break;
            }
            return result;
        }




        /// <summary>
        /// Template for the room-state line. It must split on ';' into exactly three parts, and
        /// only the first part is read here.
        /// </summary>
        private string MiddleRoomStateParameter { get { return _MiddleRoomStateParameter; } set { _MiddleRoomStateParameter = value; } }
        private string MiddleMNBParameter { get { return _MiddleMNBParameter; } set { _MiddleMNBParameter = value; } }
        /// <summary>
        /// Builds the room-state line. The room number goes through GetDealwithPrefix first, then
        /// each ','-separated template item is turned into text by SetStrSB. If the template is
        /// empty or does not have three parts, the result is just "\r\n". Any exception, including
        /// a null template, is logged and returns "".
        /// </summary>
        private string HandleSend_MiddleRoomState(string FJHM, string FJZT, string YGBH)
        {
            try
            {
                FJHM = GetDealwithPrefix(FJHM, true);
                StringBuilder sbResult_MiddleRoomState = new StringBuilder();
                if (MiddleRoomStateParameter.Length > 0)
                {
                    string[] middleString_MiddleRoomState = MiddleRoomStateParameter.Split(';');
                    if (middleString_MiddleRoomState.Length == 3)
                    {
                        // numberCount is never changed, so SetStrSB always receives 0.
                        int numberCount = 0;
                        string SetMod;
                        string ValueMod;
                        string[] gradeTestArray = middleString_MiddleRoomState[0].Split(',');
                        foreach (string scpre in gradeTestArray)
                        {
                            ValueMod = "";
                            // Items without both brackets are skipped. Of the rest, only those
                            // whose character just before the last ']' is 'T' are used.
                            if (scpre.Contains("[") && scpre.Contains("]"))
                            {
                                if (scpre.Substring(scpre.LastIndexOf(']') - 1, 1) == ("T")) //后缀属T类项
                                {
                                    // The field name lies between the first and last '|'. For
                                    // "[|N|‖05‖T]", Substring gives "|N", and removing '|' leaves
                                    // "N". That name is then mapped through ComparisonWake_Name
                                    // before the label check below.
                                    SetMod = CommMethod.ComparisonWake_Name(scpre.Substring(scpre.IndexOf('|'), scpre.LastIndexOf('|') - scpre.IndexOf('|')).Replace("|", ""));
                                    if (scpre.Contains("‖"))
                                    {
                                        // An optional literal value lies between the first and
                                        // last '‖'. In the same example it is "05". It is used
                                        // only for the function-code (功能码) item.
                                        ValueMod = scpre.Substring(scpre.IndexOf('‖'), scpre.LastIndexOf('‖') - scpre.IndexOf('‖')).Replace("‖", "");
                                    }
                                    if (SetMod == "功能码")
                                    {
                                        SetStrSB(scpre, ValueMod, numberCount, sbResult_MiddleRoomState);
                                    }
                                    else if (SetMod == "房间号码")
                                    {
                                        // Room-number, room-state and employee-number items take
                                        // the caller's FJHM, FJZT and YGBH in place of a literal.
                                        // Items with any other name add nothing.
                                        SetStrSB(scpre, FJHM, numberCount, sbResult_MiddleRoomState);
                                    }
                                    else if (SetMod == "房间状态")
                                    {
                                        SetStrSB(scpre, FJZT, numberCount, sbResult_MiddleRoomState);
                                    }
                                    else if (SetMod == "员工编号")
                                    {
                                        SetStrSB(scpre, YGBH, numberCount, sbResult_MiddleRoomState);
                                    }

                                }
                            }
                        }
                    }
                }
                // Every successful result ends with CRLF, even when no item matched.
                sbResult_MiddleRoomState.Append("\r\n");
                return sbResult_MiddleRoomState.ToString();
            }
            catch (Exception ee)
            {
                LogWriter.Log.Error("中间件→酒管房态参数错误：" + ee.Message);
                return "";
            }

        }

        /// <summary>
        /// Builds the minibar line from MiddleMNBParameter with the same template rules as
        /// HandleSend_MiddleRoomState. It fills the goods number and quantity from SPBH and SPSL,
        /// and errors are logged and return "".
        /// </summary>
        private string HandleSend_MiddleMNB(string FJHM, string SPBH, string SPSL, string YGBH) {
            try
            {
                FJHM = GetDealwithPrefix(FJHM, true);
                StringBuilder sbResult_MiddleMNB = new StringBuilder();
                if (MiddleMNBParameter.Length > 0)
                {
                    string[] middleString_MiddleMNB = MiddleMNBParameter.Split(';');
                    if (middleString_MiddleMNB.Length == 3)
                    {
                        int numberCount = 0;
                        string SetMod;
                        string ValueMod;
                        string[] gradeTestArray = middleString_MiddleMNB[0].Split(',');
                        foreach (string scpre in gradeTestArray)
                        {
                            ValueMod = "";
                            if (scpre.Contains("[") && scpre.Contains("]"))
                            {
                                if (scpre.Substring(scpre.LastIndexOf(']') - 1, 1) == ("T")) //后缀属T类项
                                {
                                    SetMod = CommMethod.ComparisonWake_Name(scpre.Substring(scpre.IndexOf('|'), scpre.LastIndexOf('|') - scpre.IndexOf('|')).Replace("|", ""));
                                    if (scpre.Contains("‖"))
                                    {
                                        ValueMod = scpre.Substring(scpre.IndexOf('‖'), scpre.LastIndexOf('‖') - scpre.IndexOf('‖')).Replace("‖", "");
                                    }
                                    if (SetMod == "功能码")
                                    {
                                        SetStrSB(scpre, ValueMod, numberCount, sbResult_MiddleMNB);
                                    }
                                    else if (SetMod == "房间号码")
                                    {
                                        SetStrSB(scpre, FJHM, numberCount, sbResult_MiddleMNB);
                                        // When _sss is non-empty, "M" followed by four spaces is
                                        // written right after the room number.
                                        if (_sss.Length > 0)
                                        {
                                            sbResult_MiddleMNB.Append("M    ");
                                        }
                                    }
                                    else if (SetMod == "商品编号")
                                    {
                                        SetStrSB(scpre, SPBH, numberCount, sbResult_MiddleMNB);
                                    }
                                    else if (SetMod == "商品数量")
                                    {
                                        SetStrSB(scpre, SPSL, numberCount, sbResult_MiddleMNB);
                                    }
                                    else if (SetMod == "员工编号")
                                    {
                                        SetStrSB(scpre, YGBH, numberCount, sbResult_MiddleMNB);
                                    }
                                }
                            }
                        }
                    }
                }
                // The closing CRLF is added only when _sss is empty. Otherwise the line is
                // returned unterminated.
                if (_sss.Length <= 0)
                {
                    sbResult_MiddleMNB.Append("\r\n");
                }
                return sbResult_MiddleMNB.ToString();
            }
            catch (Exception ee)
            {
                LogWriter.Log.Error("中间件→酒管迷你吧参数错误：" + ee.Message);
                return "";
            }
        }






        /// <summary>
        /// 话单过滤
        /// </summary>
        private void 话单过滤ToolStripMenuItem_Click()
        {
            // ShowDialog blocks until the dialog closes, so GetBillFilter then reloads the filter
            // with any changes just saved.
            FormBillFilter f = new FormBillFilter();
            f.ShowDialog();
            chargeExternalManager.GetBillFilter();
        }
        /// <summary>
        /// 限额设置
        /// </summary>
        private void 限额设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the limit settings as a modal dialog. Nothing is reloaded afterwards.
            BillCommon.SystemSet.FormLimit f = new BillCommon.SystemSet.FormLimit();
            f.ShowDialog();
        }

        /// <summary>
        /// 后付费员工
        /// </summary>
        private void 后付费员工ToolStripMenuItem_Click()
        {
            FormEmployeePostpaid f = new FormEmployeePostpaid();
            f.ShowDialog();
        }

        /// <summary>
        /// 预付费员工
        /// </summary>
        private void 预付费员工ToolStripMenuItem_Click()
        {
            // After the prepaid-employee dialog closes, GetRechargeLog refreshes the recharge log
            // so that recharges made in the dialog are picked up.
            FormEmployeePrepayment f = new FormEmployeePrepayment();
            f.ShowDialog();
            chargeExternalManager.GetRechargeLog();
        }

        /// <summary>
        /// 挂机短信发送记录
        /// </summary>
        private void 挂机短信发送记录ToolStripMenuItem_Click()
        {
            FormHangUpSmsSendRecord f = new FormHangUpSmsSendRecord();
            f.ShowDialog();
        }
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {

        }

        private void dgvRecord_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void dgvRecord_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }
        private void tsmiOperateRecord_Click()
        {
            // Opens the operation-record view modally; nothing is read back from it.
            BillCommon.SystemSet.FormOperateRecord f = new BillCommon.SystemSet.FormOperateRecord();
            f.ShowDialog();
        }

        private void 挂机短信预警记录ToolStripMenuItem_Click()
        {
            // Opens the hang-up SMS warning record report modally.
            Reports.FormGoodbyeSMSWarningRecord f = new Reports.FormGoodbyeSMSWarningRecord();
            f.ShowDialog();
        }
    }
   
}
