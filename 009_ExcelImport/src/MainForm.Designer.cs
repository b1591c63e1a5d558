namespace ExcelImport
{
    partial class MainForm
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
            pnlTop = new System.Windows.Forms.Panel();
            btnOpen = new System.Windows.Forms.Button();
            btnImport = new System.Windows.Forms.Button();
            btnExport = new System.Windows.Forms.Button();
            lblInfo = new System.Windows.Forms.Label();
            dgvData = new System.Windows.Forms.DataGridView();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvData).BeginInit();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(btnOpen);
            pnlTop.Controls.Add(btnImport);
            pnlTop.Controls.Add(btnExport);
            pnlTop.Controls.Add(lblInfo);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(800, 40);
            pnlTop.TabIndex = 0;
            // 
            // btnOpen
            // 
            btnOpen.Location = new System.Drawing.Point(10, 8);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new System.Drawing.Size(100, 25);
            btnOpen.TabIndex = 0;
            btnOpen.Text = "选择Excel文件";
            btnOpen.UseVisualStyleBackColor = true;
            btnOpen.Click += btnOpen_Click;
            // 
            // btnImport
            // 
            btnImport.Location = new System.Drawing.Point(120, 8);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(100, 25);
            btnImport.TabIndex = 1;
            btnImport.Text = "导入";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += btnImport_Click;
            // 
            // btnExport
            // 
            btnExport.Location = new System.Drawing.Point(230, 8);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(100, 25);
            btnExport.TabIndex = 2;
            btnExport.Text = "导出不合格数据";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            // 
            // lblInfo
            // 
            lblInfo.AutoSize = true;
            lblInfo.Location = new System.Drawing.Point(345, 14);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(0, 12);
            lblInfo.TabIndex = 3;
            // 
            // dgvData
            // 
            dgvData.AllowUserToAddRows = false;
            dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvData.Location = new System.Drawing.Point(0, 40);
            dgvData.Name = "dgvData";
            dgvData.ReadOnly = true;
            dgvData.Size = new System.Drawing.Size(800, 410);
            dgvData.TabIndex = 1;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(dgvData);
            Controls.Add(pnlTop);
            Name = "MainForm";
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvData).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.DataGridView dgvData;
    }
}
