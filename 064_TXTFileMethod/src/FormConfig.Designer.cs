namespace TXTFileMethod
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
            txtFolder = new System.Windows.Forms.TextBox();
            pnl.SuspendLayout();
            SuspendLayout();
            // 
            // pnl
            // 
            pnl.Controls.Add(label1);
            pnl.Controls.Add(txtFolder);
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
            label1.Size = new System.Drawing.Size(77, 12);
            label1.TabIndex = 0;
            label1.Text = "话单文件夹";
            // 
            // txtFolder
            // 
            txtFolder.Location = new System.Drawing.Point(103, 20);
            txtFolder.Name = "txtFolder";
            txtFolder.Size = new System.Drawing.Size(220, 21);
            txtFolder.TabIndex = 1;
            // 
            // FormConfig
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(418, 340);
            Controls.Add(pnl);
            Name = "FormConfig";
            Text = "文本文档";
            pnl.ResumeLayout(false);
            pnl.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Panel pnl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFolder;
    }
}
