namespace MileVio
{
    partial class frmDevice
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVendorID = new System.Windows.Forms.TextBox();
            this.txtProductCode = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnregCancel = new System.Windows.Forms.PictureBox();
            this.btnRegApply = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lbldevice = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnregCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRegApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 13F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label1.Location = new System.Drawing.Point(30, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 22);
            this.label1.TabIndex = 1;
            this.label1.Text = "Vendor ID";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label2.Location = new System.Drawing.Point(30, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 22);
            this.label2.TabIndex = 2;
            this.label2.Text = "Product Code";
            // 
            // txtVendorID
            // 
            this.txtVendorID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtVendorID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtVendorID.Location = new System.Drawing.Point(166, 65);
            this.txtVendorID.MaxLength = 30;
            this.txtVendorID.Name = "txtVendorID";
            this.txtVendorID.Size = new System.Drawing.Size(294, 13);
            this.txtVendorID.TabIndex = 6;
            // 
            // txtProductCode
            // 
            this.txtProductCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProductCode.Location = new System.Drawing.Point(166, 106);
            this.txtProductCode.MaxLength = 30;
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(294, 13);
            this.txtProductCode.TabIndex = 7;
            this.txtProductCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhoneNumber_KeyPress);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::PayStation.Properties.Resources.devicepanel;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(517, 34);
            this.panel1.TabIndex = 9;
            // 
            // btnregCancel
            // 
            this.btnregCancel.Image = global::PayStation.Properties.Resources.cancel_btn;
            this.btnregCancel.Location = new System.Drawing.Point(237, 140);
            this.btnregCancel.Name = "btnregCancel";
            this.btnregCancel.Size = new System.Drawing.Size(70, 29);
            this.btnregCancel.TabIndex = 4;
            this.btnregCancel.TabStop = false;
            this.btnregCancel.Click += new System.EventHandler(this.btnregCancel_Click);
            // 
            // btnRegApply
            // 
            this.btnRegApply.Image = global::PayStation.Properties.Resources.apply_btn;
            this.btnRegApply.Location = new System.Drawing.Point(161, 140);
            this.btnRegApply.Name = "btnRegApply";
            this.btnRegApply.Size = new System.Drawing.Size(70, 29);
            this.btnRegApply.TabIndex = 3;
            this.btnRegApply.TabStop = false;
            this.btnRegApply.Click += new System.EventHandler(this.btnRegApply_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::PayStation.Properties.Resources.text_field_long;
            this.pictureBox2.Location = new System.Drawing.Point(161, 99);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(304, 26);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::PayStation.Properties.Resources.text_field_long;
            this.pictureBox1.Location = new System.Drawing.Point(161, 58);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(304, 26);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::PayStation.Properties.Resources.white;
            this.pictureBox3.Location = new System.Drawing.Point(0, 34);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(518, 161);
            this.pictureBox3.TabIndex = 8;
            this.pictureBox3.TabStop = false;
            // 
            // lbldevice
            // 
            this.lbldevice.AutoSize = true;
            this.lbldevice.BackColor = System.Drawing.Color.Transparent;
            this.lbldevice.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lbldevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbldevice.Location = new System.Drawing.Point(31, 174);
            this.lbldevice.Name = "lbldevice";
            this.lbldevice.Size = new System.Drawing.Size(416, 14);
            this.lbldevice.TabIndex = 10;
            this.lbldevice.Text = "NOTE : Paystation Pro will be restarted, please save the values before making changes";
            // 
            // frmDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(529, 258);
            this.ControlBox = false;
            this.Controls.Add(this.lbldevice);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtProductCode);
            this.Controls.Add(this.txtVendorID);
            this.Controls.Add(this.btnregCancel);
            this.Controls.Add(this.btnRegApply);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.Load += new System.EventHandler(this.frmRegister_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnregCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRegApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox btnRegApply;
        private System.Windows.Forms.PictureBox btnregCancel;
        private System.Windows.Forms.TextBox txtVendorID;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbldevice;
    }
}
