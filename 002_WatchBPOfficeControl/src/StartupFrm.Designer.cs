namespace WatchBPOfficeControl
{
    partial class StartupFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lb_chooseDevice = new System.Windows.Forms.Label();
            this.btn_central = new WatchBPBtn();
            this.btn_abi = new WatchBPBtn();
            this.btn_afib = new WatchBPBtn();
            this.SuspendLayout();
            // 
            // lb_chooseDevice
            // 
            this.lb_chooseDevice.Font = new System.Drawing.Font("Arial", 10F);
            this.lb_chooseDevice.Location = new System.Drawing.Point(12, 12);
            this.lb_chooseDevice.Name = "lb_chooseDevice";
            this.lb_chooseDevice.Size = new System.Drawing.Size(366, 40);
            this.lb_chooseDevice.TabIndex = 0;
            // 
            // btn_central
            // 
            this.btn_central.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btn_central.Location = new System.Drawing.Point(12, 60);
            this.btn_central.Name = "btn_central";
            this.btn_central.Size = new System.Drawing.Size(116, 40);
            this.btn_central.TabIndex = 1;
            this.btn_central.Text = "Central";
            this.btn_central.UseVisualStyleBackColor = true;
            this.btn_central.Click += new System.EventHandler(this.btn_device_Click);
            // 
            // btn_abi
            // 
            this.btn_abi.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btn_abi.Location = new System.Drawing.Point(137, 60);
            this.btn_abi.Name = "btn_abi";
            this.btn_abi.Size = new System.Drawing.Size(116, 40);
            this.btn_abi.TabIndex = 2;
            this.btn_abi.Text = "ABI";
            this.btn_abi.UseVisualStyleBackColor = true;
            this.btn_abi.Click += new System.EventHandler(this.btn_device_Click);
            // 
            // btn_afib
            // 
            this.btn_afib.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btn_afib.Location = new System.Drawing.Point(262, 60);
            this.btn_afib.Name = "btn_afib";
            this.btn_afib.Size = new System.Drawing.Size(116, 40);
            this.btn_afib.TabIndex = 3;
            this.btn_afib.Text = "AFIB";
            this.btn_afib.UseVisualStyleBackColor = true;
            this.btn_afib.Click += new System.EventHandler(this.btn_device_Click);
            // 
            // StartupFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 112);
            this.Controls.Add(this.lb_chooseDevice);
            this.Controls.Add(this.btn_central);
            this.Controls.Add(this.btn_abi);
            this.Controls.Add(this.btn_afib);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartupFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_chooseDevice;
        private WatchBPBtn btn_central;
        private WatchBPBtn btn_abi;
        private WatchBPBtn btn_afib;
    }
}
