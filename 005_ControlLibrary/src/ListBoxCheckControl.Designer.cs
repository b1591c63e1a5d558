namespace ControlLibrary
{
    partial class ListBoxCheckControl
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.btnRemoveOne = new System.Windows.Forms.Button();
            this.btnJoinAll = new System.Windows.Forms.Button();
            this.btnJoinOne = new System.Windows.Forms.Button();
            this.lblCheck = new System.Windows.Forms.Label();
            this.lstLeft = new System.Windows.Forms.ListBox();
            this.lstRight = new System.Windows.Forms.ListBox();
            this.lblChecked = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(159, 148);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(51, 23);
            this.btnRemoveAll.TabIndex = 105;
            this.btnRemoveAll.Text = "<<-";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnRemoveOne
            // 
            this.btnRemoveOne.Location = new System.Drawing.Point(159, 115);
            this.btnRemoveOne.Name = "btnRemoveOne";
            this.btnRemoveOne.Size = new System.Drawing.Size(51, 23);
            this.btnRemoveOne.TabIndex = 106;
            this.btnRemoveOne.Text = "<-";
            this.btnRemoveOne.UseVisualStyleBackColor = true;
            this.btnRemoveOne.Click += new System.EventHandler(this.btnRemoveOne_Click);
            // 
            // btnJoinAll
            // 
            this.btnJoinAll.Location = new System.Drawing.Point(159, 82);
            this.btnJoinAll.Name = "btnJoinAll";
            this.btnJoinAll.Size = new System.Drawing.Size(51, 23);
            this.btnJoinAll.TabIndex = 103;
            this.btnJoinAll.Text = "->>";
            this.btnJoinAll.UseVisualStyleBackColor = true;
            this.btnJoinAll.Click += new System.EventHandler(this.btnJoinAll_Click);
            // 
            // btnJoinOne
            // 
            this.btnJoinOne.Location = new System.Drawing.Point(159, 49);
            this.btnJoinOne.Name = "btnJoinOne";
            this.btnJoinOne.Size = new System.Drawing.Size(51, 23);
            this.btnJoinOne.TabIndex = 104;
            this.btnJoinOne.Text = "->";
            this.btnJoinOne.UseVisualStyleBackColor = true;
            this.btnJoinOne.Click += new System.EventHandler(this.btnJoinOne_Click);
            // 
            // lblCheck
            // 
            this.lblCheck.AutoSize = true;
            this.lblCheck.Location = new System.Drawing.Point(41, 7);
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Size = new System.Drawing.Size(29, 12);
            this.lblCheck.TabIndex = 101;
            this.lblCheck.Text = "待选";
            this.lblCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstLeft
            // 
            this.lstLeft.FormattingEnabled = true;
            this.lstLeft.ItemHeight = 12;
            this.lstLeft.Location = new System.Drawing.Point(17, 24);
            this.lstLeft.Name = "lstLeft";
            this.lstLeft.Size = new System.Drawing.Size(129, 172);
            this.lstLeft.TabIndex = 99;
            // 
            // lstRight
            // 
            this.lstRight.FormattingEnabled = true;
            this.lstRight.ItemHeight = 12;
            this.lstRight.Location = new System.Drawing.Point(221, 24);
            this.lstRight.Name = "lstRight";
            this.lstRight.Size = new System.Drawing.Size(134, 172);
            this.lstRight.TabIndex = 100;
            // 
            // lblChecked
            // 
            this.lblChecked.AutoSize = true;
            this.lblChecked.Location = new System.Drawing.Point(250, 7);
            this.lblChecked.Name = "lblChecked";
            this.lblChecked.Size = new System.Drawing.Size(29, 12);
            this.lblChecked.TabIndex = 102;
            this.lblChecked.Text = "已选";
            this.lblChecked.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ListBoxCheckControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.btnRemoveOne);
            this.Controls.Add(this.btnJoinOne);
            this.Controls.Add(this.btnJoinAll);
            this.Controls.Add(this.lblChecked);
            this.Controls.Add(this.lstRight);
            this.Controls.Add(this.lblCheck);
            this.Controls.Add(this.lstLeft);
            this.Name = "ListBoxCheckControl";
            this.Size = new System.Drawing.Size(373, 220);
            this.Load += new System.EventHandler(this.ListBoxCheckControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.Button btnRemoveOne;
        private System.Windows.Forms.Button btnJoinAll;
        private System.Windows.Forms.Button btnJoinOne;
        private System.Windows.Forms.Label lblCheck;
        public System.Windows.Forms.ListBox lstLeft;
        public System.Windows.Forms.ListBox lstRight;
        private System.Windows.Forms.Label lblChecked;
    }
}
