namespace BillCommon
{
    partial class FormIntegration
    {
        #region Windows 窗体设计器生成的代码
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIntegration));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel9.Controls.Add(this.label69);
            this.panel9.Controls.Add(this.txtBrand);
            this.panel9.Location = new System.Drawing.Point(8, 62);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(303, 616);
            this.panel9.TabIndex = 323;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.button3);
            this.groupBox11.Controls.Add(this.button5);
            this.groupBox11.Controls.Add(this.cboModes);
            this.groupBox11.Controls.Add(this.label101);
            this.groupBox11.Controls.Add(this.cboBrands);
            this.groupBox11.Controls.Add(this.label102);
            this.groupBox11.Controls.Add(this.nudPBXPort);
            this.groupBox11.Controls.Add(this.txtPBXAddress);
            this.groupBox11.Controls.Add(this.txtPBXPassWord);
            this.groupBox11.Controls.Add(this.label72);
            this.groupBox11.Controls.Add(this.txtPBXUserName);
            this.groupBox11.Controls.Add(this.label73);
            this.groupBox11.Controls.Add(this.label74);
            this.groupBox11.Controls.Add(this.label75);
            this.groupBox11.Location = new System.Drawing.Point(16, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(259, 242);
            this.groupBox11.TabIndex = 325;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "通讯设置";
            // 
            // button3
            // 
            this.button3.Image = global::BillCommon.Properties.Resources.话费重算;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.Location = new System.Drawing.Point(143, 210);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(82, 23);
            this.button3.TabIndex = 335;
            this.button3.Text = "手动缓存";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button5
            // 
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button5.Location = new System.Drawing.Point(83, 210);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(56, 23);
            this.button5.TabIndex = 333;
            this.button5.Text = "测试";
            this.button5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // cboModes
            // 
            this.cboModes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModes.FormattingEnabled = true;
            this.cboModes.Location = new System.Drawing.Point(85, 55);
            this.cboModes.Name = "cboModes";
            this.cboModes.Size = new System.Drawing.Size(140, 20);
            this.cboModes.TabIndex = 319;
            this.cboModes.TabStop = false;
            this.cboModes.SelectedIndexChanged += new System.EventHandler(this.cboModes_SelectedIndexChanged);
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(14, 58);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(65, 12);
            this.label101.TabIndex = 318;
            this.label101.Text = "交换机型号";
            // 
            // cboBrands
            // 
            this.cboBrands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBrands.FormattingEnabled = true;
            this.cboBrands.Location = new System.Drawing.Point(85, 25);
            this.cboBrands.Name = "cboBrands";
            this.cboBrands.Size = new System.Drawing.Size(140, 20);
            this.cboBrands.TabIndex = 317;
            this.cboBrands.TabStop = false;
            this.cboBrands.SelectedIndexChanged += new System.EventHandler(this.cboBrands_SelectedIndexChanged);
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(14, 30);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(65, 12);
            this.label102.TabIndex = 316;
            this.label102.Text = "交换机品牌";
            // 
            // nudPBXPort
            // 
            this.nudPBXPort.Location = new System.Drawing.Point(84, 118);
            this.nudPBXPort.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudPBXPort.Name = "nudPBXPort";
            this.nudPBXPort.Size = new System.Drawing.Size(141, 21);
            this.nudPBXPort.TabIndex = 315;
            // 
            // txtPBXAddress
            // 
            this.txtPBXAddress.Location = new System.Drawing.Point(84, 86);
            this.txtPBXAddress.Name = "txtPBXAddress";
            this.txtPBXAddress.Size = new System.Drawing.Size(141, 21);
            this.txtPBXAddress.TabIndex = 311;
            // 
            // txtPBXPassWord
            // 
            this.txtPBXPassWord.Location = new System.Drawing.Point(84, 183);
            this.txtPBXPassWord.Name = "txtPBXPassWord";
            this.txtPBXPassWord.Size = new System.Drawing.Size(141, 21);
            this.txtPBXPassWord.TabIndex = 314;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(37, 90);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(41, 12);
            this.label72.TabIndex = 307;
            this.label72.Text = "IP地址";
            // 
            // txtPBXUserName
            // 
            this.txtPBXUserName.Location = new System.Drawing.Point(84, 150);
            this.txtPBXUserName.Name = "txtPBXUserName";
            this.txtPBXUserName.Size = new System.Drawing.Size(141, 21);
            this.txtPBXUserName.TabIndex = 313;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(37, 120);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(41, 12);
            this.label73.TabIndex = 308;
            this.label73.Text = "端口号";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(37, 153);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(41, 12);
            this.label74.TabIndex = 309;
            this.label74.Text = "用户名";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(49, 186);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(29, 12);
            this.label75.TabIndex = 310;
            this.label75.Text = "密码";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.button2);
            this.groupBox16.Controls.Add(this.label70);
            this.groupBox16.Location = new System.Drawing.Point(19, 538);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(256, 68);
            this.groupBox16.TabIndex = 326;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "分机与通道对照表";
            this.groupBox16.Visible = false;
            // 
            // button2
            // 
            this.button2.Image = global::BillCommon.Properties.Resources.系统设置;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(82, 26);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(81, 23);
            this.button2.TabIndex = 0;
            this.button2.Text = "点击设置";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.ForeColor = System.Drawing.Color.Red;
            this.label70.Location = new System.Drawing.Point(-2, 0);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(185, 12);
            this.label70.TabIndex = 324;
            this.label70.Text = "未授权，请联系软件厂商或经销商";
            this.label70.Visible = false;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.cbDefaultGrade);
            this.groupBox17.Controls.Add(this.label100);
            this.groupBox17.Location = new System.Drawing.Point(16, 453);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(259, 77);
            this.groupBox17.TabIndex = 327;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "停机控制设置";
            // 
            // cbDefaultGrade
            // 
            this.cbDefaultGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultGrade.FormattingEnabled = true;
            this.cbDefaultGrade.Items.AddRange(new object[] {
            "内线",
            "市话",
            "国内长途",
            "国际长途",
            "禁拨"});
            this.cbDefaultGrade.Location = new System.Drawing.Point(85, 31);
            this.cbDefaultGrade.Name = "cbDefaultGrade";
            this.cbDefaultGrade.Size = new System.Drawing.Size(140, 20);
            this.cbDefaultGrade.TabIndex = 1;
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(25, 34);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(53, 12);
            this.label100.TabIndex = 0;
            this.label100.Text = "默认等级";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(29, 14);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(65, 12);
            this.label63.TabIndex = 306;
            this.label63.Text = "交换机品牌";
            // 
            // rbNOSupport
            // 
            this.rbNOSupport.AutoSize = true;
            this.rbNOSupport.Checked = true;
            this.rbNOSupport.Enabled = false;
            this.rbNOSupport.Location = new System.Drawing.Point(163, 81);
            this.rbNOSupport.Name = "rbNOSupport";
            this.rbNOSupport.Size = new System.Drawing.Size(59, 16);
            this.rbNOSupport.TabIndex = 322;
            this.rbNOSupport.TabStop = true;
            this.rbNOSupport.Text = "不支持";
            this.rbNOSupport.UseVisualStyleBackColor = true;
            // 
            // rbSupport
            // 
            this.rbSupport.AutoSize = true;
            this.rbSupport.Enabled = false;
            this.rbSupport.Location = new System.Drawing.Point(101, 81);
            this.rbSupport.Name = "rbSupport";
            this.rbSupport.Size = new System.Drawing.Size(47, 16);
            this.rbSupport.TabIndex = 321;
            this.rbSupport.Text = "支持";
            this.rbSupport.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(29, 48);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(65, 12);
            this.label68.TabIndex = 316;
            this.label68.Text = "交换机型号";
            // 
            // txtModel
            // 
            this.txtModel.Enabled = false;
            this.txtModel.Location = new System.Drawing.Point(100, 44);
            this.txtModel.Name = "txtModel";
            this.txtModel.Size = new System.Drawing.Size(141, 21);
            this.txtModel.TabIndex = 319;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.txtBAN);
            this.groupBox9.Controls.Add(this.label76);
            this.groupBox9.Controls.Add(this.txtINTERIORWIRING);
            this.groupBox9.Controls.Add(this.txtINTERNATIONAL);
            this.groupBox9.Controls.Add(this.label64);
            this.groupBox9.Controls.Add(this.txtINTERNAL);
            this.groupBox9.Controls.Add(this.label65);
            this.groupBox9.Controls.Add(this.txtLOCAL);
            this.groupBox9.Controls.Add(this.label66);
            this.groupBox9.Controls.Add(this.label67);
            this.groupBox9.Location = new System.Drawing.Point(16, 252);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(259, 195);
            this.groupBox9.TabIndex = 315;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "分机等级编码";
            // 
            // txtBAN
            // 
            this.txtBAN.Location = new System.Drawing.Point(84, 158);
            this.txtBAN.Name = "txtBAN";
            this.txtBAN.Size = new System.Drawing.Size(141, 21);
            this.txtBAN.TabIndex = 316;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(49, 161);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(29, 12);
            this.label76.TabIndex = 315;
            this.label76.Text = "禁拨";
            // 
            // txtINTERIORWIRING
            // 
            this.txtINTERIORWIRING.Location = new System.Drawing.Point(84, 27);
            this.txtINTERIORWIRING.Name = "txtINTERIORWIRING";
            this.txtINTERIORWIRING.Size = new System.Drawing.Size(141, 21);
            this.txtINTERIORWIRING.TabIndex = 311;
            // 
            // txtINTERNATIONAL
            // 
            this.txtINTERNATIONAL.Location = new System.Drawing.Point(84, 125);
            this.txtINTERNATIONAL.Name = "txtINTERNATIONAL";
            this.txtINTERNATIONAL.Size = new System.Drawing.Size(141, 21);
            this.txtINTERNATIONAL.TabIndex = 314;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(49, 31);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(29, 12);
            this.label64.TabIndex = 307;
            this.label64.Text = "内线";
            // 
            // txtINTERNAL
            // 
            this.txtINTERNAL.Location = new System.Drawing.Point(84, 92);
            this.txtINTERNAL.Name = "txtINTERNAL";
            this.txtINTERNAL.Size = new System.Drawing.Size(141, 21);
            this.txtINTERNAL.TabIndex = 313;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(49, 63);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(29, 12);
            this.label65.TabIndex = 308;
            this.label65.Text = "市话";
            // 
            // txtLOCAL
            // 
            this.txtLOCAL.Location = new System.Drawing.Point(84, 59);
            this.txtLOCAL.Name = "txtLOCAL";
            this.txtLOCAL.Size = new System.Drawing.Size(141, 21);
            this.txtLOCAL.TabIndex = 312;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(25, 96);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(53, 12);
            this.label66.TabIndex = 309;
            this.label66.Text = "国内长途";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(25, 129);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(53, 12);
            this.label67.TabIndex = 310;
            this.label67.Text = "国际长途";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(29, 83);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(65, 12);
            this.label69.TabIndex = 317;
            this.label69.Text = "停复机控制";
            // 
            // txtBrand
            // 
            this.txtBrand.Enabled = false;
            this.txtBrand.Location = new System.Drawing.Point(100, 10);
            this.txtBrand.Name = "txtBrand";
            this.txtBrand.Size = new System.Drawing.Size(141, 21);
            this.txtBrand.TabIndex = 318;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label71);
            this.tabPage4.Controls.Add(this.groupBox10);
            this.tabPage4.Controls.Add(this.cbConcentration);
            this.tabPage4.Controls.Add(this.btnConcentrationSave);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(575, 695);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "统一分析平台";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.ForeColor = System.Drawing.Color.Red;
            this.label71.Location = new System.Drawing.Point(10, 349);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(185, 12);
            this.label71.TabIndex = 325;
            this.label71.Text = "未授权，请联系软件厂商或经销商";
            this.label71.Visible = false;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.panel8);
            this.groupBox10.Location = new System.Drawing.Point(12, 69);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(300, 259);
            this.groupBox10.TabIndex = 317;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "统一分析平台服务器信息";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.button1);
            this.panel8.Controls.Add(this.txtPassWordC);
            this.panel8.Controls.Add(this.txtDatabaseNameC);
            this.panel8.Controls.Add(this.label58);
            this.panel8.Controls.Add(this.label59);
            this.panel8.Controls.Add(this.txtUserNameC);
            this.panel8.Controls.Add(this.label60);
            this.panel8.Controls.Add(this.nudPortC);
            this.panel8.Controls.Add(this.label61);
            this.panel8.Controls.Add(this.txtIPAddressC);
            this.panel8.Controls.Add(this.label62);
            this.panel8.Location = new System.Drawing.Point(9, 24);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(276, 221);
            this.panel8.TabIndex = 316;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(89, 187);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(81, 25);
            this.button1.TabIndex = 316;
            this.button1.Text = "测试连接";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtPassWordC
            // 
            this.txtPassWordC.Location = new System.Drawing.Point(89, 114);
            this.txtPassWordC.Name = "txtPassWordC";
            this.txtPassWordC.Size = new System.Drawing.Size(162, 21);
            this.txtPassWordC.TabIndex = 314;
            // 
            // txtDatabaseNameC
            // 
            this.txtDatabaseNameC.Location = new System.Drawing.Point(89, 152);
            this.txtDatabaseNameC.Name = "txtDatabaseNameC";
            this.txtDatabaseNameC.Size = new System.Drawing.Size(162, 21);
            this.txtDatabaseNameC.TabIndex = 315;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(18, 12);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(65, 12);
            this.label58.TabIndex = 306;
            this.label58.Text = "数据库地址";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(42, 46);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(41, 12);
            this.label59.TabIndex = 307;
            this.label59.Text = "端口号";
            // 
            // txtUserNameC
            // 
            this.txtUserNameC.Location = new System.Drawing.Point(89, 78);
            this.txtUserNameC.Name = "txtUserNameC";
            this.txtUserNameC.Size = new System.Drawing.Size(162, 21);
            this.txtUserNameC.TabIndex = 313;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(42, 82);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(41, 12);
            this.label60.TabIndex = 308;
            this.label60.Text = "用户名";
            // 
            // nudPortC
            // 
            this.nudPortC.Location = new System.Drawing.Point(89, 42);
            this.nudPortC.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPortC.Name = "nudPortC";
            this.nudPortC.Size = new System.Drawing.Size(162, 21);
            this.nudPortC.TabIndex = 312;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(54, 118);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(29, 12);
            this.label61.TabIndex = 309;
            this.label61.Text = "密码";
            // 
            // txtIPAddressC
            // 
            this.txtIPAddressC.Location = new System.Drawing.Point(89, 7);
            this.txtIPAddressC.Name = "txtIPAddressC";
            this.txtIPAddressC.Size = new System.Drawing.Size(162, 21);
            this.txtIPAddressC.TabIndex = 311;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(18, 156);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(65, 12);
            this.label62.TabIndex = 310;
            this.label62.Text = "数据库名称";
            // 
            // cbConcentration
            // 
            this.cbConcentration.AutoSize = true;
            this.cbConcentration.Location = new System.Drawing.Point(11, 41);
            this.cbConcentration.Name = "cbConcentration";
            this.cbConcentration.Size = new System.Drawing.Size(48, 16);
            this.cbConcentration.TabIndex = 305;
            this.cbConcentration.Tag = "enable";
            this.cbConcentration.Text = "启用";
            this.cbConcentration.UseVisualStyleBackColor = true;
            this.cbConcentration.CheckedChanged += new System.EventHandler(this.cbConcentration_CheckedChanged);
            // 
            // btnConcentrationSave
            // 
            this.btnConcentrationSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConcentrationSave.Image = ((System.Drawing.Image)(resources.GetObject("btnConcentrationSave.Image")));
            this.btnConcentrationSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConcentrationSave.Location = new System.Drawing.Point(8, 6);
            this.btnConcentrationSave.Name = "btnConcentrationSave";
            this.btnConcentrationSave.Size = new System.Drawing.Size(54, 24);
            this.btnConcentrationSave.TabIndex = 304;
            this.btnConcentrationSave.Text = "保存";
            this.btnConcentrationSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConcentrationSave.UseVisualStyleBackColor = true;
            this.btnConcentrationSave.Click += new System.EventHandler(this.btnConcentrationSave_Click);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.label107);
            this.tabPage7.Controls.Add(this.groupMsg2);
            this.tabPage7.Controls.Add(this.btnSaveMessage);
            this.tabPage7.Controls.Add(this.chkOpenMsg);
            this.tabPage7.Controls.Add(this.groupMsg1);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(575, 695);
            this.tabPage7.TabIndex = 7;
            this.tabPage7.Text = "挂机短信";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.ForeColor = System.Drawing.Color.Red;
            this.label107.Location = new System.Drawing.Point(20, 556);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(185, 12);
            this.label107.TabIndex = 326;
            this.label107.Text = "未授权，请联系软件厂商或经销商";
            this.label107.Visible = false;
            // 
            // groupMsg2
            // 
            this.groupMsg2.Controls.Add(this.dgvTemeplate);
            this.groupMsg2.Controls.Add(this.btnDelTemeplate);
            this.groupMsg2.Controls.Add(this.btnAdd);
            this.groupMsg2.Enabled = false;
            this.groupMsg2.Location = new System.Drawing.Point(16, 239);
            this.groupMsg2.Name = "groupMsg2";
            this.groupMsg2.Size = new System.Drawing.Size(455, 302);
            this.groupMsg2.TabIndex = 310;
            this.groupMsg2.TabStop = false;
            this.groupMsg2.Text = "短信模板";
            // 
            // dgvTemeplate
            // 
            this.dgvTemeplate.AllowUserToAddRows = false;
            this.dgvTemeplate.AllowUserToDeleteRows = false;
            this.dgvTemeplate.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.dgvTemeplate.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTemeplate.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTemeplate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTemeplate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvTemeplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTemeplate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckAll,
            this.RowNum,
            this.temeplateName,
            this.temeplateId,
            this.MsgSendType});
            this.dgvTemeplate.EnableHeadersVisualStyles = false;
            this.dgvTemeplate.GridColor = System.Drawing.SystemColors.MenuBar;
            this.dgvTemeplate.Location = new System.Drawing.Point(6, 53);
            this.dgvTemeplate.MultiSelect = false;
            this.dgvTemeplate.Name = "dgvTemeplate";
            this.dgvTemeplate.RowHeadersVisible = false;
            this.dgvTemeplate.RowTemplate.Height = 23;
            this.dgvTemeplate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemeplate.Size = new System.Drawing.Size(443, 231);
            this.dgvTemeplate.TabIndex = 9;
            this.dgvTemeplate.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTemeplate_CellDoubleClick);
            this.dgvTemeplate.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvTemeplate_CellFormatting);
            // 
            // CheckAll
            // 
            this.CheckAll.HeaderText = "选择";
            this.CheckAll.Name = "CheckAll";
            this.CheckAll.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CheckAll.Width = 60;
            // 
            // RowNum
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.RowNum.DefaultCellStyle = dataGridViewCellStyle1;
            this.RowNum.HeaderText = "序号";
            this.RowNum.Name = "RowNum";
            this.RowNum.ReadOnly = true;
            this.RowNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RowNum.Width = 60;
            // 
            // temeplateName
            // 
            this.temeplateName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.temeplateName.DataPropertyName = "temeplateName";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.temeplateName.DefaultCellStyle = dataGridViewCellStyle2;
            this.temeplateName.HeaderText = "模板名称";
            this.temeplateName.Name = "temeplateName";
            this.temeplateName.ReadOnly = true;
            this.temeplateName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // temeplateId
            // 
            this.temeplateId.DataPropertyName = "temeplateId";
            this.temeplateId.HeaderText = "temeplateId";
            this.temeplateId.Name = "temeplateId";
            this.temeplateId.ReadOnly = true;
            this.temeplateId.Visible = false;
            // 
            // MsgSendType
            // 
            this.MsgSendType.DataPropertyName = "MsgSendType";
            this.MsgSendType.HeaderText = "MsgSendType";
            this.MsgSendType.Name = "MsgSendType";
            this.MsgSendType.Visible = false;
            // 
            // btnDelTemeplate
            // 
            this.btnDelTemeplate.Image = global::BillCommon.Properties.Resources.Delete;
            this.btnDelTemeplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelTemeplate.Location = new System.Drawing.Point(69, 24);
            this.btnDelTemeplate.Name = "btnDelTemeplate";
            this.btnDelTemeplate.Size = new System.Drawing.Size(54, 23);
            this.btnDelTemeplate.TabIndex = 0;
            this.btnDelTemeplate.Text = "删除";
            this.btnDelTemeplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelTemeplate.UseVisualStyleBackColor = true;
            this.btnDelTemeplate.Click += new System.EventHandler(this.btnDelTemeplate_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::BillCommon.Properties.Resources.Add;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new System.Drawing.Point(6, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(54, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "新增";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSaveMessage
            // 
            this.btnSaveMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveMessage.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveMessage.Image")));
            this.btnSaveMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveMessage.Location = new System.Drawing.Point(8, 6);
            this.btnSaveMessage.Name = "btnSaveMessage";
            this.btnSaveMessage.Size = new System.Drawing.Size(54, 24);
            this.btnSaveMessage.TabIndex = 308;
            this.btnSaveMessage.Text = "保存";
            this.btnSaveMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveMessage.UseVisualStyleBackColor = true;
            this.btnSaveMessage.Click += new System.EventHandler(this.btnSaveMessage_Click);
            // 
            // chkOpenMsg
            // 
            this.chkOpenMsg.AutoSize = true;
            this.chkOpenMsg.Location = new System.Drawing.Point(11, 41);
            this.chkOpenMsg.Name = "chkOpenMsg";
            this.chkOpenMsg.Size = new System.Drawing.Size(48, 16);
            this.chkOpenMsg.TabIndex = 307;
            this.chkOpenMsg.Tag = "enable";
            this.chkOpenMsg.Text = "启用";
            this.chkOpenMsg.UseVisualStyleBackColor = true;
            this.chkOpenMsg.CheckedChanged += new System.EventHandler(this.chkOpenMsg_CheckedChanged);
            // 
            // groupMsg1
            // 
            this.groupMsg1.Controls.Add(this.label106);
            this.groupMsg1.Controls.Add(this.label105);
            this.groupMsg1.Controls.Add(this.label104);
            this.groupMsg1.Controls.Add(this.txtMsgBalance);
            this.groupMsg1.Controls.Add(this.txtMsgUPwd);
            this.groupMsg1.Controls.Add(this.txtMsgUName);
            this.groupMsg1.Controls.Add(this.cboMsgType);
            this.groupMsg1.Controls.Add(this.label103);
            this.groupMsg1.Enabled = false;
            this.groupMsg1.Location = new System.Drawing.Point(16, 66);
            this.groupMsg1.Name = "groupMsg1";
            this.groupMsg1.Size = new System.Drawing.Size(455, 159);
            this.groupMsg1.TabIndex = 309;
            this.groupMsg1.TabStop = false;
            this.groupMsg1.Text = "网关类型";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(22, 120);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(53, 12);
            this.label106.TabIndex = 44;
            this.label106.Text = "剩余金额";
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.Location = new System.Drawing.Point(45, 91);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(29, 12);
            this.label105.TabIndex = 44;
            this.label105.Text = "密码";
            // 
            // label104
            // 
            this.label104.AutoSize = true;
            this.label104.Location = new System.Drawing.Point(33, 62);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(41, 12);
            this.label104.TabIndex = 44;
            this.label104.Text = "用户名";
            // 
            // txtMsgBalance
            // 
            this.txtMsgBalance.Enabled = false;
            this.txtMsgBalance.Location = new System.Drawing.Point(81, 115);
            this.txtMsgBalance.Name = "txtMsgBalance";
            this.txtMsgBalance.Size = new System.Drawing.Size(145, 21);
            this.txtMsgBalance.TabIndex = 43;
            this.txtMsgBalance.TabStop = false;
            // 
            // txtMsgUPwd
            // 
            this.txtMsgUPwd.Location = new System.Drawing.Point(81, 86);
            this.txtMsgUPwd.Name = "txtMsgUPwd";
            this.txtMsgUPwd.PasswordChar = '*';
            this.txtMsgUPwd.Size = new System.Drawing.Size(145, 21);
            this.txtMsgUPwd.TabIndex = 43;
            this.txtMsgUPwd.TabStop = false;
            // 
            // txtMsgUName
            // 
            this.txtMsgUName.Location = new System.Drawing.Point(81, 57);
            this.txtMsgUName.Name = "txtMsgUName";
            this.txtMsgUName.Size = new System.Drawing.Size(145, 21);
            this.txtMsgUName.TabIndex = 43;
            this.txtMsgUName.TabStop = false;
            // 
            // cboMsgType
            // 
            this.cboMsgType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMsgType.Enabled = false;
            this.cboMsgType.FormattingEnabled = true;
            this.cboMsgType.Items.AddRange(new object[] {
            "行业短信业务"});
            this.cboMsgType.Location = new System.Drawing.Point(81, 29);
            this.cboMsgType.Name = "cboMsgType";
            this.cboMsgType.Size = new System.Drawing.Size(145, 20);
            this.cboMsgType.TabIndex = 5;
            // 
            // label103
            // 
            this.label103.AutoSize = true;
            this.label103.Location = new System.Drawing.Point(22, 32);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(53, 12);
            this.label103.TabIndex = 0;
            this.label103.Text = "网关类型";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox19);
            this.tabPage2.Controls.Add(this.btnWeiXinSave);
            this.tabPage2.Controls.Add(this.grbContent);
            this.tabPage2.Controls.Add(this.chkWX);
            this.tabPage2.Controls.Add(this.grbConnect);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(575, 695);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Text = "微信集成";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.label125);
            this.groupBox19.Controls.Add(this.label124);
            this.groupBox19.Controls.Add(this.txtCompanyName);
            this.groupBox19.Controls.Add(this.txtCompanyID);
            this.groupBox19.Controls.Add(this.label123);
            this.groupBox19.Controls.Add(this.label122);
            this.groupBox19.Controls.Add(this.textBox2);
            this.groupBox19.Controls.Add(this.label39);
            this.groupBox19.Controls.Add(this.textBox4);
            this.groupBox19.Controls.Add(this.textBox5);
            this.groupBox19.Controls.Add(this.label43);
            this.groupBox19.Controls.Add(this.textBox6);
            this.groupBox19.Controls.Add(this.label50);
            this.groupBox19.Controls.Add(this.label56);
            this.groupBox19.Controls.Add(this.textBox7);
            this.groupBox19.Controls.Add(this.label112);
            this.groupBox19.Controls.Add(this.label113);
            this.groupBox19.Controls.Add(this.textBox8);
            this.groupBox19.Controls.Add(this.label114);
            this.groupBox19.Controls.Add(this.label115);
            this.groupBox19.Controls.Add(this.textBox9);
            this.groupBox19.Controls.Add(this.label116);
            this.groupBox19.Controls.Add(this.textBox10);
            this.groupBox19.Controls.Add(this.label117);
            this.groupBox19.Controls.Add(this.textBox11);
            this.groupBox19.Controls.Add(this.label118);
            this.groupBox19.Controls.Add(this.textBox12);
            this.groupBox19.Controls.Add(this.label119);
            this.groupBox19.Controls.Add(this.label120);
            this.groupBox19.Controls.Add(this.label121);
            this.groupBox19.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox19.ForeColor = System.Drawing.Color.Black;
            this.groupBox19.Location = new System.Drawing.Point(8, 364);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(394, 95);
            this.groupBox19.TabIndex = 304;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "公司识别信息";
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.ForeColor = System.Drawing.Color.Red;
            this.label125.Location = new System.Drawing.Point(274, 61);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(11, 12);
            this.label125.TabIndex = 134;
            this.label125.Text = "*";
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.ForeColor = System.Drawing.Color.Red;
            this.label124.Location = new System.Drawing.Point(274, 28);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(11, 12);
            this.label124.TabIndex = 134;
            this.label124.Text = "*";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(95, 57);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(176, 21);
            this.txtCompanyName.TabIndex = 133;
            // 
            // txtCompanyID
            // 
            this.txtCompanyID.Enabled = false;
            this.txtCompanyID.Location = new System.Drawing.Point(95, 23);
            this.txtCompanyID.Name = "txtCompanyID";
            this.txtCompanyID.Size = new System.Drawing.Size(176, 21);
            this.txtCompanyID.TabIndex = 133;
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Location = new System.Drawing.Point(36, 62);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(53, 12);
            this.label123.TabIndex = 132;
            this.label123.Text = "公司名称";
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(48, 28);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(41, 12);
            this.label122.TabIndex = 131;
            this.label122.Text = "公司ID";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(103, 619);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(403, 21);
            this.textBox2.TabIndex = 130;
            this.textBox2.Text = "7、部门话务费用统计";
            this.textBox2.Visible = false;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(-1, 623);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(101, 12);
            this.label39.TabIndex = 129;
            this.label39.Text = "部门话务费用统计";
            this.label39.Visible = false;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(103, 590);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(403, 21);
            this.textBox4.TabIndex = 128;
            this.textBox4.Text = "6、部门话务时长统计";
            this.textBox4.Visible = false;
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(75, 733);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(403, 21);
            this.textBox5.TabIndex = 120;
            this.textBox5.Text = "http://";
            this.textBox5.Visible = false;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(-1, 594);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(101, 12);
            this.label43.TabIndex = 127;
            this.label43.Text = "部门话务时长统计";
            this.label43.Visible = false;
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(75, 647);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(403, 21);
            this.textBox6.TabIndex = 108;
            this.textBox6.Visible = false;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(31, 652);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(41, 12);
            this.label50.TabIndex = 106;
            this.label50.Text = "公众号";
            this.label50.Visible = false;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(-21, 737);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(95, 12);
            this.label56.TabIndex = 119;
            this.label56.Text = "URL(服务器地址)";
            this.label56.Visible = false;
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(103, 561);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(403, 21);
            this.textBox7.TabIndex = 126;
            this.textBox7.Text = "5、部门话务数量统计";
            this.textBox7.Visible = false;
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(-1, 565);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(101, 12);
            this.label112.TabIndex = 125;
            this.label112.Text = "部门话务数量统计";
            this.label112.Visible = false;
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(-45, 708);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(119, 12);
            this.label113.TabIndex = 117;
            this.label113.Text = "AppSecret(应用密钥)";
            this.label113.Visible = false;
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(103, 394);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(403, 21);
            this.textBox8.TabIndex = 124;
            this.textBox8.Text = "请输入 \"用户名+密码\" 进行身份验证";
            this.textBox8.Visible = false;
            // 
            // label114
            // 
            this.label114.AutoSize = true;
            this.label114.Location = new System.Drawing.Point(-9, 679);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(83, 12);
            this.label114.TabIndex = 115;
            this.label114.Text = "AppID(应用ID)";
            this.label114.Visible = false;
            // 
            // label115
            // 
            this.label115.AutoSize = true;
            this.label115.Location = new System.Drawing.Point(47, 399);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(53, 12);
            this.label115.TabIndex = 123;
            this.label115.Text = "身份验证";
            this.label115.Visible = false;
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(103, 532);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(403, 21);
            this.textBox9.TabIndex = 122;
            this.textBox9.Text = "4、员工话务费用统计";
            this.textBox9.Visible = false;
            // 
            // label116
            // 
            this.label116.AutoSize = true;
            this.label116.Location = new System.Drawing.Point(-1, 536);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(101, 12);
            this.label116.TabIndex = 121;
            this.label116.Text = "员工话务费用统计";
            this.label116.Visible = false;
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(103, 503);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(403, 21);
            this.textBox10.TabIndex = 120;
            this.textBox10.Text = "3、员工话务时长统计";
            this.textBox10.Visible = false;
            // 
            // label117
            // 
            this.label117.AutoSize = true;
            this.label117.Location = new System.Drawing.Point(-1, 507);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(101, 12);
            this.label117.TabIndex = 119;
            this.label117.Text = "员工话务时长统计";
            this.label117.Visible = false;
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(103, 474);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(403, 21);
            this.textBox11.TabIndex = 118;
            this.textBox11.Text = "2、员工话务数量统计";
            this.textBox11.Visible = false;
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.Location = new System.Drawing.Point(-1, 478);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(101, 12);
            this.label118.TabIndex = 117;
            this.label118.Text = "员工话务数量统计";
            this.label118.Visible = false;
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(103, 445);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(403, 21);
            this.textBox12.TabIndex = 116;
            this.textBox12.Text = "1、通话记录";
            this.textBox12.Visible = false;
            // 
            // label119
            // 
            this.label119.AutoSize = true;
            this.label119.Location = new System.Drawing.Point(47, 449);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(53, 12);
            this.label119.TabIndex = 115;
            this.label119.Text = "通话记录";
            this.label119.Visible = false;
            // 
            // label120
            // 
            this.label120.AutoSize = true;
            this.label120.Location = new System.Drawing.Point(73, 424);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(317, 12);
            this.label120.TabIndex = 114;
            this.label120.Text = "说明：用户名和密码来源于 \"系统设置\" - \"管理员设置\"。";
            this.label120.Visible = false;
            // 
            // label121
            // 
            this.label121.AutoSize = true;
            this.label121.Image = ((System.Drawing.Image)(resources.GetObject("label121.Image")));
            this.label121.Location = new System.Drawing.Point(58, 424);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(11, 12);
            this.label121.TabIndex = 110;
            this.label121.Text = " ";
            this.label121.Visible = false;
            // 
            // btnWeiXinSave
            // 
            this.btnWeiXinSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWeiXinSave.Enabled = false;
            this.btnWeiXinSave.Image = ((System.Drawing.Image)(resources.GetObject("btnWeiXinSave.Image")));
            this.btnWeiXinSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWeiXinSave.Location = new System.Drawing.Point(8, 6);
            this.btnWeiXinSave.Name = "btnWeiXinSave";
            this.btnWeiXinSave.Size = new System.Drawing.Size(54, 24);
            this.btnWeiXinSave.TabIndex = 303;
            this.btnWeiXinSave.Text = "保存";
            this.btnWeiXinSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnWeiXinSave.UseVisualStyleBackColor = true;
            this.btnWeiXinSave.Click += new System.EventHandler(this.btnWeiXinSave_Click);
            // 
            // grbContent
            // 
            this.grbContent.Controls.Add(this.txtDepartmentCallChargeStat);
            this.grbContent.Controls.Add(this.label52);
            this.grbContent.Controls.Add(this.chkWeixinWarning);
            this.grbContent.Controls.Add(this.chkMissCall);
            this.grbContent.Controls.Add(this.chkCallIn);
            this.grbContent.Controls.Add(this.chkCallOut);
            this.grbContent.Controls.Add(this.txtDepartmentCallDurationStat);
            this.grbContent.Controls.Add(this.txtUrl);
            this.grbContent.Controls.Add(this.label53);
            this.grbContent.Controls.Add(this.txtPublicNumber);
            this.grbContent.Controls.Add(this.label41);
            this.grbContent.Controls.Add(this.label42);
            this.grbContent.Controls.Add(this.txtDepartmentCallCountStat);
            this.grbContent.Controls.Add(this.label54);
            this.grbContent.Controls.Add(this.label40);
            this.grbContent.Controls.Add(this.txtIdentityValidate);
            this.grbContent.Controls.Add(this.label37);
            this.grbContent.Controls.Add(this.label51);
            this.grbContent.Controls.Add(this.txtEmployeeCallChargeStat);
            this.grbContent.Controls.Add(this.label44);
            this.grbContent.Controls.Add(this.txtEmployeeCallDurationStat);
            this.grbContent.Controls.Add(this.label45);
            this.grbContent.Controls.Add(this.txtEmployeeCallCountStat);
            this.grbContent.Controls.Add(this.label46);
            this.grbContent.Controls.Add(this.txtCallRecord);
            this.grbContent.Controls.Add(this.label47);
            this.grbContent.Controls.Add(this.label48);
            this.grbContent.Controls.Add(this.label49);
            this.grbContent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grbContent.ForeColor = System.Drawing.Color.Black;
            this.grbContent.Location = new System.Drawing.Point(8, 473);
            this.grbContent.Name = "grbContent";
            this.grbContent.Size = new System.Drawing.Size(394, 148);
            this.grbContent.TabIndex = 302;
            this.grbContent.TabStop = false;
            this.grbContent.Text = "推送参数";
            // 
            // txtDepartmentCallChargeStat
            // 
            this.txtDepartmentCallChargeStat.Location = new System.Drawing.Point(103, 619);
            this.txtDepartmentCallChargeStat.Name = "txtDepartmentCallChargeStat";
            this.txtDepartmentCallChargeStat.Size = new System.Drawing.Size(403, 21);
            this.txtDepartmentCallChargeStat.TabIndex = 130;
            this.txtDepartmentCallChargeStat.Text = "7、部门话务费用统计";
            this.txtDepartmentCallChargeStat.Visible = false;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(-1, 623);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(101, 12);
            this.label52.TabIndex = 129;
            this.label52.Text = "部门话务费用统计";
            this.label52.Visible = false;
            // 
            // chkWeixinWarning
            // 
            this.chkWeixinWarning.AutoSize = true;
            this.chkWeixinWarning.Enabled = false;
            this.chkWeixinWarning.Location = new System.Drawing.Point(37, 116);
            this.chkWeixinWarning.Name = "chkWeixinWarning";
            this.chkWeixinWarning.Size = new System.Drawing.Size(192, 16);
            this.chkWeixinWarning.TabIndex = 301;
            this.chkWeixinWarning.Tag = "enable";
            this.chkWeixinWarning.Text = "推送预付费余额预警到个人微信";
            this.chkWeixinWarning.UseVisualStyleBackColor = true;
            this.chkWeixinWarning.CheckedChanged += new System.EventHandler(this.chkWeixinWarning_CheckedChanged);
            // 
            // chkMissCall
            // 
            this.chkMissCall.AutoSize = true;
            this.chkMissCall.Enabled = false;
            this.chkMissCall.Location = new System.Drawing.Point(37, 89);
            this.chkMissCall.Name = "chkMissCall";
            this.chkMissCall.Size = new System.Drawing.Size(192, 16);
            this.chkMissCall.TabIndex = 301;
            this.chkMissCall.Tag = "enable";
            this.chkMissCall.Text = "只推送未接来电信息到个人微信";
            this.chkMissCall.UseVisualStyleBackColor = true;
            this.chkMissCall.CheckedChanged += new System.EventHandler(this.chkMissCall_CheckedChanged);
            // 
            // chkCallIn
            // 
            this.chkCallIn.AutoSize = true;
            this.chkCallIn.Enabled = false;
            this.chkCallIn.Location = new System.Drawing.Point(37, 61);
            this.chkCallIn.Name = "chkCallIn";
            this.chkCallIn.Size = new System.Drawing.Size(156, 16);
            this.chkCallIn.TabIndex = 301;
            this.chkCallIn.Tag = "enable";
            this.chkCallIn.Text = "推送来电信息到个人微信";
            this.chkCallIn.UseVisualStyleBackColor = true;
            this.chkCallIn.CheckedChanged += new System.EventHandler(this.chkWX_CheckedChanged);
            // 
            // chkCallOut
            // 
            this.chkCallOut.AutoSize = true;
            this.chkCallOut.Enabled = false;
            this.chkCallOut.Location = new System.Drawing.Point(37, 33);
            this.chkCallOut.Name = "chkCallOut";
            this.chkCallOut.Size = new System.Drawing.Size(156, 16);
            this.chkCallOut.TabIndex = 301;
            this.chkCallOut.Tag = "enable";
            this.chkCallOut.Text = "推送去电信息到个人微信";
            this.chkCallOut.UseVisualStyleBackColor = true;
            this.chkCallOut.CheckedChanged += new System.EventHandler(this.chkWX_CheckedChanged);
            // 
            // txtDepartmentCallDurationStat
            // 
            this.txtDepartmentCallDurationStat.Location = new System.Drawing.Point(103, 590);
            this.txtDepartmentCallDurationStat.Name = "txtDepartmentCallDurationStat";
            this.txtDepartmentCallDurationStat.Size = new System.Drawing.Size(403, 21);
            this.txtDepartmentCallDurationStat.TabIndex = 128;
            this.txtDepartmentCallDurationStat.Text = "6、部门话务时长统计";
            this.txtDepartmentCallDurationStat.Visible = false;
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(75, 733);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(403, 21);
            this.txtUrl.TabIndex = 120;
            this.txtUrl.Text = "http://";
            this.txtUrl.Visible = false;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(-1, 594);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(101, 12);
            this.label53.TabIndex = 127;
            this.label53.Text = "部门话务时长统计";
            this.label53.Visible = false;
            // 
            // txtPublicNumber
            // 
            this.txtPublicNumber.Location = new System.Drawing.Point(75, 647);
            this.txtPublicNumber.Name = "txtPublicNumber";
            this.txtPublicNumber.Size = new System.Drawing.Size(403, 21);
            this.txtPublicNumber.TabIndex = 108;
            this.txtPublicNumber.Visible = false;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(31, 652);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(41, 12);
            this.label41.TabIndex = 106;
            this.label41.Text = "公众号";
            this.label41.Visible = false;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(-21, 737);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(95, 12);
            this.label42.TabIndex = 119;
            this.label42.Text = "URL(服务器地址)";
            this.label42.Visible = false;
            // 
            // txtDepartmentCallCountStat
            // 
            this.txtDepartmentCallCountStat.Location = new System.Drawing.Point(103, 561);
            this.txtDepartmentCallCountStat.Name = "txtDepartmentCallCountStat";
            this.txtDepartmentCallCountStat.Size = new System.Drawing.Size(403, 21);
            this.txtDepartmentCallCountStat.TabIndex = 126;
            this.txtDepartmentCallCountStat.Text = "5、部门话务数量统计";
            this.txtDepartmentCallCountStat.Visible = false;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(-1, 565);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(101, 12);
            this.label54.TabIndex = 125;
            this.label54.Text = "部门话务数量统计";
            this.label54.Visible = false;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(-45, 708);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(119, 12);
            this.label40.TabIndex = 117;
            this.label40.Text = "AppSecret(应用密钥)";
            this.label40.Visible = false;
            // 
            // txtIdentityValidate
            // 
            this.txtIdentityValidate.Location = new System.Drawing.Point(103, 394);
            this.txtIdentityValidate.Name = "txtIdentityValidate";
            this.txtIdentityValidate.Size = new System.Drawing.Size(403, 21);
            this.txtIdentityValidate.TabIndex = 124;
            this.txtIdentityValidate.Text = "请输入 \"用户名+密码\" 进行身份验证";
            this.txtIdentityValidate.Visible = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(-9, 679);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(83, 12);
            this.label37.TabIndex = 115;
            this.label37.Text = "AppID(应用ID)";
            this.label37.Visible = false;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(47, 399);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(53, 12);
            this.label51.TabIndex = 123;
            this.label51.Text = "身份验证";
            this.label51.Visible = false;
            // 
            // txtEmployeeCallChargeStat
            // 
            this.txtEmployeeCallChargeStat.Location = new System.Drawing.Point(103, 532);
            this.txtEmployeeCallChargeStat.Name = "txtEmployeeCallChargeStat";
            this.txtEmployeeCallChargeStat.Size = new System.Drawing.Size(403, 21);
            this.txtEmployeeCallChargeStat.TabIndex = 122;
            this.txtEmployeeCallChargeStat.Text = "4、员工话务费用统计";
            this.txtEmployeeCallChargeStat.Visible = false;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(-1, 536);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(101, 12);
            this.label44.TabIndex = 121;
            this.label44.Text = "员工话务费用统计";
            this.label44.Visible = false;
            // 
            // txtEmployeeCallDurationStat
            // 
            this.txtEmployeeCallDurationStat.Location = new System.Drawing.Point(103, 503);
            this.txtEmployeeCallDurationStat.Name = "txtEmployeeCallDurationStat";
            this.txtEmployeeCallDurationStat.Size = new System.Drawing.Size(403, 21);
            this.txtEmployeeCallDurationStat.TabIndex = 120;
            this.txtEmployeeCallDurationStat.Text = "3、员工话务时长统计";
            this.txtEmployeeCallDurationStat.Visible = false;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(-1, 507);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(101, 12);
            this.label45.TabIndex = 119;
            this.label45.Text = "员工话务时长统计";
            this.label45.Visible = false;
            // 
            // txtEmployeeCallCountStat
            // 
            this.txtEmployeeCallCountStat.Location = new System.Drawing.Point(103, 474);
            this.txtEmployeeCallCountStat.Name = "txtEmployeeCallCountStat";
            this.txtEmployeeCallCountStat.Size = new System.Drawing.Size(403, 21);
            this.txtEmployeeCallCountStat.TabIndex = 118;
            this.txtEmployeeCallCountStat.Text = "2、员工话务数量统计";
            this.txtEmployeeCallCountStat.Visible = false;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(-1, 478);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(101, 12);
            this.label46.TabIndex = 117;
            this.label46.Text = "员工话务数量统计";
            this.label46.Visible = false;
            // 
            // txtCallRecord
            // 
            this.txtCallRecord.Location = new System.Drawing.Point(103, 445);
            this.txtCallRecord.Name = "txtCallRecord";
            this.txtCallRecord.Size = new System.Drawing.Size(403, 21);
            this.txtCallRecord.TabIndex = 116;
            this.txtCallRecord.Text = "1、通话记录";
            this.txtCallRecord.Visible = false;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(47, 449);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(53, 12);
            this.label47.TabIndex = 115;
            this.label47.Text = "通话记录";
            this.label47.Visible = false;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(73, 424);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(317, 12);
            this.label48.TabIndex = 114;
            this.label48.Text = "说明：用户名和密码来源于 \"系统设置\" - \"管理员设置\"。";
            this.label48.Visible = false;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Image = ((System.Drawing.Image)(resources.GetObject("label49.Image")));
            this.label49.Location = new System.Drawing.Point(58, 424);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(11, 12);
            this.label49.TabIndex = 110;
            this.label49.Text = " ";
            this.label49.Visible = false;
            // 
            // chkWX
            // 
            this.chkWX.AutoSize = true;
            this.chkWX.Location = new System.Drawing.Point(11, 41);
            this.chkWX.Name = "chkWX";
            this.chkWX.Size = new System.Drawing.Size(48, 16);
            this.chkWX.TabIndex = 301;
            this.chkWX.Tag = "enable";
            this.chkWX.Text = "启用";
            this.chkWX.UseVisualStyleBackColor = true;
            this.chkWX.CheckedChanged += new System.EventHandler(this.chkWX_CheckedChanged);
            // 
            // grbConnect
            // 
            this.grbConnect.Controls.Add(this.pictureBox2);
            this.grbConnect.Controls.Add(this.label55);
            this.grbConnect.Controls.Add(this.label38);
            this.grbConnect.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grbConnect.ForeColor = System.Drawing.Color.Black;
            this.grbConnect.Location = new System.Drawing.Point(8, 66);
            this.grbConnect.Name = "grbConnect";
            this.grbConnect.Size = new System.Drawing.Size(394, 284);
            this.grbConnect.TabIndex = 298;
            this.grbConnect.TabStop = false;
            this.grbConnect.Text = "微信公众平台信息";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(88, 20);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(214, 217);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 124;
            this.pictureBox2.TabStop = false;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Image = ((System.Drawing.Image)(resources.GetObject("label55.Image")));
            this.label55.Location = new System.Drawing.Point(64, 250);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(11, 12);
            this.label55.TabIndex = 123;
            this.label55.Text = " ";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(81, 250);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(245, 12);
            this.label38.TabIndex = 114;
            this.label38.Text = "请员工扫描二维码并关注后获取个人电话信息";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.panel2);
            this.tabPage6.Controls.Add(this.btnADSync);
            this.tabPage6.Controls.Add(this.groupBox15);
            this.tabPage6.Controls.Add(this.groupBox14);
            this.tabPage6.Controls.Add(this.chkAD);
            this.tabPage6.Controls.Add(this.btnADSave);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(575, 695);
            this.tabPage6.TabIndex = 6;
            this.tabPage6.Text = "AD集成";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label135);
            this.panel2.Controls.Add(this.progressBar1);
            this.panel2.Location = new System.Drawing.Point(35, 467);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(289, 100);
            this.panel2.TabIndex = 321;
            this.panel2.Visible = false;
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label135.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label135.Location = new System.Drawing.Point(87, 26);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(113, 12);
            this.label135.TabIndex = 320;
            this.label135.Text = "同步中，请稍后……";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(14, 45);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(247, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 319;
            // 
            // btnADSync
            // 
            this.btnADSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnADSync.Image = global::BillCommon.Properties.Resources.话费重算;
            this.btnADSync.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnADSync.Location = new System.Drawing.Point(123, 417);
            this.btnADSync.Name = "btnADSync";
            this.btnADSync.Size = new System.Drawing.Size(80, 24);
            this.btnADSync.TabIndex = 318;
            this.btnADSync.Text = "立即同步";
            this.btnADSync.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnADSync.UseVisualStyleBackColor = true;
            this.btnADSync.Click += new System.EventHandler(this.btnADSync_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.btnField);
            this.groupBox15.Controls.Add(this.label99);
            this.groupBox15.Controls.Add(this.nudTimeInterval);
        }

        #endregion
    }
}
