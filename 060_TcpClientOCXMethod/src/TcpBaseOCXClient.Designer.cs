namespace TcpClientOCXMethod
{
    partial class TcpBaseOCXClient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TcpBaseOCXClient));
            this.axbill1 = new Axbill2.Axbill();
            this.axRTBillOCX1 = new AxRTBILLOCXLib.AxRTBillOCX();
            ((System.ComponentModel.ISupportInitialize)(this.axbill1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axRTBillOCX1)).BeginInit();
            this.SuspendLayout();
            // 
            // axbill1
            // 
            this.axbill1.Enabled = true;
            this.axbill1.Location = new System.Drawing.Point(85, 85);
            this.axbill1.Name = "axbill1";
            this.axbill1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axbill1.OcxState")));
            this.axbill1.Size = new System.Drawing.Size(25, 25);
            this.axbill1.TabIndex = 0;
            // 
            // axRTBillOCX1
            // 
            this.axRTBillOCX1.Enabled = true;
            this.axRTBillOCX1.Location = new System.Drawing.Point(85, 144);
            this.axRTBillOCX1.Name = "axRTBillOCX1";
            this.axRTBillOCX1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axRTBillOCX1.OcxState")));
            this.axRTBillOCX1.Size = new System.Drawing.Size(100, 50);
            this.axRTBillOCX1.TabIndex = 1;
            // 
            // TcpBaseOCXClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 271);
            this.Controls.Add(this.axRTBillOCX1);
            this.Controls.Add(this.axbill1);
            this.Name = "TcpBaseOCXClient";
            this.Text = "TcpBaseOCXClient";
            ((System.ComponentModel.ISupportInitialize)(this.axbill1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axRTBillOCX1)).EndInit();
            this.ResumeLayout(false);
        }

        private Axbill2.Axbill axbill1;
        private AxRTBILLOCXLib.AxRTBillOCX axRTBillOCX1;
    }
}
