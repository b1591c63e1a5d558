namespace HttpListenerServerMethod
{
    partial class FormConfig
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            pnl = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            txtUrl = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            txtHost = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            txtUserName = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            txtPassWord = new System.Windows.Forms.TextBox();
            chkUC = new System.Windows.Forms.CheckBox();
            pnl.SuspendLayout();
            SuspendLayout();
            // 
            // pnl
            // 
            pnl.Controls.Add(label1);
            pnl.Controls.Add(txtUrl);
            pnl.Controls.Add(label2);
            pnl.Controls.Add(txtHost);
            pnl.Controls.Add(label3);
            pnl.Controls.Add(txtUserName);
            pnl.Controls.Add(label4);
            pnl.Controls.Add(txtPassWord);
            pnl.Controls.Add(chkUC);
            pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            pnl.Location = new System.Drawing.Point(0, 0);
            pnl.Name = "pnl";
            pnl.Size = new System.Drawing.Size(418, 340);
            pnl.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(20, 24);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "回调地址";
            // 
            // txtUrl
            // 
            txtUrl.Location = new System.Drawing.Point(103, 20);
            txtUrl.Name = "txtUrl";
            txtUrl.Size = new System.Drawing.Size(220, 21);
            txtUrl.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(20, 54);
            label2.Name = "label2";
            label2.TabIndex = 2;
            label2.Text = "UC主机";
            // 
            // txtHost
            // 
            txtHost.Location = new System.Drawing.Point(103, 50);
            txtHost.Name = "txtHost";
            txtHost.Size = new System.Drawing.Size(220, 21);
            txtHost.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(20, 84);
            label3.Name = "label3";
            label3.TabIndex = 4;
            label3.Text = "用户名";
            // 
            // txtUserName
            // 
            txtUserName.Location = new System.Drawing.Point(103, 80);
            txtUserName.Name = "txtUserName";
            txtUserName.Size = new System.Drawing.Size(220, 21);
            txtUserName.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(20, 114);
            label4.Name = "label4";
            label4.TabIndex = 6;
            label4.Text = "密码";
            // 
            // txtPassWord
            // 
            txtPassWord.Location = new System.Drawing.Point(103, 110);
            txtPassWord.Name = "txtPassWord";
            txtPassWord.PasswordChar = '*';
            txtPassWord.Size = new System.Drawing.Size(220, 21);
            txtPassWord.TabIndex = 7;
            // 
            // chkUC
            // 
            chkUC.AutoSize = true;
            chkUC.Location = new System.Drawing.Point(103, 140);
            chkUC.Name = "chkUC";
            chkUC.TabIndex = 8;
            chkUC.Text = "UC";
            chkUC.UseVisualStyleBackColor = true;
            // 
            // FormConfig
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(418, 340);
            Controls.Add(pnl);
            Name = "FormConfig";
            Text = "Http Listener";
            pnl.ResumeLayout(false);
            pnl.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Panel pnl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPassWord;
        private System.Windows.Forms.CheckBox chkUC;
    }
}
