namespace PayStation
{
    partial class frmProcessMessage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnProcess = new System.Windows.Forms.Button();
            this.btnResolve = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(456, 55);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Some bidder numbers are used by more than one transaction. Authorize the transactions anyway, or resolve the duplicate bidder numbers first?";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnProcess.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnProcess.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProcess.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProcess.Location = new System.Drawing.Point(100, 80);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(130, 25);
            this.btnProcess.TabIndex = 1;
            this.btnProcess.Text = "Authorize Anyway";
            this.btnProcess.UseVisualStyleBackColor = false;
            // 
            // btnResolve
            // 
            this.btnResolve.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnResolve.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnResolve.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnResolve.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResolve.Location = new System.Drawing.Point(250, 80);
            this.btnResolve.Name = "btnResolve";
            this.btnResolve.Size = new System.Drawing.Size(130, 25);
            this.btnResolve.TabIndex = 2;
            this.btnResolve.Text = "Resolve Duplicates";
            this.btnResolve.UseVisualStyleBackColor = false;
            // 
            // frmProcessMessage
            // 
            this.AcceptButton = this.btnResolve;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnResolve;
            this.Controls.Add(this.btnResolve);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.lblMessage);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProcessMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PayStation";
            this.ClientSize = new System.Drawing.Size(480, 125);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnProcess;
        private System.Windows.Forms.Button btnResolve;
    }
}
