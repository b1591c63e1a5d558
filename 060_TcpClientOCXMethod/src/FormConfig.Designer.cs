namespace TcpClientOCXMethod
{
    partial class FormConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
            this.pnl = new System.Windows.Forms.Panel();
            this.txtEndString = new SpecialText.SpecialText();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMessageLength = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTCPConnectString = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTCPPwd = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTCPUser = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTCPPort = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTCPIP = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.Controls.Add(this.txtEndString);
            this.pnl.Controls.Add(this.label2);
            this.pnl.Controls.Add(this.txtMessageLength);
            this.pnl.Controls.Add(this.label4);
            this.pnl.Controls.Add(this.label5);
            this.pnl.Controls.Add(this.label3);
            this.pnl.Controls.Add(this.txtTCPConnectString);
            this.pnl.Controls.Add(this.label1);
            this.pnl.Controls.Add(this.txtTCPPwd);
            this.pnl.Controls.Add(this.label10);
            this.pnl.Controls.Add(this.txtTCPUser);
            this.pnl.Controls.Add(this.label9);
            this.pnl.Controls.Add(this.txtTCPPort);
            this.pnl.Controls.Add(this.label8);
            this.pnl.Controls.Add(this.txtTCPIP);
            this.pnl.Controls.Add(this.label7);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl.Location = new System.Drawing.Point(0, 0);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(430, 266);
            this.pnl.TabIndex = 109;
            this.pnl.Visible = false;
            // 
            // txtEndString
            // 
            this.txtEndString.Location = new System.Drawing.Point(96, 226);
            this.txtEndString.Name = "txtEndString";
            this.txtEndString.Size = new System.Drawing.Size(319, 26);
            this.txtEndString.TabIndex = 126;
            this.txtEndString.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 231);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 125;
            this.label2.Text = "结束字符";
            this.label2.Visible = false;
            // 
            // txtMessageLength
            // 
            this.txtMessageLength.Location = new System.Drawing.Point(99, 202);
            this.txtMessageLength.Name = "txtMessageLength";
            this.txtMessageLength.Size = new System.Drawing.Size(114, 21);
            this.txtMessageLength.TabIndex = 124;
            this.txtMessageLength.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(41, 205);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 123;
            this.label4.Text = "消息长度";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
            this.label5.Location = new System.Drawing.Point(55, 144);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 122;
            this.label5.Text = " ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(69, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(311, 12);
            this.label3.TabIndex = 121;
            this.label3.Text = "说明：连接字符串中[user]代表用户名，[pwd]代表密码。";
            // 
            // txtTCPConnectString
            // 
            this.txtTCPConnectString.Location = new System.Drawing.Point(114, 112);
            this.txtTCPConnectString.Name = "txtTCPConnectString";
            this.txtTCPConnectString.Size = new System.Drawing.Size(130, 21);
            this.txtTCPConnectString.TabIndex = 120;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 115);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 119;
            this.label1.Text = "连接字符串";
            // 
            // txtTCPPwd
            // 
            this.txtTCPPwd.Location = new System.Drawing.Point(114, 85);
            this.txtTCPPwd.Name = "txtTCPPwd";
            this.txtTCPPwd.PasswordChar = '*';
            this.txtTCPPwd.Size = new System.Drawing.Size(130, 21);
            this.txtTCPPwd.TabIndex = 118;
            this.txtTCPPwd.Text = "admin";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(74, 88);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 117;
            this.label10.Text = "密码";
            // 
            // txtTCPUser
            // 
            this.txtTCPUser.Location = new System.Drawing.Point(114, 59);
            this.txtTCPUser.Name = "txtTCPUser";
            this.txtTCPUser.Size = new System.Drawing.Size(130, 21);
            this.txtTCPUser.TabIndex = 116;
            this.txtTCPUser.Text = "admin";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(62, 62);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 115;
            this.label9.Text = "用户名";
            // 
            // txtTCPPort
            // 
            this.txtTCPPort.Location = new System.Drawing.Point(114, 33);
            this.txtTCPPort.Name = "txtTCPPort";
            this.txtTCPPort.Size = new System.Drawing.Size(130, 21);
            this.txtTCPPort.TabIndex = 114;
            this.txtTCPPort.Text = "5003";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(62, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 113;
            this.label8.Text = "端口号";
            // 
            // txtTCPIP
            // 
            this.txtTCPIP.Location = new System.Drawing.Point(114, 7);
            this.txtTCPIP.Name = "txtTCPIP";
            this.txtTCPIP.Size = new System.Drawing.Size(130, 21);
            this.txtTCPIP.TabIndex = 112;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(74, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 19);
            this.label7.TabIndex = 111;
            this.label7.Text = "地址";
            this.label7.UseCompatibleTextRendering = true;
            // 
            // FormConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 266);
            this.Controls.Add(this.pnl);
            this.Name = "FormConfig";
            this.Text = "通讯参数设置";
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel pnl;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTCPConnectString;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTCPPwd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTCPUser;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtTCPPort;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtTCPIP;
        private System.Windows.Forms.Label label7;
        private SpecialText.SpecialText txtEndString;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMessageLength;
        private System.Windows.Forms.Label label4;
    }
}
