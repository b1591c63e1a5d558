namespace BillCommon
{

    partial class FormIntegration
    {

        private void InitializeComponentPart4()
        {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIntegration));
		// 
		// groupBox15
		// 
		this.groupBox15.Location = new System.Drawing.Point(14, 313);
		this.groupBox15.Name = "groupBox15";
		this.groupBox15.Size = new System.Drawing.Size(330, 92);
		this.groupBox15.TabIndex = 303;
		this.groupBox15.TabStop = false;
		this.groupBox15.Text = "同步参数";
		// 
		// btnField
		// 
		this.btnField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right)));
		this.btnField.Image = ((System.Drawing.Image)(BillCommon.Properties.Resources.系统设置));
		this.btnField.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.btnField.Location = new System.Drawing.Point(109, 53);
		this.btnField.Name = "btnField";
		this.btnField.Size = new System.Drawing.Size(80, 24);
		this.btnField.TabIndex = 317;
		this.btnField.Text = "字段设置";
		this.btnField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.btnField.UseVisualStyleBackColor = true;
		this.btnField.Click += new System.EventHandler(this.btnField_Click);
		// 
		// label99
		// 
		this.label99.AutoSize = true;
		this.label99.Location = new System.Drawing.Point(25, 27);
		this.label99.Name = "label99";
		this.label99.Size = new System.Drawing.Size(77, 12);
		this.label99.TabIndex = 315;
		this.label99.Text = "时间间隔(分)";
		// 
		// nudTimeInterval
		// 
		this.nudTimeInterval.Location = new System.Drawing.Point(109, 23);
		this.nudTimeInterval.Maximum = new decimal(new int[] {
			100000,
			0,
			0,
			0});
		this.nudTimeInterval.Name = "nudTimeInterval";
		this.nudTimeInterval.Size = new System.Drawing.Size(168, 21);
		this.nudTimeInterval.TabIndex = 316;
		// 
		// groupBox14
		// 
		this.groupBox14.Controls.Add(this.txtADPassWord);
		this.groupBox14.Controls.Add(this.label98);
		this.groupBox14.Controls.Add(this.txtADUserName);
		this.groupBox14.Controls.Add(this.label97);
		this.groupBox14.Controls.Add(this.txtADRootDirectory);
		this.groupBox14.Controls.Add(this.label96);
		this.groupBox14.Controls.Add(this.txtADDomainName);
		this.groupBox14.Controls.Add(this.label95);
		this.groupBox14.Controls.Add(this.label94);
		this.groupBox14.Controls.Add(this.nudADPort);
		this.groupBox14.Controls.Add(this.cbADProtocol);
		this.groupBox14.Controls.Add(this.label93);
		this.groupBox14.Controls.Add(this.txtADServerAddress);
		this.groupBox14.Controls.Add(this.label92);
		this.groupBox14.Location = new System.Drawing.Point(14, 69);
		this.groupBox14.Name = "groupBox14";
		this.groupBox14.Size = new System.Drawing.Size(330, 238);
		this.groupBox14.TabIndex = 302;
		this.groupBox14.TabStop = false;
		this.groupBox14.Text = "连接信息";
		// 
		// txtADPassWord
		// 
		this.txtADPassWord.Location = new System.Drawing.Point(109, 197);
		this.txtADPassWord.Name = "txtADPassWord";
		this.txtADPassWord.PasswordChar = '*';
		this.txtADPassWord.Size = new System.Drawing.Size(168, 21);
		this.txtADPassWord.TabIndex = 322;
		// 
		// label98
		// 
		this.label98.AutoSize = true;
		this.label98.Location = new System.Drawing.Point(73, 201);
		this.label98.Name = "label98";
		this.label98.Size = new System.Drawing.Size(29, 12);
		this.label98.TabIndex = 321;
		this.label98.Text = "密码";
		// 
		// txtADUserName
		// 
		this.txtADUserName.Location = new System.Drawing.Point(109, 163);
		this.txtADUserName.Name = "txtADUserName";
		this.txtADUserName.Size = new System.Drawing.Size(168, 21);
		this.txtADUserName.TabIndex = 320;
		// 
		// label97
		// 
		this.label97.AutoSize = true;
		this.label97.Location = new System.Drawing.Point(61, 167);
		this.label97.Name = "label97";
		this.label97.Size = new System.Drawing.Size(41, 12);
		this.label97.TabIndex = 319;
		this.label97.Text = "用户名";
		// 
		// txtADRootDirectory
		// 
		this.txtADRootDirectory.Location = new System.Drawing.Point(109, 129);
		this.txtADRootDirectory.Name = "txtADRootDirectory";
		this.txtADRootDirectory.Size = new System.Drawing.Size(168, 21);
		this.txtADRootDirectory.TabIndex = 318;
		// 
		// label96
		// 
		this.label96.AutoSize = true;
		this.label96.Location = new System.Drawing.Point(61, 133);
		this.label96.Name = "label96";
		this.label96.Size = new System.Drawing.Size(41, 12);
		this.label96.TabIndex = 317;
		this.label96.Text = "根目录";
		// 
		// txtADDomainName
		// 
		this.txtADDomainName.Location = new System.Drawing.Point(109, 96);
		this.txtADDomainName.Name = "txtADDomainName";
		this.txtADDomainName.Size = new System.Drawing.Size(168, 21);
		this.txtADDomainName.TabIndex = 316;
		// 
		// label95
		// 
		this.label95.AutoSize = true;
		this.label95.Location = new System.Drawing.Point(61, 100);
		this.label95.Name = "label95";
		this.label95.Size = new System.Drawing.Size(41, 12);
		this.label95.TabIndex = 315;
		this.label95.Text = "AD域名";
		// 
		// label94
		// 
		this.label94.AutoSize = true;
		this.label94.Location = new System.Drawing.Point(61, 68);
		this.label94.Name = "label94";
		this.label94.Size = new System.Drawing.Size(41, 12);
		this.label94.TabIndex = 313;
		this.label94.Text = "端口号";
		// 
		// nudADPort
		// 
		this.nudADPort.Location = new System.Drawing.Point(109, 63);
		this.nudADPort.Maximum = new decimal(new int[] {
			100000,
			0,
			0,
			0});
		this.nudADPort.Name = "nudADPort";
		this.nudADPort.Size = new System.Drawing.Size(168, 21);
		this.nudADPort.TabIndex = 314;
		this.nudADPort.Value = new decimal(new int[] {
			389,
			0,
			0,
			0});
		// 
		// cbADProtocol
		// 
		this.cbADProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbADProtocol.FormattingEnabled = true;
		this.cbADProtocol.Items.AddRange(new object[] { "LDAP" });
		this.cbADProtocol.Location = new System.Drawing.Point(109, 63);
		this.cbADProtocol.Name = "cbADProtocol";
		this.cbADProtocol.Size = new System.Drawing.Size(168, 20);
		this.cbADProtocol.TabIndex = 3;
		this.cbADProtocol.Visible = false;
		this.cbADProtocol.SelectedIndexChanged += new System.EventHandler(this.cbADProtocol_SelectedIndexChanged);
		// 
		// label93
		// 
		this.label93.AutoSize = true;
		this.label93.Location = new System.Drawing.Point(73, 68);
		this.label93.Name = "label93";
		this.label93.Size = new System.Drawing.Size(29, 12);
		this.label93.TabIndex = 2;
		this.label93.Text = "协议";
		this.label93.Visible = false;
		// 
		// txtADServerAddress
		// 
		this.txtADServerAddress.Location = new System.Drawing.Point(109, 30);
		this.txtADServerAddress.Name = "txtADServerAddress";
		this.txtADServerAddress.Size = new System.Drawing.Size(168, 21);
		this.txtADServerAddress.TabIndex = 1;
		// 
		// label92
		// 
		this.label92.AutoSize = true;
		this.label92.Location = new System.Drawing.Point(25, 34);
		this.label92.Name = "label92";
		this.label92.Size = new System.Drawing.Size(77, 12);
		this.label92.TabIndex = 0;
		this.label92.Text = "AD服务器地址";
		// 
		// chkAD
		// 
		this.chkAD.AutoSize = true;
		this.chkAD.Location = new System.Drawing.Point(11, 41);
		this.chkAD.Name = "chkAD";
		this.chkAD.Size = new System.Drawing.Size(48, 16);
		this.chkAD.TabIndex = 301;
		this.chkAD.Text = "启用";
		this.chkAD.UseVisualStyleBackColor = true;
		this.chkAD.CheckedChanged += new System.EventHandler(this.chkAD_CheckedChanged);
		// 
		// btnADSave
		// 
		this.btnADSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right)));
		this.btnADSave.Image = ((System.Drawing.Image)(resources.GetObject("btnADSave.Image")));
		this.btnADSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.btnADSave.Location = new System.Drawing.Point(8, 6);
		this.btnADSave.Name = "btnADSave";
		this.btnADSave.Size = new System.Drawing.Size(54, 24);
		this.btnADSave.TabIndex = 300;
		this.btnADSave.Text = "保存";
		this.btnADSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.btnADSave.UseVisualStyleBackColor = true;
		this.btnADSave.Click += new System.EventHandler(this.btnADSave_Click);
		// 
		// tabPage1
		// 
		this.tabPage1.Controls.Add(this.btnRecordSave);
		this.tabPage1.Controls.Add(this.chkEnableRecord);
		this.tabPage1.Controls.Add(this.panel1);
		this.tabPage1.Controls.Add(this.grpRecord);
		this.tabPage1.Location = new System.Drawing.Point(4, 22);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage1.Size = new System.Drawing.Size(575, 695);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "录音集成";
		this.tabPage1.UseVisualStyleBackColor = true;
		// 
		// btnRecordSave
		// 
		this.btnRecordSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right)));
		this.btnRecordSave.Image = ((System.Drawing.Image)(BillCommon.Properties.Resources.Save));
		this.btnRecordSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.btnRecordSave.Location = new System.Drawing.Point(8, 6);
		this.btnRecordSave.Name = "btnRecordSave";
		this.btnRecordSave.Size = new System.Drawing.Size(54, 24);
		this.btnRecordSave.TabIndex = 299;
		this.btnRecordSave.Text = "保存";
		this.btnRecordSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.btnRecordSave.UseVisualStyleBackColor = true;
		this.btnRecordSave.Click += new System.EventHandler(this.btnRecordSave_Click);
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.cboBrand);
		this.panel1.Controls.Add(this.label57);
		this.panel1.Controls.Add(this.groupBox8);
		this.panel1.Controls.Add(this.groupBox7);
		this.panel1.Controls.Add(this.groupBox6);
		this.panel1.Controls.Add(this.groupBox5);
		this.panel1.Location = new System.Drawing.Point(3, 35);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(569, 640);
		this.panel1.TabIndex = 298;
		// 
		// cboBrand
		// 
		this.cboBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cboBrand.FormattingEnabled = true;
		this.cboBrand.Items.AddRange(new object[] { "迅时", "梓博", "先锋", "唐信", "铭道", "自定义" });
		this.cboBrand.Location = new System.Drawing.Point(80, 29);
		this.cboBrand.Name = "cboBrand";
		this.cboBrand.Size = new System.Drawing.Size(73, 20);
		this.cboBrand.TabIndex = 301;
		this.cboBrand.SelectedIndexChanged += new System.EventHandler(this.cboBrand_SelectedIndexChanged);
		// 
		// label57
		// 
		this.label57.AutoSize = true;
		this.label57.Location = new System.Drawing.Point(24, 33);
		this.label57.Name = "label57";
		this.label57.Size = new System.Drawing.Size(53, 12);
		this.label57.TabIndex = 300;
		this.label57.Text = "厂商名称";
		// 
		// groupBox8
		// 
		this.groupBox8.Controls.Add(this.label29);
		this.groupBox8.Controls.Add(this.nudTimeBoundValue);
		this.groupBox8.Controls.Add(this.label18);
		this.groupBox8.ForeColor = System.Drawing.Color.Black;
		this.groupBox8.Location = new System.Drawing.Point(5, 536);
		this.groupBox8.Name = "groupBox8";
		this.groupBox8.Size = new System.Drawing.Size(558, 63);
		this.groupBox8.TabIndex = 297;
		this.groupBox8.TabStop = false;
		this.groupBox8.Text = "时间差设置";
		// 
		// label29
		// 
		this.label29.AutoSize = true;
		this.label29.Location = new System.Drawing.Point(237, 29);
		this.label29.Name = "label29";
		this.label29.Size = new System.Drawing.Size(65, 12);
		this.label29.TabIndex = 115;
		this.label29.Text = "秒范围之内";
		// 
		// nudTimeBoundValue
		// 
		this.nudTimeBoundValue.Location = new System.Drawing.Point(185, 25);
		this.nudTimeBoundValue.Maximum = new decimal(new int[] {
			500,
			0,
			0,
			0});
		this.nudTimeBoundValue.Minimum = new decimal(new int[] {
			500,
			0,
			0,
			-2147483648});
		this.nudTimeBoundValue.Name = "nudTimeBoundValue";
		this.nudTimeBoundValue.Size = new System.Drawing.Size(48, 21);
		this.nudTimeBoundValue.TabIndex = 114;
		this.nudTimeBoundValue.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
		// 
		// label18
		// 
		this.label18.AutoSize = true;
		this.label18.Location = new System.Drawing.Point(10, 29);
		this.label18.Name = "label18";
		this.label18.Size = new System.Drawing.Size(173, 12);
		this.label18.TabIndex = 110;
		this.label18.Text = "计费话单与录音记录的时间差在";
		// 
		// groupBox7
		// 
		this.groupBox7.Controls.Add(this.txtURLPath);
		this.groupBox7.Controls.Add(this.label19);
		this.groupBox7.ForeColor = System.Drawing.Color.Black;
		this.groupBox7.Location = new System.Drawing.Point(5, 466);
		this.groupBox7.Name = "groupBox7";
		this.groupBox7.Size = new System.Drawing.Size(558, 63);
		this.groupBox7.TabIndex = 73;
		this.groupBox7.TabStop = false;
		this.groupBox7.Text = "URL路径设置";
		// 
		// txtURLPath
		// 
		this.txtURLPath.Location = new System.Drawing.Point(89, 26);
		this.txtURLPath.Name = "txtURLPath";
		this.txtURLPath.Size = new System.Drawing.Size(457, 21);
		this.txtURLPath.TabIndex = 118;
		// 
		// label19
		// 
		this.label19.AutoSize = true;
		this.label19.Location = new System.Drawing.Point(13, 29);
		this.label19.Name = "label19";
		this.label19.Size = new System.Drawing.Size(71, 12);
		this.label19.TabIndex = 110;
		this.label19.Text = "录音存储URL";
		// 
		// groupBox6
		// 
		this.groupBox6.Controls.Add(this.pnlSingle);
		this.groupBox6.Controls.Add(this.rdoZDY);
		this.groupBox6.Controls.Add(this.rdoSingle);
		this.groupBox6.Controls.Add(this.label36);
		this.groupBox6.Controls.Add(this.pnlZDY);
		this.groupBox6.ForeColor = System.Drawing.Color.Black;
		this.groupBox6.Location = new System.Drawing.Point(5, 212);
		this.groupBox6.Name = "groupBox6";
		this.groupBox6.Size = new System.Drawing.Size(558, 247);
		this.groupBox6.TabIndex = 296;
		this.groupBox6.TabStop = false;
		this.groupBox6.Text = "数据表关联信息";
		// 
		// pnlSingle
		// 
		this.pnlSingle.Controls.Add(this.txtFileNameField);
		this.pnlSingle.Controls.Add(this.txtTableNameField);
		this.pnlSingle.Controls.Add(this.label20);
		this.pnlSingle.Controls.Add(this.label35);
		this.pnlSingle.Controls.Add(this.txtTrunkNumField);
		this.pnlSingle.Controls.Add(this.label26);
		this.pnlSingle.Controls.Add(this.txtCalledNumberField);
		this.pnlSingle.Controls.Add(this.label21);
		this.pnlSingle.Controls.Add(this.txtExtensionNumField);
		this.pnlSingle.Controls.Add(this.txtCallDirectionField);
		this.pnlSingle.Controls.Add(this.label34);
		this.pnlSingle.Controls.Add(this.txtCallTimeField);
		this.pnlSingle.Controls.Add(this.label23);
		this.pnlSingle.Controls.Add(this.label30);
		this.pnlSingle.Controls.Add(this.txtTelephoneNumberField);
		this.pnlSingle.Controls.Add(this.txtCallDateField);
		this.pnlSingle.Controls.Add(this.label24);
		this.pnlSingle.Controls.Add(this.txtCallNumberField);
		this.pnlSingle.Controls.Add(this.label33);
		this.pnlSingle.Controls.Add(this.label25);
		this.pnlSingle.Controls.Add(this.txtEndTimeField);
		this.pnlSingle.Controls.Add(this.label31);
		this.pnlSingle.Controls.Add(this.label32);
		this.pnlSingle.Controls.Add(this.label22);
		this.pnlSingle.Controls.Add(this.txtStartTimeField);
		this.pnlSingle.Controls.Add(this.txtSavePathField);
		this.pnlSingle.Location = new System.Drawing.Point(14, 38);
		this.pnlSingle.Name = "pnlSingle";
		this.pnlSingle.Size = new System.Drawing.Size(531, 199);
		this.pnlSingle.TabIndex = 142;
		// 
		// txtFileNameField
		// 
		this.txtFileNameField.Location = new System.Drawing.Point(330, 172);
		this.txtFileNameField.Name = "txtFileNameField";
		this.txtFileNameField.Size = new System.Drawing.Size(114, 21);
		this.txtFileNameField.TabIndex = 141;
		// 
		// txtTableNameField
		// 
		this.txtTableNameField.Location = new System.Drawing.Point(99, 4);
		this.txtTableNameField.Name = "txtTableNameField";
		this.txtTableNameField.Size = new System.Drawing.Size(114, 21);
		this.txtTableNameField.TabIndex = 117;
		// 
		// label20
		// 
		this.label20.AutoSize = true;
		this.label20.Location = new System.Drawing.Point(64, 9);
		this.label20.Name = "label20";
		this.label20.Size = new System.Drawing.Size(29, 12);
		this.label20.TabIndex = 116;
		this.label20.Text = "表名";
		// 
		// label35
		// 
		this.label35.AutoSize = true;
		this.label35.Location = new System.Drawing.Point(259, 176);
		this.label35.Name = "label35";
		this.label35.Size = new System.Drawing.Size(65, 12);
		this.label35.TabIndex = 140;
		this.label35.Text = "录音文件名";
		// 
		// txtTrunkNumField
		// 
		this.txtTrunkNumField.Location = new System.Drawing.Point(330, 88);
		this.txtTrunkNumField.Name = "txtTrunkNumField";
		this.txtTrunkNumField.Size = new System.Drawing.Size(114, 21);
		this.txtTrunkNumField.TabIndex = 129;
		// 
		// label26
		// 
		this.label26.AutoSize = true;
		this.label26.Location = new System.Drawing.Point(271, 93);
		this.label26.Name = "label26";
		this.label26.Size = new System.Drawing.Size(53, 12);
		this.label26.TabIndex = 128;
		this.label26.Text = "中继名称";
		// 
		// txtCalledNumberField
		// 
		this.txtCalledNumberField.Location = new System.Drawing.Point(330, 144);
		this.txtCalledNumberField.Name = "txtCalledNumberField";
		this.txtCalledNumberField.Size = new System.Drawing.Size(114, 21);
		this.txtCalledNumberField.TabIndex = 139;
		// 
		// label21
		// 
		this.label21.AutoSize = true;
		this.label21.Location = new System.Drawing.Point(40, 35);
		this.label21.Name = "label21";
		this.label21.Size = new System.Drawing.Size(53, 12);
		this.label21.TabIndex = 118;
		this.label21.Text = "通话日期";
		// 
		// txtExtensionNumField
		// 
		this.txtExtensionNumField.Location = new System.Drawing.Point(99, 88);
		this.txtExtensionNumField.Name = "txtExtensionNumField";
		this.txtExtensionNumField.Size = new System.Drawing.Size(114, 21);
		this.txtExtensionNumField.TabIndex = 123;
		// 
		// txtCallDirectionField
		// 
		this.txtCallDirectionField.Location = new System.Drawing.Point(99, 116);
		this.txtCallDirectionField.Name = "txtCallDirectionField";
		this.txtCallDirectionField.Size = new System.Drawing.Size(114, 21);
		this.txtCallDirectionField.TabIndex = 131;
		// 
		// label34
		// 
		this.label34.AutoSize = true;
		this.label34.Location = new System.Drawing.Point(271, 147);
		this.label34.Name = "label34";
		this.label34.Size = new System.Drawing.Size(53, 12);
		this.label34.TabIndex = 138;
		this.label34.Text = "被叫号码";
		// 
		// txtCallTimeField
		// 
		this.txtCallTimeField.Location = new System.Drawing.Point(330, 60);
		this.txtCallTimeField.Name = "txtCallTimeField";
		this.txtCallTimeField.Size = new System.Drawing.Size(114, 21);
		this.txtCallTimeField.TabIndex = 127;
		// 
		// label23
		// 
		this.label23.AutoSize = true;
		this.label23.Location = new System.Drawing.Point(40, 93);
		this.label23.Name = "label23";
		this.label23.Size = new System.Drawing.Size(53, 12);
		this.label23.TabIndex = 122;
		this.label23.Text = "分机号码";
		// 
		// label30
		// 
		this.label30.AutoSize = true;
		this.label30.Location = new System.Drawing.Point(40, 121);
		this.label30.Name = "label30";
		this.label30.Size = new System.Drawing.Size(53, 12);
		this.label30.TabIndex = 130;
		this.label30.Text = "通话方向";
		// 
		// txtTelephoneNumberField
		// 
		this.txtTelephoneNumberField.Location = new System.Drawing.Point(330, 116);
		this.txtTelephoneNumberField.Name = "txtTelephoneNumberField";
		this.txtTelephoneNumberField.Size = new System.Drawing.Size(114, 21);
		this.txtTelephoneNumberField.TabIndex = 137;
		// 
		// txtCallDateField
		// 
		this.txtCallDateField.Location = new System.Drawing.Point(99, 32);
		this.txtCallDateField.Name = "txtCallDateField";
		this.txtCallDateField.Size = new System.Drawing.Size(114, 21);
		this.txtCallDateField.TabIndex = 119;
		// 
		// label24
		// 
		this.label24.AutoSize = true;
		this.label24.Location = new System.Drawing.Point(271, 35);
		this.label24.Name = "label24";
		this.label24.Size = new System.Drawing.Size(53, 12);
		this.label24.TabIndex = 124;
		this.label24.Text = "开始时间";
		// 
		// txtCallNumberField
		// 
		this.txtCallNumberField.Location = new System.Drawing.Point(99, 144);
		this.txtCallNumberField.Name = "txtCallNumberField";
		this.txtCallNumberField.Size = new System.Drawing.Size(114, 21);
		this.txtCallNumberField.TabIndex = 133;
		// 
		// label33
		// 
		this.label33.AutoSize = true;
		this.label33.Location = new System.Drawing.Point(271, 121);
		this.label33.Name = "label33";
		this.label33.Size = new System.Drawing.Size(53, 12);
		this.label33.TabIndex = 136;
		this.label33.Text = "电话号码";
		// 
		// label25
		// 
		this.label25.AutoSize = true;
		this.label25.Location = new System.Drawing.Point(271, 65);
		this.label25.Name = "label25";
		this.label25.Size = new System.Drawing.Size(53, 12);
		this.label25.TabIndex = 126;
		this.label25.Text = "通话时长";
		// 
		// txtEndTimeField
		// 
		this.txtEndTimeField.Location = new System.Drawing.Point(99, 60);
		this.txtEndTimeField.Name = "txtEndTimeField";
		this.txtEndTimeField.Size = new System.Drawing.Size(114, 21);
		this.txtEndTimeField.TabIndex = 121;
		// 
		// label31
		// 
		this.label31.AutoSize = true;
		this.label31.Location = new System.Drawing.Point(40, 147);
		this.label31.Name = "label31";
		this.label31.Size = new System.Drawing.Size(53, 12);
		this.label31.TabIndex = 132;
		this.label31.Text = "主叫号码";
		// 
		// label32
		// 
		this.label32.AutoSize = true;
		this.label32.Location = new System.Drawing.Point(16, 176);
		this.label32.Name = "label32";
		this.label32.Size = new System.Drawing.Size(77, 12);
		this.label32.TabIndex = 134;
		this.label32.Text = "录音存储路径";
		// 
		// label22
		// 
		this.label22.AutoSize = true;
		this.label22.Location = new System.Drawing.Point(40, 63);
		this.label22.Name = "label22";
		this.label22.Size = new System.Drawing.Size(53, 12);
		this.label22.TabIndex = 120;
		this.label22.Text = "结束时间";
		// 
		// txtStartTimeField
		// 
		this.txtStartTimeField.Location = new System.Drawing.Point(330, 32);
		this.txtStartTimeField.Name = "txtStartTimeField";
		this.txtStartTimeField.Size = new System.Drawing.Size(114, 21);
		this.txtStartTimeField.TabIndex = 125;
		// 
		// txtSavePathField
		// 
		this.txtSavePathField.Location = new System.Drawing.Point(99, 172);
		this.txtSavePathField.Name = "txtSavePathField";
		this.txtSavePathField.Size = new System.Drawing.Size(114, 21);
		this.txtSavePathField.TabIndex = 135;
		// 
		// rdoZDY
		// 
		this.rdoZDY.AutoSize = true;
		this.rdoZDY.Location = new System.Drawing.Point(151, 19);
		this.rdoZDY.Name = "rdoZDY";
		this.rdoZDY.Size = new System.Drawing.Size(83, 16);
		this.rdoZDY.TabIndex = 113;
		this.rdoZDY.Text = "自定义关联";
		this.rdoZDY.UseVisualStyleBackColor = true;
		this.rdoZDY.CheckedChanged += new System.EventHandler(this.rdoZDY_CheckedChanged);
		// 
		// rdoSingle
		// 
		this.rdoSingle.AutoSize = true;
		this.rdoSingle.Checked = true;
		this.rdoSingle.Location = new System.Drawing.Point(74, 19);
		this.rdoSingle.Name = "rdoSingle";
		this.rdoSingle.Size = new System.Drawing.Size(71, 16);
		this.rdoSingle.TabIndex = 112;
		this.rdoSingle.TabStop = true;
		this.rdoSingle.Text = "单表关联";
		this.rdoSingle.UseVisualStyleBackColor = true;
		// 
		// label36
		// 
		this.label36.AutoSize = true;
		this.label36.Location = new System.Drawing.Point(15, 21);
		this.label36.Name = "label36";
		this.label36.Size = new System.Drawing.Size(53, 12);
		this.label36.TabIndex = 111;
		this.label36.Text = "关联类型";
		// 
		// pnlZDY
		// 
		this.pnlZDY.Controls.Add(this.btnTelephoneNumber);
		this.pnlZDY.Controls.Add(this.txtQuerySentence);
		this.pnlZDY.Controls.Add(this.btnCallDirection);
		this.pnlZDY.Controls.Add(this.label27);
		this.pnlZDY.Controls.Add(this.btnTrunkNum);
		this.pnlZDY.Controls.Add(this.label28);
		this.pnlZDY.Controls.Add(this.btnExtensionNum);
		this.pnlZDY.Controls.Add(this.btnCallDate);
		this.pnlZDY.Controls.Add(this.btnTimeAdd);
		this.pnlZDY.Controls.Add(this.btnTimeMinus);
		this.pnlZDY.Location = new System.Drawing.Point(14, 49);
		this.pnlZDY.Name = "pnlZDY";
		this.pnlZDY.Size = new System.Drawing.Size(531, 186);
		this.pnlZDY.TabIndex = 295;
		this.pnlZDY.Visible = false;
		// 
		// btnTelephoneNumber
		// 
		this.btnTelephoneNumber.Location = new System.Drawing.Point(285, 161);
		this.btnTelephoneNumber.Name = "btnTelephoneNumber";
		this.btnTelephoneNumber.Size = new System.Drawing.Size(73, 25);
		this.btnTelephoneNumber.TabIndex = 302;
		this.btnTelephoneNumber.Text = "[电话号码]";
		this.btnTelephoneNumber.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.btnTelephoneNumber.UseVisualStyleBackColor = true;
		this.btnTelephoneNumber.Click += new System.EventHandler(this.btnTelephoneNumber_Click);
		// 
		// txtQuerySentence
		// 
		this.txtQuerySentence.Location = new System.Drawing.Point(61, 4);
		this.txtQuerySentence.Multiline = true;
		this.txtQuerySentence.Name = "txtQuerySentence";
		this.txtQuerySentence.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.txtQuerySentence.Size = new System.Drawing.Size(424, 122);
		this.txtQuerySentence.TabIndex = 118;
		// 
		// btnCallDirection
		// 
		this.btnCallDirection.Location = new System.Drawing.Point(210, 161);
		this.btnCallDirection.Name = "btnCallDirection";
		this.btnCallDirection.Size = new System.Drawing.Size(73, 25);
		this.btnCallDirection.TabIndex = 301;
		this.btnCallDirection.Text = "[通话方向]";
		this.btnCallDirection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.btnCallDirection.UseVisualStyleBackColor = true;
		this.btnCallDirection.Click += new System.EventHandler(this.btnCallDirection_Click);
		// 
		// label27
		// 
		this.label27.AutoSize = true;
		this.label27.Location = new System.Drawing.Point(3, 10);
		this.label27.Name = "label27";
		this.label27.Size = new System.Drawing.Size(53, 12);
		this.label27.TabIndex = 117;
		this.label27.Text = "查询语句";
		// 
		// btnTrunkNum
		// 
		this.btnTrunkNum.Location = new System.Drawing.Point(135, 161);
		this.btnTrunkNum.Name = "btnTrunkNum";
		this.btnTrunkNum.Size = new System.Drawing.Size(73, 25);
		this.btnTrunkNum.TabIndex = 300;
		this.btnTrunkNum.Text = "[中继名称]";
		this.btnTrunkNum.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.btnTrunkNum.UseVisualStyleBackColor = true;
		this.btnTrunkNum.Click += new System.EventHandler(this.btnTrunkNum_Click);
		// 
		// label28
		// 
		this.label28.AutoSize = true;
		this.label28.Location = new System.Drawing.Point(27, 136);
		this.label28.Name = "label28";
		this.label28.Size = new System.Drawing.Size(29, 12);
		this.label28.TabIndex = 119;
		this.label28.Text = "参数";
		// 
		// btnExtensionNum
		// 
		this.btnExtensionNum.Location = new System.Drawing.Point(60, 161);
		this.btnExtensionNum.Name = "btnExtensionNum";
		this.btnExtensionNum.Size = new System.Drawing.Size(73, 25);
		this.btnExtensionNum.TabIndex = 299;
		this.btnExtensionNum.Text = "[分机号码]";
		this.btnExtensionNum.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.btnExtensionNum.UseVisualStyleBackColor = true;
		this.btnExtensionNum.Click += new System.EventHandler(this.btnExtensionNum_Click);
		// 
		// btnCallDate
		// 
		this.btnCallDate.Location = new System.Drawing.Point(60, 130);
		this.btnCallDate.Name = "btnCallDate";
		this.btnCallDate.Size = new System.Drawing.Size(73, 25);
		this.btnCallDate.TabIndex = 295;
		this.btnCallDate.Text = "[通话日期]";
		this.btnCallDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.btnCallDate.UseVisualStyleBackColor = true;
		this.btnCallDate.Click += new System.EventHandler(this.btnCallDate_Click);
		// 
		// btnTimeAdd
		// 
		this.btnTimeAdd.Location = new System.Drawing.Point(277, 130);
		this.btnTimeAdd.Name = "btnTimeAdd";
		this.btnTimeAdd.Size = new System.Drawing.Size(140, 25);
		this.btnTimeAdd.TabIndex = 297;
		this.btnTimeAdd.Text = "[开始时间+时间差范围]";
		this.btnTimeAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.btnTimeAdd.UseVisualStyleBackColor = true;
		this.btnTimeAdd.Click += new System.EventHandler(this.btnTimeAdd_Click);
		// 
		// btnTimeMinus
		// 
		this.btnTimeMinus.Location = new System.Drawing.Point(135, 130);
		this.btnTimeMinus.Name = "btnTimeMinus";
		this.btnTimeMinus.Size = new System.Drawing.Size(140, 25);
		this.btnTimeMinus.TabIndex = 296;
		this.btnTimeMinus.Text = "[开始时间-时间差范围]";
		this.btnTimeMinus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.btnTimeMinus.UseVisualStyleBackColor = true;
		this.btnTimeMinus.Click += new System.EventHandler(this.btnTimeMinus_Click);
		// 
		// groupBox5
		// 
		this.groupBox5.Controls.Add(this.btnTest);
		this.groupBox5.Controls.Add(this.txtDataBaseName);
		this.groupBox5.Controls.Add(this.label17);
		this.groupBox5.Controls.Add(this.txtPassWord);
		this.groupBox5.Controls.Add(this.label15);
		this.groupBox5.Controls.Add(this.nuPort);
		this.groupBox5.Controls.Add(this.txtUserName);
		this.groupBox5.Controls.Add(this.label5);
		this.groupBox5.Controls.Add(this.label12);
		this.groupBox5.Controls.Add(this.cbDataBaseType);
		this.groupBox5.Controls.Add(this.txtDataBaseAddress);
		this.groupBox5.Controls.Add(this.label13);
		this.groupBox5.Controls.Add(this.label14);
		this.groupBox5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.groupBox5.ForeColor = System.Drawing.Color.Black;
		this.groupBox5.Location = new System.Drawing.Point(5, 59);
		this.groupBox5.Name = "groupBox5";
		this.groupBox5.Size = new System.Drawing.Size(558, 146);
		this.groupBox5.TabIndex = 295;
		this.groupBox5.TabStop = false;
		this.groupBox5.Text = "数据库连接信息";
		// 
		// btnTest
		// 
		this.btnTest.Location = new System.Drawing.Point(240, 110);
		this.btnTest.Name = "btnTest";
		this.btnTest.Size = new System.Drawing.Size(81, 25);
		this.btnTest.TabIndex = 294;
		this.btnTest.Text = "测试连接";
		this.btnTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.btnTest.UseVisualStyleBackColor = true;
		this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
		// 
		// txtDataBaseName
		// 
		this.txtDataBaseName.Location = new System.Drawing.Point(365, 79);
		this.txtDataBaseName.Name = "txtDataBaseName";
		this.txtDataBaseName.Size = new System.Drawing.Size(114, 21);
		this.txtDataBaseName.TabIndex = 117;
		// 
		// label17
		// 
		this.label17.AutoSize = true;
		this.label17.Location = new System.Drawing.Point(294, 84);
		this.label17.Name = "label17";
		this.label17.Size = new System.Drawing.Size(65, 12);
		this.label17.TabIndex = 116;
		this.label17.Text = "数据库名称";
		// 
		// txtPassWord
		// 
		this.txtPassWord.Location = new System.Drawing.Point(134, 79);
		this.txtPassWord.Name = "txtPassWord";
		this.txtPassWord.Size = new System.Drawing.Size(114, 21);
		this.txtPassWord.TabIndex = 115;
		// 
		// label15
		// 
		this.label15.AutoSize = true;
		this.label15.Location = new System.Drawing.Point(99, 80);
		this.label15.Name = "label15";
		this.label15.Size = new System.Drawing.Size(29, 12);
		this.label15.TabIndex = 114;
		this.label15.Text = "密码";
		// 
		// nuPort
		// 
		this.nuPort.Location = new System.Drawing.Point(134, 50);
		this.nuPort.Maximum = new decimal(new int[] {
			10000,
			0,
			0,
			0});
		this.nuPort.Name = "nuPort";
		this.nuPort.Size = new System.Drawing.Size(114, 21);
		this.nuPort.TabIndex = 113;
		// 
		// txtUserName
		// 
		this.txtUserName.Location = new System.Drawing.Point(365, 50);
		this.txtUserName.Name = "txtUserName";
		this.txtUserName.Size = new System.Drawing.Size(114, 21);
		this.txtUserName.TabIndex = 112;
		// 
		// label5
		// 
		this.label5.AutoSize = true;
		this.label5.Location = new System.Drawing.Point(87, 54);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(41, 12);
		this.label5.TabIndex = 110;
		this.label5.Text = "端口号";
		// 
		// label12
		// 
		this.label12.AutoSize = true;
		this.label12.Location = new System.Drawing.Point(318, 54);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(41, 12);
		this.label12.TabIndex = 111;
		this.label12.Text = "用户名";
		// 
		// cbDataBaseType
		// 
		this.cbDataBaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbDataBaseType.FormattingEnabled = true;
		this.cbDataBaseType.Items.AddRange(new object[] { "MySQL", "SQL Server", "Access", "Paradox", "Other-TangXin" });
		this.cbDataBaseType.Location = new System.Drawing.Point(134, 22);
		this.cbDataBaseType.Name = "cbDataBaseType";
		this.cbDataBaseType.Size = new System.Drawing.Size(114, 20);
		this.cbDataBaseType.TabIndex = 109;
		this.cbDataBaseType.SelectedIndexChanged += new System.EventHandler(this.cbDataBaseType_SelectedIndexChanged);
		// 
		// txtDataBaseAddress
		// 
		this.txtDataBaseAddress.Location = new System.Drawing.Point(365, 22);
		this.txtDataBaseAddress.Name = "txtDataBaseAddress";
		this.txtDataBaseAddress.Size = new System.Drawing.Size(114, 21);
		this.txtDataBaseAddress.TabIndex = 108;
		// 
		// label13
		// 
		this.label13.AutoSize = true;
		this.label13.Location = new System.Drawing.Point(63, 26);
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size(65, 12);
		this.label13.TabIndex = 106;
		this.label13.Text = "数据库类型";
		// 
		// label14
		// 
		this.label14.AutoSize = true;
		this.label14.Location = new System.Drawing.Point(294, 27);
		this.label14.Name = "label14";
		this.label14.Size = new System.Drawing.Size(65, 12);
		this.label14.TabIndex = 107;
		this.label14.Text = "数据库地址";
		// 
		// label11
		// 
		this.label11.AutoSize = true;
		this.label11.Location = new System.Drawing.Point(66, 48);
		this.label11.Name = "label11";
		this.label11.Size = new System.Drawing.Size(41, 12);
		this.label11.TabIndex = 107;
		// 
		// txtPMSName
		// 
		this.txtPMSName.Location = new System.Drawing.Point(114, 45);
		this.txtPMSName.Name = "txtPMSName";
		this.txtPMSName.Size = new System.Drawing.Size(170, 21);
		this.txtPMSName.TabIndex = 108;
		// 
		// label9
		// 
		this.label9.AutoSize = true;
		this.label9.Location = new System.Drawing.Point(55, 75);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(53, 12);
		this.label9.TabIndex = 111;
		// 
		// label6
		// 
		this.label6.AutoSize = true;
		this.label6.Location = new System.Drawing.Point(31, 21);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(77, 12);
		this.label6.TabIndex = 110;
		// 
		// txtPMSRecord
		// 
		this.txtPMSRecord.Location = new System.Drawing.Point(114, 72);
		this.txtPMSRecord.Multiline = true;
		this.txtPMSRecord.Name = "txtPMSRecord";
		this.txtPMSRecord.Size = new System.Drawing.Size(403, 42);
		this.txtPMSRecord.TabIndex = 112;
		// 
		// txtPMSPath
		// 
		this.txtPMSPath.Location = new System.Drawing.Point(114, 18);
		this.txtPMSPath.Name = "txtPMSPath";
		this.txtPMSPath.Size = new System.Drawing.Size(339, 21);
		this.txtPMSPath.TabIndex = 113;
		// 
		// btnPMSPath
		// 
		this.btnPMSPath.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
		this.btnPMSPath.Location = new System.Drawing.Point(459, 17);
		this.btnPMSPath.Name = "btnPMSPath";
		this.btnPMSPath.Size = new System.Drawing.Size(58, 23);
		this.btnPMSPath.TabIndex = 114;
		this.btnPMSPath.Text = "选择";
		this.btnPMSPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.btnPMSPath.UseVisualStyleBackColor = true;
		this.btnPMSPath.Click += new System.EventHandler(this.btnPMSPath_Click);
		// 
		// label10
		// 
		this.label10.AutoSize = true;
		this.label10.Location = new System.Drawing.Point(286, 50);
		this.label10.Name = "label10";
		this.label10.Size = new System.Drawing.Size(11, 12);
		this.label10.TabIndex = 115;
		// 
		// label16
		// 
		this.label16.AutoSize = true;
		this.label16.Location = new System.Drawing.Point(114, 176);
		this.label16.Name = "label16";
		this.label16.Size = new System.Drawing.Size(347, 12);
		this.label16.TabIndex = 121;
		// 
		// llbYear
		// 
		this.llbYear.AutoSize = true;
		this.llbYear.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.llbYear.LinkColor = System.Drawing.Color.Black;
		this.llbYear.Location = new System.Drawing.Point(337, 50);
		this.llbYear.Name = "llbYear";
		this.llbYear.Size = new System.Drawing.Size(29, 12);
		this.llbYear.TabIndex = 122;
		this.llbYear.TabStop = true;
		this.llbYear.Click += new System.EventHandler(this.llb_Click);
		// 
		// llbMonth
		// 
		this.llbMonth.AutoSize = true;
		this.llbMonth.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.llbMonth.LinkColor = System.Drawing.Color.Black;
		this.llbMonth.Location = new System.Drawing.Point(372, 50);
		this.llbMonth.Name = "llbMonth";
		this.llbMonth.Size = new System.Drawing.Size(29, 12);
		this.llbMonth.TabIndex = 123;
		this.llbMonth.TabStop = true;
		this.llbMonth.Click += new System.EventHandler(this.llb_Click);
		// 
		// llbDay
		// 
		this.llbDay.AutoSize = true;
		this.llbDay.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.llbDay.LinkColor = System.Drawing.Color.Black;
		this.llbDay.Location = new System.Drawing.Point(405, 50);
		this.llbDay.Name = "llbDay";
		this.llbDay.Size = new System.Drawing.Size(29, 12);
		this.llbDay.TabIndex = 124;
		this.llbDay.TabStop = true;
		this.llbDay.Click += new System.EventHandler(this.llb_Click);
		// 
		// linkLabel3
		// 
		this.linkLabel3.AutoSize = true;
		this.linkLabel3.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel3.LinkColor = System.Drawing.Color.Black;
		this.linkLabel3.Location = new System.Drawing.Point(112, 117);
		this.linkLabel3.Name = "linkLabel3";
		this.linkLabel3.Size = new System.Drawing.Size(65, 12);
		this.linkLabel3.TabIndex = 125;
		this.linkLabel3.TabStop = true;
		this.linkLabel3.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel2
		// 
		this.linkLabel2.AutoSize = true;
		this.linkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel2.LinkColor = System.Drawing.Color.Black;
		this.linkLabel2.Location = new System.Drawing.Point(172, 117);
		this.linkLabel2.Name = "linkLabel2";
		this.linkLabel2.Size = new System.Drawing.Size(77, 12);
		this.linkLabel2.TabIndex = 126;
		this.linkLabel2.TabStop = true;
		this.linkLabel2.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel1
		// 
		this.linkLabel1.AutoSize = true;
		this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel1.LinkColor = System.Drawing.Color.Black;
		this.linkLabel1.Location = new System.Drawing.Point(244, 117);
		this.linkLabel1.Name = "linkLabel1";
		this.linkLabel1.Size = new System.Drawing.Size(77, 12);
		this.linkLabel1.TabIndex = 127;
		this.linkLabel1.TabStop = true;
		this.linkLabel1.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel6
		// 
		this.linkLabel6.AutoSize = true;
		this.linkLabel6.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel6.LinkColor = System.Drawing.Color.Black;
		this.linkLabel6.Location = new System.Drawing.Point(316, 117);
		this.linkLabel6.Name = "linkLabel6";
		this.linkLabel6.Size = new System.Drawing.Size(65, 12);
		this.linkLabel6.TabIndex = 128;
		this.linkLabel6.TabStop = true;
		this.linkLabel6.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel5
		// 
		this.linkLabel5.AutoSize = true;
		this.linkLabel5.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel5.LinkColor = System.Drawing.Color.Black;
		this.linkLabel5.Location = new System.Drawing.Point(376, 117);
		this.linkLabel5.Name = "linkLabel5";
		this.linkLabel5.Size = new System.Drawing.Size(65, 12);
		this.linkLabel5.TabIndex = 129;
		this.linkLabel5.TabStop = true;
		this.linkLabel5.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel4
		// 
		this.linkLabel4.AutoSize = true;
		this.linkLabel4.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel4.LinkColor = System.Drawing.Color.Black;
		this.linkLabel4.Location = new System.Drawing.Point(436, 117);
		this.linkLabel4.Name = "linkLabel4";
		this.linkLabel4.Size = new System.Drawing.Size(65, 12);
		this.linkLabel4.TabIndex = 130;
		this.linkLabel4.TabStop = true;
		this.linkLabel4.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel12
		// 
		this.linkLabel12.AutoSize = true;
		this.linkLabel12.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel12.LinkColor = System.Drawing.Color.Black;
		this.linkLabel12.Location = new System.Drawing.Point(112, 132);
		this.linkLabel12.Name = "linkLabel12";
		this.linkLabel12.Size = new System.Drawing.Size(65, 12);
		this.linkLabel12.TabIndex = 131;
		this.linkLabel12.TabStop = true;
		this.linkLabel12.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel11
		// 
		this.linkLabel11.AutoSize = true;
		this.linkLabel11.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel11.LinkColor = System.Drawing.Color.Black;
		this.linkLabel11.Location = new System.Drawing.Point(172, 132);
		this.linkLabel11.Name = "linkLabel11";
		this.linkLabel11.Size = new System.Drawing.Size(65, 12);
		this.linkLabel11.TabIndex = 132;
		this.linkLabel11.TabStop = true;
		this.linkLabel11.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel10
		// 
		this.linkLabel10.AutoSize = true;
		this.linkLabel10.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel10.LinkColor = System.Drawing.Color.Black;
		this.linkLabel10.Location = new System.Drawing.Point(232, 132);
		this.linkLabel10.Name = "linkLabel10";
		this.linkLabel10.Size = new System.Drawing.Size(65, 12);
		this.linkLabel10.TabIndex = 133;
		this.linkLabel10.TabStop = true;
		this.linkLabel10.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel9
		// 
		this.linkLabel9.AutoSize = true;
		this.linkLabel9.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel9.LinkColor = System.Drawing.Color.Black;
		this.linkLabel9.Location = new System.Drawing.Point(292, 132);
		this.linkLabel9.Name = "linkLabel9";
		this.linkLabel9.Size = new System.Drawing.Size(65, 12);
		this.linkLabel9.TabIndex = 134;
		this.linkLabel9.TabStop = true;
		this.linkLabel9.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel8
		// 
		this.linkLabel8.AutoSize = true;
		this.linkLabel8.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel8.LinkColor = System.Drawing.Color.Black;
		this.linkLabel8.Location = new System.Drawing.Point(352, 132);
		this.linkLabel8.Name = "linkLabel8";
		this.linkLabel8.Size = new System.Drawing.Size(65, 12);
		this.linkLabel8.TabIndex = 135;
		this.linkLabel8.TabStop = true;
		this.linkLabel8.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel7
		// 
		this.linkLabel7.AutoSize = true;
		this.linkLabel7.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel7.LinkColor = System.Drawing.Color.Black;
		this.linkLabel7.Location = new System.Drawing.Point(412, 132);
		this.linkLabel7.Name = "linkLabel7";
		this.linkLabel7.Size = new System.Drawing.Size(65, 12);
		this.linkLabel7.TabIndex = 136;
		this.linkLabel7.TabStop = true;
		this.linkLabel7.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel17
		// 
		this.linkLabel17.AutoSize = true;
		this.linkLabel17.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel17.LinkColor = System.Drawing.Color.Black;
		this.linkLabel17.Location = new System.Drawing.Point(112, 147);
		this.linkLabel17.Name = "linkLabel17";
		this.linkLabel17.Size = new System.Drawing.Size(65, 12);
		this.linkLabel17.TabIndex = 137;
		this.linkLabel17.TabStop = true;
		this.linkLabel17.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel16
		// 
		this.linkLabel16.AutoSize = true;
		this.linkLabel16.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel16.LinkColor = System.Drawing.Color.Black;
		this.linkLabel16.Location = new System.Drawing.Point(172, 147);
		this.linkLabel16.Name = "linkLabel16";
		this.linkLabel16.Size = new System.Drawing.Size(41, 12);
		this.linkLabel16.TabIndex = 138;
		this.linkLabel16.TabStop = true;
		this.linkLabel16.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel15
		// 
		this.linkLabel15.AutoSize = true;
		this.linkLabel15.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel15.LinkColor = System.Drawing.Color.Black;
		this.linkLabel15.Location = new System.Drawing.Point(208, 147);
		this.linkLabel15.Name = "linkLabel15";
		this.linkLabel15.Size = new System.Drawing.Size(41, 12);
		this.linkLabel15.TabIndex = 139;
		this.linkLabel15.TabStop = true;
		this.linkLabel15.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel14
		// 
		this.linkLabel14.AutoSize = true;
		this.linkLabel14.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel14.LinkColor = System.Drawing.Color.Black;
		this.linkLabel14.Location = new System.Drawing.Point(244, 147);
		this.linkLabel14.Name = "linkLabel14";
		this.linkLabel14.Size = new System.Drawing.Size(65, 12);
		this.linkLabel14.TabIndex = 140;
		this.linkLabel14.TabStop = true;
		this.linkLabel14.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// linkLabel13
		// 
		this.linkLabel13.AutoSize = true;
		this.linkLabel13.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabel13.LinkColor = System.Drawing.Color.Black;
		this.linkLabel13.Location = new System.Drawing.Point(304, 147);
		this.linkLabel13.Name = "linkLabel13";
		this.linkLabel13.Size = new System.Drawing.Size(41, 12);
		this.linkLabel13.TabIndex = 141;
		this.linkLabel13.TabStop = true;
		this.linkLabel13.Click += new System.EventHandler(this.llbRecord_Click);
		// 
		// txtExtensionName
		// 
		this.txtExtensionName.Location = new System.Drawing.Point(295, 45);
		this.txtExtensionName.Name = "txtExtensionName";
		this.txtExtensionName.Size = new System.Drawing.Size(30, 21);
		this.txtExtensionName.TabIndex = 142;
		// 
		// tsbPMSSave
		// 
		this.tsbPMSSave.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tsbPMSSave.Name = "tsbPMSSave";
		this.tsbPMSSave.Size = new System.Drawing.Size(49, 22);
		this.tsbPMSSave.Text = "保存";
		this.tsbPMSSave.ToolTipText = "保存";
		// 
		// FormIntegration
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.FromArgb(215, 227, 250);
		this.ClientSize = new System.Drawing.Size(583, 721);
		this.Controls.Add(this.tabControl1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FormIntegration";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "集成接口";
		this.Load += new System.EventHandler(this.FormIntegration_Load);
		this.grpRecord.ResumeLayout(false);
		this.grpRecord.PerformLayout();
		this.tabControl1.ResumeLayout(false);
		this.tabPage3.ResumeLayout(false);
		this.tabPage3.PerformLayout();
		this.groupBox21.ResumeLayout(false);
		this.groupBox20.ResumeLayout(false);
		this.groupBox18.ResumeLayout(false);
		this.groupBox13.ResumeLayout(false);
		this.groupBox13.PerformLayout();
		this.groupBox3.ResumeLayout(false);
		this.groupBox3.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.dgvUDP)).EndInit();
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.dgvFile)).EndInit();
		this.groupBox4.ResumeLayout(false);
		this.groupBox4.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.dgvCOM)).EndInit();
		this.groupBox12.ResumeLayout(false);
		this.groupBox12.PerformLayout();
		this.panFile.ResumeLayout(false);
		this.panFile.PerformLayout();
		this.panCOM.ResumeLayout(false);
		this.panCOM.PerformLayout();
		this.panUDP.ResumeLayout(false);
		this.panUDP.PerformLayout();
		this.tabPage8.ResumeLayout(false);
		this.tabPage8.PerformLayout();
		this.groupBox23.ResumeLayout(false);
		this.groupBox23.PerformLayout();
		this.groupBox22.ResumeLayout(false);
		this.groupBox22.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudHWPort)).EndInit();
		this.gbIncoming.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.dgvIncoming)).EndInit();
		this.gbExhaled.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.dgvExhaled)).EndInit();
		this.gbMonitor.ResumeLayout(false);
		this.gbMonitor.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
		this.gbConnection.ResumeLayout(false);
		this.gbConnection.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPBXPortI)).EndInit();
		this.tabPage5.ResumeLayout(false);
		this.tabPage5.PerformLayout();
		this.panel9.ResumeLayout(false);
		this.panel9.PerformLayout();
		this.groupBox11.ResumeLayout(false);
		this.groupBox11.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPBXPort)).EndInit();
		this.groupBox16.ResumeLayout(false);
		this.groupBox16.PerformLayout();
		this.groupBox17.ResumeLayout(false);
		this.groupBox17.PerformLayout();
		this.groupBox9.ResumeLayout(false);
		this.groupBox9.PerformLayout();
		this.tabPage4.ResumeLayout(false);
		this.tabPage4.PerformLayout();
		this.groupBox10.ResumeLayout(false);
		this.panel8.ResumeLayout(false);
		this.panel8.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPortC)).EndInit();
		this.tabPage7.ResumeLayout(false);
		this.tabPage7.PerformLayout();
		this.groupMsg2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.dgvTemeplate)).EndInit();
		this.groupMsg1.ResumeLayout(false);
		this.groupMsg1.PerformLayout();
		this.tabPage2.ResumeLayout(false);
		this.tabPage2.PerformLayout();
		this.groupBox19.ResumeLayout(false);
		this.groupBox19.PerformLayout();
		this.grbContent.ResumeLayout(false);
		this.grbContent.PerformLayout();
		this.grbConnect.ResumeLayout(false);
		this.grbConnect.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
		this.tabPage6.ResumeLayout(false);
		this.tabPage6.PerformLayout();
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.groupBox15.ResumeLayout(false);
		this.groupBox15.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudTimeInterval)).EndInit();
		this.groupBox14.ResumeLayout(false);
		this.groupBox14.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudADPort)).EndInit();
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.groupBox8.ResumeLayout(false);
		this.groupBox8.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudTimeBoundValue)).EndInit();
		this.groupBox7.ResumeLayout(false);
		this.groupBox7.PerformLayout();
		this.groupBox6.ResumeLayout(false);
		this.groupBox6.PerformLayout();
		this.pnlSingle.ResumeLayout(false);
		this.pnlSingle.PerformLayout();
		this.pnlZDY.ResumeLayout(false);
		this.pnlZDY.PerformLayout();
		this.groupBox5.ResumeLayout(false);
		this.groupBox5.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nuPort)).EndInit();
		this.ResumeLayout(false);
        }
    }
}
