/*
 * Shows a PBX setting, the computer operator's extension number, next to a viewer that splits one
 * pasted call record into named fields. The constructor builds a fixed 30-row field/value grid and
 * fills the extension box from Galdevia.computerCalled. Each edit of the record box re-splits the
 * text into the grid by comma position. GetConfig returns the trimmed extension, and Save passes
 * that same value by reflection to a form in the BillCommon assembly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace PBXGaldevia
{
    public class PBXConfig : Form
    {
        private TabControl tab;
        private TabPage tabPage1;
        private Panel panel1;
        private SplitContainer splitContainer1;
        private TextBox txtRecord;
        /// <summary>
        /// Holds exactly 30 rows, one per record field, in the order the constructor assigns the
        /// names.
        /// </summary>
        private DataGridView dgvSplitBill;
        public Panel pnl;
        private TextBox txtComputerCalled;
        private Label label28;
        private Button btn_Save;
        private IContainer components = null;

        public PBXConfig()
        {
            InitializeComponent();
            dgvSplitBill.Columns.Add("fields", "字段");
            dgvSplitBill.Columns.Add("values", "内容");
            // This runs before Rows.Add, so the 30 rows use height 18 rather than the designer's
            // 23.
            dgvSplitBill.RowTemplate.Height = 18;
            dgvSplitBill.DefaultCellStyle.Font = new Font(dgvSplitBill.DefaultCellStyle.Font.FontFamily, 10, FontStyle.Regular);
            dgvSplitBill.Rows.Add(30);
            dgvSplitBill.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvSplitBill.Columns[0].Width = 80;
            dgvSplitBill.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvSplitBill.AllowUserToAddRows = false;
            dgvSplitBill.AllowUserToResizeRows = false;
            dgvSplitBill.ReadOnly = true;

            // Row order is the record's comma order: the Nth comma-separated value lands beside
            // the Nth name below, so reordering these lines remaps every field.
            int i = 0;
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "CallStart";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "ConnectedTime";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "RingTime";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "Caller";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "Direction";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "CalledNumber";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "DialledNumber";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "Account";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "IsInternal";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "CallID";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "Continuation";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "Party1Device";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "Party1Name";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "Party2Device";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "Party2Name";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "HoldTime";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "ParkTime";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "AuthValid";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "AuthCode";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "UserCharged";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "CallCharge";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "Currency";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "AmountAtLastUserChange";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "CallUnits";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "UnitsAtLastUserChange";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "CostPerUnit";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "MarkUp";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "ExternalTargetingCause";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "ExternalTargeterId";
            dgvSplitBill.Rows[i++].Cells["fields"].Value = "ExternalTargetedNumber";

            txtComputerCalled.Text = Galdevia.computerCalled;

        }

        private void txtRecord_TextChanged(object sender, EventArgs e)
        {
            // Values from the previous record are blanked first, so a shorter record leaves no
            // stale values in the rows it does not reach.
            foreach (DataGridViewRow row in dgvSplitBill.Rows)
            {
                row.Cells["values"].Value = "";
            }
            string[] tmpValue = txtRecord.Text.Split(',');
            // Caps the loop at the 30 grid rows. For "a,b,c", count is 3 and only CallStart,
            // ConnectedTime and RingTime are filled. An empty box still yields one empty string
            // for row 0, and values past the 30th are dropped.
            int count = tmpValue.Length < 30 ? tmpValue.Length : 30;
            for (int i = 0; i < count; i++)
            {
                dgvSplitBill.Rows[i].Cells["values"].Value = tmpValue[i];
            }
        }

        private void PBXConfig_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns a one-element array holding the trimmed extension, the same shape that Save
        /// passes on.
        /// </summary>
        public string[] GetConfig()
        {
            string[] paraInfo=new string[1];
            paraInfo[0]=txtComputerCalled.Text.Trim();
            return paraInfo;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            string[] paraInfo = new string[1];
            paraInfo[0] = txtComputerCalled.Text.Trim();

            if (paraInfo != null)
            {
                // Assembly.Load throws if BillCommon cannot be found. A null result, when the type
                // is missing or is not a Form, skips the save without any error.
                var form = Assembly.Load("BillCommon").CreateInstance("BillCommon.FormPBXParamEdit") as Form;
                if (form != null)
                {
                    Type billform = form.GetType();
                    // The target is a private instance method, so NonPublic | Instance is needed.
                    // A null result skips the call.
                    MethodInfo method = billform.GetMethod("txbSave_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    if (method != null)
                    {
                        // The string array serves as the argument list, so txbSave_Click receives
                        // a single string argument, the extension. A method with a different
                        // parameter count or type makes Invoke throw.
                        method.Invoke(form, paraInfo);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a save button and extension box above a tab whose split view puts the
        /// raw record box over the grid. This is also where the TextChanged and Click handlers are
        /// wired.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PBXConfig));
            this.pnl = new Panel();
            this.txtComputerCalled = new TextBox();
            this.tab = new TabControl();
            this.tabPage1 = new TabPage();
            this.panel1 = new Panel();
            this.splitContainer1 = new SplitContainer();
            this.txtRecord = new TextBox();
            this.dgvSplitBill = new DataGridView();
            this.label28 = new Label();
            this.btn_Save = new Button();
            this.pnl.SuspendLayout();
            this.tab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)this.dgvSplitBill).BeginInit();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.Controls.Add(this.btn_Save);
            this.pnl.Controls.Add(this.txtComputerCalled);
            this.pnl.Controls.Add(this.tab);
            this.pnl.Controls.Add(this.label28);
            this.pnl.Dock = DockStyle.Fill;
            this.pnl.Location = new Point(0, 0);
            this.pnl.Name = "pnl";
            this.pnl.Size = new Size(478, 351);
            this.pnl.TabIndex = 0;
            // 
            // txtComputerCalled
            // 
            this.txtComputerCalled.BackColor = Color.White;
            this.txtComputerCalled.BorderStyle = BorderStyle.FixedSingle;
            this.txtComputerCalled.Location = new Point(126, 40);
            this.txtComputerCalled.Name = "txtComputerCalled";
            this.txtComputerCalled.Size = new Size(70, 21);
            this.txtComputerCalled.TabIndex = 89;
            // 
            // tab
            // 
            this.tab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tab.Controls.Add(this.tabPage1);
            this.tab.Location = new Point(0, 67);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new Size(478, 288);
            this.tab.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(470, 263);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "话单查看";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(464, 257);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.txtRecord);
            this.splitContainer1.Panel2.Controls.Add(this.dgvSplitBill);
            this.splitContainer1.Size = new Size(464, 257);
            this.splitContainer1.SplitterDistance = 64;
            this.splitContainer1.TabIndex = 1;
            // 
            // txtRecord
            // 
            this.txtRecord.Dock = DockStyle.Fill;
            this.txtRecord.Location = new Point(0, 0);
            this.txtRecord.Multiline = true;
            this.txtRecord.Name = "txtRecord";
            this.txtRecord.Size = new Size(464, 64);
            this.txtRecord.TabIndex = 1;
            this.txtRecord.TextChanged += new EventHandler(this.txtRecord_TextChanged);
            // 
            // dgvSplitBill
            // 
            this.dgvSplitBill.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSplitBill.Dock = DockStyle.Fill;
            this.dgvSplitBill.Location = new Point(0, 0);
            this.dgvSplitBill.Name = "dgvSplitBill";
            this.dgvSplitBill.RowTemplate.Height = 23;
            this.dgvSplitBill.ScrollBars = ScrollBars.Vertical;
            this.dgvSplitBill.Size = new Size(464, 189);
            this.dgvSplitBill.TabIndex = 0;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new Point(12, 44);
            this.label28.Name = "label28";
            this.label28.Size = new Size(113, 12);
            this.label28.TabIndex = 88;
            this.label28.Text = "电脑话务员分机号：";
            // 
            // btn_Save
            // 
            this.btn_Save.Image = (Image)resources.GetObject("btn_Save.Image");
            this.btn_Save.ImageAlign = ContentAlignment.MiddleRight;
            this.btn_Save.Location = new Point(13, 8);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new Size(66, 25);
            this.btn_Save.TabIndex = 90;
            this.btn_Save.Text = "保存";
            this.btn_Save.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            // 
            // PBXConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(478, 351);
            this.Controls.Add(this.pnl);
            this.Name = "PBXConfig";
            this.Text = "PBXConfig";
            this.Load += new EventHandler(this.PBXConfig_Load);
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.tab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)this.dgvSplitBill).EndInit();
            this.ResumeLayout(false);
        }
    }
}
