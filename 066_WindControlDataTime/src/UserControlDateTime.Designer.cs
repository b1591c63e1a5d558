namespace WindControlDataTime
{
    partial class UserControlDateTime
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
            this.components = new System.ComponentModel.Container();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.cboTimeType = new System.Windows.Forms.ComboBox();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "yyyy-MM-dd";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(206, 4);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(106, 21);
            this.dtpEndTime.TabIndex = 21;
            this.dtpEndTime.ValueChanged += new System.EventHandler(this.dtpEndTime_ValueChanged);
            this.dtpEndTime.Leave += new System.EventHandler(this.dtpEndTime_Leave);
            // 
            // cboTimeType
            // 
            this.cboTimeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboTimeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeType.FormattingEnabled = true;
            this.cboTimeType.ItemHeight = 15;
            this.cboTimeType.Items.AddRange(new object[] {
            "全部",
            "今天",
            "昨天",
            "本周",
            "上周",
            "本月",
            "上月",
            "自定义"});
            this.cboTimeType.Location = new System.Drawing.Point(3, 4);
            this.cboTimeType.Name = "cboTimeType";
            this.cboTimeType.Size = new System.Drawing.Size(82, 21);
            this.cboTimeType.TabIndex = 12;
            this.cboTimeType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboTimeType_DrawItem);
            this.cboTimeType.SelectedIndexChanged += new System.EventHandler(this.cboTimeType_SelectedIndexChanged);
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "yyyy-MM-dd";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(89, 4);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(106, 21);
            this.dtpStartTime.TabIndex = 19;
            this.dtpStartTime.ValueChanged += new System.EventHandler(this.dtpStartTime_ValueChanged);
            this.dtpStartTime.Leave += new System.EventHandler(this.dtpStartTime_Leave);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 60000;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(193, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "—";
            // 
            // UserControlDateTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtpEndTime);
            this.Controls.Add(this.cboTimeType);
            this.Controls.Add(this.dtpStartTime);
            this.Controls.Add(this.label1);
            this.Name = "UserControlDateTime";
            this.Size = new System.Drawing.Size(315, 27);
            this.Load += new System.EventHandler(this.DateTimeControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.ComboBox cboTimeType;
        private System.Windows.Forms.Label label1;
    }
}
