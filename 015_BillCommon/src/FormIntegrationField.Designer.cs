using BillCommon.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BillCommon
{
	public partial class FormIntegrationField : System.Windows.Forms.Form
	{
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillCommon.FormIntegrationField));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle29 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle34 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle35 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle36 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle37 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle38 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle39 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle40 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle41 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle42 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle43 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle44 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle45 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle46 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle47 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle48 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle49 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle50 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle51 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle52 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle53 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle54 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle55 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle56 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle57 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle58 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle59 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle60 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle61 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle62 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle63 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle64 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle65 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle66 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle67 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle68 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle69 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle70 = new DataGridViewCellStyle();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbNEI = new System.Windows.Forms.CheckBox();
			this.cbIn = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.txtLength = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtStartChar = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtCompart = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dgvFile = new System.Windows.Forms.DataGridView();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.dgvCallType = new System.Windows.Forms.DataGridView();
			this.系统名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.编码标识 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.中文标识 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.rbCoding = new System.Windows.Forms.RadioButton();
			this.rbChin = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.dgvDirection = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.rbCodingD = new System.Windows.Forms.RadioButton();
			this.rbChinD = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.label4 = new System.Windows.Forms.Label();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpRecordOut = new System.Windows.Forms.TabPage();
			this.cbISINTERNAL = new System.Windows.Forms.CheckBox();
			this.tpInOut = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtInOut = new System.Windows.Forms.TextBox();
			this.cbInOut = new System.Windows.Forms.CheckBox();
			this.dgvInOut = new System.Windows.Forms.DataGridView();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtGrade = new System.Windows.Forms.TextBox();
			this.cbGrade = new System.Windows.Forms.CheckBox();
			this.dgvGrade = new System.Windows.Forms.DataGridView();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.dgvParameter = new System.Windows.Forms.DataGridView();
			this.Parameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.JGBMZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.dgvParameterLanguage = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tpWake = new System.Windows.Forms.TabPage();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.txtWakeIn = new System.Windows.Forms.TextBox();
			this.cbWakeIn = new System.Windows.Forms.CheckBox();
			this.dgvWakeIn = new System.Windows.Forms.DataGridView();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.txtWakeOut = new System.Windows.Forms.TextBox();
			this.cbWakeOut = new System.Windows.Forms.CheckBox();
			this.dgvWakeOut = new System.Windows.Forms.DataGridView();
			this.tpExchange = new System.Windows.Forms.TabPage();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.txtExchange = new System.Windows.Forms.TextBox();
			this.cbExchange = new System.Windows.Forms.CheckBox();
			this.dgvExchange = new System.Windows.Forms.DataGridView();
			this.tpFTMNB = new System.Windows.Forms.TabPage();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.txtFT = new System.Windows.Forms.TextBox();
			this.cbFT = new System.Windows.Forms.CheckBox();
			this.dgvFT = new System.Windows.Forms.DataGridView();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.txtFTMNB = new System.Windows.Forms.TextBox();
			this.cbFTMNB = new System.Windows.Forms.CheckBox();
			this.dgvFTMNB = new System.Windows.Forms.DataGridView();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.dgvRoomState = new System.Windows.Forms.DataGridView();
			this.RoomStateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.JGBMZ_M = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PBXBMZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cbFileCoding = new System.Windows.Forms.ComboBox();
			this.label90 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.cbEqualBind = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtNumPrefix = new System.Windows.Forms.TextBox();
			this.btnOtherNumberTable = new System.Windows.Forms.Button();
			this.check1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.filelength = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.filemode = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ImageUp = new System.Windows.Forms.DataGridViewImageColumn();
			this.ImageDown = new System.Windows.Forms.DataGridViewImageColumn();
			this.checkInOut = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.numInOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ReceiveNameInOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.parameterInOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BitWideInOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FillModeInOut = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.UpInOut = new System.Windows.Forms.DataGridViewImageColumn();
			this.DownInOut = new System.Windows.Forms.DataGridViewImageColumn();
			this.checkGrade = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.numGrade = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ReceiveNameGrade = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.parameterGrade = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BitWideGrade = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FillModeGrade = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.UpGrade = new System.Windows.Forms.DataGridViewImageColumn();
			this.DownGrade = new System.Windows.Forms.DataGridViewImageColumn();
			this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.UpWakeOut = new System.Windows.Forms.DataGridViewImageColumn();
			this.DownWakeOut = new System.Windows.Forms.DataGridViewImageColumn();
			this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.UpWakeIn = new System.Windows.Forms.DataGridViewImageColumn();
			this.DownWakeIn = new System.Windows.Forms.DataGridViewImageColumn();
			this.dataGridViewCheckBoxColumn3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.UpFTMNB = new System.Windows.Forms.DataGridViewImageColumn();
			this.DownFTMNB = new System.Windows.Forms.DataGridViewImageColumn();
			this.dataGridViewCheckBoxColumn4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewComboBoxColumn4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.UpFT = new System.Windows.Forms.DataGridViewImageColumn();
			this.DownFT = new System.Windows.Forms.DataGridViewImageColumn();
			this.dataGridViewCheckBoxColumn5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewComboBoxColumn5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.UpExchange = new System.Windows.Forms.DataGridViewImageColumn();
			this.DownExchange = new System.Windows.Forms.DataGridViewImageColumn();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.dgvFile).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvCallType).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvDirection).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tpRecordOut.SuspendLayout();
			this.tpInOut.SuspendLayout();
			this.groupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvInOut).BeginInit();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvGrade).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvParameter).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvParameterLanguage).BeginInit();
			this.tpWake.SuspendLayout();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvWakeIn).BeginInit();
			this.groupBox8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvWakeOut).BeginInit();
			this.tpExchange.SuspendLayout();
			this.groupBox13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvExchange).BeginInit();
			this.tpFTMNB.SuspendLayout();
			this.groupBox11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvFT).BeginInit();
			this.groupBox10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvFTMNB).BeginInit();
			this.groupBox12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvRoomState).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbNEI);
			this.groupBox1.Controls.Add(this.cbIn);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.txtLength);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtStartChar);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.txtCompart);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.dgvFile);
			this.groupBox1.Location = new System.Drawing.Point(16, 55);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(420, 526);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "话单参数";
			// 
			// cbNEI
			// 
			this.cbNEI.AutoSize = true;
			this.cbNEI.Location = new System.Drawing.Point(188, 497);
			this.cbNEI.Name = "cbNEI";
			this.cbNEI.Size = new System.Drawing.Size(48, 16);
			this.cbNEI.TabIndex = 47;
			this.cbNEI.Text = "内线";
			this.cbNEI.UseVisualStyleBackColor = true;
			// 
			// cbIn
			// 
			this.cbIn.AutoSize = true;
			this.cbIn.Location = new System.Drawing.Point(137, 497);
			this.cbIn.Name = "cbIn";
			this.cbIn.Size = new System.Drawing.Size(48, 16);
			this.cbIn.TabIndex = 46;
			this.cbIn.Text = "来电";
			this.cbIn.UseVisualStyleBackColor = true;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Enabled = false;
			this.checkBox1.Location = new System.Drawing.Point(87, 497);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(48, 16);
			this.checkBox1.TabIndex = 45;
			this.checkBox1.Text = "去电";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(26, 498);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 44;
			this.label3.Text = "输出类型";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(35, 472);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(125, 12);
			this.label15.TabIndex = 43;
			this.label15.Text = "说明：话单以回车换行";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = (global::System.Drawing.Image)resources.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new System.Drawing.Point(16, 469);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(18, 16);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 42;
			this.pictureBox1.TabStop = false;
			// 
			// txtLength
			// 
			this.txtLength.Location = new System.Drawing.Point(364, 440);
			this.txtLength.Name = "txtLength";
			this.txtLength.ReadOnly = true;
			this.txtLength.Size = new System.Drawing.Size(42, 21);
			this.txtLength.TabIndex = 41;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(272, 444);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(89, 12);
			this.label6.TabIndex = 40;
			this.label6.Text = "单条话单总长度";
			// 
			// txtStartChar
			// 
			this.txtStartChar.Location = new System.Drawing.Point(81, 440);
			this.txtStartChar.Name = "txtStartChar";
			this.txtStartChar.Size = new System.Drawing.Size(42, 21);
			this.txtStartChar.TabIndex = 39;
			this.txtStartChar.TabStop = false;
			this.txtStartChar.Text = "T";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(14, 444);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(65, 12);
			this.label14.TabIndex = 38;
			this.label14.Text = "话单开始符";
			// 
			// txtCompart
			// 
			this.txtCompart.Location = new System.Drawing.Point(212, 440);
			this.txtCompart.Name = "txtCompart";
			this.txtCompart.Size = new System.Drawing.Size(42, 21);
			this.txtCompart.TabIndex = 37;
			this.txtCompart.TabStop = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(144, 445);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 36;
			this.label5.Text = "字符分隔符";
			// 
			// dgvFile
			// 
			this.dgvFile.AllowUserToAddRows = false;
			this.dgvFile.AllowUserToDeleteRows = false;
			this.dgvFile.AllowUserToResizeRows = false;
			dataGridViewCellStyle.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvFile.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			this.dgvFile.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.check1, this.filename, this.filelength, this.filemode, this.ImageUp, this.ImageDown});
			this.dgvFile.EnableHeadersVisualStyles = false;
			this.dgvFile.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvFile.Location = new System.Drawing.Point(13, 22);
			this.dgvFile.MultiSelect = false;
			this.dgvFile.Name = "dgvFile";
			this.dgvFile.RowHeadersVisible = false;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvFile.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvFile.RowTemplate.Height = 23;
			this.dgvFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvFile.Size = new System.Drawing.Size(395, 406);
			this.dgvFile.TabIndex = 9;
			this.dgvFile.TabStop = false;
			this.dgvFile.CellClick += (sender, e) => { dgvFile_CellClick(sender, e); };
			this.dgvFile.CellContentClick += (sender, e) => { dgvFile_CellContentClick(sender, e); };
			this.dgvFile.CellEndEdit += (sender, e) => { dgvFile_CellEndEdit(sender, e); };
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dgvCallType);
			this.groupBox2.Controls.Add(this.rbCoding);
			this.groupBox2.Controls.Add(this.rbChin);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(443, 55);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(344, 351);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "话务类型参数";
			// 
			// dgvCallType
			// 
			this.dgvCallType.AllowUserToAddRows = false;
			this.dgvCallType.AllowUserToDeleteRows = false;
			this.dgvCallType.AllowUserToResizeRows = false;
			dataGridViewCellStyle4.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvCallType.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
			this.dgvCallType.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvCallType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle5.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle5.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvCallType.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.dgvCallType.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvCallType.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.系统名称, this.编码标识, this.中文标识});
			this.dgvCallType.EnableHeadersVisualStyles = false;
			this.dgvCallType.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvCallType.Location = new System.Drawing.Point(13, 46);
			this.dgvCallType.MultiSelect = false;
			this.dgvCallType.Name = "dgvCallType";
			this.dgvCallType.RowHeadersVisible = false;
			this.dgvCallType.RowTemplate.Height = 23;
			this.dgvCallType.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvCallType.Size = new System.Drawing.Size(318, 293);
			this.dgvCallType.TabIndex = 8;
			// 
			// 系统名称
			// 
			this.系统名称.DataPropertyName = "systemname";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.系统名称.DefaultCellStyle = dataGridViewCellStyle6;
			this.系统名称.HeaderText = "系统名称";
			this.系统名称.Name = "系统名称";
			this.系统名称.ReadOnly = true;
			this.系统名称.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.系统名称.Width = 105;
			// 
			// 编码标识
			// 
			this.编码标识.DataPropertyName = "coding";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.编码标识.DefaultCellStyle = dataGridViewCellStyle7;
			this.编码标识.HeaderText = "编码标识";
			this.编码标识.Name = "编码标识";
			this.编码标识.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// 中文标识
			// 
			this.中文标识.DataPropertyName = "chinese";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.中文标识.DefaultCellStyle = dataGridViewCellStyle8;
			this.中文标识.HeaderText = "中文标识";
			this.中文标识.Name = "中文标识";
			this.中文标识.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.中文标识.Width = 105;
			// 
			// rbCoding
			// 
			this.rbCoding.AutoSize = true;
			this.rbCoding.Location = new System.Drawing.Point(80, 24);
			this.rbCoding.Name = "rbCoding";
			this.rbCoding.Size = new System.Drawing.Size(71, 16);
			this.rbCoding.TabIndex = 7;
			this.rbCoding.TabStop = true;
			this.rbCoding.Text = "编码标识";
			this.rbCoding.UseVisualStyleBackColor = true;
			this.rbCoding.CheckedChanged += (sender, e) => { rbCoding_CheckedChanged(sender, e); };
			// 
			// rbChin
			// 
			this.rbChin.AutoSize = true;
			this.rbChin.Location = new System.Drawing.Point(160, 24);
			this.rbChin.Name = "rbChin";
			this.rbChin.Size = new System.Drawing.Size(71, 16);
			this.rbChin.TabIndex = 6;
			this.rbChin.TabStop = true;
			this.rbChin.Text = "中文标识";
			this.rbChin.UseVisualStyleBackColor = true;
			this.rbChin.CheckedChanged += (sender, e) => { rbChin_CheckedChanged(sender, e); };
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 5;
			this.label1.Text = "输出方式";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.dgvDirection);
			this.groupBox3.Controls.Add(this.rbCodingD);
			this.groupBox3.Controls.Add(this.rbChinD);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Location = new System.Drawing.Point(444, 409);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(343, 172);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "通话方向参数";
			// 
			// dgvDirection
			// 
			this.dgvDirection.AllowUserToAddRows = false;
			this.dgvDirection.AllowUserToDeleteRows = false;
			this.dgvDirection.AllowUserToResizeRows = false;
			dataGridViewCellStyle9.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvDirection.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
			this.dgvDirection.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvDirection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle10.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle10.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle10.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle10.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvDirection.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
			this.dgvDirection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvDirection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn3, this.dataGridViewTextBoxColumn2});
			this.dgvDirection.EnableHeadersVisualStyles = false;
			this.dgvDirection.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvDirection.Location = new System.Drawing.Point(12, 46);
			this.dgvDirection.MultiSelect = false;
			this.dgvDirection.Name = "dgvDirection";
			this.dgvDirection.RowHeadersVisible = false;
			this.dgvDirection.RowTemplate.Height = 23;
			this.dgvDirection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvDirection.Size = new System.Drawing.Size(318, 112);
			this.dgvDirection.TabIndex = 11;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.DataPropertyName = "systemname";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle11;
			this.dataGridViewTextBoxColumn1.HeaderText = "系统名称";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn1.Width = 105;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.DataPropertyName = "coding";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle12;
			this.dataGridViewTextBoxColumn3.HeaderText = "编码标识";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.DataPropertyName = "chinese";
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle13;
			this.dataGridViewTextBoxColumn2.HeaderText = "中文标识";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn2.Width = 105;
			// 
			// rbCodingD
			// 
			this.rbCodingD.AutoSize = true;
			this.rbCodingD.Location = new System.Drawing.Point(81, 23);
			this.rbCodingD.Name = "rbCodingD";
			this.rbCodingD.Size = new System.Drawing.Size(71, 16);
			this.rbCodingD.TabIndex = 10;
			this.rbCodingD.TabStop = true;
			this.rbCodingD.Text = "编码标识";
			this.rbCodingD.UseVisualStyleBackColor = true;
			this.rbCodingD.CheckedChanged += (sender, e) => { rbCodingD_CheckedChanged(sender, e); };
			// 
			// rbChinD
			// 
			this.rbChinD.AutoSize = true;
			this.rbChinD.Location = new System.Drawing.Point(161, 23);
			this.rbChinD.Name = "rbChinD";
			this.rbChinD.Size = new System.Drawing.Size(71, 16);
			this.rbChinD.TabIndex = 9;
			this.rbChinD.TabStop = true;
			this.rbChinD.Text = "中文标识";
			this.rbChinD.UseVisualStyleBackColor = true;
			this.rbChinD.CheckedChanged += (sender, e) => { rbChinD_CheckedChanged(sender, e); };
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 8;
			this.label2.Text = "输出方式";
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackgroundImage = global::BillCommon.Properties.Resources.statusStripM;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{this.tsbSave});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(816, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbSave
			// 
			this.tsbSave.Image = (global::System.Drawing.Image)resources.GetObject("tsbSave.Image");
			this.tsbSave.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size(52, 22);
			this.tsbSave.Text = "保存";
			this.tsbSave.Click += (sender, e) => { tsbSave_Click(sender, e); };
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(21, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 12);
			this.label4.TabIndex = 4;
			this.label4.Text = "输出方式";
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(87, 24);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(83, 16);
			this.radioButton1.TabIndex = 5;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "自定义输出";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.CheckedChanged += (sender, e) => { radioButton1_CheckedChanged(sender, e); };
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(180, 24);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(95, 16);
			this.radioButton2.TabIndex = 6;
			this.radioButton2.Text = "原始话单输出";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += (sender, e) => { radioButton2_CheckedChanged(sender, e); };
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpRecordOut);
			this.tabControl1.Controls.Add(this.tpInOut);
			this.tabControl1.Controls.Add(this.tpExchange);
			this.tabControl1.Controls.Add(this.tpWake);
			this.tabControl1.Controls.Add(this.tpFTMNB);
			this.tabControl1.Location = new System.Drawing.Point(2, 68);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(812, 674);
			this.tabControl1.TabIndex = 7;
			this.tabControl1.SelectedIndexChanged += (sender, e) => { tabControl1_SelectedIndexChanged(sender, e); };
			// 
			// tpRecordOut
			// 
			this.tpRecordOut.BackColor = global::System.Drawing.Color.White;
			this.tpRecordOut.Controls.Add(this.cbISINTERNAL);
			this.tpRecordOut.Controls.Add(this.label4);
			this.tpRecordOut.Controls.Add(this.radioButton2);
			this.tpRecordOut.Controls.Add(this.groupBox1);
			this.tpRecordOut.Controls.Add(this.radioButton1);
			this.tpRecordOut.Controls.Add(this.groupBox2);
			this.tpRecordOut.Controls.Add(this.groupBox3);
			this.tpRecordOut.Location = new System.Drawing.Point(4, 22);
			this.tpRecordOut.Name = "tpRecordOut";
			this.tpRecordOut.Padding = new System.Windows.Forms.Padding(3);
			this.tpRecordOut.Size = new System.Drawing.Size(804, 648);
			this.tpRecordOut.TabIndex = 0;
			this.tpRecordOut.Text = "话单输出";
			// 
			// cbISINTERNAL
			// 
			this.cbISINTERNAL.AutoSize = true;
			this.cbISINTERNAL.Location = new System.Drawing.Point(290, 24);
			this.cbISINTERNAL.Name = "cbISINTERNAL";
			this.cbISINTERNAL.Size = new System.Drawing.Size(174, 16);
			this.cbISINTERNAL.TabIndex = 7;
			this.cbISINTERNAL.Text = "长途电话号码前带0原样输出";
			this.cbISINTERNAL.UseVisualStyleBackColor = true;
			// 
			// tpInOut
			// 
			this.tpInOut.BackColor = global::System.Drawing.Color.White;
			this.tpInOut.Controls.Add(this.groupBox4);
			this.tpInOut.Controls.Add(this.groupBox5);
			this.tpInOut.Controls.Add(this.groupBox6);
			this.tpInOut.Controls.Add(this.groupBox7);
			this.tpInOut.Location = new System.Drawing.Point(4, 22);
			this.tpInOut.Name = "tpInOut";
			this.tpInOut.Padding = new System.Windows.Forms.Padding(3);
			this.tpInOut.Size = new System.Drawing.Size(804, 648);
			this.tpInOut.TabIndex = 1;
			this.tpInOut.Text = "入住/退房";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.txtInOut);
			this.groupBox7.Controls.Add(this.cbInOut);
			this.groupBox7.Controls.Add(this.dgvInOut);
			this.groupBox7.Location = new System.Drawing.Point(15, 13);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(578, 252);
			this.groupBox7.TabIndex = 7;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "酒管→中间件入住/退房参数";
			// 
			// txtInOut
			// 
			this.txtInOut.Location = new System.Drawing.Point(183, 219);
			this.txtInOut.Name = "txtInOut";
			this.txtInOut.Size = new System.Drawing.Size(77, 21);
			this.txtInOut.TabIndex = 11;
			this.txtInOut.Text = "COK";
			// 
			// cbInOut
			// 
			this.cbInOut.AutoSize = true;
			this.cbInOut.Location = new System.Drawing.Point(7, 222);
			this.cbInOut.Name = "cbInOut";
			this.cbInOut.Size = new System.Drawing.Size(174, 16);
			this.cbInOut.TabIndex = 10;
			this.cbInOut.Text = "要求发送返回值 返回值内容";
			this.cbInOut.UseVisualStyleBackColor = true;
			// 
			// dgvInOut
			// 
			this.dgvInOut.AllowUserToAddRows = false;
			this.dgvInOut.AllowUserToDeleteRows = false;
			this.dgvInOut.AllowUserToResizeRows = false;
			dataGridViewCellStyle14.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvInOut.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
			this.dgvInOut.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvInOut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle15.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle15.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle15.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle15.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle15.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvInOut.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
			this.dgvInOut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvInOut.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.checkInOut, this.numInOut, this.ReceiveNameInOut, this.parameterInOut, this.BitWideInOut, this.FillModeInOut, this.UpInOut, this.DownInOut});
			this.dgvInOut.EnableHeadersVisualStyles = false;
			this.dgvInOut.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvInOut.Location = new System.Drawing.Point(6, 20);
			this.dgvInOut.MultiSelect = false;
			this.dgvInOut.Name = "dgvInOut";
			this.dgvInOut.RowHeadersVisible = false;
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle16.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle16.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvInOut.RowsDefaultCellStyle = dataGridViewCellStyle16;
			this.dgvInOut.RowTemplate.Height = 23;
			this.dgvInOut.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvInOut.Size = new System.Drawing.Size(566, 190);
			this.dgvInOut.TabIndex = 9;
			this.dgvInOut.CellClick += (sender, e) => { dgvInOut_CellClick(sender, e); };
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.txtGrade);
			this.groupBox6.Controls.Add(this.cbGrade);
			this.groupBox6.Controls.Add(this.dgvGrade);
			this.groupBox6.Location = new System.Drawing.Point(15, 270);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(578, 161);
			this.groupBox6.TabIndex = 8;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "酒管→中间件分机等级参数";
			// 
			// txtGrade
			// 
			this.txtGrade.Location = new System.Drawing.Point(183, 130);
			this.txtGrade.Name = "txtGrade";
			this.txtGrade.Size = new System.Drawing.Size(77, 21);
			this.txtGrade.TabIndex = 13;
			this.txtGrade.Text = "GOK";
			// 
			// cbGrade
			// 
			this.cbGrade.AutoSize = true;
			this.cbGrade.Location = new System.Drawing.Point(7, 133);
			this.cbGrade.Name = "cbGrade";
			this.cbGrade.Size = new System.Drawing.Size(174, 16);
			this.cbGrade.TabIndex = 12;
			this.cbGrade.Text = "要求发送返回值 返回值内容";
			this.cbGrade.UseVisualStyleBackColor = true;
			// 
			// dgvGrade
			// 
			this.dgvGrade.AllowUserToAddRows = false;
			this.dgvGrade.AllowUserToDeleteRows = false;
			this.dgvGrade.AllowUserToResizeRows = false;
			dataGridViewCellStyle17.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvGrade.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle17;
			this.dgvGrade.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvGrade.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle18.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle18.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle18.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle18.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle18.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvGrade.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
			this.dgvGrade.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvGrade.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.checkGrade, this.numGrade, this.ReceiveNameGrade, this.parameterGrade, this.BitWideGrade, this.FillModeGrade, this.UpGrade, this.DownGrade});
			this.dgvGrade.EnableHeadersVisualStyles = false;
			this.dgvGrade.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvGrade.Location = new System.Drawing.Point(6, 26);
			this.dgvGrade.MultiSelect = false;
			this.dgvGrade.Name = "dgvGrade";
			this.dgvGrade.RowHeadersVisible = false;
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle19.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle19.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvGrade.RowsDefaultCellStyle = dataGridViewCellStyle19;
			this.dgvGrade.RowTemplate.Height = 23;
			this.dgvGrade.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvGrade.Size = new System.Drawing.Size(566, 97);
			this.dgvGrade.TabIndex = 10;
			this.dgvGrade.CellClick += (sender, e) => { dgvGrade_CellClick(sender, e); };
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.dgvParameter);
			this.groupBox5.Location = new System.Drawing.Point(15, 437);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(191, 201);
			this.groupBox5.TabIndex = 9;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "分机等级编码参数";
			// 
			// dgvParameter
			// 
			this.dgvParameter.AllowUserToAddRows = false;
			this.dgvParameter.AllowUserToDeleteRows = false;
			this.dgvParameter.AllowUserToResizeRows = false;
			dataGridViewCellStyle20.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvParameter.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle20;
			this.dgvParameter.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvParameter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle21.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle21.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle21.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle21.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle21.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvParameter.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
			this.dgvParameter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvParameter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.Parameter, this.JGBMZ});
			this.dgvParameter.EnableHeadersVisualStyles = false;
			this.dgvParameter.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvParameter.Location = new System.Drawing.Point(13, 20);
			this.dgvParameter.MultiSelect = false;
			this.dgvParameter.Name = "dgvParameter";
			this.dgvParameter.RowHeadersVisible = false;
			dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle22.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle22.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvParameter.RowsDefaultCellStyle = dataGridViewCellStyle22;
			this.dgvParameter.RowTemplate.Height = 23;
			this.dgvParameter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvParameter.Size = new System.Drawing.Size(164, 170);
			this.dgvParameter.TabIndex = 11;
			// 
			// Parameter
			// 
			this.Parameter.DataPropertyName = "Parameter";
			dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Parameter.DefaultCellStyle = dataGridViewCellStyle23;
			this.Parameter.FillWeight = 80f;
			this.Parameter.HeaderText = "数据参数";
			this.Parameter.Name = "Parameter";
			this.Parameter.ReadOnly = true;
			this.Parameter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Parameter.Width = 80;
			// 
			// JGBMZ
			// 
			this.JGBMZ.DataPropertyName = "JGBMZ";
			dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.JGBMZ.DefaultCellStyle = dataGridViewCellStyle24;
			this.JGBMZ.HeaderText = "酒管编码值";
			this.JGBMZ.Name = "JGBMZ";
			this.JGBMZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.JGBMZ.Width = 80;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.dgvParameterLanguage);
			this.groupBox4.Location = new System.Drawing.Point(219, 437);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(190, 201);
			this.groupBox4.TabIndex = 10;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "语言编码参数";
			// 
			// dgvParameterLanguage
			// 
			this.dgvParameterLanguage.AllowUserToAddRows = false;
			this.dgvParameterLanguage.AllowUserToDeleteRows = false;
			this.dgvParameterLanguage.AllowUserToResizeRows = false;
			dataGridViewCellStyle25.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvParameterLanguage.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle25;
			this.dgvParameterLanguage.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvParameterLanguage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle26.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle26.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle26.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle26.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle26.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvParameterLanguage.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle26;
			this.dgvParameterLanguage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvParameterLanguage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.dataGridViewTextBoxColumn4, this.dataGridViewTextBoxColumn5});
			this.dgvParameterLanguage.EnableHeadersVisualStyles = false;
			this.dgvParameterLanguage.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvParameterLanguage.Location = new System.Drawing.Point(13, 20);
			this.dgvParameterLanguage.MultiSelect = false;
			this.dgvParameterLanguage.Name = "dgvParameterLanguage";
			this.dgvParameterLanguage.RowHeadersVisible = false;
			dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle27.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle27.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvParameterLanguage.RowsDefaultCellStyle = dataGridViewCellStyle27;
			this.dgvParameterLanguage.RowTemplate.Height = 23;
			this.dgvParameterLanguage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvParameterLanguage.Size = new System.Drawing.Size(164, 170);
			this.dgvParameterLanguage.TabIndex = 11;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.DataPropertyName = "Parameter";
			dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle28;
			this.dataGridViewTextBoxColumn4.FillWeight = 80f;
			this.dataGridViewTextBoxColumn4.HeaderText = "数据参数";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn4.Width = 80;
			// 
			// dataGridViewTextBoxColumn5
			// 
			this.dataGridViewTextBoxColumn5.DataPropertyName = "JGBMZ";
			dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle29;
			this.dataGridViewTextBoxColumn5.HeaderText = "酒管编码值";
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn5.Width = 80;
			// 
			// tpWake
			// 
			this.tpWake.BackColor = global::System.Drawing.Color.White;
			this.tpWake.Controls.Add(this.groupBox8);
			this.tpWake.Controls.Add(this.groupBox9);
			this.tpWake.Location = new System.Drawing.Point(4, 22);
			this.tpWake.Name = "tpWake";
			this.tpWake.Size = new System.Drawing.Size(804, 648);
			this.tpWake.TabIndex = 2;
			this.tpWake.Text = " 叫醒";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.txtWakeIn);
			this.groupBox9.Controls.Add(this.cbWakeIn);
			this.groupBox9.Controls.Add(this.dgvWakeIn);
			this.groupBox9.Location = new System.Drawing.Point(15, 13);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(578, 253);
			this.groupBox9.TabIndex = 7;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "酒管→中间件叫醒参数";
			// 
			// txtWakeIn
			// 
			this.txtWakeIn.Location = new System.Drawing.Point(183, 220);
			this.txtWakeIn.Name = "txtWakeIn";
			this.txtWakeIn.Size = new System.Drawing.Size(77, 21);
			this.txtWakeIn.TabIndex = 14;
			this.txtWakeIn.Text = "MOK";
			// 
			// cbWakeIn
			// 
			this.cbWakeIn.AutoSize = true;
			this.cbWakeIn.Location = new System.Drawing.Point(7, 223);
			this.cbWakeIn.Name = "cbWakeIn";
			this.cbWakeIn.Size = new System.Drawing.Size(174, 16);
			this.cbWakeIn.TabIndex = 13;
			this.cbWakeIn.Text = "要求发送返回值 返回值内容";
			this.cbWakeIn.UseVisualStyleBackColor = true;
			// 
			// dgvWakeIn
			// 
			this.dgvWakeIn.AllowUserToAddRows = false;
			this.dgvWakeIn.AllowUserToDeleteRows = false;
			this.dgvWakeIn.AllowUserToResizeRows = false;
			dataGridViewCellStyle30.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvWakeIn.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle30;
			this.dgvWakeIn.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvWakeIn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle31.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle31.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle31.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle31.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle31.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvWakeIn.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle31;
			this.dgvWakeIn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvWakeIn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.dataGridViewCheckBoxColumn2, this.dataGridViewTextBoxColumn10, this.dataGridViewTextBoxColumn11, this.dataGridViewTextBoxColumn12, this.dataGridViewTextBoxColumn13, this.dataGridViewComboBoxColumn2, this.UpWakeIn, this.DownWakeIn});
			this.dgvWakeIn.EnableHeadersVisualStyles = false;
			this.dgvWakeIn.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvWakeIn.Location = new System.Drawing.Point(6, 20);
			this.dgvWakeIn.MultiSelect = false;
			this.dgvWakeIn.Name = "dgvWakeIn";
			this.dgvWakeIn.RowHeadersVisible = false;
			dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle32.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle32.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvWakeIn.RowsDefaultCellStyle = dataGridViewCellStyle32;
			this.dgvWakeIn.RowTemplate.Height = 23;
			this.dgvWakeIn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvWakeIn.Size = new System.Drawing.Size(566, 192);
			this.dgvWakeIn.TabIndex = 12;
			this.dgvWakeIn.CellClick += (sender, e) => { dgvWakeIn_CellClick(sender, e); };
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.txtWakeOut);
			this.groupBox8.Controls.Add(this.cbWakeOut);
			this.groupBox8.Controls.Add(this.dgvWakeOut);
			this.groupBox8.Location = new System.Drawing.Point(15, 272);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(578, 202);
			this.groupBox8.TabIndex = 8;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "中间件→酒管叫醒参数";
			// 
			// txtWakeOut
			// 
			this.txtWakeOut.Location = new System.Drawing.Point(183, 173);
			this.txtWakeOut.Name = "txtWakeOut";
			this.txtWakeOut.Size = new System.Drawing.Size(77, 21);
			this.txtWakeOut.TabIndex = 16;
			this.txtWakeOut.Text = "NOK";
			// 
			// cbWakeOut
			// 
			this.cbWakeOut.AutoSize = true;
			this.cbWakeOut.Location = new System.Drawing.Point(7, 176);
			this.cbWakeOut.Name = "cbWakeOut";
			this.cbWakeOut.Size = new System.Drawing.Size(174, 16);
			this.cbWakeOut.TabIndex = 15;
			this.cbWakeOut.Text = "要求发送返回值 返回值内容";
			this.cbWakeOut.UseVisualStyleBackColor = true;
			// 
			// dgvWakeOut
			// 
			this.dgvWakeOut.AllowUserToAddRows = false;
			this.dgvWakeOut.AllowUserToDeleteRows = false;
			this.dgvWakeOut.AllowUserToResizeRows = false;
			dataGridViewCellStyle33.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvWakeOut.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle33;
			this.dgvWakeOut.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvWakeOut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle34.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle34.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle34.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle34.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle34.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle34.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvWakeOut.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle34;
			this.dgvWakeOut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvWakeOut.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.dataGridViewCheckBoxColumn1, this.dataGridViewTextBoxColumn6, this.dataGridViewTextBoxColumn7, this.dataGridViewTextBoxColumn8, this.dataGridViewTextBoxColumn9, this.dataGridViewComboBoxColumn1, this.UpWakeOut, this.DownWakeOut});
			this.dgvWakeOut.EnableHeadersVisualStyles = false;
			this.dgvWakeOut.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvWakeOut.Location = new System.Drawing.Point(6, 20);
			this.dgvWakeOut.MultiSelect = false;
			this.dgvWakeOut.Name = "dgvWakeOut";
			this.dgvWakeOut.RowHeadersVisible = false;
			dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle35.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle35.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvWakeOut.RowsDefaultCellStyle = dataGridViewCellStyle35;
			this.dgvWakeOut.RowTemplate.Height = 23;
			this.dgvWakeOut.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvWakeOut.Size = new System.Drawing.Size(566, 146);
			this.dgvWakeOut.TabIndex = 14;
			this.dgvWakeOut.CellContentClick += (sender, e) => { dgvWakeOut_CellContentClick(sender, e); };
			// 
			// tpExchange
			// 
			this.tpExchange.Controls.Add(this.groupBox13);
			this.tpExchange.Location = new System.Drawing.Point(4, 22);
			this.tpExchange.Name = "tpExchange";
			this.tpExchange.Size = new System.Drawing.Size(804, 648);
			this.tpExchange.TabIndex = 4;
			this.tpExchange.Text = " 换房";
			this.tpExchange.UseVisualStyleBackColor = true;
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.txtExchange);
			this.groupBox13.Controls.Add(this.cbExchange);
			this.groupBox13.Controls.Add(this.dgvExchange);
			this.groupBox13.Location = new System.Drawing.Point(15, 13);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(578, 161);
			this.groupBox13.TabIndex = 9;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "酒管→中间件换房参数";
			// 
			// txtExchange
			// 
			this.txtExchange.Location = new System.Drawing.Point(183, 130);
			this.txtExchange.Name = "txtExchange";
			this.txtExchange.Size = new System.Drawing.Size(77, 21);
			this.txtExchange.TabIndex = 13;
			this.txtExchange.Text = "GOK";
			// 
			// cbExchange
			// 
			this.cbExchange.AutoSize = true;
			this.cbExchange.Location = new System.Drawing.Point(7, 133);
			this.cbExchange.Name = "cbExchange";
			this.cbExchange.Size = new System.Drawing.Size(174, 16);
			this.cbExchange.TabIndex = 12;
			this.cbExchange.Text = "要求发送返回值 返回值内容";
			this.cbExchange.UseVisualStyleBackColor = true;
			// 
			// dgvExchange
			// 
			this.dgvExchange.AllowUserToAddRows = false;
			this.dgvExchange.AllowUserToDeleteRows = false;
			this.dgvExchange.AllowUserToResizeRows = false;
			dataGridViewCellStyle36.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvExchange.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle36;
			this.dgvExchange.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvExchange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle37.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle37.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle37.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle37.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle37.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle37.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvExchange.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle37;
			this.dgvExchange.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvExchange.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.dataGridViewCheckBoxColumn5, this.dataGridViewTextBoxColumn14, this.dataGridViewTextBoxColumn23, this.dataGridViewTextBoxColumn24, this.dataGridViewTextBoxColumn25, this.dataGridViewComboBoxColumn5, this.UpExchange, this.DownExchange});
			this.dgvExchange.EnableHeadersVisualStyles = false;
			this.dgvExchange.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvExchange.Location = new System.Drawing.Point(6, 26);
			this.dgvExchange.MultiSelect = false;
			this.dgvExchange.Name = "dgvExchange";
			this.dgvExchange.RowHeadersVisible = false;
			dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle38.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle38.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvExchange.RowsDefaultCellStyle = dataGridViewCellStyle38;
			this.dgvExchange.RowTemplate.Height = 23;
			this.dgvExchange.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvExchange.Size = new System.Drawing.Size(566, 97);
			this.dgvExchange.TabIndex = 10;
			this.dgvExchange.CellClick += (sender, e) => { dgvExchange_CellClick(sender, e); };
			// 
			// tpFTMNB
			// 
			this.tpFTMNB.BackColor = global::System.Drawing.Color.White;
			this.tpFTMNB.Controls.Add(this.groupBox12);
			this.tpFTMNB.Controls.Add(this.groupBox10);
			this.tpFTMNB.Controls.Add(this.groupBox11);
			this.tpFTMNB.Location = new System.Drawing.Point(4, 22);
			this.tpFTMNB.Name = "tpFTMNB";
			this.tpFTMNB.Size = new System.Drawing.Size(804, 648);
			this.tpFTMNB.TabIndex = 3;
			this.tpFTMNB.Text = "房态迷你吧";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.txtFT);
			this.groupBox11.Controls.Add(this.cbFT);
			this.groupBox11.Controls.Add(this.dgvFT);
			this.groupBox11.Location = new System.Drawing.Point(15, 13);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(578, 193);
			this.groupBox11.TabIndex = 12;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "中间件→酒管房态参数";
			// 
			// txtFT
			// 
			this.txtFT.Location = new System.Drawing.Point(182, 158);
			this.txtFT.Name = "txtFT";
			this.txtFT.Size = new System.Drawing.Size(77, 21);
			this.txtFT.TabIndex = 14;
			this.txtFT.Text = "HOK";
			// 
			// cbFT
			// 
			this.cbFT.AutoSize = true;
			this.cbFT.Location = new System.Drawing.Point(6, 161);
			this.cbFT.Name = "cbFT";
			this.cbFT.Size = new System.Drawing.Size(174, 16);
			this.cbFT.TabIndex = 13;
			this.cbFT.Text = "要求发送返回值 返回值内容";
			this.cbFT.UseVisualStyleBackColor = true;
			// 
			// dgvFT
			// 
			this.dgvFT.AllowUserToAddRows = false;
			this.dgvFT.AllowUserToDeleteRows = false;
			this.dgvFT.AllowUserToResizeRows = false;
			dataGridViewCellStyle39.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvFT.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle39;
			this.dgvFT.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvFT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle40.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle40.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle40.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle40.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle40.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle40.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFT.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle40;
			this.dgvFT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvFT.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.dataGridViewCheckBoxColumn4, this.dataGridViewTextBoxColumn19, this.dataGridViewTextBoxColumn20, this.dataGridViewTextBoxColumn21, this.dataGridViewTextBoxColumn22, this.dataGridViewComboBoxColumn4, this.UpFT, this.DownFT});
			this.dgvFT.EnableHeadersVisualStyles = false;
			this.dgvFT.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvFT.Location = new System.Drawing.Point(6, 20);
			this.dgvFT.MultiSelect = false;
			this.dgvFT.Name = "dgvFT";
			this.dgvFT.RowHeadersVisible = false;
			dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle41.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle41.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvFT.RowsDefaultCellStyle = dataGridViewCellStyle41;
			this.dgvFT.RowTemplate.Height = 23;
			this.dgvFT.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvFT.Size = new System.Drawing.Size(566, 130);
			this.dgvFT.TabIndex = 12;
			this.dgvFT.CellClick += (sender, e) => { dgvFT_CellClick(sender, e); };
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.txtFTMNB);
			this.groupBox10.Controls.Add(this.cbFTMNB);
			this.groupBox10.Controls.Add(this.dgvFTMNB);
			this.groupBox10.Location = new System.Drawing.Point(15, 213);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(578, 202);
			this.groupBox10.TabIndex = 13;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "中间件→酒管迷你吧参数";
			// 
			// txtFTMNB
			// 
			this.txtFTMNB.Location = new System.Drawing.Point(182, 173);
			this.txtFTMNB.Name = "txtFTMNB";
			this.txtFTMNB.Size = new System.Drawing.Size(77, 21);
			this.txtFTMNB.TabIndex = 16;
			this.txtFTMNB.Text = "BOK";
			// 
			// cbFTMNB
			// 
			this.cbFTMNB.AutoSize = true;
			this.cbFTMNB.Location = new System.Drawing.Point(6, 176);
			this.cbFTMNB.Name = "cbFTMNB";
			this.cbFTMNB.Size = new System.Drawing.Size(174, 16);
			this.cbFTMNB.TabIndex = 15;
			this.cbFTMNB.Text = "要求发送返回值 返回值内容";
			this.cbFTMNB.UseVisualStyleBackColor = true;
			// 
			// dgvFTMNB
			// 
			this.dgvFTMNB.AllowUserToAddRows = false;
			this.dgvFTMNB.AllowUserToDeleteRows = false;
			this.dgvFTMNB.AllowUserToResizeRows = false;
			dataGridViewCellStyle42.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvFTMNB.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle42;
			this.dgvFTMNB.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvFTMNB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle43.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle43.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle43.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle43.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle43.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle43.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFTMNB.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle43;
			this.dgvFTMNB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvFTMNB.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.dataGridViewCheckBoxColumn3, this.dataGridViewTextBoxColumn15, this.dataGridViewTextBoxColumn16, this.dataGridViewTextBoxColumn17, this.dataGridViewTextBoxColumn18, this.dataGridViewComboBoxColumn3, this.UpFTMNB, this.DownFTMNB});
			this.dgvFTMNB.EnableHeadersVisualStyles = false;
			this.dgvFTMNB.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvFTMNB.Location = new System.Drawing.Point(6, 20);
			this.dgvFTMNB.MultiSelect = false;
			this.dgvFTMNB.Name = "dgvFTMNB";
			this.dgvFTMNB.RowHeadersVisible = false;
			dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle44.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle44.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvFTMNB.RowsDefaultCellStyle = dataGridViewCellStyle44;
			this.dgvFTMNB.RowTemplate.Height = 23;
			this.dgvFTMNB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvFTMNB.Size = new System.Drawing.Size(566, 146);
			this.dgvFTMNB.TabIndex = 14;
			this.dgvFTMNB.CellClick += (sender, e) => { dgvFTMNB_CellClick(sender, e); };
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.dgvRoomState);
			this.groupBox12.Location = new System.Drawing.Point(15, 421);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(578, 204);
			this.groupBox12.TabIndex = 15;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "房态编码参数";
			// 
			// dgvRoomState
			// 
			this.dgvRoomState.AllowUserToAddRows = false;
			this.dgvRoomState.AllowUserToDeleteRows = false;
			this.dgvRoomState.AllowUserToResizeRows = false;
			dataGridViewCellStyle45.BackColor = global::System.Drawing.Color.FromArgb(246, 246, 246);
			this.dgvRoomState.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle45;
			this.dgvRoomState.BackgroundColor = global::System.Drawing.SystemColors.Window;
			this.dgvRoomState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle46.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle46.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle46.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle46.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle46.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle46.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvRoomState.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle46;
			this.dgvRoomState.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvRoomState.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{this.RoomStateName, this.JGBMZ_M, this.PBXBMZ});
			dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle47.BackColor = global::System.Drawing.SystemColors.Window;
			dataGridViewCellStyle47.Font = new global::System.Drawing.Font("宋体", (float)9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle47.ForeColor = global::System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle47.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle47.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle47.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvRoomState.DefaultCellStyle = dataGridViewCellStyle47;
			this.dgvRoomState.EnableHeadersVisualStyles = false;
			this.dgvRoomState.GridColor = global::System.Drawing.SystemColors.MenuBar;
			this.dgvRoomState.Location = new System.Drawing.Point(6, 22);
			this.dgvRoomState.MultiSelect = false;
			this.dgvRoomState.Name = "dgvRoomState";
			this.dgvRoomState.RowHeadersVisible = false;
			dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle48.SelectionBackColor = global::System.Drawing.Color.White;
			dataGridViewCellStyle48.SelectionForeColor = global::System.Drawing.Color.Black;
			this.dgvRoomState.RowsDefaultCellStyle = dataGridViewCellStyle48;
			this.dgvRoomState.RowTemplate.Height = 23;
			this.dgvRoomState.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvRoomState.Size = new System.Drawing.Size(305, 169);
			this.dgvRoomState.TabIndex = 14;
			// 
			// RoomStateName
			// 
			this.RoomStateName.DataPropertyName = "RoomStateName";
			this.RoomStateName.HeaderText = "数据参数";
			this.RoomStateName.Name = "RoomStateName";
			this.RoomStateName.ReadOnly = true;
			this.RoomStateName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// JGBMZ_M
			// 
			this.JGBMZ_M.DataPropertyName = "JGBMZ_M";
			this.JGBMZ_M.HeaderText = "酒管编码值";
			this.JGBMZ_M.Name = "JGBMZ_M";
			this.JGBMZ_M.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// PBXBMZ
			// 
			this.PBXBMZ.DataPropertyName = "PBXBMZ";
			this.PBXBMZ.HeaderText = "PBX编码值";
			this.PBXBMZ.Name = "PBXBMZ";
			this.PBXBMZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// cbFileCoding
			// 
			this.cbFileCoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFileCoding.FormattingEnabled = true;
			this.cbFileCoding.Items.AddRange(new object[]{"ASCII", "UTF-8"});
			this.cbFileCoding.Location = new System.Drawing.Point(67, 39);
			this.cbFileCoding.Name = "cbFileCoding";
			this.cbFileCoding.Size = new System.Drawing.Size(145, 20);
			this.cbFileCoding.TabIndex = 37;
			// 
			// label90
			// 
			this.label90.AutoSize = true;
			this.label90.Location = new System.Drawing.Point(10, 42);
			this.label90.Name = "label90";
			this.label90.Size = new System.Drawing.Size(53, 12);
			this.label90.TabIndex = 36;
			this.label90.Text = "传输编码";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(262, 43);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(77, 12);
			this.label7.TabIndex = 38;
			this.label7.Text = "号码对应关系";
			// 
			// cbEqualBind
			// 
			this.cbEqualBind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEqualBind.FormattingEnabled = true;
			this.cbEqualBind.Items.AddRange(new object[]{"房间号码=分机号码", "房间号码去前缀=分机号码", "房间号码加前缀=分机号码"});
			this.cbEqualBind.Location = new System.Drawing.Point(345, 39);
			this.cbEqualBind.Name = "cbEqualBind";
			this.cbEqualBind.Size = new System.Drawing.Size(152, 20);
			this.cbEqualBind.TabIndex = 39;
			this.cbEqualBind.SelectedIndexChanged += (sender, e) => { cbEqualBind_SelectedIndexChanged(sender, e); };
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(527, 43);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 12);
			this.label8.TabIndex = 40;
			this.label8.Text = "号码前缀";
			// 
			// txtNumPrefix
			// 
			this.txtNumPrefix.Location = new System.Drawing.Point(585, 39);
			this.txtNumPrefix.Name = "txtNumPrefix";
			this.txtNumPrefix.Size = new System.Drawing.Size(100, 21);
			this.txtNumPrefix.TabIndex = 41;
			// 
			// btnOtherNumberTable
			// 
			this.btnOtherNumberTable.Location = new System.Drawing.Point(712, 38);
			this.btnOtherNumberTable.Name = "btnOtherNumberTable";
			this.btnOtherNumberTable.Size = new System.Drawing.Size(75, 23);
			this.btnOtherNumberTable.TabIndex = 42;
			this.btnOtherNumberTable.Text = "例外号码表";
			this.btnOtherNumberTable.UseVisualStyleBackColor = true;
			this.btnOtherNumberTable.Click += (sender, e) => { btnOtherNumberTable_Click(sender, e); };
			// 
			// check1
			// 
			dataGridViewCellStyle49.NullValue = false;
			this.check1.DefaultCellStyle = dataGridViewCellStyle49;
			this.check1.HeaderText = "选择";
			this.check1.Name = "check1";
			this.check1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.check1.Width = 50;
			// 
			// filename
			// 
			this.filename.DataPropertyName = "filename";
			this.filename.FillWeight = 80f;
			this.filename.HeaderText = "字段名称";
			this.filename.Name = "filename";
			this.filename.ReadOnly = true;
			this.filename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.filename.Width = 80;
			// 
			// filelength
			// 
			this.filelength.DataPropertyName = "filelength";
			this.filelength.FillWeight = 80f;
			this.filelength.HeaderText = "所占位宽";
			this.filelength.Name = "filelength";
			this.filelength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.filelength.Width = 80;
			// 
			// filemode
			// 
			this.filemode.DataPropertyName = "filemode";
			this.filemode.FillWeight = 80f;
			this.filemode.HeaderText = "补位方式";
			this.filemode.Items.AddRange(new object[]{"不补位", "前补位", "后补位"});
			this.filemode.Name = "filemode";
			this.filemode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.filemode.Width = 80;
			// 
			// ImageUp
			// 
			this.ImageUp.HeaderText = "上移";
			this.ImageUp.Image = (global::System.Drawing.Image)resources.GetObject("ImageUp.Image");
			this.ImageUp.Name = "ImageUp";
			this.ImageUp.Width = 50;
			// 
			// ImageDown
			// 
			this.ImageDown.HeaderText = "下移";
			this.ImageDown.Image = (global::System.Drawing.Image)resources.GetObject("ImageDown.Image");
			this.ImageDown.Name = "ImageDown";
			this.ImageDown.Width = 50;
			// 
			// checkInOut
			// 
			this.checkInOut.FillWeight = 50f;
			this.checkInOut.HeaderText = "选择";
			this.checkInOut.Name = "checkInOut";
			this.checkInOut.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.checkInOut.Width = 50;
			// 
			// numInOut
			// 
			this.numInOut.DataPropertyName = "numInOut";
			dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.numInOut.DefaultCellStyle = dataGridViewCellStyle50;
			this.numInOut.FillWeight = 50f;
			this.numInOut.HeaderText = "序号";
			this.numInOut.Name = "numInOut";
			this.numInOut.ReadOnly = true;
			this.numInOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.numInOut.Width = 50;
			// 
			// ReceiveNameInOut
			// 
			this.ReceiveNameInOut.DataPropertyName = "ReceiveNameInOut";
			dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.ReceiveNameInOut.DefaultCellStyle = dataGridViewCellStyle51;
			this.ReceiveNameInOut.HeaderText = "接收数据名称";
			this.ReceiveNameInOut.Name = "ReceiveNameInOut";
			this.ReceiveNameInOut.ReadOnly = true;
			this.ReceiveNameInOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// parameterInOut
			// 
			this.parameterInOut.DataPropertyName = "parameterInOut";
			dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.parameterInOut.DefaultCellStyle = dataGridViewCellStyle52;
			this.parameterInOut.FillWeight = 80f;
			this.parameterInOut.HeaderText = "数据参数";
			this.parameterInOut.Name = "parameterInOut";
			this.parameterInOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.parameterInOut.Width = 80;
			// 
			// BitWideInOut
			// 
			this.BitWideInOut.DataPropertyName = "BitWideInOut";
			this.BitWideInOut.FillWeight = 80f;
			this.BitWideInOut.HeaderText = "所占位宽";
			this.BitWideInOut.Name = "BitWideInOut";
			this.BitWideInOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.BitWideInOut.Width = 80;
			// 
			// FillModeInOut
			// 
			this.FillModeInOut.DataPropertyName = "FillModeInOut";
			this.FillModeInOut.HeaderText = "补位方式";
			this.FillModeInOut.Items.AddRange(new object[]{"不补位", "前补位", "后补位"});
			this.FillModeInOut.Name = "FillModeInOut";
			this.FillModeInOut.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// UpInOut
			// 
			this.UpInOut.FillWeight = 50f;
			this.UpInOut.HeaderText = "上移";
			this.UpInOut.Image = (global::System.Drawing.Image)resources.GetObject("UpInOut.Image");
			this.UpInOut.Name = "UpInOut";
			this.UpInOut.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.UpInOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.UpInOut.Width = 50;
			// 
			// DownInOut
			// 
			this.DownInOut.FillWeight = 50f;
			this.DownInOut.HeaderText = "下移";
			this.DownInOut.Image = (global::System.Drawing.Image)resources.GetObject("DownInOut.Image");
			this.DownInOut.Name = "DownInOut";
			this.DownInOut.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DownInOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.DownInOut.Width = 50;
			// 
			// checkGrade
			// 
			this.checkGrade.FillWeight = 50f;
			this.checkGrade.HeaderText = "选择";
			this.checkGrade.Name = "checkGrade";
			this.checkGrade.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.checkGrade.Width = 50;
			// 
			// numGrade
			// 
			this.numGrade.DataPropertyName = "numGrade";
			dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.numGrade.DefaultCellStyle = dataGridViewCellStyle53;
			this.numGrade.FillWeight = 50f;
			this.numGrade.HeaderText = "序号";
			this.numGrade.Name = "numGrade";
			this.numGrade.ReadOnly = true;
			this.numGrade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.numGrade.Width = 50;
			// 
			// ReceiveNameGrade
			// 
			this.ReceiveNameGrade.DataPropertyName = "ReceiveNameGrade";
			dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.ReceiveNameGrade.DefaultCellStyle = dataGridViewCellStyle54;
			this.ReceiveNameGrade.HeaderText = "接收数据名称";
			this.ReceiveNameGrade.Name = "ReceiveNameGrade";
			this.ReceiveNameGrade.ReadOnly = true;
			this.ReceiveNameGrade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// parameterGrade
			// 
			this.parameterGrade.DataPropertyName = "parameterGrade";
			dataGridViewCellStyle55.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.parameterGrade.DefaultCellStyle = dataGridViewCellStyle55;
			this.parameterGrade.FillWeight = 80f;
			this.parameterGrade.HeaderText = "数据参数";
			this.parameterGrade.Name = "parameterGrade";
			this.parameterGrade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.parameterGrade.Width = 80;
			// 
			// BitWideGrade
			// 
			this.BitWideGrade.DataPropertyName = "BitWideGrade";
			this.BitWideGrade.FillWeight = 80f;
			this.BitWideGrade.HeaderText = "所占位宽";
			this.BitWideGrade.Name = "BitWideGrade";
			this.BitWideGrade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.BitWideGrade.Width = 80;
			// 
			// FillModeGrade
			// 
			this.FillModeGrade.DataPropertyName = "FillModeGrade";
			this.FillModeGrade.HeaderText = "补位方式";
			this.FillModeGrade.Items.AddRange(new object[]{"不补位", "前补位", "后补位"});
			this.FillModeGrade.Name = "FillModeGrade";
			this.FillModeGrade.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// UpGrade
			// 
			this.UpGrade.FillWeight = 50f;
			this.UpGrade.HeaderText = "上移";
			this.UpGrade.Image = (global::System.Drawing.Image)resources.GetObject("UpGrade.Image");
			this.UpGrade.Name = "UpGrade";
			this.UpGrade.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.UpGrade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.UpGrade.Width = 50;
			// 
			// DownGrade
			// 
			this.DownGrade.FillWeight = 50f;
			this.DownGrade.HeaderText = "下移";
			this.DownGrade.Image = (global::System.Drawing.Image)resources.GetObject("DownGrade.Image");
			this.DownGrade.Name = "DownGrade";
			this.DownGrade.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DownGrade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.DownGrade.Width = 50;
			// 
			// dataGridViewCheckBoxColumn1
			// 
			this.dataGridViewCheckBoxColumn1.FillWeight = 50f;
			this.dataGridViewCheckBoxColumn1.HeaderText = "选择";
			this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
			this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewCheckBoxColumn1.Width = 50;
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.DataPropertyName = "numGrade";
			dataGridViewCellStyle56.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle56;
			this.dataGridViewTextBoxColumn6.FillWeight = 50f;
			this.dataGridViewTextBoxColumn6.HeaderText = "序号";
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.ReadOnly = true;
			this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn6.Width = 50;
			// 
			// dataGridViewTextBoxColumn7
			// 
			this.dataGridViewTextBoxColumn7.DataPropertyName = "ReceiveNameGrade";
			dataGridViewCellStyle57.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle57;
			this.dataGridViewTextBoxColumn7.HeaderText = "接收数据名称";
			this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			this.dataGridViewTextBoxColumn7.ReadOnly = true;
			this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn8
			// 
			this.dataGridViewTextBoxColumn8.DataPropertyName = "parameterGrade";
			dataGridViewCellStyle58.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle58;
			this.dataGridViewTextBoxColumn8.FillWeight = 80f;
			this.dataGridViewTextBoxColumn8.HeaderText = "数据参数";
			this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn8.Width = 80;
			// 
			// dataGridViewTextBoxColumn9
			// 
			this.dataGridViewTextBoxColumn9.DataPropertyName = "BitWideGrade";
			this.dataGridViewTextBoxColumn9.FillWeight = 80f;
			this.dataGridViewTextBoxColumn9.HeaderText = "所占位宽";
			this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn9.Width = 80;
			// 
			// dataGridViewComboBoxColumn1
			// 
			this.dataGridViewComboBoxColumn1.DataPropertyName = "FillModeGrade";
			this.dataGridViewComboBoxColumn1.HeaderText = "补位方式";
			this.dataGridViewComboBoxColumn1.Items.AddRange(new object[]{"不补位", "前补位", "后补位"});
			this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
			this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// UpWakeOut
			// 
			this.UpWakeOut.FillWeight = 50f;
			this.UpWakeOut.HeaderText = "上移";
			this.UpWakeOut.Image = (global::System.Drawing.Image)resources.GetObject("UpWakeOut.Image");
			this.UpWakeOut.Name = "UpWakeOut";
			this.UpWakeOut.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.UpWakeOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.UpWakeOut.Width = 50;
			// 
			// DownWakeOut
			// 
			this.DownWakeOut.FillWeight = 50f;
			this.DownWakeOut.HeaderText = "下移";
			this.DownWakeOut.Image = (global::System.Drawing.Image)resources.GetObject("DownWakeOut.Image");
			this.DownWakeOut.Name = "DownWakeOut";
			this.DownWakeOut.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DownWakeOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.DownWakeOut.Width = 50;
			// 
			// dataGridViewCheckBoxColumn2
			// 
			this.dataGridViewCheckBoxColumn2.FillWeight = 50f;
			this.dataGridViewCheckBoxColumn2.HeaderText = "选择";
			this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
			this.dataGridViewCheckBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewCheckBoxColumn2.Width = 50;
			// 
			// dataGridViewTextBoxColumn10
			// 
			this.dataGridViewTextBoxColumn10.DataPropertyName = "numInOut";
			dataGridViewCellStyle59.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle59;
			this.dataGridViewTextBoxColumn10.FillWeight = 50f;
			this.dataGridViewTextBoxColumn10.HeaderText = "序号";
			this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
			this.dataGridViewTextBoxColumn10.ReadOnly = true;
			this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn10.Width = 50;
			// 
			// dataGridViewTextBoxColumn11
			// 
			this.dataGridViewTextBoxColumn11.DataPropertyName = "ReceiveNameInOut";
			dataGridViewCellStyle60.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle60;
			this.dataGridViewTextBoxColumn11.HeaderText = "接收数据名称";
			this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
			this.dataGridViewTextBoxColumn11.ReadOnly = true;
			this.dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn12
			// 
			this.dataGridViewTextBoxColumn12.DataPropertyName = "parameterInOut";
			dataGridViewCellStyle61.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle61;
			this.dataGridViewTextBoxColumn12.FillWeight = 80f;
			this.dataGridViewTextBoxColumn12.HeaderText = "数据参数";
			this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
			this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn12.Width = 80;
			// 
			// dataGridViewTextBoxColumn13
			// 
			this.dataGridViewTextBoxColumn13.DataPropertyName = "BitWideInOut";
			this.dataGridViewTextBoxColumn13.FillWeight = 80f;
			this.dataGridViewTextBoxColumn13.HeaderText = "所占位宽";
			this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
			this.dataGridViewTextBoxColumn13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn13.Width = 80;
			// 
			// dataGridViewComboBoxColumn2
			// 
			this.dataGridViewComboBoxColumn2.DataPropertyName = "FillModeInOut";
			this.dataGridViewComboBoxColumn2.HeaderText = "补位方式";
			this.dataGridViewComboBoxColumn2.Items.AddRange(new object[]{"不补位", "前补位", "后补位"});
			this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
			this.dataGridViewComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// UpWakeIn
			// 
			this.UpWakeIn.FillWeight = 50f;
			this.UpWakeIn.HeaderText = "上移";
			this.UpWakeIn.Image = (global::System.Drawing.Image)resources.GetObject("UpWakeIn.Image");
			this.UpWakeIn.Name = "UpWakeIn";
			this.UpWakeIn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.UpWakeIn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.UpWakeIn.Width = 50;
			// 
			// DownWakeIn
			// 
			this.DownWakeIn.FillWeight = 50f;
			this.DownWakeIn.HeaderText = "下移";
			this.DownWakeIn.Image = (global::System.Drawing.Image)resources.GetObject("DownWakeIn.Image");
			this.DownWakeIn.Name = "DownWakeIn";
			this.DownWakeIn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DownWakeIn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.DownWakeIn.Width = 50;
			// 
			// dataGridViewCheckBoxColumn3
			// 
			this.dataGridViewCheckBoxColumn3.FillWeight = 50f;
			this.dataGridViewCheckBoxColumn3.HeaderText = "选择";
			this.dataGridViewCheckBoxColumn3.Name = "dataGridViewCheckBoxColumn3";
			this.dataGridViewCheckBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewCheckBoxColumn3.Width = 50;
			// 
			// dataGridViewTextBoxColumn15
			// 
			this.dataGridViewTextBoxColumn15.DataPropertyName = "numGrade";
			dataGridViewCellStyle62.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle62;
			this.dataGridViewTextBoxColumn15.FillWeight = 50f;
			this.dataGridViewTextBoxColumn15.HeaderText = "序号";
			this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
			this.dataGridViewTextBoxColumn15.ReadOnly = true;
			this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn15.Width = 50;
			// 
			// dataGridViewTextBoxColumn16
			// 
			this.dataGridViewTextBoxColumn16.DataPropertyName = "ReceiveNameGrade";
			dataGridViewCellStyle63.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle63;
			this.dataGridViewTextBoxColumn16.HeaderText = "接收数据名称";
			this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
			this.dataGridViewTextBoxColumn16.ReadOnly = true;
			this.dataGridViewTextBoxColumn16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn17
			// 
			this.dataGridViewTextBoxColumn17.DataPropertyName = "parameterGrade";
			dataGridViewCellStyle64.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle64;
			this.dataGridViewTextBoxColumn17.FillWeight = 80f;
			this.dataGridViewTextBoxColumn17.HeaderText = "数据参数";
			this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
			this.dataGridViewTextBoxColumn17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn17.Width = 80;
			// 
			// dataGridViewTextBoxColumn18
			// 
			this.dataGridViewTextBoxColumn18.DataPropertyName = "BitWideGrade";
			this.dataGridViewTextBoxColumn18.FillWeight = 80f;
			this.dataGridViewTextBoxColumn18.HeaderText = "所占位宽";
			this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
			this.dataGridViewTextBoxColumn18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn18.Width = 80;
			// 
			// dataGridViewComboBoxColumn3
			// 
			this.dataGridViewComboBoxColumn3.DataPropertyName = "FillModeGrade";
			this.dataGridViewComboBoxColumn3.HeaderText = "补位方式";
			this.dataGridViewComboBoxColumn3.Items.AddRange(new object[]{"不补位", "前补位", "后补位"});
			this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
			this.dataGridViewComboBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// UpFTMNB
			// 
			this.UpFTMNB.FillWeight = 50f;
			this.UpFTMNB.HeaderText = "上移";
			this.UpFTMNB.Image = (global::System.Drawing.Image)resources.GetObject("UpFTMNB.Image");
			this.UpFTMNB.Name = "UpFTMNB";
			this.UpFTMNB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.UpFTMNB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.UpFTMNB.Width = 50;
			// 
			// DownFTMNB
			// 
			this.DownFTMNB.FillWeight = 50f;
			this.DownFTMNB.HeaderText = "下移";
			this.DownFTMNB.Image = (global::System.Drawing.Image)resources.GetObject("DownFTMNB.Image");
			this.DownFTMNB.Name = "DownFTMNB";
			this.DownFTMNB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DownFTMNB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.DownFTMNB.Width = 50;
			// 
			// dataGridViewCheckBoxColumn4
			// 
			this.dataGridViewCheckBoxColumn4.FillWeight = 50f;
			this.dataGridViewCheckBoxColumn4.HeaderText = "选择";
			this.dataGridViewCheckBoxColumn4.Name = "dataGridViewCheckBoxColumn4";
			this.dataGridViewCheckBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewCheckBoxColumn4.Width = 50;
			// 
			// dataGridViewTextBoxColumn19
			// 
			this.dataGridViewTextBoxColumn19.DataPropertyName = "numInOut";
			dataGridViewCellStyle65.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle65;
			this.dataGridViewTextBoxColumn19.FillWeight = 50f;
			this.dataGridViewTextBoxColumn19.HeaderText = "序号";
			this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
			this.dataGridViewTextBoxColumn19.ReadOnly = true;
			this.dataGridViewTextBoxColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn19.Width = 50;
			// 
			// dataGridViewTextBoxColumn20
			// 
			this.dataGridViewTextBoxColumn20.DataPropertyName = "ReceiveNameInOut";
			dataGridViewCellStyle66.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn20.DefaultCellStyle = dataGridViewCellStyle66;
			this.dataGridViewTextBoxColumn20.HeaderText = "接收数据名称";
			this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
			this.dataGridViewTextBoxColumn20.ReadOnly = true;
			this.dataGridViewTextBoxColumn20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn21
			// 
			this.dataGridViewTextBoxColumn21.DataPropertyName = "parameterInOut";
			dataGridViewCellStyle67.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn21.DefaultCellStyle = dataGridViewCellStyle67;
			this.dataGridViewTextBoxColumn21.FillWeight = 80f;
			this.dataGridViewTextBoxColumn21.HeaderText = "数据参数";
			this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
			this.dataGridViewTextBoxColumn21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn21.Width = 80;
			// 
			// dataGridViewTextBoxColumn22
			// 
			this.dataGridViewTextBoxColumn22.DataPropertyName = "BitWideInOut";
			this.dataGridViewTextBoxColumn22.FillWeight = 80f;
			this.dataGridViewTextBoxColumn22.HeaderText = "所占位宽";
			this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
			this.dataGridViewTextBoxColumn22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn22.Width = 80;
			// 
			// dataGridViewComboBoxColumn4
			// 
			this.dataGridViewComboBoxColumn4.DataPropertyName = "FillModeInOut";
			this.dataGridViewComboBoxColumn4.HeaderText = "补位方式";
			this.dataGridViewComboBoxColumn4.Items.AddRange(new object[]{"不补位", "前补位", "后补位"});
			this.dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
			this.dataGridViewComboBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// UpFT
			// 
			this.UpFT.FillWeight = 50f;
			this.UpFT.HeaderText = "上移";
			this.UpFT.Image = (global::System.Drawing.Image)resources.GetObject("UpFT.Image");
			this.UpFT.Name = "UpFT";
			this.UpFT.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.UpFT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.UpFT.Width = 50;
			// 
			// DownFT
			// 
			this.DownFT.FillWeight = 50f;
			this.DownFT.HeaderText = "下移";
			this.DownFT.Image = (global::System.Drawing.Image)resources.GetObject("DownFT.Image");
			this.DownFT.Name = "DownFT";
			this.DownFT.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DownFT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.DownFT.Width = 50;
			// 
			// dataGridViewCheckBoxColumn5
			// 
			this.dataGridViewCheckBoxColumn5.FillWeight = 50f;
			this.dataGridViewCheckBoxColumn5.HeaderText = "选择";
			this.dataGridViewCheckBoxColumn5.Name = "dataGridViewCheckBoxColumn5";
			this.dataGridViewCheckBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewCheckBoxColumn5.Width = 50;
			// 
			// dataGridViewTextBoxColumn14
			// 
			this.dataGridViewTextBoxColumn14.DataPropertyName = "numExchange";
			dataGridViewCellStyle68.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn14.DefaultCellStyle = dataGridViewCellStyle68;
			this.dataGridViewTextBoxColumn14.FillWeight = 50f;
			this.dataGridViewTextBoxColumn14.HeaderText = "序号";
			this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
			this.dataGridViewTextBoxColumn14.ReadOnly = true;
			this.dataGridViewTextBoxColumn14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn14.Width = 50;
			// 
			// dataGridViewTextBoxColumn23
			// 
			this.dataGridViewTextBoxColumn23.DataPropertyName = "ReceiveNameExchange";
			dataGridViewCellStyle69.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn23.DefaultCellStyle = dataGridViewCellStyle69;
			this.dataGridViewTextBoxColumn23.HeaderText = "接收数据名称";
			this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
			this.dataGridViewTextBoxColumn23.ReadOnly = true;
			this.dataGridViewTextBoxColumn23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn24
			// 
			this.dataGridViewTextBoxColumn24.DataPropertyName = "parameterExchange";
			dataGridViewCellStyle70.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn24.DefaultCellStyle = dataGridViewCellStyle70;
			this.dataGridViewTextBoxColumn24.FillWeight = 80f;
			this.dataGridViewTextBoxColumn24.HeaderText = "数据参数";
			this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
			this.dataGridViewTextBoxColumn24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn24.Width = 80;
			// 
			// dataGridViewTextBoxColumn25
			// 
			this.dataGridViewTextBoxColumn25.DataPropertyName = "BitWideExchange";
			this.dataGridViewTextBoxColumn25.FillWeight = 80f;
			this.dataGridViewTextBoxColumn25.HeaderText = "所占位宽";
			this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
			this.dataGridViewTextBoxColumn25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn25.Width = 80;
			// 
			// dataGridViewComboBoxColumn5
			// 
			this.dataGridViewComboBoxColumn5.DataPropertyName = "FillModeExchange";
			this.dataGridViewComboBoxColumn5.HeaderText = "补位方式";
			this.dataGridViewComboBoxColumn5.Items.AddRange(new object[]{"不补位", "前补位", "后补位"});
			this.dataGridViewComboBoxColumn5.Name = "dataGridViewComboBoxColumn5";
			this.dataGridViewComboBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// UpExchange
			// 
			this.UpExchange.FillWeight = 50f;
			this.UpExchange.HeaderText = "上移";
			this.UpExchange.Image = (global::System.Drawing.Image)resources.GetObject("UpExchange.Image");
			this.UpExchange.Name = "UpExchange";
			this.UpExchange.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.UpExchange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.UpExchange.Width = 50;
			// 
			// DownExchange
			// 
			this.DownExchange.FillWeight = 50f;
			this.DownExchange.HeaderText = "下移";
			this.DownExchange.Image = (global::System.Drawing.Image)resources.GetObject("DownExchange.Image");
			this.DownExchange.Name = "DownExchange";
			this.DownExchange.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DownExchange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.DownExchange.Width = 50;
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::System.Drawing.Color.FromArgb(215, 227, 250);
			this.ClientSize = new System.Drawing.Size(816, 742);
			this.Controls.Add(this.btnOtherNumberTable);
			this.Controls.Add(this.txtNumPrefix);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.cbEqualBind);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.cbFileCoding);
			this.Controls.Add(this.label90);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormIntegrationField";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "酒管接口参数";
			this.Load += (sender, e) => { FormIntegrationField_Load(sender, e); };
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.dgvFile).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvCallType).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvDirection).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tpRecordOut.ResumeLayout(false);
			this.tpRecordOut.PerformLayout();
			this.tpInOut.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvInOut).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvGrade).EndInit();
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dgvParameter).EndInit();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dgvParameterLanguage).EndInit();
			this.tpWake.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvWakeIn).EndInit();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvWakeOut).EndInit();
			this.tpExchange.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvExchange).EndInit();
			this.tpFTMNB.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvFT).EndInit();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvFTMNB).EndInit();
			this.groupBox12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dgvRoomState).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
