namespace MainControlTOP
{
    partial class UserControlJF
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBB = new System.Windows.Forms.Button();
            this.btnCX = new System.Windows.Forms.Button();
            this.btnXTCS = new System.Windows.Forms.Button();
            this.btnTFJKZ = new System.Windows.Forms.Button();
            this.btnWXJC = new System.Windows.Forms.Button();
            this.btnADJC = new System.Windows.Forms.Button();
            this.btnYWYJ = new System.Windows.Forms.Button();
            this.btnHFZD = new System.Windows.Forms.Button();
            this.btnZF = new System.Windows.Forms.Button();
            this.btnZZ = new System.Windows.Forms.Button();
            this.btnCDRCL = new System.Windows.Forms.Button();
            this.btnFJ = new System.Windows.Forms.Button();
            this.btnZJ = new System.Windows.Forms.Button();
            this.btncdr = new System.Windows.Forms.Button();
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
            this.panel2.Size = new System.Drawing.Size(1048, 90);
            this.panel2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::MainControlTOP.Properties.Resources.mainJF;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnBB);
            this.panel1.Controls.Add(this.btnCX);
            this.panel1.Controls.Add(this.btnXTCS);
            this.panel1.Controls.Add(this.btnTFJKZ);
            this.panel1.Controls.Add(this.btnWXJC);
            this.panel1.Controls.Add(this.btnADJC);
            this.panel1.Controls.Add(this.btnYWYJ);
            this.panel1.Controls.Add(this.btnHFZD);
            this.panel1.Controls.Add(this.btnZF);
            this.panel1.Controls.Add(this.btnZZ);
            this.panel1.Controls.Add(this.btnCDRCL);
            this.panel1.Controls.Add(this.btnFJ);
            this.panel1.Controls.Add(this.btnZJ);
            this.panel1.Controls.Add(this.btncdr);
            this.panel1.Location = new System.Drawing.Point(2, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1048, 87);
            this.panel1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.label2.Location = new System.Drawing.Point(463, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "系统设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.label1.Location = new System.Drawing.Point(82, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 17);
            this.label1.TabIndex = 29;
            this.label1.Text = "语音交换机设置";
            // 
            // btnBB
            // 
            this.btnBB.BackColor = System.Drawing.SystemColors.Control;
            this.btnBB.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnBB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBB.FlatAppearance.BorderSize = 0;
            this.btnBB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBB.ForeColor = System.Drawing.Color.Navy;
            this.btnBB.Image = global::MainControlTOP.Properties.Resources.统计;
            this.btnBB.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBB.Location = new System.Drawing.Point(974, 13);
            this.btnBB.Name = "btnBB";
            this.btnBB.Size = new System.Drawing.Size(61, 48);
            this.btnBB.TabIndex = 26;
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
            this.btnCX.ForeColor = System.Drawing.Color.Navy;
            this.btnCX.Image = global::MainControlTOP.Properties.Resources.统计;
            this.btnCX.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCX.Location = new System.Drawing.Point(910, 13);
            this.btnCX.Name = "btnCX";
            this.btnCX.Size = new System.Drawing.Size(61, 48);
            this.btnCX.TabIndex = 25;
            this.btnCX.TabStop = false;
            this.btnCX.Text = "查询记录";
            this.btnCX.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCX.UseVisualStyleBackColor = false;
            this.btnCX.Visible = false;
            this.btnCX.Click += new System.EventHandler(this.btnCX_Click);
            // 
            // btnXTCS
            // 
            this.btnXTCS.BackColor = System.Drawing.SystemColors.Control;
            this.btnXTCS.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnXTCS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnXTCS.FlatAppearance.BorderSize = 0;
            this.btnXTCS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXTCS.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXTCS.ForeColor = System.Drawing.Color.Navy;
            this.btnXTCS.Image = global::MainControlTOP.Properties.Resources.系统;
            this.btnXTCS.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnXTCS.Location = new System.Drawing.Point(650, 13);
            this.btnXTCS.Name = "btnXTCS";
            this.btnXTCS.Size = new System.Drawing.Size(61, 48);
            this.btnXTCS.TabIndex = 24;
            this.btnXTCS.TabStop = false;
            this.btnXTCS.Text = "系统参数";
            this.btnXTCS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnXTCS.UseVisualStyleBackColor = false;
            this.btnXTCS.Click += new System.EventHandler(this.btnXTCS_Click);
            // 
            // btnTFJKZ
            // 
            this.btnTFJKZ.BackColor = System.Drawing.SystemColors.Control;
            this.btnTFJKZ.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnTFJKZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTFJKZ.FlatAppearance.BorderSize = 0;
            this.btnTFJKZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTFJKZ.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTFJKZ.ForeColor = System.Drawing.Color.Navy;
            this.btnTFJKZ.Image = global::MainControlTOP.Properties.Resources.停复机;
            this.btnTFJKZ.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTFJKZ.Location = new System.Drawing.Point(576, 13);
            this.btnTFJKZ.Name = "btnTFJKZ";
            this.btnTFJKZ.Size = new System.Drawing.Size(73, 48);
            this.btnTFJKZ.TabIndex = 22;
            this.btnTFJKZ.TabStop = false;
            this.btnTFJKZ.Text = "停复机控制";
            this.btnTFJKZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTFJKZ.UseVisualStyleBackColor = false;
            this.btnTFJKZ.Click += new System.EventHandler(this.btnTFJKZ_Click);
            // 
            // btnWXJC
            // 
            this.btnWXJC.BackColor = System.Drawing.SystemColors.Control;
            this.btnWXJC.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnWXJC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWXJC.FlatAppearance.BorderSize = 0;
            this.btnWXJC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWXJC.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWXJC.ForeColor = System.Drawing.Color.Navy;
            this.btnWXJC.Image = global::MainControlTOP.Properties.Resources.YES;
            this.btnWXJC.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnWXJC.Location = new System.Drawing.Point(828, 13);
            this.btnWXJC.Name = "btnWXJC";
            this.btnWXJC.Size = new System.Drawing.Size(61, 48);
            this.btnWXJC.TabIndex = 20;
            this.btnWXJC.TabStop = false;
            this.btnWXJC.Text = "微信集成";
            this.btnWXJC.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnWXJC.UseVisualStyleBackColor = false;
            this.btnWXJC.Visible = false;
            this.btnWXJC.Click += new System.EventHandler(this.btnWXJC_Click);
            // 
            // btnADJC
            // 
            this.btnADJC.BackColor = System.Drawing.SystemColors.Control;
            this.btnADJC.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnADJC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnADJC.FlatAppearance.BorderSize = 0;
            this.btnADJC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnADJC.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnADJC.ForeColor = System.Drawing.Color.Navy;
            this.btnADJC.Image = global::MainControlTOP.Properties.Resources.AD;
            this.btnADJC.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnADJC.Location = new System.Drawing.Point(525, 13);
            this.btnADJC.Name = "btnADJC";
            this.btnADJC.Size = new System.Drawing.Size(50, 48);
            this.btnADJC.TabIndex = 19;
            this.btnADJC.TabStop = false;
            this.btnADJC.Text = "AD集成";
            this.btnADJC.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnADJC.UseVisualStyleBackColor = false;
            this.btnADJC.Click += new System.EventHandler(this.btnADJC_Click);
            // 
            // btnYWYJ
            // 
            this.btnYWYJ.BackColor = System.Drawing.SystemColors.Control;
            this.btnYWYJ.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnYWYJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnYWYJ.FlatAppearance.BorderSize = 0;
            this.btnYWYJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnYWYJ.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnYWYJ.ForeColor = System.Drawing.Color.Navy;
            this.btnYWYJ.Image = global::MainControlTOP.Properties.Resources.预警;
            this.btnYWYJ.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnYWYJ.Location = new System.Drawing.Point(461, 13);
            this.btnYWYJ.Name = "btnYWYJ";
            this.btnYWYJ.Size = new System.Drawing.Size(61, 48);
            this.btnYWYJ.TabIndex = 18;
            this.btnYWYJ.TabStop = false;
            this.btnYWYJ.Text = "业务预警";
            this.btnYWYJ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnYWYJ.UseVisualStyleBackColor = false;
            this.btnYWYJ.Click += new System.EventHandler(this.btnYWYJ_Click);
            // 
            // btnHFZD
            // 
            this.btnHFZD.BackColor = System.Drawing.SystemColors.Control;
            this.btnHFZD.BackgroundImage = global::MainControlTOP.Properties.Resources.buttonmain;
            this.btnHFZD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHFZD.FlatAppearance.BorderSize = 0;
            this.btnHFZD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHFZD.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHFZD.ForeColor = System.Drawing.Color.Navy;
            this.btnHFZD.Image = global::MainControlTOP.Properties.Resources.话费;
            this.btnHFZD.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnHFZD.Location = new System.Drawing.Point(399, 13);
            this.btnHFZD.Name = "btnHFZD";
            this.btnHFZD.Size = new System.Drawing.Size(61, 48);
            this.btnHFZD.TabIndex = 17;
            this.btnHFZD.TabStop = false;
            this.btnHFZD.Text = "话费账单";
            this.btnHFZD.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHFZD.UseVisualStyleBackColor = false;
            this.btnHFZD.Click += new System.EventHandler(this.btnHFZD_Click);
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
            this.btnZF.Location = new System.Drawing.Point(327, 13);
            this.btnZF.Name = "btnZF";
            this.btnZF.Size = new System.Drawing.Size(73, 48);
            this.btnZF.TabIndex = 16;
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
            this.btnZZ.Location = new System.Drawing.Point(269, 13);
            this.btnZZ.Name = "btnZZ";
            this.btnZZ.Size = new System.Drawing.Size(61, 48);
            this.btnZZ.TabIndex = 15;
            this.btnZZ.TabStop = false;
            this.btnZZ.Text = "组织架构";
            this.btnZZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnZZ.UseVisualStyleBackColor = false;
            this.btnZZ.Click += new System.EventHandler(this.btnZZ_Click);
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
            this.btnCDRCL.Location = new System.Drawing.Point(198, 13);
            this.btnCDRCL.Name = "btnCDRCL";
            this.btnCDRCL.Size = new System.Drawing.Size(62, 48);
            this.btnCDRCL.TabIndex = 14;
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
            this.btnFJ.Location = new System.Drawing.Point(134, 13);
            this.btnFJ.Name = "btnFJ";
            this.btnFJ.Size = new System.Drawing.Size(62, 48);
            this.btnFJ.TabIndex = 13;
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
            this.btnZJ.Location = new System.Drawing.Point(69, 13);
            this.btnZJ.Name = "btnZJ";
            this.btnZJ.Size = new System.Drawing.Size(62, 48);
            this.btnZJ.TabIndex = 12;
            this.btnZJ.TabStop = false;
            this.btnZJ.Text = "中继信息";
            this.btnZJ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnZJ.UseVisualStyleBackColor = false;
            this.btnZJ.Click += new System.EventHandler(this.btnZJ_Click);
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
            this.btncdr.TabIndex = 10;
            this.btncdr.TabStop = false;
            this.btncdr.Text = "CDR连接";
            this.btncdr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btncdr.UseVisualStyleBackColor = false;
            this.btncdr.Click += new System.EventHandler(this.btncdr_Click);
            // 
            // UserControlJF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "UserControlJF";
            this.Size = new System.Drawing.Size(1048, 90);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCDRCL;
        private System.Windows.Forms.Button btnFJ;
        private System.Windows.Forms.Button btnZJ;
        private System.Windows.Forms.Button btncdr;
        private System.Windows.Forms.Button btnZF;
        private System.Windows.Forms.Button btnZZ;
        private System.Windows.Forms.Button btnHFZD;
        private System.Windows.Forms.Button btnYWYJ;
        private System.Windows.Forms.Button btnADJC;
        private System.Windows.Forms.Button btnWXJC;
        private System.Windows.Forms.Button btnTFJKZ;
        private System.Windows.Forms.Button btnXTCS;
        private System.Windows.Forms.Button btnBB;
        private System.Windows.Forms.Button btnCX;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
