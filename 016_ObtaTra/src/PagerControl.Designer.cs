namespace ObtaTra
{
    partial class PagerControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagerControl));
            this.labPageCount = new System.Windows.Forms.Label();
            this.labAllCount = new System.Windows.Forms.Label();
            this.txtPageCount = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRedirect = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnReSelectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.txtSearchC = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            //
            // labPageCount
            //
            this.labPageCount.AutoSize = true;
            this.labPageCount.Location = new System.Drawing.Point(4, 6);
            this.labPageCount.Name = "labPageCount";
            this.labPageCount.Size = new System.Drawing.Size(71, 12);
            this.labPageCount.TabIndex = 1;
            this.labPageCount.Text = "当前 X/Y 页";
            //
            // labAllCount
            //
            this.labAllCount.AutoSize = true;
            this.labAllCount.Location = new System.Drawing.Point(5, 6);
            this.labAllCount.Name = "labAllCount";
            this.labAllCount.Size = new System.Drawing.Size(47, 12);
            this.labAllCount.TabIndex = 3;
            this.labAllCount.Text = "共 Z 条";
            //
            // txtPageCount
            //
            this.txtPageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPageCount.Location = new System.Drawing.Point(257, 2);
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Size = new System.Drawing.Size(38, 21);
            this.txtPageCount.TabIndex = 10;
            //
            // panel1
            //
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnRedirect);
            this.panel1.Controls.Add(this.btnFirst);
            this.panel1.Controls.Add(this.btnUp);
            this.panel1.Controls.Add(this.txtPageCount);
            this.panel1.Controls.Add(this.btnDown);
            this.panel1.Controls.Add(this.btnLast);
            this.panel1.Location = new System.Drawing.Point(491, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(362, 31);
            this.panel1.TabIndex = 12;
            //
            // btnRedirect
            //
            this.btnRedirect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRedirect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRedirect.Image = ((System.Drawing.Image)(resources.GetObject("btnRedirect.Image")));
            this.btnRedirect.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRedirect.Location = new System.Drawing.Point(298, 0);
            this.btnRedirect.Name = "btnRedirect";
            this.btnRedirect.Size = new System.Drawing.Size(61, 25);
            this.btnRedirect.TabIndex = 11;
            this.btnRedirect.Text = "跳转";
            this.btnRedirect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRedirect.UseVisualStyleBackColor = true;
            this.btnRedirect.Click += new System.EventHandler(this.btnRedirect_Click);
            //
            // btnFirst
            //
            this.btnFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFirst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
            this.btnFirst.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFirst.Location = new System.Drawing.Point(4, 0);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(61, 25);
            this.btnFirst.TabIndex = 6;
            this.btnFirst.Text = "首页";
            this.btnFirst.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            //
            // btnUp
            //
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUp.Location = new System.Drawing.Point(67, 0);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(61, 25);
            this.btnUp.TabIndex = 7;
            this.btnUp.Text = "上一页";
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            //
            // btnDown
            //
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDown.Location = new System.Drawing.Point(130, 0);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(61, 25);
            this.btnDown.TabIndex = 8;
            this.btnDown.Text = "下一页";
            this.btnDown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            //
            // btnLast
            //
            this.btnLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
            this.btnLast.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLast.Location = new System.Drawing.Point(193, 0);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(61, 25);
            this.btnLast.TabIndex = 9;
            this.btnLast.Text = "尾页";
            this.btnLast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            //
            // panel2
            //
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.labPageCount);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(78, 33);
            this.panel2.TabIndex = 13;
            //
            // panel3
            //
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.labAllCount);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(78, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(55, 33);
            this.panel3.TabIndex = 14;
            //
            // panel4
            //
            this.panel4.AutoSize = true;
            this.panel4.Controls.Add(this.btnReSelectAll);
            this.panel4.Controls.Add(this.btnSelectAll);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(133, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(132, 33);
            this.panel4.TabIndex = 15;
            //
            // btnReSelectAll
            //
            this.btnReSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnReSelectAll.Image")));
            this.btnReSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReSelectAll.Location = new System.Drawing.Point(68, 0);
            this.btnReSelectAll.Name = "btnReSelectAll";
            this.btnReSelectAll.Size = new System.Drawing.Size(61, 25);
            this.btnReSelectAll.TabIndex = 8;
            this.btnReSelectAll.Text = "反选";
            this.btnReSelectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReSelectAll.UseVisualStyleBackColor = true;
            this.btnReSelectAll.Click += new System.EventHandler(this.btnReSelectAll_Click);
            //
            // btnSelectAll
            //
            this.btnSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
            this.btnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectAll.Location = new System.Drawing.Point(5, 0);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(61, 25);
            this.btnSelectAll.TabIndex = 7;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            //
            // txtSearchC
            //
            this.txtSearchC.Location = new System.Drawing.Point(189, 2);
            this.txtSearchC.Name = "txtSearchC";
            this.txtSearchC.Size = new System.Drawing.Size(124, 21);
            this.txtSearchC.TabIndex = 16;
            this.txtSearchC.Visible = false;
            //
            // btnSearch
            //
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch.Location = new System.Drawing.Point(316, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(55, 25);
            this.btnSearch.TabIndex = 23;
            this.btnSearch.Text = "查询";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Visible = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            //
            // PagerControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtSearchC);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "PagerControl";
            this.Size = new System.Drawing.Size(855, 33);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.TextBox txtPageCount;
        public System.Windows.Forms.Label labAllCount;
        public System.Windows.Forms.Label labPageCount;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnRedirect;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnReSelectAll;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox txtSearchC;
        private System.Windows.Forms.Button btnSearch;
    }
}
