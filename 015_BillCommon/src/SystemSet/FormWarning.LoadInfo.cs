/*
 * Loads the saved alert settings into the warning form and handles the events that edit them.
 * LoadInfo reads the mail-sending and proxy settings, then six warning records numbered 0 to 5,
 * each with its own receiver rows. Each record fills an on/off checkbox, receiver checkboxes,
 * subject and content, and an AdminID-to-name Dictionary kept in a control's Tag. The receiver
 * text boxes show those names comma-separated, and OperateTextChanged trims the dictionary to the
 * names still in the text. For the steal warning, two area trees are filled from the telephone
 * area table through strWhereSql and checkList, which Join and Remove reuse, so LoadInfo must run
 * before them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.BusinessLogic.Common;


namespace BillCommon.SystemSet
{
    /// <summary>
    /// 提醒管理
    /// </summary>
    public partial class FormWarning : Form
    {

        /// <summary>
        /// 操作TexBox输入事件
        /// </summary>
        /// <param name="txtControl">控件</param>
        /// <param name="picControl">图片框</param>
        private void OperateTextChanged(TextBox txtControl, PictureBox picControl)
        {
            // Clearing the box clears every chosen receiver by giving the picture box a fresh
            // empty dictionary.
            if (txtControl.Text.Length <= 0)
            {
                picControl.Tag = new Dictionary<string, string>();
            }
            else
            {
                Dictionary<string, string> slDic = new Dictionary<string, string>();
                // For example, the text "Li,Wan" gives the two pieces "Li" and "Wan".
                string[] str = txtControl.Text.Split(new char[] { ',' });
                // The picture box Tag maps each receiver's key to the name shown in the text. If
                // the Tag is not such a dictionary, slDic stays empty and the text is blanked
                // further down.
                Dictionary<string, string> sdic = picControl.Tag as Dictionary<string, string>;
                if (sdic != null)
                {
                    // Keeps each entry whose name still appears among the pieces. With Tag
                    // {"3":"Li","7":"Wang"} and text "Li,Wan" after a backspace, only {"3":"Li"}
                    // survives, so typed text that matches no stored name is dropped. Two entries
                    // with the same name both survive if that name is present.
                    foreach (KeyValuePair<string, string> kv in sdic)
                    {
                        foreach (string s in str)
                        {
                            if (kv.Value == s)
                            {
                                slDic.Add(kv.Key, kv.Value);
                            }
                        }
                    }
                    // The Tag gets a new dictionary rather than an edited one, so any other
                    // reference to the old dictionary keeps its old contents.
                    picControl.Tag = slDic;
                }
                // The caret position is saved first because assigning Text resets it.
                int index = txtControl.SelectionStart;
                // Rewrites the box from the surviving names only, e.g. "Li" in the example above.
                // The assignment raises TextChanged again, and the nested pass finds the same
                // names, so the repetition ends once the text stops changing.
                txtControl.Text = string.Join(",", slDic.Values);
                txtControl.SelectionLength = 0;
                // Puts the caret one place left of where it was, or at the start when it was
                // already at position 0.
                if (index > 0)
                {
                    txtControl.SelectionStart = index - 1;
                }
                else
                {
                    txtControl.SelectionStart = 0;
                }
            }

        }

        /// <summary>
        /// 窗体启动时载入设置
        /// </summary>
        private void LoadInfo()
        {
            //加密分机
            cbEncryptionType.Text = new AppConfigManager().GetModel("EncryptionType");

            #region 邮件发送设置
            // ws is null when no mail settings are stored, and the mail fields then keep their
            // designer values.
            Warningsendset ws = warningsendsetManager.GetModel();
            // Controls.Count only covers the group's direct children, and the loop reads chkDL
            // before the stored IsProxy value is applied below. chkDL is enabled again afterwards
            // so the proxy switch itself stays usable.
            foreach (Control c in groupBox2.Controls)
            {
                c.Enabled = chkDL.Checked;
            }
            chkDL.Enabled = true;
            if (ws != null)
            {
                txtYJFSAddress.Text = ws.ServerAddress;
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
                // so the stored port must fit the control's range.
                nuYJFSPort.Value = ws.Port;
                txtYJFSUserName.Text = ws.UserName;
                txtYJFSPwd.Text = ws.PassWord;
                // Only the exact lowercase string "true" counts as anonymous; "True" or a missing
                // value leave the box unchecked.
                cbAnonymous.Checked = appConfigManager.GetModel("MailAnonymous") == "true";
                // Anonymous sending needs no password, so the password box is locked while the box
                // is ticked.
                txtYJFSPwd.Enabled = !cbAnonymous.Checked;
                // A flag value of 1 means on; any other value means off. The same rule holds for
                // every Is... flag below.
                if (ws.IsProxy == 1)
                {
                    chkDL.Checked = true;
                }
                else
                {
                    chkDL.Checked = false;
                }
                // SelectedIndex accepts only -1 or an existing item index, so a ProxyType outside
                // the list throws.
                cbDLType.SelectedIndex = ws.ProxyType;
                txtDLDataHost.Text = ws.ProxyServerAddress;
                nuDLPort.Value = ws.ProxyPort;
                txtDLUserName.Text = ws.ProxyName;
                txtDLPwd.Text = ws.ProxyPassWord;
            }
            #endregion

            #region 通话提醒通知
            // Same enable pattern as the mail group: the tab follows its checkbox as it was before
            // loading, and the checkbox stays enabled.
            foreach (Control c in tabPage2.Controls)
            {
                c.Enabled = chkTHFYYJ.Checked;
            }
            chkTHFYYJ.Enabled = true;
            // Warning record 0. The same number selects its receiver rows through WarningType=0
            // below.
            Warninginfo winfo = warninginfoManager.GetModel(0);
            if (winfo != null)
            {
                if (winfo.IsStart == 1)
                { chkTHFYYJ.Checked = true; }
                else
                {
                    chkTHFYYJ.Checked = false;
                }
                if (winfo.IsAdminReceive == 1)
                { chkTHFYYJGLY.Checked = true; }
                else
                {
                    chkTHFYYJGLY.Checked = false;
                }
                // The admin text box and its picker follow the admin checkbox.
                txtTHFYYJGLY.Enabled = chkTHFYYJGLY.Checked;
                picTHFYYJGLY.Enabled = chkTHFYYJGLY.Checked;
                if (winfo.IsEmployeeReceive == 1)
                { chkTHFYYJYG.Checked = true; }
                else
                {
                    chkTHFYYJYG.Checked = false;
                }
                if (winfo.IsDeptReceive == 1)
                { chkTHFYYJBMZG.Checked = true; }
                else
                {
                    chkTHFYYJBMZG.Checked = false;
                }
                if (winfo.IsOtherReceive == 1)
                { chkTHFYYJQT.Checked = true; }
                else
                {
                    chkTHFYYJQT.Checked = false;
                }
                txtTHFYYJQT.Enabled = chkTHFYYJQT.Checked;
                // Receiver rows are fetched with a filter string on WarningType, one set per
                // warning record.
                DataTable dt = warningreceiverManager.GetDataTable(string.Format("WarningType={0}", 0));
                // admins is the picture box's existing Tag object and is filled in place. The Tag
                // must already hold a Dictionary<string,string> here, because admins is used
                // without a null check.
                Dictionary<string, string> admins = picTHFYYJGLY.Tag as Dictionary<string, string>;
                if (dt != null)
                {
                    StringBuilder sbAdminTemp = new StringBuilder();
                    StringBuilder sbAdminID = new StringBuilder();
                    StringBuilder sbOtherEmail = new StringBuilder();
                    // Each row is treated either as an administrator (AdminID) or as an external
                    // address (OtherEmail). A row carrying both only counts as an administrator.
                    foreach (DataRow dr in dt.Rows)
                    {
                        // For a SQL NULL the DataRow indexer returns DBNull rather than null.
                        // DBNull.ToString() is empty, so the Length test is what skips such rows.
                        if (dr["AdminID"] != null && dr["AdminID"].ToString().Length > 0)
                        {
                            // The name lookup may return null, and the dictionary then stores an
                            // empty name for that id.
                            object tAdmin = adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"]));
                            // An AdminID already in the dictionary is skipped, so repeated rows,
                            // or ids left from an earlier load, add neither a key nor a name to
                            // the text.
                            if (!admins.ContainsKey(dr["AdminID"].ToString()))
                            {
                                admins.Add(dr["AdminID"].ToString(), tAdmin == null ? "" : tAdmin.ToString());
                                // Names are collected with a leading comma. AdminIDs 3 and 7 named
                                // Li and Wang give ",Li,Wang", which becomes "Li,Wang" once the
                                // first character is removed below.
                                sbAdminID.AppendFormat(",{0}", adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"])));
                            }
                        }
                        else if (dr["OtherEmail"] != null && dr["OtherEmail"].ToString().Length > 0)
                        {
                            // External addresses are joined the same way, e.g. ",a@x,b@y" becomes
                            // "a@x,b@y".
                            sbOtherEmail.AppendFormat(",{0}", dr["OtherEmail"]);
                        }
                    }
                    if (sbAdminTemp.Length > 0)
                    {
                        sbAdminTemp.Remove(0, 1);
                    }
                    if (sbAdminID.Length > 0)
                    {
                        // Drops the single leading comma; an empty builder is left untouched.
                        sbAdminID.Remove(0, 1);
                    }
                    if (sbOtherEmail.Length > 0)
                    {
                        sbOtherEmail.Remove(0, 1);
                    }
                    // The text is set only after the dictionary is filled. Text changes on this
                    // box go through txtTHFYYJGLY_TextChanged to OperateTextChanged, which keeps
                    // only names found in the Tag, so every loaded name survives that filter.
                    txtTHFYYJGLY.Text = sbAdminID.ToString();
                    // OperateTextChanged may have swapped the Tag for a filtered copy during the
                    // assignment above, so the full dictionary is put back.
                    picTHFYYJGLY.Tag = admins;
                    txtTHFYYJQT.Text = sbOtherEmail.ToString();
                }
                // Subject and content are loaded even when no receiver table was returned.
                txtTHFYYJTitle.Text = winfo.Subject;
                txtTHFYYJContent.Text = winfo.Content;
            }
            #endregion

            #region 通话时长警告
            foreach (Control c in tabPage4.Controls)
            {
                c.Enabled = chkTHSCYJ.Checked;
            }
            chkTHSCYJ.Enabled = true;
            // Warning record 1 follows the same steps as record 0, with pictureBox1 as the admin
            // picker.
            Warninginfo winfo2 = warninginfoManager.GetModel(1);
            if (winfo2 != null)
            {
                if (winfo2.IsStart == 1)
                { chkTHSCYJ.Checked = true; }
                else
                {
                    chkTHSCYJ.Checked = false;
                }
                if (winfo2.IsAdminReceive == 1)
                { chkTHSCYJGLY.Checked = true; }
                else
                {
                    chkTHSCYJGLY.Checked = false;
                }
                // The admin text box and pictureBox1 follow the admin checkbox.
                txtTHSCYJGLY.Enabled = chkTHSCYJGLY.Checked;
                pictureBox1.Enabled = chkTHSCYJGLY.Checked;
                if (winfo2.IsDeptReceive == 1)
                { chkTHSCYJBMZG.Checked = true; }
                else
                {
                    chkTHSCYJBMZG.Checked = false;
                }
                if (winfo2.IsEmployeeReceive == 1)
                { chkTHSCYJYG.Checked = true; }
                else
                {
                    chkTHSCYJYG.Checked = false;
                }
                if (winfo2.IsOtherReceive == 1)
                { chkTHSCYJQT.Checked = true; }
                else
                {
                    chkTHSCYJQT.Checked = false;
                }
                txtTHSCYJQT.Enabled = chkTHSCYJQT.Checked;
                // Receiver rows for record 1, handled exactly as for record 0: administrators go
                // into the dictionary and the text, other addresses into the other-address box.
                DataTable dt2 = warningreceiverManager.GetDataTable(string.Format("WarningType={0}", 1));
                Dictionary<string, string> admins = pictureBox1.Tag as Dictionary<string, string>;
                if (dt2 != null)
                {
                    StringBuilder sbAdminTemp = new StringBuilder();
                    StringBuilder sbAdminID = new StringBuilder();
                    StringBuilder sbOtherEmail = new StringBuilder();
                    foreach (DataRow dr in dt2.Rows)
                    {
                        if (dr["AdminID"] != null && dr["AdminID"].ToString().Length > 0)
                        {
                            object tAdmin = adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"]));
                            if (!admins.ContainsKey(dr["AdminID"].ToString()))
                            {
                                admins.Add(dr["AdminID"].ToString(), tAdmin == null ? "" : tAdmin.ToString());
                                sbAdminID.AppendFormat(",{0}", adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"])));
                            }
                        }
                        else if (dr["OtherEmail"] != null && dr["OtherEmail"].ToString().Length > 0)
                        {
                            sbOtherEmail.AppendFormat(",{0}", dr["OtherEmail"]);
                        }
                    }
                    if (sbAdminTemp.Length > 0)
                    {
                        sbAdminTemp.Remove(0, 1);
                    }
                    if (sbAdminID.Length > 0)
                    {
                        sbAdminID.Remove(0, 1);
                    }
                    if (sbOtherEmail.Length > 0)
                    {
                        sbOtherEmail.Remove(0, 1);
                    }
                    txtTHSCYJGLY.Text = sbAdminID.ToString();
                    txtTHSCYJGLY.Tag = admins;
                    txtTHSCYJQT.Text = sbOtherEmail.ToString();
                }
                txtTHSCYJTitle.Text = winfo2.Subject;
                txtTHSCYJContent.Text = winfo2.Content;
            }
            #endregion

            #region 接收来电
            foreach (Control c in tabPage3.Controls)
            {
                c.Enabled = chkJSYCYJ.Checked;
            }
            chkJSYCYJ.Enabled = true;
            // Warning record 2 adds a time window, weekdays and a duration, and has only admin and
            // other receivers.
            Warninginfo winfo3 = warninginfoManager.GetModel(2);
            if (winfo3 != null)
            {
                if (winfo3.IsStart == 1)
                { chkJSYCYJ.Checked = true; }
                else
                {
                    chkJSYCYJ.Checked = false;
                }
                if (winfo3.IsAdminReceive == 1)
                {chkJSYCYJGLY.Checked = true;}
                else
                {
                    chkJSYCYJGLY.Checked = false;
                }
                txtJSYCYJGLY.Enabled = chkJSYCYJGLY.Checked;
                picJSYCYJGLY.Enabled = chkJSYCYJGLY.Checked;
                if (winfo3.IsOtherReceive == 1)
                { chkJSYCYJQT.Checked = true; }
                else
                {
                    chkJSYCYJQT.Checked = false;
                }
                txtJSYCYJQT.Enabled = chkJSYCYJQT.Checked;
                // Both time pickers are set from the stored values' ToString() form.
                dtpTakeEffecStartTime.Text = winfo3.TakeEffectStartTime.ToString();
                dtpTakeEffecEndTime.Text = winfo3.TakeEffectEndTime.ToString();

                // The weekday list is comma-separated, e.g. "周一,周五". DateChoice with type 0 ticks
                // checkBox1 and checkBox5 for it and never unticks a box.
                if (!string.IsNullOrEmpty(winfo3.TakeEffectDay))
                {
                    DateChoice(0, winfo3.TakeEffectDay.Split(new char[] { ',' }));
                }
                // The duration must fit the NumericUpDown range or the assignment throws.
                nuJSYCWaringParamHour.Value = winfo3.WarningDuration;
                // Receiver rows for record 2, handled as for record 0.
                DataTable dt3 = warningreceiverManager.GetDataTable(string.Format("WarningType={0}", 2));
                Dictionary<string, string> admins = picJSYCYJGLY.Tag as Dictionary<string, string>;
                if (dt3 != null)
                {
                    StringBuilder sbAdminTemp = new StringBuilder();
                    StringBuilder sbAdminID = new StringBuilder();
                    StringBuilder sbOtherEmail = new StringBuilder();
                    foreach (DataRow dr in dt3.Rows)
                    {
                        if (dr["AdminID"] != null && dr["AdminID"].ToString().Length > 0)
                        {
                            object tAdmin = adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"]));
                            if (!admins.ContainsKey(dr["AdminID"].ToString()))
                            {
                                admins.Add(dr["AdminID"].ToString(), tAdmin == null ? "" : tAdmin.ToString());
                                sbAdminID.AppendFormat(",{0}", adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"])));
                            }
                        }
                        else if (dr["OtherEmail"] != null && dr["OtherEmail"].ToString().Length > 0)
                        {
                            sbOtherEmail.AppendFormat(",{0}", dr["OtherEmail"]);
                        }
                    }
                    if (sbAdminTemp.Length > 0)
                    {
                        sbAdminTemp.Remove(0, 1);
                    }
                    if (sbAdminID.Length > 0)
                    {
                        sbAdminID.Remove(0, 1);
                    }
                    if (sbOtherEmail.Length > 0)
                    {
                        sbOtherEmail.Remove(0, 1);
                    }
                    txtJSYCYJGLY.Text = sbAdminID.ToString();
                    txtJSYCYJGLY.Tag = admins;
                    txtJSYCYJQT.Text = sbOtherEmail.ToString();
                }
                txtJSYCYJTitle.Text = winfo3.Subject;
                txtJSYCYJContent.Text = winfo3.Content;
            }
            else
            {
                // With no stored record, the defaults are checkBox1 to checkBox5, which DateChoice
                // maps to 周一 through 周五.
                checkBox1.Checked = true;
                checkBox2.Checked = true;
                checkBox3.Checked = true;
                checkBox4.Checked = true;
                checkBox5.Checked = true;
            }
            #endregion

            #region 拨出来电
            foreach (Control c in tabPage5.Controls)
            {
                c.Enabled = chkJCYCYJ.Checked;
            }
            chkJCYCYJ.Enabled = true;
            // Warning record 3 mirrors record 2 but uses the chkBox1..chkBox7 weekday boxes,
            // selected by passing type 1 to DateChoice.
            Warninginfo winfo4 = warninginfoManager.GetModel(3);
            if (winfo4 != null)
            {
                if (winfo4.IsStart == 1)
                { chkJCYCYJ.Checked = true; }
                else
                {
                    chkJCYCYJ.Checked = false;
                }
                if (winfo4.IsAdminReceive == 1)
                { chkJCYCYJGLY.Checked = true;  }
                else
                {
                    chkJCYCYJGLY.Checked = false;
                }
                txtJCYCYJGLY.Enabled = chkJCYCYJGLY.Checked;
                picJCYCYJGLY.Enabled = chkJCYCYJGLY.Checked;
                if (winfo4.IsOtherReceive == 1)
                { chkJCYCYJQT.Checked = true; }
                else
                {
                    chkJCYCYJQT.Checked = false;
                }
                txtJCYCYJQT.Enabled = chkJCYCYJQT.Checked;
                dtpTakeEffectStartTimeJC.Text = winfo4.TakeEffectStartTime.ToString();
                dtpTakeEffectEndTimeJC.Text = winfo4.TakeEffectEndTime.ToString();

                // Comma-separated weekday names, handled as for record 2.
                if (!string.IsNullOrEmpty(winfo4.TakeEffectDay))
                {
                    DateChoice(1, winfo4.TakeEffectDay.Split(new char[] { ',' }));
                }

                nuJCYJParamHour.Value = winfo4.WarningDuration;
                // Receiver rows for record 3, handled as for record 0.
                DataTable dt4 = warningreceiverManager.GetDataTable(string.Format("WarningType={0}", 3));
                Dictionary<string, string> admins = picJCYCYJGLY.Tag as Dictionary<string, string>;
                if (dt4 != null)
                {
                    StringBuilder sbAdminTemp = new StringBuilder();
                    StringBuilder sbAdminID = new StringBuilder();
                    StringBuilder sbOtherEmail = new StringBuilder();
                    foreach (DataRow dr in dt4.Rows)
                    {
                        if (dr["AdminID"] != null && dr["AdminID"].ToString().Length > 0)
                        {
                            object tAdmin = adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"]));
                            if (!admins.ContainsKey(dr["AdminID"].ToString()))
                            {
                                admins.Add(dr["AdminID"].ToString(), tAdmin == null ? "" : tAdmin.ToString());
                                sbAdminID.AppendFormat(",{0}", adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"])));
                            }
                        }
                        else if (dr["OtherEmail"] != null && dr["OtherEmail"].ToString().Length > 0)
                        {
                            sbOtherEmail.AppendFormat(",{0}", dr["OtherEmail"]);
                        }
                    }
                    if (sbAdminTemp.Length > 0)
                    {
                        sbAdminTemp.Remove(0, 1);
                    }
                    if (sbAdminID.Length > 0)
                    {
                        sbAdminID.Remove(0, 1);
                    }
                    if (sbOtherEmail.Length > 0)
                    {
                        sbOtherEmail.Remove(0, 1);
                    }
                    txtJCYCYJGLY.Text = sbAdminID.ToString();
                    txtJCYCYJGLY.Tag = admins;
                    txtJCYCYJQT.Text = sbOtherEmail.ToString();
                }
                else
                {
                    // This default of 周一 to 周五 runs when a record 3 exists but no receiver table
                    // is returned. When record 3 itself is missing, none of this block runs.
                    chkBox1.Checked = true;
                    chkBox2.Checked = true;
                    chkBox3.Checked = true;
                    chkBox4.Checked = true;
                    chkBox5.Checked = true;
                }
                txtJCYCYJTitle.Text = winfo4.Subject;
                txtJCYCYJContent.Text = winfo4.Content;
            }
            #endregion

            #region 卡机短信提醒
            foreach (Control c in tabPage6.Controls)
            {
                c.Enabled = chkGJDXYJ.Checked;
            }
            chkGJDXYJ.Enabled = true;
            // Warning record 4 keeps its numeric setting in WarningDuration, which is shown in
            // nudGJDXSurplus and must fit that control's range.
            Warninginfo winfo5 = warninginfoManager.GetModel(4);
            if (winfo5 != null)
            {
                nudGJDXSurplus.Value = winfo5.WarningDuration;
                if (winfo5.IsStart == 1)
                { chkGJDXYJ.Checked = true; }
                else
                {
                    chkGJDXYJ.Checked = false;
                }
                if (winfo5.IsAdminReceive == 1)
                { chkGJDXYJGLY.Checked = true; }
                else
                {
                    chkGJDXYJGLY.Checked = false;
                }
                txtGJDXYJGLY.Enabled = chkGJDXYJGLY.Checked;
                picGJDXYJGLY.Enabled = chkGJDXYJGLY.Checked;
                if (winfo5.IsOtherReceive == 1)
                { chkGJDXYJQT.Checked = true;}
                else
                {
                    chkGJDXYJQT.Checked = false;
                }
                txtGJDXYJQT.Enabled = chkGJDXYJQT.Checked;
                // Receiver rows for record 4, handled as for record 0.
                DataTable dt5 = warningreceiverManager.GetDataTable(string.Format("WarningType={0}", 4));
                Dictionary<string, string> admins = picGJDXYJGLY.Tag as Dictionary<string, string>;
                if (dt5 != null)
                {
                    StringBuilder sbAdminTemp = new StringBuilder();
                    StringBuilder sbAdminID = new StringBuilder();
                    StringBuilder sbOtherEmail = new StringBuilder();
                    foreach (DataRow dr in dt5.Rows)
                    {
                        if (dr["AdminID"] != null && dr["AdminID"].ToString().Length > 0)
                        {
                            object tAdmin = adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"]));
                            if (!admins.ContainsKey(dr["AdminID"].ToString()))
                            {
                                admins.Add(dr["AdminID"].ToString(), tAdmin == null ? "" : tAdmin.ToString());
                                sbAdminID.AppendFormat(",{0}", adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"])));
                            }
                        }
                        else if (dr["OtherEmail"] != null && dr["OtherEmail"].ToString().Length > 0)
                        {
                            sbOtherEmail.AppendFormat(",{0}", dr["OtherEmail"]);
                        }
                    }
                    if (sbAdminTemp.Length > 0)
                    {
                        sbAdminTemp.Remove(0, 1);
                    }
                    if (sbAdminID.Length > 0)
                    {
                        sbAdminID.Remove(0, 1);
                    }
                    if (sbOtherEmail.Length > 0)
                    {
                        sbOtherEmail.Remove(0, 1);
                    }
                    txtGJDXYJGLY.Text = sbAdminID.ToString();
                    txtGJDXYJGLY.Tag = admins;
                    txtGJDXYJQT.Text = sbOtherEmail.ToString();
                }
                txtGJDXYJTitle.Text = winfo5.Subject;
                txtGJDXYJContent.Text = winfo5.Content;
            }
            #endregion
            #region 话机被盗提醒
            foreach (Control c in tabPage7.Controls)
            {
                c.Enabled = chkSteal.Checked;
            }
            chkSteal.Enabled = true;
            // Warning record 5 has admin, employee, department and other receivers, like record 0.
            Warninginfo winfo7 = warninginfoManager.GetModel(5);
            if (winfo7 != null)
            {
                if (winfo7.IsStart == 1)
                { chkSteal.Checked = true; }
                else
                {
                    chkSteal.Checked = false;
                }
                if (winfo7.IsAdminReceive == 1)
                { chkStealGLY.Checked = true; }
                else
                {
                    chkStealGLY.Checked = false;
                }
                txtStealGLY.Enabled = chkStealGLY.Checked;
                picStealGLY.Enabled = chkStealGLY.Checked;
                if (winfo7.IsEmployeeReceive == 1)
                { chkStealYG.Checked = true; }
                else
                {
                    chkStealYG.Checked = false;
                }
                if (winfo7.IsDeptReceive == 1)
                { chkStealBMZG.Checked = true; }
                else
                {
                    chkStealBMZG.Checked = false;
                }
                if (winfo7.IsOtherReceive == 1)
                { chkStealQT.Checked = true; }
                else
                {
                    chkStealQT.Checked = false;
                }
                txtStealQT.Enabled = chkStealQT.Checked;
                // Receiver rows for record 5, handled as for record 0; the name dt5 is reused
                // inside a separate block.
                DataTable dt5 = warningreceiverManager.GetDataTable(string.Format("WarningType={0}", 5));
                Dictionary<string, string> admins = picStealGLY.Tag as Dictionary<string, string>;
                if (dt5 != null)
                {
                    StringBuilder sbAdminTemp = new StringBuilder();
                    StringBuilder sbAdminID = new StringBuilder();
                    StringBuilder sbOtherEmail = new StringBuilder();
                    foreach (DataRow dr in dt5.Rows)
                    {
                        if (dr["AdminID"] != null && dr["AdminID"].ToString().Length > 0)
                        {
                            object tAdmin = adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"]));
                            if (!admins.ContainsKey(dr["AdminID"].ToString()))
                            {
                                admins.Add(dr["AdminID"].ToString(), tAdmin == null ? "" : tAdmin.ToString());
                                sbAdminID.AppendFormat(",{0}", adminManager.GetObject("TrueName", string.Format("AdminID={0}", dr["AdminID"])));
                            }
                        }
                        else if (dr["OtherEmail"] != null && dr["OtherEmail"].ToString().Length > 0)
                        {
                            sbOtherEmail.AppendFormat(",{0}", dr["OtherEmail"]);
                        }
                    }
                    if (sbAdminTemp.Length > 0)
                    {
                        sbAdminTemp.Remove(0, 1);
                    }
                    if (sbAdminID.Length > 0)
                    {
                        sbAdminID.Remove(0, 1);
                    }
                    if (sbOtherEmail.Length > 0)
                    {
                        sbOtherEmail.Remove(0, 1);
                    }
                    txtStealGLY.Text = sbAdminID.ToString();
                    picStealGLY.Tag = admins;
                    txtStealQT.Text = sbOtherEmail.ToString();
                }
                txtStealTitle.Text = winfo7.Subject;
                txtStealContent.Text = winfo7.Content;
            }

            // strWhereSql is a form field that limits the area list to codes beginning with "00",
            // minus three named areas. Join and Remove reuse it, so they depend on this
            // assignment.
            strWhereSql = " AreaCode LIKE '00%' AND AreaName NOT IN ('香港','澳门','台湾') ";
            string strAreaCode = appConfigManager.GetModel("StealAreaCode");

            // With no saved setting, every filtered area starts in the unchosen tree and tvCheck
            // stays empty.
            if (string.IsNullOrEmpty(strAreaCode))
            {
                DataTable dt = telephoneareaManager.GetDataTable(strWhereSql);
                bingListBox(dt, tvUnCheck);
            }
            else if (strAreaCode.Contains("|"))
            {
                // Only the text before the first '|' is used, and it is placed between the
                // parentheses of IN as-is, so it must already be a valid SQL value list. A
                // non-empty setting without '|' loads neither tree.
                strAreaCode = strAreaCode.Split(new char[] { '|' })[0];
                DataTable dtUnCheck = telephoneareaManager.GetDataTable(strWhereSql + " AND AreaCode not in (" + strAreaCode + ")");
                // The chosen tree is queried by code alone, without strWhereSql.
                DataTable dtCheck = telephoneareaManager.GetDataTable("AreaCode in (" + strAreaCode + ")");
                // Filling tvCheck also records each chosen area in checkList. That list is what
                // Join and Remove use later to tell chosen areas from unchosen ones.
                bingListBox(dtCheck, tvCheck);
                bingListBox(dtUnCheck, tvUnCheck);
            }
            #endregion
        }

        /// <summary>
        /// Appends one node per row without clearing the tree first. The node text is
        /// "AreaCode-AreaName", e.g. code "001" and name "X" give "001-X". A null table adds
        /// nothing.
        /// </summary>
        private void bingListBox(DataTable dt, TreeView listBox)
        {
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    TreeNode tf = new TreeNode();
                    tf.Text = string.Format("{1}-{0}", dr["AreaName"], dr["AreaCode"]);
                    listBox.Nodes.Add(tf);
                    // A reference comparison: only the chosen tree records its entries in
                    // checkList, in the same text form that Join and Remove compare against.
                    if (listBox == tvCheck)
                    {
                        checkList.Add(string.Format("{1}-{0}", dr["AreaName"], dr["AreaCode"]));
                    }
                }
            }
        }

        /// <summary>
        /// Each receiver text box passes its own picture box, whose Tag holds the dictionary that
        /// OperateTextChanged filters.
        /// </summary>
        private void txtTHFYYJGLY_TextChanged(object sender, EventArgs e)
        {
            OperateTextChanged(txtTHFYYJGLY, picTHFYYJGLY);
        }

        private void txtTHFYYJGLY_KeyDown(object sender, KeyEventArgs e)
        {
            // Matches Backspace, or Ctrl+X with Control as the only modifier; Ctrl+Shift+X does
            // not match, because Modifiers would then include Shift.
            if (e.KeyCode == Keys.Back || (e.Modifiers == Keys.Control && e.KeyCode == Keys.X))
            {
                OperateKeyDown(txtTHFYYJGLY);
            }
        }

        private void txtTHSCYJGLY_TextChanged(object sender, EventArgs e)
        {
            // For this warning, the dictionary holder passed to OperateTextChanged is pictureBox1.
            OperateTextChanged(txtTHSCYJGLY, pictureBox1);
        }

        private void txtTHSCYJGLY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back || (e.Modifiers == Keys.Control && e.KeyCode == Keys.X))
            {
                OperateKeyDown(txtTHSCYJGLY);
            }
        }

        private void txtJSYCYJGLY_TextChanged(object sender, EventArgs e)
        {
            // Pairs the record 2 admin text box with picJSYCYJGLY.
            OperateTextChanged(txtJSYCYJGLY, picJSYCYJGLY);
        }

        private void txtJSYCYJGLY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back || (e.Modifiers == Keys.Control && e.KeyCode == Keys.X))
            {
                OperateKeyDown(txtJSYCYJGLY);
            }
        }

        private void txtJCYCYJGLY_TextChanged(object sender, EventArgs e)
        {
            // Pairs the record 3 admin text box with picJCYCYJGLY.
            OperateTextChanged(txtJCYCYJGLY, picJCYCYJGLY);
        }

        private void txtJCYCYJGLY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back || (e.Modifiers == Keys.Control && e.KeyCode == Keys.X))
            {
                OperateKeyDown(txtJCYCYJGLY);
            }
        }

        /// <summary>
        /// 星期勾选判断
        /// </summary>
        /// <param name="type"></param>
        /// <param name="DateArray"></param>
        private void DateChoice(int type, string[] DateArray)
        {
            // Names 周一 to 周日 map in order to boxes 1 to 7. Type 0 picks the checkBox set and any
            // other type picks the chkBox set. Matching is exact, so a padded piece such as " 周二"
            // or an unknown name ticks nothing.
            foreach (string str in DateArray)
            {
                switch (str)
                {
                    case "周一":
                        if (type == 0)
                        {
                            checkBox1.Checked = true;
                        }
                        else
                        {
                            chkBox1.Checked = true;
                        }
                        break;
                    case "周二":
                        if (type == 0)
                        {
                            checkBox2.Checked = true;
                        }
                        else
                        {
                            chkBox2.Checked = true;
                        }
                        break;
                    case "周三":
                        if (type == 0)
                        {
                            checkBox3.Checked = true;

                        }
                        else
                        {
                            chkBox3.Checked = true;
                        }
                        break;
                    case "周四":
                        if (type == 0)
                        {
                            checkBox4.Checked = true;

                        }
                        else
                        {
                            chkBox4.Checked = true;
                        }
                        break;
                    case "周五":
                        if (type == 0)
                        {
                            checkBox5.Checked = true;

                        }
                        else
                        {
                            chkBox5.Checked = true;
                        }
                        break;
                    case "周六":
                        if (type == 0)
                        {
                            checkBox6.Checked = true;

                        }
                        else
                        {
                            chkBox6.Checked = true;
                        }
                        break;
                    case "周日":
                        if (type == 0)
                        {
                            checkBox7.Checked = true;

                        }
                        else
                        {
                            chkBox7.Checked = true;
                        }
                        break;
                }
            }
        }
        private void chkGJDXYJ_CheckedChanged(object sender, EventArgs e)
        {
            // Only the tab's direct children are switched, and a disabled container also shows its
            // own children disabled.
            foreach (Control ctr in tabPage6.Controls)
            {
                ctr.Enabled = chkGJDXYJ.Checked;
            }
            // The switch is enabled again after the loop so that, if it sits among the tab's
            // controls, the user can still tick it back on.
            chkGJDXYJ.Enabled = true;
        }

        private void chkGJDXYJGLY_CheckedChanged(object sender, EventArgs e)
        {
            // The admin text box and its picker are usable only while the admin receiver box is
            // ticked.
            txtGJDXYJGLY.Enabled = chkGJDXYJGLY.Checked;
            picGJDXYJGLY.Enabled = chkGJDXYJGLY.Checked;
        }

        private void chkGJDXYJQT_CheckedChanged(object sender, EventArgs e)
        {
            txtGJDXYJQT.Enabled = chkGJDXYJQT.Checked;
        }

        private void picGJDXYJGLY_Click(object sender, EventArgs e)
        {
            // The picker form is owned by this form. GetAdminInfo gets the same picture box and
            // text box pair that OperateTextChanged uses for record 4.
            FormAdmin frm = new FormAdmin();
            frm.Owner = this;
            GetAdminInfo(frm, picGJDXYJGLY, txtGJDXYJGLY);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Inserts into the record 4 content box, passing the clicked button as sender.
            CommMethod.InsertPostionText(txtGJDXYJContent, sender);
        }

        private void txtGJDXYJGLY_TextChanged(object sender, EventArgs e)
        {
            OperateTextChanged(txtGJDXYJGLY, picGJDXYJGLY);
        }

        private void txtGJDXYJGLY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back || (e.Modifiers == Keys.Control && e.KeyCode == Keys.X))
            {
                OperateKeyDown(txtGJDXYJGLY);
            }
        }

        private void cbAnonymous_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as in LoadInfo: anonymous sending needs no password.
            txtYJFSPwd.Enabled = !cbAnonymous.Checked;
        }

        private void picStealGLY_Click(object sender, EventArgs e)
        {
            // Opens the admin picker for record 5 with its own picture box and text box pair.
            FormAdmin frm = new FormAdmin();
            frm.Owner = this;
            GetAdminInfo(frm, picStealGLY, txtStealGLY);
        }

        #region 区城选择设置
        /// <summary>
        /// 加入一个
        /// </summary>
        private void btnJoinOne_Click(object sender, EventArgs e)
        {
            // After the move between trees, Join("") rebuilds the unchosen tree from the database,
            // leaving out every entry in checkList. The search box is cleared because the rebuilt
            // list is unfiltered.
            CommMethod.SelectTreeView(tvUnCheck, tvCheck, "", "left", checkList);
            Join("");
            txtUnCheckSearch.Text = "";
        }

        /// <summary>
        /// 加入全部
        /// </summary>
        private void btnJoinAll_Click(object sender, EventArgs e)
        {
            // Same as adding one, but with the "ALL" mode passed to SelectTreeView.
            CommMethod.SelectTreeView(tvUnCheck, tvCheck, "ALL", "left", checkList);
            Join("");
            txtUnCheckSearch.Text = "";
        }

        /// <summary>
        /// 移除一条
        /// </summary>
        private void btnRemoveOne_Click(object sender, EventArgs e)
        {
            // Moving in the other direction; Remove("") then rebuilds the chosen tree from
            // checkList.
            CommMethod.SelectTreeView(tvCheck, tvUnCheck, "", "right", checkList);
            Remove("");
            txtCheckSearch.Text = "";
        }

        /// <summary>
        /// 移除全部
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            // Same as removing one, with the "ALL" mode.
            CommMethod.SelectTreeView(tvCheck, tvUnCheck, "ALL", "right", checkList);
            Remove("");
            txtCheckSearch.Text = "";
        }

        private void Join(string strWhere)
        {
            // Rebuilds the unchosen tree. strWhere is appended directly after strWhereSql, so it
            // must be empty or begin with " AND". A null table leaves the tree as it was.
            DataTable dtUncheck = telephoneareaManager.GetDataTable(strWhereSql + strWhere);
            if (dtUncheck != null)
            {
                tvUnCheck.Nodes.Clear();
                foreach (DataRow dr in dtUncheck.Rows)
                {
                    TreeNode tf = new TreeNode();
                    tf.Text = string.Format("{1}-{0}", dr["AreaName"], dr["AreaCode"]);
                    // An exact string match, so checkList entries must use the same
                    // "AreaCode-AreaName" form that is built here.
                    if (!checkList.Contains(tf.Text))
                    {
                        tvUnCheck.Nodes.Add(tf);
                    }
                }
            }
        }

        private void Remove(string strWhere)
        {
            // Rebuilds the chosen tree from the same filtered query, keeping only rows in
            // checkList. Unlike the first load in LoadInfo, this query includes strWhereSql, so a
            // chosen area outside that filter is no longer listed after a rebuild.
            DataTable dtcheck = telephoneareaManager.GetDataTable(strWhereSql + strWhere);
            if (dtcheck != null)
            {
                tvCheck.Nodes.Clear();
                foreach (DataRow dr in dtcheck.Rows)
                {
                    TreeNode tf = new TreeNode();
                    tf.Text = string.Format("{1}-{0}", dr["AreaName"], dr["AreaCode"]);
                    if (checkList.Contains(tf.Text))
                    {
                        tvCheck.Nodes.Add(tf);
                    }
                }
            }
        }
        #endregion

        private void chkSteal_CheckedChanged(object sender, EventArgs e)
        {
            // Same enable pattern as record 4: the steal tab's controls follow chkSteal.
            foreach (Control ctr in tabPage7.Controls)
            {
                ctr.Enabled = chkSteal.Checked;
            }
            // chkSteal is enabled again after the loop so the user can still tick it back on.
            chkSteal.Enabled = true;
        }

        /// <summary>
        /// 未选择查询
        /// </summary>
        private void btnUnCheckSearch_Click(object sender, EventArgs e)
        {
            // Single quotes are doubled before the text goes into the SQL string, e.g. "O'x"
            // becomes "O''x". An empty search gives LIKE '%%' and lists every filtered area still
            // unchosen. % and _ typed by the user still act as LIKE wildcards.
            Join(string.Format(" AND (AreaCode like '%{0}%' or AreaName like '%{0}%')", txtUnCheckSearch.Text.Replace("'", "''")));
        }

        /// <summary>
        /// 已选择查询
        /// </summary>
        private void btnCheckSearch_Click(object sender, EventArgs e)
        {
            // The same search applied to the chosen tree; only rows that are also in checkList are
            // shown.
            Remove(string.Format(" AND (AreaCode like '%{0}%' or AreaName like '%{0}%')", txtCheckSearch.Text.Replace("'", "''")));
        }


        private void btnStealType_Click(object sender, EventArgs e)
        {
            // All six insert buttons for the steal content make the identical call, so whatever
            // differs between them reaches InsertPostionText only through the sender argument.
            CommMethod.InsertPostionText(txtStealContent, sender);
        }

        private void btnStealExtensionNum_Click(object sender, EventArgs e)
        {
            CommMethod.InsertPostionText(txtStealContent, sender);
        }

        private void btnStealEmployeeName_Click(object sender, EventArgs e)
        {
            CommMethod.InsertPostionText(txtStealContent, sender);
        }

        private void btnStealDepartmentName_Click(object sender, EventArgs e)
        {
            CommMethod.InsertPostionText(txtStealContent, sender);
        }

        private void btnStealCallNumber_Click(object sender, EventArgs e)
        {
            CommMethod.InsertPostionText(txtStealContent, sender);
        }

        private void btnStealAreaCode_Click(object sender, EventArgs e)
        {
            CommMethod.InsertPostionText(txtStealContent, sender);
        }
    }
}
