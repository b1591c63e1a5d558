/*
 * Runs the warning-settings dialog, which trims its tabs to the running product mode, toggles
 * groups of controls on and off from checkboxes, lets administrators be picked into textboxes, and
 * checks mail and proxy settings by sending real traffic. Loading sets each picker's Tag
 * dictionary first, then calls LoadInfo, then replays the "other recipients" checkbox handlers so
 * that enabled states match the loaded values. The three mail buttons read the same server,
 * account, encryption, anonymous and proxy controls. Each takes one of three send routes: the
 * shared mail helper for STARTTLS/SSL, a plain SMTP helper for anonymous sending, or a
 * proxy-capable sender. Every outcome ends in a message box.
 */
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using System;
using System.Text;
using System.Windows.Forms;
using BillCommon.SystemSet;
using TELSALIA.BillCommon.Models.CustomModel;
using System.Collections.Generic;
using TELSALIA.BillCommon.Models;
using System.Linq;
using TELSALIA.BillCommon.Models.CustomModel.Enums;

namespace BillCommon.SystemSet
{
    /// <summary>
    /// 预警
    /// </summary>
    public partial class FormWarning : Form
    {
        /// <summary>
        /// Controls that share a prefix work as one unit in the handlers below: a section checkbox
        /// switches a whole group or tab, a GLY checkbox switches its textbox and picker picture
        /// box, and a QT checkbox switches its txtControl.
        /// </summary>
        private ToolStrip toolStrip1;
        private ToolStripButton tsbSave;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private GroupBox groupBox3;
        private Button btnFSCSSend;
        private TextBox txtFSCSContent;
        private Label label12;
        private TextBox txtFSCSTitle;
        private Label label11;
        private TextBox txtFSCSAddress;
        private Label label10;
        private GroupBox groupBox2;
        private ComboBox cbDLType;
        private Label label9;
        private CheckBox chkDL;
        private Button btnDLTestConn;
        private TextBox txtDLPwd;
        private Label label5;
        private TextBox txtDLUserName;
        private Label label6;
        private NumericUpDown nuDLPort;
        private Label label7;
        private TextBox txtDLDataHost;
        private Label label8;
        private GroupBox groupBox1;
        private Button btnYJFSTestConnection;
        private TextBox txtYJFSPwd;
        private Label label4;
        private TextBox txtYJFSUserName;
        private Label label3;
        private NumericUpDown nuYJFSPort;
        private Label label2;
        private TextBox txtYJFSAddress;
        private Label label1;
        private Label label14;
        private Label label13;
        private CheckBox chkTHFYYJ;
        private Button button8;
        private Button button7;
        private Button btnFJHM;
        private Button btnxelx;
        private Label label19;
        private TextBox txtTHFYYJTitle;
        private Label label18;
        private Label label17;
        private Label label16;
        private CheckBox chkTHFYYJQT;
        private CheckBox chkTHFYYJYG;
        private CheckBox chkTHFYYJBMZG;
        private CheckBox chkTHFYYJGLY;
        private Label label15;
        private Button button13;
        private TextBox txtJSYCYJContent;
        private Label label26;
        private TextBox txtJSYCYJTitle;
        private Label label20;
        private Label label21;
        private TextBox txtJSYCYJGLY;
        private Label label22;
        private CheckBox chkJSYCYJQT;
        private CheckBox chkJSYCYJGLY;
        private Label label23;
        private CheckBox chkJSYCYJ;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private GroupBox groupBox8;
        private GroupBox groupBox7;
        private GroupBox groupBox9;
        private TabPage tabPage4;
        private Label label29;
        private TextBox txtTHSCYJGLY;
        private Label label30;
        private CheckBox chkTHSCYJQT;
        private CheckBox chkTHSCYJYG;
        private CheckBox chkTHSCYJBMZG;
        private CheckBox chkTHSCYJGLY;
        private Label label31;
        private CheckBox chkTHSCYJ;
        private GroupBox groupBox11;
        private Button button23;
        private Button button20;
        private Button button2;
        private Button button12;
        private Button button24;
        private Button button22;
        private Button button14;
        private Button button16;
        private Button button17;
        private Button button19;
        private Button button21;
        private Button button15;
        private Button button18;
        private Label label27;
        private TextBox txtTHSCYJTitle;
        private Label label28;
        private GroupBox groupBox10;
        private PictureBox picTHFYYJGLY;
        private PictureBox picJSYCYJGLY;
        private txtControl.txtControl txtTHSCYJQT;
        private txtControl.txtControl txtJSYCYJQT;
        private TextBox txtTHSCYJContent;
        private TextBox txtTHFYYJContent;
        private TabPage tabPage5;
        private txtControl.txtControl txtJCYCYJQT;
        private PictureBox picJCYCYJGLY;
        private TextBox txtJCYCYJContent;
        private Label label32;
        private TextBox txtJCYCYJTitle;
        private Label label33;
        private Label label34;
        private TextBox txtJCYCYJGLY;
        private Label label35;
        private CheckBox chkJCYCYJQT;
        private CheckBox chkJCYCYJGLY;
        private Label label36;
        private Label label37;
        private Label label38;
        private CheckBox chkJCYCYJ;
        private GroupBox groupBox12;
        private GroupBox groupBox13;
        private GroupBox groupBox14;
        private Button button26;
        private Button button31;
        private Button button27;
        private Button button30;
        private Button button28;
        private Button button29;
        private Button button32;
        private Button button25;
        private Button button34;
        private Button button33;
        private Label label24;
        private Label label25;
        private TextBox txtTHFYYJGLY;
        private NumericUpDown nuTHFYYJDate;
        private txtControl.txtControl txtTHFYYJQT;
        private NumericUpDown nuJSYCWaringParamHour;
        private NumericUpDown nuJCYJParamHour;
        private PictureBox pictureBox1;
        private Label label39;
        private Label label40;
        private CheckBox checkBox1;
        private CheckBox checkBox7;
        private CheckBox checkBox6;
        private CheckBox checkBox5;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private Label label41;
        private DateTimePicker dtpTakeEffecStartTime;
        private DateTimePicker dtpTakeEffecEndTime;
        private DateTimePicker dtpTakeEffectEndTimeJC;
        private DateTimePicker dtpTakeEffectStartTimeJC;
        private Label label42;
        private CheckBox chkBox7;
        private CheckBox chkBox6;
        private CheckBox chkBox5;
        private CheckBox chkBox4;
        private CheckBox chkBox3;
        private CheckBox chkBox2;
        private CheckBox chkBox1;
        private Label label43;
        private Label label44;
        private TabPage tabPage6;
        private CheckBox chkGJDXYJ;
        private GroupBox groupBox15;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private Label label45;
        private CheckBox checkBox9;
        private CheckBox checkBox10;
        private CheckBox checkBox11;
        private CheckBox checkBox12;
        private CheckBox checkBox13;
        private CheckBox checkBox14;
        private CheckBox checkBox15;
        private Label label46;
        private Label label47;
        private NumericUpDown nudGJDXSurplus;
        private Label label48;
        private Label label49;
        private GroupBox groupBox16;
        private Label label50;
        private TextBox txtGJDXYJTitle;
        private Label label51;
        private Button button5;
        private TextBox txtGJDXYJContent;
        private GroupBox groupBox17;
        private Label label52;
        private txtControl.txtControl txtGJDXYJQT;
        private CheckBox chkGJDXYJGLY;
        private CheckBox chkGJDXYJQT;
        private Label label53;
        private PictureBox picGJDXYJGLY;
        private TextBox txtGJDXYJGLY;
        private Label label54;
        private CheckBox cbAnonymous;
        private TabPage tabPage7;
        private GroupBox groupBox18;
        private PictureBox picStealGLY;
        private txtControl.txtControl txtStealQT;
        private Label label55;
        private CheckBox chkStealGLY;
        private CheckBox chkStealBMZG;
        private CheckBox chkStealYG;
        private CheckBox chkStealQT;
        private Label label56;
        private TextBox txtStealGLY;
        private Label label57;
        private CheckBox chkSteal;
        private GroupBox groupBox19;
        private TextBox txtStealContent;
        private Label label58;
        private TextBox txtStealTitle;
        private Label label59;
        private Button btnStealAreaName;
        private Button btnStealType;
        private Button btnStealAreaCode;
        private GroupBox groupBox20;
        private TreeView tvCheck;
        private TreeView tvUnCheck;
        private txtControl.txtControl txtUnCheckSearch;
        private txtControl.txtControl txtCheckSearch;
        private Button btnCheckSearch;
        private Button btnUnCheckSearch;
        private Button btnRemoveAll;
        private Button btnRemoveOne;
        private Button btnJoinAll;
        private Button btnJoinOne;
        private ListBox lbRightContainArea;
        private Label label60;
        private ListBox lbLeftContainArea;
        private Label label61;
        private Button btnStealDepartmentName;
        private Button btnStealEmployeeName;
        private Button btnStealExtensionNum;
        private Button btnStealCallNumber;
        private ComboBox cbEncryptionType;
        private Label label62;

