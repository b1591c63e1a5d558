namespace TcpBaseOCXClient
{
    partial class TcpBaseOCXClient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TcpBaseOCXClient));
            this.axbill1 = new Axbill2.Axbill();
            ((System.ComponentModel.ISupportInitialize)(this.axbill1)).BeginInit();
            this.SuspendLayout();
            // 
            // axbill1
            // 
            this.axbill1.Enabled = true;
            this.axbill1.Location = new System.Drawing.Point(101, 75);
            this.axbill1.Name = "axbill1";
            this.axbill1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axbill1.OcxState")));
            this.axbill1.Size = new System.Drawing.Size(25, 25);
            this.axbill1.TabIndex = 0;
            // 
            // TcpBaseOCXClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.axbill1);
            this.Name = "TcpBaseOCXClient";
            this.Text = "TcpBaseOCXClient";
            ((System.ComponentModel.ISupportInitialize)(this.axbill1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Axbill2.Axbill axbill1;
    }
}
