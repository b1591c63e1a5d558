namespace MainControlTOP
{
    partial class UserControlJG
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFZP = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnJKJ = new System.Windows.Forms.Button();
            this.btnTXJ = new System.Windows.Forms.Button();
            this.btnBB = new System.Windows.Forms.Button();
            this.btnCX = new System.Windows.Forms.Button();
            this.btnXT = new System.Windows.Forms.Button();
            this.btnYW = new System.Windows.Forms.Button();
            this.btnZF = new System.Windows.Forms.Button();
            this.btnZZ = new System.Windows.Forms.Button();
            this.btnJKW = new System.Windows.Forms.Button();
            this.btnTXW = new System.Windows.Forms.Button();
            this.btnCDRCL = new System.Windows.Forms.Button();
            this.btnFJ = new System.Windows.Forms.Button();
            this.btnZJ = new System.Windows.Forms.Button();
            this.btnPMSI = new System.Windows.Forms.Button();
            this.btncdr = new System.Windows.Forms.Button();
            this.btnFSR = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::MainControlTOP.Properties.Resources.mainTop1;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1120, 90);
            this.panel2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::MainControlTOP.Properties.Resources.mainJG;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel1.Controls.Add(this.btnFSR);
            this.panel1.Controls.Add(this.btnFZP);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnJKJ);
            this.panel1.Controls.Add(this.btnTXJ);
            this.panel1.Controls.Add(this.btnBB);
            this.panel1.Controls.Add(this.btnCX);
            this.panel1.Controls.Add(this.btnXT);
            this.panel1.Controls.Add(this.btnYW);
            this.panel1.Controls.Add(this.btnZF);
            this.panel1.Controls.Add(this.btnZZ);
            this.panel1.Controls.Add(this.btnJKW);
            this.panel1.Controls.Add(this.btnTXW);
            this.panel1.Controls.Add(this.btnCDRCL);
            this.panel1.Controls.Add(this.btnFJ);
            this.panel1.Controls.Add(this.btnZJ);
            this.panel1.Controls.Add(this.btnPMSI);
            this.panel1.Controls.Add(this.btncdr);
            this.panel1.ForeColor = System.Drawing.Color.Navy;
            this.panel1.Location = new System.Drawing.Point(2, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1034, 87);
            this.panel1.TabIndex = 0;
            this.panel1.TabStop = true;
            // 
            // btnFZP
            // 
            this.btnFZP.BackColor = System.Drawing.SystemColors.Control;
            this.btnFZP.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnFZP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFZP.FlatAppearance.BorderSize = 0;
            this.btnFZP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFZP.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFZP.ForeColor = System.Drawing.Color.Navy;
            this.btnFZP.Image = global::MainControlTOP.Properties.Resources.防诈骗;
            this.btnFZP.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFZP.Location = new System.Drawing.Point(798, 13);
            this.btnFZP.Name = "btnFZP";
            this.btnFZP.Size = new System.Drawing.Size(61, 48);
            this.btnFZP.TabIndex = 34;
            this.btnFZP.TabStop = false;
            this.btnFZP.Text = "防诈骗";
            this.btnFZP.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFZP.UseVisualStyleBackColor = false;
            this.btnFZP.Click += new System.EventHandler(this.btnFZP_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.label4.Location = new System.Drawing.Point(772, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 17);
            this.label4.TabIndex = 33;
            this.label4.Text = "系统设置";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.label3.Location = new System.Drawing.Point(510, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 32;
            this.label3.Text = "酒管设置";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.label2.Location = new System.Drawing.Point(375, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 31;
            this.label2.Text = "网关设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.label1.Location = new System.Drawing.Point(123, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 17);
            this.label1.TabIndex = 30;
            this.label1.Text = "语音交换机设置";
            // 
            // btnJKJ
            // 
            this.btnJKJ.BackColor = System.Drawing.SystemColors.Control;
            this.btnJKJ.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnJKJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJKJ.FlatAppearance.BorderSize = 0;
            this.btnJKJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJKJ.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnJKJ.ForeColor = System.Drawing.Color.Navy;
            this.btnJKJ.Image = global::MainControlTOP.Properties.Resources.接口;
            this.btnJKJ.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnJKJ.Location = new System.Drawing.Point(538, 13);
            this.btnJKJ.Name = "btnJKJ";
            this.btnJKJ.Size = new System.Drawing.Size(62, 48);
            this.btnJKJ.TabIndex = 16;
            this.btnJKJ.TabStop = false;
            this.btnJKJ.Text = "接口参数";
            this.btnJKJ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnJKJ.UseVisualStyleBackColor = false;
            this.btnJKJ.Click += new System.EventHandler(this.btnJKJ_Click);
            // 
            // btnTXJ
            // 
            this.btnTXJ.BackColor = System.Drawing.SystemColors.Control;
            this.btnTXJ.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnTXJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTXJ.FlatAppearance.BorderSize = 0;
            this.btnTXJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTXJ.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTXJ.ForeColor = System.Drawing.Color.Navy;
            this.btnTXJ.Image = global::MainControlTOP.Properties.Resources.CDR;
            this.btnTXJ.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTXJ.Location = new System.Drawing.Point(474, 13);
            this.btnTXJ.Name = "btnTXJ";
            this.btnTXJ.Size = new System.Drawing.Size(62, 48);
            this.btnTXJ.TabIndex = 15;
            this.btnTXJ.TabStop = false;
            this.btnTXJ.Text = "通讯连接";
            this.btnTXJ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTXJ.UseVisualStyleBackColor = false;
            this.btnTXJ.Click += new System.EventHandler(this.btnTXJ_Click);
            // 
            // btnBB
            // 
            this.btnBB.BackColor = System.Drawing.SystemColors.Control;
            this.btnBB.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnBB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBB.FlatAppearance.BorderSize = 0;
            this.btnBB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBB.Image = global::MainControlTOP.Properties.Resources.统计;
            this.btnBB.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBB.Location = new System.Drawing.Point(1108, 13);
            this.btnBB.Name = "btnBB";
            this.btnBB.Size = new System.Drawing.Size(61, 48);
            this.btnBB.TabIndex = 14;
            this.btnBB.TabStop = false;
            this.btnBB.Text = "报表统计";
            this.btnBB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBB.UseVisualStyleBackColor = false;
            this.btnBB.Visible = false;
            this.btnBB.Click += new System.EventHandler(this.btnBB_Click);
            // 
            // btnCX
            // 
            this.btnCX.BackColor = System.Drawing.SystemColors.Control;
            this.btnCX.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnCX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCX.FlatAppearance.BorderSize = 0;
            this.btnCX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCX.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCX.Image = global::MainControlTOP.Properties.Resources.统计;
            this.btnCX.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCX.Location = new System.Drawing.Point(1044, 13);
            this.btnCX.Name = "btnCX";
            this.btnCX.Size = new System.Drawing.Size(61, 48);
            this.btnCX.TabIndex = 13;
            this.btnCX.TabStop = false;
            this.btnCX.Text = "查询记录";
            this.btnCX.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCX.UseVisualStyleBackColor = false;
            this.btnCX.Visible = false;
            this.btnCX.Click += new System.EventHandler(this.btnCX_Click);
            // 
            // btnXT
            // 
            this.btnXT.BackColor = System.Drawing.SystemColors.Control;
            this.btnXT.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnXT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnXT.FlatAppearance.BorderSize = 0;
            this.btnXT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXT.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXT.Image = global::MainControlTOP.Properties.Resources.系统;
            this.btnXT.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnXT.Location = new System.Drawing.Point(923, 13);
            this.btnXT.Name = "btnXT";
            this.btnXT.Size = new System.Drawing.Size(61, 48);
            this.btnXT.TabIndex = 12;
            this.btnXT.TabStop = false;
            this.btnXT.Text = "系统参数";
            this.btnXT.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnXT.UseVisualStyleBackColor = false;
            this.btnXT.Click += new System.EventHandler(this.btnXT_Click);
            // 
            // btnYW
            // 
            this.btnYW.BackColor = System.Drawing.SystemColors.Control;
            this.btnYW.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnYW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnYW.FlatAppearance.BorderSize = 0;
            this.btnYW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnYW.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnYW.ForeColor = System.Drawing.Color.Navy;
            this.btnYW.Image = global::MainControlTOP.Properties.Resources.业务;
            this.btnYW.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnYW.Location = new System.Drawing.Point(737, 13);
            this.btnYW.Name = "btnYW";
            this.btnYW.Size = new System.Drawing.Size(61, 48);
            this.btnYW.TabIndex = 11;
            this.btnYW.TabStop = false;
            this.btnYW.Text = "业务参数";
            this.btnYW.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnYW.UseVisualStyleBackColor = false;
            this.btnYW.Click += new System.EventHandler(this.btnYW_Click);
            // 
            // btnZF
            // 
            this.btnZF.BackColor = System.Drawing.SystemColors.Control;
            this.btnZF.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnZF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZF.FlatAppearance.BorderSize = 0;
            this.btnZF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZF.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnZF.ForeColor = System.Drawing.Color.Navy;
            this.btnZF.Image = global::MainControlTOP.Properties.Resources.资费;
            this.btnZF.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnZF.Location = new System.Drawing.Point(667, 13);
            this.btnZF.Name = "btnZF";
            this.btnZF.Size = new System.Drawing.Size(73, 48);
            this.btnZF.TabIndex = 10;
            this.btnZF.TabStop = false;
            this.btnZF.Text = "运营商设置";
            this.btnZF.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnZF.UseVisualStyleBackColor = false;
            this.btnZF.Click += new System.EventHandler(this.运营商设置ToolStripMenuItem_Click);
            // 
            // btnZZ
            // 
            this.btnZZ.BackColor = System.Drawing.SystemColors.Control;
            this.btnZZ.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnZZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZZ.FlatAppearance.BorderSize = 0;
            this.btnZZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZZ.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnZZ.ForeColor = System.Drawing.Color.Navy;
            this.btnZZ.Image = global::MainControlTOP.Properties.Resources._06_29_;
            this.btnZZ.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnZZ.Location = new System.Drawing.Point(609, 13);
            this.btnZZ.Name = "btnZZ";
            this.btnZZ.Size = new System.Drawing.Size(61, 48);
            this.btnZZ.TabIndex = 9;
            this.btnZZ.TabStop = false;
            this.btnZZ.Text = "组织架构";
            this.btnZZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnZZ.UseVisualStyleBackColor = false;
            this.btnZZ.Click += new System.EventHandler(this.btnZZ_Click);
            // 
            // btnJKW
            // 
            this.btnJKW.BackColor = System.Drawing.SystemColors.Control;
            this.btnJKW.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnJKW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJKW.FlatAppearance.BorderSize = 0;
            this.btnJKW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJKW.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnJKW.ForeColor = System.Drawing.Color.Navy;
            this.btnJKW.Image = global::MainControlTOP.Properties.Resources.接口;
            this.btnJKW.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnJKW.Location = new System.Drawing.Point(403, 13);
            this.btnJKW.Name = "btnJKW";
            this.btnJKW.Size = new System.Drawing.Size(62, 48);
            this.btnJKW.TabIndex = 6;
            this.btnJKW.TabStop = false;
            this.btnJKW.Text = "接口参数";
            this.btnJKW.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnJKW.UseVisualStyleBackColor = false;
            this.btnJKW.Click += new System.EventHandler(this.btnJKW_Click);
            // 
            // btnTXW
            // 
            this.btnTXW.BackColor = System.Drawing.SystemColors.Control;
            this.btnTXW.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnTXW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTXW.FlatAppearance.BorderSize = 0;
            this.btnTXW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTXW.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTXW.ForeColor = System.Drawing.Color.Navy;
            this.btnTXW.Image = global::MainControlTOP.Properties.Resources.CDR;
            this.btnTXW.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTXW.Location = new System.Drawing.Point(339, 13);
            this.btnTXW.Name = "btnTXW";
            this.btnTXW.Size = new System.Drawing.Size(62, 48);
            this.btnTXW.TabIndex = 5;
            this.btnTXW.TabStop = false;
            this.btnTXW.Text = "通讯连接";
            this.btnTXW.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTXW.UseVisualStyleBackColor = false;
            this.btnTXW.Click += new System.EventHandler(this.btnTXW_Click);
            // 
            // btnCDRCL
            // 
            this.btnCDRCL.BackColor = System.Drawing.SystemColors.Control;
            this.btnCDRCL.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnCDRCL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCDRCL.FlatAppearance.BorderSize = 0;
            this.btnCDRCL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCDRCL.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCDRCL.ForeColor = System.Drawing.Color.Navy;
            this.btnCDRCL.Image = global::MainControlTOP.Properties.Resources.处理;
            this.btnCDRCL.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCDRCL.Location = new System.Drawing.Point(265, 13);
            this.btnCDRCL.Name = "btnCDRCL";
            this.btnCDRCL.Size = new System.Drawing.Size(62, 48);
            this.btnCDRCL.TabIndex = 4;
            this.btnCDRCL.TabStop = false;
            this.btnCDRCL.Text = "CDR处理";
            this.btnCDRCL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCDRCL.UseVisualStyleBackColor = false;
            this.btnCDRCL.Click += new System.EventHandler(this.btnCDRCL_Click);
            // 
            // btnFJ
            // 
            this.btnFJ.BackColor = System.Drawing.SystemColors.Control;
            this.btnFJ.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnFJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFJ.FlatAppearance.BorderSize = 0;
            this.btnFJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFJ.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFJ.ForeColor = System.Drawing.Color.Navy;
            this.btnFJ.Image = global::MainControlTOP.Properties.Resources.分机;
            this.btnFJ.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFJ.Location = new System.Drawing.Point(201, 13);
            this.btnFJ.Name = "btnFJ";
            this.btnFJ.Size = new System.Drawing.Size(62, 48);
            this.btnFJ.TabIndex = 3;
            this.btnFJ.TabStop = false;
            this.btnFJ.Text = "分机信息";
            this.btnFJ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFJ.UseVisualStyleBackColor = false;
            this.btnFJ.Click += new System.EventHandler(this.btnFJ_Click);
            // 
            // btnZJ
            // 
            this.btnZJ.BackColor = System.Drawing.SystemColors.Control;
            this.btnZJ.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnZJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZJ.FlatAppearance.BorderSize = 0;
            this.btnZJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZJ.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnZJ.ForeColor = System.Drawing.Color.Navy;
            this.btnZJ.Image = global::MainControlTOP.Properties.Resources.中继;
            this.btnZJ.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnZJ.Location = new System.Drawing.Point(135, 13);
            this.btnZJ.Name = "btnZJ";
            this.btnZJ.Size = new System.Drawing.Size(62, 48);
            this.btnZJ.TabIndex = 2;
            this.btnZJ.TabStop = false;
            this.btnZJ.Text = "中继信息";
            this.btnZJ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnZJ.UseVisualStyleBackColor = false;
            this.btnZJ.Click += new System.EventHandler(this.btnZJ_Click);
            // 
            // btnPMSI
            // 
            this.btnPMSI.BackColor = System.Drawing.SystemColors.Control;
            this.btnPMSI.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnPMSI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPMSI.FlatAppearance.BorderSize = 0;
            this.btnPMSI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPMSI.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPMSI.ForeColor = System.Drawing.Color.Navy;
            this.btnPMSI.Image = global::MainControlTOP.Properties.Resources.CDR;
            this.btnPMSI.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPMSI.Location = new System.Drawing.Point(69, 13);
            this.btnPMSI.Name = "btnPMSI";
            this.btnPMSI.Size = new System.Drawing.Size(62, 48);
            this.btnPMSI.TabIndex = 1;
            this.btnPMSI.TabStop = false;
            this.btnPMSI.Text = "PMSI连接";
            this.btnPMSI.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPMSI.UseVisualStyleBackColor = false;
            this.btnPMSI.Click += new System.EventHandler(this.btnPMSI_Click);
            // 
            // btncdr
            // 
            this.btncdr.BackColor = System.Drawing.SystemColors.Control;
            this.btncdr.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btncdr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btncdr.FlatAppearance.BorderSize = 0;
            this.btncdr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncdr.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btncdr.ForeColor = System.Drawing.Color.Navy;
            this.btncdr.Image = global::MainControlTOP.Properties.Resources.CDR;
            this.btncdr.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btncdr.Location = new System.Drawing.Point(5, 13);
            this.btncdr.Name = "btncdr";
            this.btncdr.Size = new System.Drawing.Size(60, 48);
            this.btncdr.TabIndex = 0;
            this.btncdr.TabStop = false;
            this.btncdr.Text = "CDR连接";
            this.btncdr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btncdr.UseVisualStyleBackColor = false;
            this.btncdr.Click += new System.EventHandler(this.btncdr_Click);
            // 
            // btnFSR
            // 
            this.btnFSR.BackColor = System.Drawing.SystemColors.Control;
            this.btnFSR.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnFSR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFSR.FlatAppearance.BorderSize = 0;
            this.btnFSR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFSR.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFSR.ForeColor = System.Drawing.Color.Navy;
            this.btnFSR.Image = global::MainControlTOP.Properties.Resources.防骚扰;
            this.btnFSR.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFSR.Location = new System.Drawing.Point(859, 13);
            this.btnFSR.Name = "btnFSR";
            this.btnFSR.Size = new System.Drawing.Size(61, 48);
            this.btnFSR.TabIndex = 35;
            this.btnFSR.TabStop = false;
            this.btnFSR.Text = "防骚扰";
            this.btnFSR.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFSR.UseVisualStyleBackColor = false;
            this.btnFSR.Click += new System.EventHandler(this.btnFSR_Click);
            // 
            // UserControlJG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(215, 227, 250);
            this.Controls.Add(this.panel2);
            this.Name = "UserControlJG";
            this.Size = new System.Drawing.Size(1120, 90);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCDRCL;
        private System.Windows.Forms.Button btnFJ;
        private System.Windows.Forms.Button btnZJ;
        private System.Windows.Forms.Button btnPMSI;
        private System.Windows.Forms.Button btncdr;
        private System.Windows.Forms.Button btnXT;
        private System.Windows.Forms.Button btnCX;
        private System.Windows.Forms.Button btnBB;
        private System.Windows.Forms.Button btnJKJ;
        private System.Windows.Forms.Button btnJKW;
        private System.Windows.Forms.Button btnTXW;
        private System.Windows.Forms.Button btnZZ;
        private System.Windows.Forms.Button btnZF;
        private System.Windows.Forms.Button btnYW;
        private System.Windows.Forms.Button btnTXJ;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnFZP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnFSR;
    }
}