        /// <summary>
        /// The business-logic managers are created once for each form instance and can be used by
        /// every part of this partial class.
        /// </summary>
        WarninginfoManager warninginfoManager = new WarninginfoManager();
        WarningreceiverManager warningreceiverManager = new WarningreceiverManager();
        WarningsendsetManager warningsendsetManager = new WarningsendsetManager();
        AdminManager adminManager = new AdminManager();
        TelephoneareaManager telephoneareaManager = new TelephoneareaManager();
        AppConfigManager appConfigManager = new AppConfigManager();
        List<string> checkList = new List<string>();
        string strWhereSql = "";
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds the designer controls and prepares the five "other recipients" txtControl boxes
        /// before the form is shown.
        /// </summary>
        public FormWarning()
        {
            // This must run first, because each later line uses controls that InitializeComponent
            // creates.
            InitializeComponent();
            CommMethod.TabStop(this.Controls);
            this.txtTHFYYJQT.BindText();
            this.txtTHSCYJQT.BindText();
            this.txtJSYCYJQT.BindText();
            this.txtJCYCYJQT.BindText();
            this.txtStealQT.BindText();
        }

        /// <summary>
        /// Load handler. The order of its steps matters: tabs are trimmed, then Tags are set, then
        /// saved settings are loaded, and only then are dependent enabled states synchronised.
        /// </summary>
        private void FormWarning_T_Load(object sender, EventArgs e)
        {
            // Tabs are hidden according to the product mode. Each of the three handled modes
            // removes tabPage5, and any other mode keeps every tab. A removed page is only
            // detached from the TabControl, not disposed, so handlers that loop over its Controls
            // still work.
            if (FormMain.MainTypeEnum == MainTypeENUM.IP)
            {
                tabControl1.TabPages.Remove(tabPage5);
                tabControl1.TabPages.Remove(tabPage6);
            }
            else if (FormMain.MainTypeEnum == MainTypeENUM.监测)
            {
                tabControl1.TabPages.Remove(tabPage5);
                tabControl1.TabPages.Remove(tabPage3);
                tabControl1.TabPages.Remove(tabPage2);
            }
            else if (FormMain.MainTypeEnum == MainTypeENUM.计费)
            {
                tabControl1.TabPages.Remove(tabPage2);
                tabControl1.TabPages.Remove(tabPage3);
                tabControl1.TabPages.Remove(tabPage5);
                tabControl1.TabPages.Remove(tabPage6);
                // In billing mode one extra line is appended to the designer's content text on
                // every load, after a CR/LF so that it starts on its own line.
                txtTHSCYJContent.Text = txtTHSCYJContent.Text + "\r\n" + "对接网关通讯连接异常预警";
            }
            // Every administrator picker starts with an empty string-to-string dictionary in its
            // Tag. This happens before LoadInfo, so any use of these Tags during loading finds a
            // dictionary rather than null.
            this.picTHFYYJGLY.Tag = new Dictionary<string, string>();
            this.pictureBox1.Tag = new Dictionary<string, string>();
            this.picJSYCYJGLY.Tag = new Dictionary<string, string>();
            this.picJCYCYJGLY.Tag = new Dictionary<string, string>();
            this.picGJDXYJGLY.Tag = new Dictionary<string, string>();
            this.picStealGLY.Tag = new Dictionary<string, string>();
            this.LoadInfo();
            // The handlers ignore sender and e, so passing null is fine. They are replayed after
            // LoadInfo so that each "other recipients" input matches its loaded checkbox. Only
            // these six QT handlers are replayed here.
            chkJSYCYJQT_CheckedChanged(null, null);
            chkTHFYYJQT_CheckedChanged(null, null);
            chkTHSCYJQT_CheckedChanged(null, null);
            chkJCYCYJQT_CheckedChanged(null, null);
            chkGJDXYJQT_CheckedChanged(null, null);
            chkStealQT_CheckedChanged(null, null);
        }
        /// <summary>
        /// Turns the proxy settings group on or off as a whole.
        /// </summary>
        private void chkDL_CheckedChanged(object sender, EventArgs e)
        {
            // The loop also disables chkDL itself, because it sits inside groupBox2.
            foreach (Control control in groupBox2.Controls)
            {
                control.Enabled = chkDL.Checked;
            }
            // chkDL is switched back on so that the user can always re-check it. Without this
            // line, unchecking it once would lock the group.
            chkDL.Enabled = true;
        }
        /// <summary>
        /// Same pattern as the proxy group, but over every control on tabPage2. The tab's own
        /// checkbox is re-enabled after the loop so it can still be toggled.
        /// </summary>
        private void chkTHFYYJ_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in tabPage2.Controls)
            {
                control.Enabled = chkTHFYYJ.Checked;
            }
            chkTHFYYJ.Enabled = true;
        }
        /// <summary>
        /// Same pattern over tabPage3, keyed on chkJSYCYJ, which is re-enabled after the loop.
        /// </summary>
        private void chkJSYCYJ_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in tabPage3.Controls)
            {
                control.Enabled = chkJSYCYJ.Checked;
            }
            chkJSYCYJ.Enabled = true;
        }



        /// <summary>
        /// The administrator textbox and its picker picture box share one switch, so no
        /// administrator can be picked while this recipient type is unchecked.
        /// </summary>
        private void chkTHFYYJGLY_CheckedChanged(object sender, EventArgs e)
        {
            txtTHFYYJGLY.Enabled = chkTHFYYJGLY.Checked;
            picTHFYYJGLY.Enabled = chkTHFYYJGLY.Checked;
        }

        /// <summary>
        /// Only the free-text recipient box follows this checkbox. Load replays this handler so
        /// that the saved state is reflected.
        /// </summary>
        private void chkTHFYYJQT_CheckedChanged(object sender, EventArgs e)
        {
            txtTHFYYJQT.Enabled = chkTHFYYJQT.Checked;
        }

        private void chkJSYCYJGLY_CheckedChanged(object sender, EventArgs e)
        {
            txtJSYCYJGLY.Enabled = chkJSYCYJGLY.Checked;
            picJSYCYJGLY.Enabled = chkJSYCYJGLY.Checked;
        }

        private void chkJSYCYJQT_CheckedChanged(object sender, EventArgs e)
        {
            txtJSYCYJQT.Enabled = chkJSYCYJQT.Checked;
        }

        /// <summary>
        /// Same pattern over tabPage4, keyed on chkTHSCYJ, which is re-enabled after the loop.
        /// </summary>
        private void chkTHSCYJ_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in tabPage4.Controls)
            {
                control.Enabled = chkTHSCYJ.Checked;
            }
            chkTHSCYJ.Enabled = true;
        }

        /// <summary>
        /// For this section the picker is pictureBox1, not a control named after the section. That
        /// is why pictureBox1 is the one enabled here.
        /// </summary>
        private void chkTHSCYJGLY_CheckedChanged(object sender, EventArgs e)
        {
            txtTHSCYJGLY.Enabled = chkTHSCYJGLY.Checked;
            this.pictureBox1.Enabled = chkTHSCYJGLY.Checked;
        }

        private void chkTHSCYJQT_CheckedChanged(object sender, EventArgs e)
        {
            txtTHSCYJQT.Enabled = chkTHSCYJQT.Checked;
        }

        /// <summary>
        /// Shows FormAdmin modally with no owner and ignores its result. Unlike the handlers that
        /// go through GetAdminInfo, nothing is copied into a textbox here.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            FormAdmin formAdmin = new FormAdmin();
            formAdmin.ShowDialog();
        }

        /// <summary>
        /// The picker form is owned by this dialog. GetAdminInfo receives the picker, the picture
        /// box whose Tag holds the dictionary set during Load, and the textbox to fill.
        /// </summary>
        private void picTHFYYJGLY_Click(object sender, EventArgs e)
        {
            FormAdmin formAdmin = new FormAdmin();
            formAdmin.Owner = this;
            GetAdminInfo(formAdmin, picTHFYYJGLY, txtTHFYYJGLY);
        }

        /// <summary>
        /// This handler passes pictureBox1, the picture box whose Tag was given a dictionary in
        /// Load, together with txtTHSCYJGLY.
        /// </summary>
        private void picTHSCYJGLY_Click(object sender, EventArgs e)
        {
            FormAdmin formAdmin = new FormAdmin();
            formAdmin.Owner = this;
            GetAdminInfo(formAdmin, pictureBox1, txtTHSCYJGLY);
        }

        private void picJSYCYJGLY_Click(object sender, EventArgs e)
        {
            FormAdmin formAdmin = new FormAdmin();
            formAdmin.Owner = this;
            GetAdminInfo(formAdmin, picJSYCYJGLY, txtJSYCYJGLY);
        }

        private void picJCYCYJGLY_Click(object sender, EventArgs e)
        {
            FormAdmin formAdmin = new FormAdmin();
            formAdmin.Owner = this;
            GetAdminInfo(formAdmin, picJCYCYJGLY, txtJCYCYJGLY);
        }

        /// <summary>
        /// Same pattern over tabPage5. That tab is removed in every handled mode, but its controls
        /// still exist, so this loop runs without error.
        /// </summary>
        private void chkJCYCYJ_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in tabPage5.Controls)
            {
                control.Enabled = chkJCYCYJ.Checked;
            }
            chkJCYCYJ.Enabled = true;
        }

        private void chkJCYCYJGLY_CheckedChanged(object sender, EventArgs e)
        {
            txtJCYCYJGLY.Enabled = chkJCYCYJGLY.Checked;
            picJCYCYJGLY.Enabled = chkJCYCYJGLY.Checked;
        }

        private void chkJCYCYJQT_CheckedChanged(object sender, EventArgs e)
        {
            txtJCYCYJQT.Enabled = chkJCYCYJQT.Checked;
        }

        // 邮件发送 - 测试连接
        private void btnYJFSTestConnection_Click(object sender, EventArgs e)
        {
            StringBuilder msg = new StringBuilder();
            if (!(txtYJFSAddress.Text.Length > 0))
            {
                msg.AppendFormat("服务器地址 不能为空\r\n");
            }
            if (nuYJFSPort.Value == 0)
            {
                msg.AppendFormat("服务器地址 不能为0\r\n");
            }
            if (!(txtYJFSUserName.Text.Length > 0))
            {
                msg.AppendFormat("用户名 不能为空\r\n");
            }
            // The password may be empty only when anonymous sending is checked, because the
            // anonymous route sends no credentials.
            if (!(txtYJFSPwd.Text.Length > 0) && !cbAnonymous.Checked)
            {
                msg.AppendFormat("密码 不能为空\r\n");
            }
            if (msg.Length > 0)
            {
                MessageClass.ShowMessages(msg.ToString());
                return;
            }
            try
            {
                // The encryption choice is compared by exact display text and is checked before
                // the anonymous flag. With STARTTLS or SSL selected, anonymous and proxy settings
                // are ignored, and the shared helper gets the account username and password.
                if (cbEncryptionType.Text == "STARTTLS" || cbEncryptionType.Text == "SSL")
                {
                    // The test mail is sent to the account's own username, used as the recipient
                    // address. The test-mail address box is not read here.
                    List<string> to = new List<string>();
                    to.Add(txtYJFSUserName.Text);
                    if (CommMethod.MailSend(txtYJFSUserName.Text, txtYJFSPwd.Text, Convert.ToInt32(nuYJFSPort.Value), txtYJFSAddress.Text, to, "", txtFSCSTitle.Text, txtFSCSContent.Text))
                    {
                        MessageClass.ShowWaringMessages("测试成功");
                    }
                    else
                    {
                        MessageClass.ShowWaringMessages("测试失败");
                    }
                    return;
                }
                // The anonymous route builds a GB2312-encoded message with a fixed sender display
                // name. Only the host and port are passed to the SMTP helper, with no credentials.
                if (cbAnonymous.Checked) // 匿名发邮件
                {
                    SmtpServerHelper smtp = new SmtpServerHelper();
                    MailMessage message = new MailMessage();
                    message.From = txtYJFSUserName.Text;
                    message.FromName = "Telephone charging System";
                    message.Subject = txtFSCSTitle.Text;
                    message.Body = txtFSCSContent.Text;
                    message.Charset = "GB2312";
                    message.AddRecipients(txtYJFSUserName.Text);
                    if (smtp.SendEmail(txtYJFSAddress.Text, Convert.ToInt32(nuYJFSPort.Value), message))
                    {
                        MessageClass.ShowWaringMessages("测试成功");
                    }
                    else
                    {
                        MessageClass.ShowWaringMessages("测试失败");
                    }
                }
                else
                {
                    // The default route fills a MailproxySender. The subject text is also used as
                    // the From display name, and the recipient string is split on semicolons.
                    MailproxySender mailproxySender = new MailproxySender();
                    mailproxySender.From = new System.Net.Mail.MailAddress(txtYJFSUserName.Text, txtFSCSTitle.Text);
                    mailproxySender.GetMailAddressFromStr(mailproxySender.To, txtYJFSUserName.Text, ";");
                    mailproxySender.Port = (int)nuYJFSPort.Value;
                    mailproxySender.Subject = txtFSCSTitle.Text;
                    mailproxySender.Body = txtFSCSContent.Text;
                    mailproxySender.IsBodyHtml = false;
                    mailproxySender.IsProxy = chkDL.Checked;
                    if (mailproxySender.IsProxy)
                    {
                        mailproxySender.ProxyCredentials = new System.Net.NetworkCredential(txtDLUserName.Text, txtDLPwd.Text);

                        mailproxySender.ProxyIP = txtDLDataHost.Text;
                        mailproxySender.ProxyPort = (int)nuDLPort.Value;
                        // The proxy type is the combo's SelectedIndex cast to MailProxyType, so
                        // the combo's item order must match the enum's values. For example, the
                        // third item becomes the enum value 2.
                        mailproxySender.ProxyType = (MailProxyType)cbDLType.SelectedIndex;
                    }
                    mailproxySender.Credentials = new System.Net.NetworkCredential(txtYJFSUserName.Text, txtYJFSPwd.Text);
                    mailproxySender.Host = txtYJFSAddress.Text;
                    if (mailproxySender.SendMail())
                    {
                        MessageClass.ShowWaringMessages("测试成功");
                    }
                    else
                    {
                        MessageClass.ShowWaringMessages("测试失败");
                    }
                }
            }
            catch
            {
                MessageClass.ShowWaringMessages("测试失败");
            }
        }

        // 代理 - 测试连接
        private void btnDLTestConn_Click(object sender, EventArgs e)
        {
            StringBuilder msg = new StringBuilder();
            if (string.IsNullOrEmpty(txtDLDataHost.Text.Trim()))
            {
                msg.AppendLine("代理服务器地址不能为空");
            }
            if (string.IsNullOrEmpty(txtDLUserName.Text.Trim()))
            {
                msg.AppendLine("代理用户名不能为空");
            }
            if (string.IsNullOrEmpty(txtDLPwd.Text.Trim()))
            {
                msg.AppendLine("代理密码不能为空");
            }

            if (msg.Length > 0)
            {
                MessageClass.ShowWaringMessages(msg.ToString());
            }
            else
            {
                bool isok = false;
                try
                {
                    // The proxy address is built as "host:port". With the second argument true,
                    // local addresses bypass the proxy.
                    var wp = new System.Net.WebProxy(string.Format("{0}:{1}", txtDLDataHost.Text, nuDLPort.Value), true);
                    wp.Credentials = new System.Net.NetworkCredential(txtDLUserName.Text, txtDLPwd.Text);
                    // Connectivity is shown by fetching a fixed public page through the proxy
                    // within 5000 ms. The test succeeds only if the body contains an expected
                    // phrase, so a proxy that answers with its own page still counts as a failure.
                    var req = System.Net.WebRequest.Create("http://www.baidu.com") as System.Net.HttpWebRequest;
                    req.Proxy = wp;
                    req.Timeout = 5000;
                    var res = req.GetResponse() as System.Net.HttpWebResponse;
                    var encoding = Encoding.GetEncoding("UTF-8");
                    var sr = new System.IO.StreamReader(res.GetResponseStream(), encoding);
                    var responseString = sr.ReadToEnd();
                    if (responseString.Contains("百度一下，你就知道"))
                    {
                        isok = true;
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch
                {
                    isok = false;
                }
                if (!isok)
                {
                    MessageClass.ShowErrorMessages("测试连接失败");
                }
                else
                {
                    MessageClass.ShowMessages("测试连接成功");
                }
            }
        }

        // 测试邮件 发送
        private void btnFSCSSend_Click(object sender, EventArgs e)
        {
            try
            {
                bool IsEMail = CommValidate.IsEMail(txtFSCSAddress.Text);
                if (!IsEMail)
                {
                    MessageClass.ShowErrorMessages("测试邮件发送地址格式不正确");
                    return;
                }
                if (string.IsNullOrEmpty(txtFSCSTitle.Text.Trim()))
                {
                    MessageClass.ShowWaringMessages("主题 不能为空");
                    return;
                }
                // The routes are chosen in the same order as in the connection test: encryption
                // first, then anonymous, then proxy-capable. The difference is that the recipient
                // is the typed test address, not the account username.
                if (cbEncryptionType.Text == "STARTTLS" || cbEncryptionType.Text == "SSL")
                {
                    List<string> to = new List<string>();
                    to.Add(txtFSCSAddress.Text);
                    if (CommMethod.MailSend(txtYJFSUserName.Text, txtYJFSPwd.Text, Convert.ToInt32(nuYJFSPort.Value), txtYJFSAddress.Text, to, "", txtFSCSTitle.Text, txtFSCSContent.Text))
                    {
                        MessageClass.ShowWaringMessages("测试成功");
                    }
                    else
                    {
                        MessageClass.ShowWaringMessages("测试失败");
                    }
                    return;
                }
                // The anonymous route passes the test address to AddRecipients whole, while the
                // proxy route splits it on semicolons.
                if (cbAnonymous.Checked) // 匿名发邮件
                {
                    SmtpServerHelper smtp = new SmtpServerHelper();
                    MailMessage message = new MailMessage();
                    message.From = txtYJFSUserName.Text;
                    message.FromName = "Telephone charging System";
                    message.Subject = txtFSCSTitle.Text;
                    message.Body = txtFSCSContent.Text;
                    message.Charset = "GB2312";
                    message.AddRecipients(txtFSCSAddress.Text);
                    if (smtp.SendEmail(txtYJFSAddress.Text, Convert.ToInt32(nuYJFSPort.Value), message))
                    {
                        MessageClass.ShowWaringMessages("发送成功");
                    }
                    else
                    {
                        MessageClass.ShowWaringMessages("发送失败");
                    }
                }
                else
                {
                    MailproxySender mailproxySender = new MailproxySender();
                    mailproxySender.From = new System.Net.Mail.MailAddress(txtYJFSUserName.Text, txtFSCSTitle.Text);
                    mailproxySender.GetMailAddressFromStr(mailproxySender.To, txtFSCSAddress.Text, ";");
                    mailproxySender.Port = (int)nuYJFSPort.Value;
                    mailproxySender.Subject = txtFSCSTitle.Text;
                    mailproxySender.Body = txtFSCSContent.Text;
                    mailproxySender.IsBodyHtml = false;
                    // Proxy settings are applied only while chkDL is checked. Disabling the proxy
                    // group controls alone does not stop them being sent.
                    mailproxySender.IsProxy = chkDL.Checked;
                    if (mailproxySender.IsProxy)
                    {
                        mailproxySender.ProxyCredentials = new System.Net.NetworkCredential(txtDLUserName.Text, txtDLPwd.Text);

                        mailproxySender.ProxyIP = txtDLDataHost.Text;
                        mailproxySender.ProxyPort = (int)nuDLPort.Value;
                        mailproxySender.ProxyType = (MailProxyType)cbDLType.SelectedIndex;
                    }
                    mailproxySender.Credentials = new System.Net.NetworkCredential(txtYJFSUserName.Text, txtYJFSPwd.Text);
                    mailproxySender.Host = txtYJFSAddress.Text;
                    if (mailproxySender.SendMail())
                    {
                        MessageClass.ShowWaringMessages("发送成功");
                    }
                    else
                    {
                        MessageClass.ShowWaringMessages("发送失败");
                    }
                }
            }
            catch
            {
                MessageClass.ShowWaringMessages("发送失败");
            }
        }
    }
}
