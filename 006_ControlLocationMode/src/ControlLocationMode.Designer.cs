namespace ControlLocationMode
{
    partial class ControlLocationMode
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
            this.pnlOppositeTag = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtOTEndTag = new System.Windows.Forms.TextBox();
            this.txtOTTag = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.nudOTEndCount = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.nudOTCount = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.pnlOppositeLocation = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.txtOLTag = new System.Windows.Forms.TextBox();
            this.nudOLLoction = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudOLLength = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nudOLCount = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlAbsolute = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.nudABLocation = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.nudABLength = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cboLocationType = new System.Windows.Forms.ComboBox();
            this.pnlOppositeTag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOTEndCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOTCount)).BeginInit();
            this.pnlOppositeLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOLLoction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOLLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOLCount)).BeginInit();
            this.pnlAbsolute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudABLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudABLength)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOppositeTag
            // 
            this.pnlOppositeTag.Controls.Add(this.label8);
            this.pnlOppositeTag.Controls.Add(this.label13);
            this.pnlOppositeTag.Controls.Add(this.txtOTEndTag);
            this.pnlOppositeTag.Controls.Add(this.txtOTTag);
            this.pnlOppositeTag.Controls.Add(this.label7);
            this.pnlOppositeTag.Controls.Add(this.nudOTEndCount);
            this.pnlOppositeTag.Controls.Add(this.label9);
            this.pnlOppositeTag.Controls.Add(this.nudOTCount);
            this.pnlOppositeTag.Controls.Add(this.label10);
            this.pnlOppositeTag.Location = new System.Drawing.Point(82, 0);
            this.pnlOppositeTag.Name = "pnlOppositeTag";
            this.pnlOppositeTag.Size = new System.Drawing.Size(399, 21);
            this.pnlOppositeTag.TabIndex = 12;
            this.pnlOppositeTag.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(264, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "个";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(140, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 12);
            this.label13.TabIndex = 11;
            this.label13.Text = "符号截取至第";
            // 
            // txtOTEndTag
            // 
            this.txtOTEndTag.Location = new System.Drawing.Point(282, 0);
            this.txtOTEndTag.Name = "txtOTEndTag";
            this.txtOTEndTag.Size = new System.Drawing.Size(37, 21);
            this.txtOTEndTag.TabIndex = 10;
            this.txtOTEndTag.TextChanged += new System.EventHandler(this.allTextChanged);
            // 
            // txtOTTag
            // 
            this.txtOTTag.Location = new System.Drawing.Point(101, 0);
            this.txtOTTag.Name = "txtOTTag";
            this.txtOTTag.Size = new System.Drawing.Size(37, 21);
            this.txtOTTag.TabIndex = 9;
            this.txtOTTag.TextChanged += new System.EventHandler(this.allTextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(321, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 7;
            this.label7.Text = "符号之间字符";
            // 
            // nudOTEndCount
            // 
            this.nudOTEndCount.Location = new System.Drawing.Point(219, 0);
            this.nudOTEndCount.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudOTEndCount.Name = "nudOTEndCount";
            this.nudOTEndCount.Size = new System.Drawing.Size(44, 21);
            this.nudOTEndCount.TabIndex = 6;
            this.nudOTEndCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudOTEndCount.ValueChanged += new System.EventHandler(this.allValueChanged);
            this.nudOTEndCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numLocation_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(81, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 3;
            this.label9.Text = "个";
            // 
            // nudOTCount
            // 
            this.nudOTCount.Location = new System.Drawing.Point(35, 0);
            this.nudOTCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOTCount.Name = "nudOTCount";
            this.nudOTCount.Size = new System.Drawing.Size(44, 21);
            this.nudOTCount.TabIndex = 2;
            this.nudOTCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOTCount.ValueChanged += new System.EventHandler(this.allValueChanged);
            this.nudOTCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numLocation_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "从第";
            // 
            // pnlOppositeLocation
            // 
            this.pnlOppositeLocation.Controls.Add(this.label12);
            this.pnlOppositeLocation.Controls.Add(this.txtOLTag);
            this.pnlOppositeLocation.Controls.Add(this.nudOLLoction);
            this.pnlOppositeLocation.Controls.Add(this.label5);
            this.pnlOppositeLocation.Controls.Add(this.nudOLLength);
            this.pnlOppositeLocation.Controls.Add(this.label6);
            this.pnlOppositeLocation.Controls.Add(this.label3);
            this.pnlOppositeLocation.Controls.Add(this.nudOLCount);
            this.pnlOppositeLocation.Controls.Add(this.label4);
            this.pnlOppositeLocation.Location = new System.Drawing.Point(82, 0);
            this.pnlOppositeLocation.Name = "pnlOppositeLocation";
            this.pnlOppositeLocation.Size = new System.Drawing.Size(399, 21);
            this.pnlOppositeLocation.TabIndex = 11;
            this.pnlOppositeLocation.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(140, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 10;
            this.label12.Text = "符号后的第";
            // 
            // txtOLTag
            // 
            this.txtOLTag.Location = new System.Drawing.Point(101, 0);
            this.txtOLTag.Name = "txtOLTag";
            this.txtOLTag.Size = new System.Drawing.Size(37, 21);
            this.txtOLTag.TabIndex = 9;
            this.txtOLTag.TextChanged += new System.EventHandler(this.allTextChanged);
            // 
            // nudOLLoction
            // 
            this.nudOLLoction.Location = new System.Drawing.Point(207, 0);
            this.nudOLLoction.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudOLLoction.Minimum = new decimal(new int[] {
            99,
            0,
            0,
            -2147483648});
            this.nudOLLoction.Name = "nudOLLoction";
            this.nudOLLoction.Size = new System.Drawing.Size(44, 21);
            this.nudOLLoction.TabIndex = 8;
            this.nudOLLoction.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOLLoction.ValueChanged += new System.EventHandler(this.allValueChanged);
            this.nudOLLoction.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numLocation_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(343, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "位字符";
            // 
            // nudOLLength
            // 
            this.nudOLLength.Location = new System.Drawing.Point(297, 0);
            this.nudOLLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOLLength.Name = "nudOLLength";
            this.nudOLLength.Size = new System.Drawing.Size(44, 21);
            this.nudOLLength.TabIndex = 6;
            this.nudOLLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOLLength.ValueChanged += new System.EventHandler(this.allValueChanged);
            this.nudOLLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numLocation_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(255, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "位截取";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "从第";
            // 
            // nudOLCount
            // 
            this.nudOLCount.Location = new System.Drawing.Point(35, 0);
            this.nudOLCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOLCount.Name = "nudOLCount";
            this.nudOLCount.Size = new System.Drawing.Size(44, 21);
            this.nudOLCount.TabIndex = 2;
            this.nudOLCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOLCount.ValueChanged += new System.EventHandler(this.allValueChanged);
            this.nudOLCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numLocation_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(81, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "个";
            // 
            // pnlAbsolute
            // 
            this.pnlAbsolute.Controls.Add(this.label11);
            this.pnlAbsolute.Controls.Add(this.nudABLocation);
            this.pnlAbsolute.Controls.Add(this.label1);
            this.pnlAbsolute.Controls.Add(this.nudABLength);
            this.pnlAbsolute.Controls.Add(this.label2);
            this.pnlAbsolute.Location = new System.Drawing.Point(82, 0);
            this.pnlAbsolute.Name = "pnlAbsolute";
            this.pnlAbsolute.Size = new System.Drawing.Size(399, 21);
            this.pnlAbsolute.TabIndex = 10;
            this.pnlAbsolute.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(193, 4);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 5;
            this.label11.Text = "位字符";
            // 
            // nudABLocation
            // 
            this.nudABLocation.Location = new System.Drawing.Point(35, 0);
            this.nudABLocation.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudABLocation.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudABLocation.Name = "nudABLocation";
            this.nudABLocation.Size = new System.Drawing.Size(44, 21);
            this.nudABLocation.TabIndex = 4;
            this.nudABLocation.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudABLocation.ValueChanged += new System.EventHandler(this.allValueChanged);
            this.nudABLocation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numLocation_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(81, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "位开始截取";
            // 
            // nudABLength
            // 
            this.nudABLength.Location = new System.Drawing.Point(147, 0);
            this.nudABLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudABLength.Name = "nudABLength";
            this.nudABLength.Size = new System.Drawing.Size(44, 21);
            this.nudABLength.TabIndex = 2;
            this.nudABLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudABLength.ValueChanged += new System.EventHandler(this.allValueChanged);
            this.nudABLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numLocation_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "从第";
            // 
            // cboLocationType
            // 
            this.cboLocationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocationType.FormattingEnabled = true;
            this.cboLocationType.Items.AddRange(new object[] {
            "无定位",
            "绝对定位",
            "相对位置",
            "相对符号"});
            this.cboLocationType.Location = new System.Drawing.Point(0, 0);
            this.cboLocationType.Name = "cboLocationType";
            this.cboLocationType.Size = new System.Drawing.Size(80, 20);
            this.cboLocationType.TabIndex = 113;
            this.cboLocationType.SelectedIndexChanged += new System.EventHandler(this.cboLocationType_SelectedIndexChanged);
            // 
            // ControlLocationMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboLocationType);
            this.Controls.Add(this.pnlOppositeTag);
            this.Controls.Add(this.pnlOppositeLocation);
            this.Controls.Add(this.pnlAbsolute);
            this.Name = "ControlLocationMode";
            this.Size = new System.Drawing.Size(481, 21);
            this.pnlOppositeTag.ResumeLayout(false);
            this.pnlOppositeTag.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOTEndCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOTCount)).EndInit();
            this.pnlOppositeLocation.ResumeLayout(false);
            this.pnlOppositeLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOLLoction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOLLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOLCount)).EndInit();
            this.pnlAbsolute.ResumeLayout(false);
            this.pnlAbsolute.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudABLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudABLength)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlOppositeTag;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtOTEndTag;
        private System.Windows.Forms.TextBox txtOTTag;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudOTEndCount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nudOTCount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel pnlOppositeLocation;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtOLTag;
        private System.Windows.Forms.NumericUpDown nudOLLoction;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudOLLength;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudOLCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlAbsolute;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nudABLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudABLength;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboLocationType;
    }
}
