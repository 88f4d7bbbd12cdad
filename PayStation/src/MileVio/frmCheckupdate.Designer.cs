namespace MileVio
{
    partial class frmCheckupdate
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
            this.prgLoading = new System.Windows.Forms.ProgressBar();
            this.lblPleasewait = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusvalue = new System.Windows.Forms.Label();
            this.grpstart = new System.Windows.Forms.GroupBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.lblAviableVersion = new System.Windows.Forms.Label();
            this.lblCurrentVersion = new System.Windows.Forms.Label();
            this.grpLatestVersion = new System.Windows.Forms.GroupBox();
            this.btnPreCancel = new System.Windows.Forms.Button();
            this.lblSameVersion = new System.Windows.Forms.Label();
            this.grpstart.SuspendLayout();
            this.grpLatestVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // prgLoading
            // 
            this.prgLoading.Location = new System.Drawing.Point(18, 44);
            this.prgLoading.Name = "prgLoading";
            this.prgLoading.Size = new System.Drawing.Size(268, 22);
            this.prgLoading.TabIndex = 0;
            // 
            // lblPleasewait
            // 
            this.lblPleasewait.AutoSize = true;
            this.lblPleasewait.BackColor = System.Drawing.Color.Transparent;
            this.lblPleasewait.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPleasewait.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblPleasewait.Location = new System.Drawing.Point(15, 13);
            this.lblPleasewait.Name = "lblPleasewait";
            this.lblPleasewait.Size = new System.Drawing.Size(91, 18);
            this.lblPleasewait.TabIndex = 31;
            this.lblPleasewait.Text = "Please wait...";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblStatus.Location = new System.Drawing.Point(15, 79);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(53, 18);
            this.lblStatus.TabIndex = 32;
            this.lblStatus.Text = "Status :";
            // 
            // lblStatusvalue
            // 
            this.lblStatusvalue.AutoSize = true;
            this.lblStatusvalue.BackColor = System.Drawing.Color.Transparent;
            this.lblStatusvalue.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusvalue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblStatusvalue.Location = new System.Drawing.Point(74, 79);
            this.lblStatusvalue.Name = "lblStatusvalue";
            this.lblStatusvalue.Size = new System.Drawing.Size(0, 18);
            this.lblStatusvalue.TabIndex = 33;
            // 
            // grpstart
            // 
            this.grpstart.BackColor = System.Drawing.Color.White;
            this.grpstart.Controls.Add(this.btnStart);
            this.grpstart.Controls.Add(this.btncancel);
            this.grpstart.Controls.Add(this.lblStatusvalue);
            this.grpstart.Controls.Add(this.lblStatus);
            this.grpstart.Controls.Add(this.lblPleasewait);
            this.grpstart.Controls.Add(this.prgLoading);
            this.grpstart.Controls.Add(this.lblAviableVersion);
            this.grpstart.Location = new System.Drawing.Point(19, 59);
            this.grpstart.Name = "grpstart";
            this.grpstart.Size = new System.Drawing.Size(326, 110);
            this.grpstart.TabIndex = 34;
            this.grpstart.TabStop = false;
            // 
            // btnStart
            // 
            this.btnStart.BackgroundImage = global::PayStation.Properties.Resources.begin;
            this.btnStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnStart.FlatAppearance.BorderSize = 0;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.ForeColor = System.Drawing.Color.Transparent;
            this.btnStart.Location = new System.Drawing.Point(160, 76);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(85, 29);
            this.btnStart.TabIndex = 35;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click_1);
            // 
            // btncancel
            // 
            this.btncancel.BackgroundImage = global::PayStation.Properties.Resources.cancel_btn;
            this.btncancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btncancel.FlatAppearance.BorderSize = 0;
            this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncancel.ForeColor = System.Drawing.Color.Transparent;
            this.btncancel.Location = new System.Drawing.Point(251, 76);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(71, 29);
            this.btncancel.TabIndex = 34;
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // lblAviableVersion
            // 
            this.lblAviableVersion.AutoSize = true;
            this.lblAviableVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblAviableVersion.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAviableVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblAviableVersion.Location = new System.Drawing.Point(163, 13);
            this.lblAviableVersion.Name = "lblAviableVersion";
            this.lblAviableVersion.Size = new System.Drawing.Size(126, 18);
            this.lblAviableVersion.TabIndex = 38;
            this.lblAviableVersion.Text = "Available Version : ";
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.AutoSize = true;
            this.lblCurrentVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentVersion.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentVersion.ForeColor = System.Drawing.Color.White;
            this.lblCurrentVersion.Location = new System.Drawing.Point(211, 15);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(115, 18);
            this.lblCurrentVersion.TabIndex = 32;
            this.lblCurrentVersion.Text = "Current Version : ";
            this.lblCurrentVersion.Visible = false;
            // 
            // grpLatestVersion
            // 
            this.grpLatestVersion.BackColor = System.Drawing.Color.White;
            this.grpLatestVersion.Controls.Add(this.btnPreCancel);
            this.grpLatestVersion.Controls.Add(this.lblSameVersion);
            this.grpLatestVersion.Location = new System.Drawing.Point(17, 66);
            this.grpLatestVersion.Name = "grpLatestVersion";
            this.grpLatestVersion.Size = new System.Drawing.Size(327, 102);
            this.grpLatestVersion.TabIndex = 35;
            this.grpLatestVersion.TabStop = false;
            // 
            // btnPreCancel
            // 
            this.btnPreCancel.BackgroundImage = global::PayStation.Properties.Resources.cancel_btn;
            this.btnPreCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPreCancel.FlatAppearance.BorderSize = 0;
            this.btnPreCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnPreCancel.Location = new System.Drawing.Point(233, 64);
            this.btnPreCancel.Name = "btnPreCancel";
            this.btnPreCancel.Size = new System.Drawing.Size(71, 29);
            this.btnPreCancel.TabIndex = 37;
            this.btnPreCancel.UseVisualStyleBackColor = true;
            this.btnPreCancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // lblSameVersion
            // 
            this.lblSameVersion.AutoSize = true;
            this.lblSameVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblSameVersion.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSameVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblSameVersion.Location = new System.Drawing.Point(62, 37);
            this.lblSameVersion.Name = "lblSameVersion";
            this.lblSameVersion.Size = new System.Drawing.Size(161, 18);
            this.lblSameVersion.TabIndex = 36;
            this.lblSameVersion.Text = "No updates are available";
            // 
            // frmCheckupdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PayStation.Properties.Resources.splash_update;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(370, 214);
            this.ControlBox = false;
            this.Controls.Add(this.lblCurrentVersion);
            this.Controls.Add(this.grpstart);
            this.Controls.Add(this.grpLatestVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCheckupdate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PayStation Pro";
            this.Load += new System.EventHandler(this.frmLoading_Load);
            this.grpstart.ResumeLayout(false);
            this.grpstart.PerformLayout();
            this.grpLatestVersion.ResumeLayout(false);
            this.grpLatestVersion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar prgLoading;
        private System.Windows.Forms.Label lblPleasewait;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStatusvalue;
        private System.Windows.Forms.GroupBox grpstart;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Label lblCurrentVersion;
        private System.Windows.Forms.Label lblAviableVersion;
        private System.Windows.Forms.GroupBox grpLatestVersion;
        private System.Windows.Forms.Button btnPreCancel;
        private System.Windows.Forms.Label lblSameVersion;
    }
}
