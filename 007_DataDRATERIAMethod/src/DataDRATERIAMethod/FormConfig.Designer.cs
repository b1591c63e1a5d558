namespace DataPBXMethod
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
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pnl = new System.Windows.Forms.Panel();
            panel1 = new System.Windows.Forms.Panel();
            txtDataBaseName = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            txtPassWord = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            nuPort = new System.Windows.Forms.NumericUpDown();
            txtUserName = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            cbDataBaseType = new System.Windows.Forms.ComboBox();
            txtDataBaseAddress = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            pnl.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nuPort).BeginInit();
            SuspendLayout();
            // 
            // pnl
            // 
            pnl.Controls.Add(panel1);
            pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            pnl.Location = new System.Drawing.Point(0, 0);
            pnl.Name = "pnl";
            pnl.Size = new System.Drawing.Size(418, 340);
            pnl.TabIndex = 111;
            pnl.Visible = false;
            // 
            // panel1
            // 
            panel1.Controls.Add(txtDataBaseName);
            panel1.Controls.Add(label17);
            panel1.Controls.Add(txtPassWord);
            panel1.Controls.Add(label15);
            panel1.Controls.Add(nuPort);
            panel1.Controls.Add(txtUserName);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(cbDataBaseType);
            panel1.Controls.Add(txtDataBaseAddress);
            panel1.Controls.Add(label13);
            panel1.Controls.Add(label14);
            panel1.Location = new System.Drawing.Point(9, 6);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(279, 201);
            panel1.TabIndex = 0;
            panel1.Visible = false;
            // 
            // txtDataBaseName
            // 
            txtDataBaseName.Location = new System.Drawing.Point(114, 56);
            txtDataBaseName.Name = "txtDataBaseName";
            txtDataBaseName.Size = new System.Drawing.Size(114, 21);
            txtDataBaseName.TabIndex = 122;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(43, 60);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(65, 12);
            label17.TabIndex = 128;
            label17.Text = "数据库名称";
            // 
            // txtPassWord
            // 
            txtPassWord.Location = new System.Drawing.Point(114, 110);
            txtPassWord.Name = "txtPassWord";
            txtPassWord.PasswordChar = '*';
            txtPassWord.Size = new System.Drawing.Size(114, 21);
            txtPassWord.TabIndex = 121;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(79, 115);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(29, 12);
            label15.TabIndex = 127;
            label15.Text = "密码";
            // 
            // nuPort
            // 
            nuPort.Location = new System.Drawing.Point(114, 137);
            nuPort.Maximum = new decimal(new int[] { 65536, 0, 0, 0 });
            nuPort.Name = "nuPort";
            nuPort.Size = new System.Drawing.Size(114, 21);
            nuPort.TabIndex = 119;
            // 
            // txtUserName
            // 
            txtUserName.Location = new System.Drawing.Point(114, 83);
            txtUserName.Name = "txtUserName";
            txtUserName.Size = new System.Drawing.Size(114, 21);
            txtUserName.TabIndex = 120;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(67, 141);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(41, 12);
            label5.TabIndex = 125;
            label5.Text = "端口号";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(67, 87);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(41, 12);
            label12.TabIndex = 126;
            label12.Text = "用户名";
            // 
            // cbDataBaseType
            // 
            cbDataBaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbDataBaseType.FormattingEnabled = true;
            cbDataBaseType.Items.AddRange(new object[] { "MySqlData", "SqlServerData" });
            cbDataBaseType.Location = new System.Drawing.Point(114, 3);
            cbDataBaseType.Name = "cbDataBaseType";
            cbDataBaseType.Size = new System.Drawing.Size(114, 20);
            cbDataBaseType.TabIndex = 117;
            // 
            // txtDataBaseAddress
            // 
            txtDataBaseAddress.Location = new System.Drawing.Point(114, 29);
            txtDataBaseAddress.Name = "txtDataBaseAddress";
            txtDataBaseAddress.Size = new System.Drawing.Size(114, 21);
            txtDataBaseAddress.TabIndex = 118;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(43, 7);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(65, 12);
            label13.TabIndex = 123;
            label13.Text = "数据库类型";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(43, 33);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(65, 12);
            label14.TabIndex = 124;
            label14.Text = "数据库地址";
            // 
            // FormConfig
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(418, 340);
            Controls.Add(pnl);
            Name = "FormConfig";
            Text = "Form1";
            pnl.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nuPort).EndInit();
            ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Panel pnl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtDataBaseName;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtPassWord;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown nuPort;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbDataBaseType;
        private System.Windows.Forms.TextBox txtDataBaseAddress;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
    }
}
