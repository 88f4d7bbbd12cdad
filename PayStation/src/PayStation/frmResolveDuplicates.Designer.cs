using System;
namespace PayStation
{
    partial class frmResolveDuplicates
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmResolveDuplicates));
            this.GrdReview = new System.Windows.Forms.DataGridView();
            this.Edit = new System.Windows.Forms.DataGridViewImageColumn();
            this.Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.col_bid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_nam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_amts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ccard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ccnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cvd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_expi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sdt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Authorized = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Payment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.GrdReview)).BeginInit();
            this.SuspendLayout();
            // 
            // GrdReview
            // 
            this.GrdReview.AllowUserToAddRows = false;
            this.GrdReview.AllowUserToOrderColumns = true;
            this.GrdReview.AllowUserToResizeRows = false;
            this.GrdReview.AutoGenerateColumns = false;
            this.GrdReview.MultiSelect = true;
            this.GrdReview.AllowUserToResizeColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.GrdReview.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdReview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GrdReview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdReview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Edit,
            this.Delete,
            this.col_bid,
            this.col_nam,
            this.col_amts,
            this.col_ccard,
            this.col_ccnum,
            this.cvd,
            this.col_Email,
            this.col_expi,
            this.col_sid,
            this.col_sdt,
            this.Notes,
            this.Authorized,
            this.Payment});
            this.GrdReview.Location = new System.Drawing.Point(24, 40);
            this.GrdReview.Name = "GrdReview";
            this.GrdReview.RowHeadersWidth = 5;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Maroon;
            this.GrdReview.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.GrdReview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.GrdReview.Size = new System.Drawing.Size(949, 284);
            this.GrdReview.TabIndex = 11;
            this.GrdReview.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdReview_CellClick);
            this.GrdReview.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdReview_CellEndEdit);
            this.GrdReview.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GrdReview_CellFormatting);
            // 
            // Edit
            // 
            this.Edit.HeaderText = "Edit";
            this.Edit.Image = global::PayStation.Properties.Resources.edit;
            this.Edit.Name = "Edit";
            this.Edit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Edit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Edit.Width = 50;
            // 
            // Delete
            // 
            this.Delete.HeaderText = "Delete";
            this.Delete.Image = global::PayStation.Properties.Resources.delete;
            this.Delete.Name = "Delete";
            this.Delete.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Delete.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Delete.Width = 50;
            // 
            // col_bid
            // 
            this.col_bid.DataPropertyName = "BidderNumber";
            this.col_bid.HeaderText = "Bidder*";
            this.col_bid.MaxInputLength = 8;
            this.col_bid.Name = "col_bid";
            this.col_bid.ReadOnly = true;
            this.col_bid.Width = 70;
            // 
            // col_nam
            // 
            this.col_nam.DataPropertyName = "CardHolderName";
            this.col_nam.HeaderText = "Name";
            this.col_nam.Name = "col_nam";
            this.col_nam.ReadOnly = true;
            this.col_nam.Width = 120;
            // 
            // col_amts
            // 
            this.col_amts.DataPropertyName = "Amount";
            this.col_amts.HeaderText = "Amount";
            this.col_amts.MaxInputLength = 50;
            this.col_amts.Name = "col_amts";
            this.col_amts.ReadOnly = true;
            this.col_amts.Width = 75;
            // 
            // col_ccard
            // 
            this.col_ccard.DataPropertyName = "CardType";
            this.col_ccard.HeaderText = "Card Type";
            this.col_ccard.Name = "col_ccard";
            this.col_ccard.ReadOnly = true;
            this.col_ccard.Width = 85;
            // 
            // col_ccnum
            // 
            this.col_ccnum.DataPropertyName = "CardNumber";
            this.col_ccnum.HeaderText = "Card Number";
            this.col_ccnum.Name = "col_ccnum";
            this.col_ccnum.ReadOnly = true;
            this.col_ccnum.Width = 128;
            // 
            // cvd
            // 
            this.cvd.DataPropertyName = "cvd";
            this.cvd.HeaderText = "CVD";
            this.cvd.MaxInputLength = 15;
            this.cvd.Name = "cvd";
            this.cvd.Visible = false;
            this.cvd.Width = 55;
            // 
            // col_Email
            // 
            this.col_Email.DataPropertyName = "Email";
            this.col_Email.HeaderText = "Email";
            this.col_Email.MaxInputLength = 120;
            this.col_Email.Name = "col_Email";
            this.col_Email.ReadOnly = true;
            this.col_Email.Width = 130;
            // 
            // col_expi
            // 
            this.col_expi.DataPropertyName = "CardExpiry";
            this.col_expi.HeaderText = "Expiry";
            this.col_expi.Name = "col_expi";
            this.col_expi.ReadOnly = true;
            this.col_expi.Width = 60;
            // 
            // col_sid
            // 
            this.col_sid.DataPropertyName = "SwipeId";
            this.col_sid.HeaderText = "SwipeId";
            this.col_sid.Name = "col_sid";
            this.col_sid.ReadOnly = true;
            this.col_sid.Visible = false;
            this.col_sid.Width = 90;
            // 
            // col_sdt
            // 
            this.col_sdt.DataPropertyName = "swipedate";
            this.col_sdt.HeaderText = "Date";
            this.col_sdt.Name = "col_sdt";
            this.col_sdt.ReadOnly = true;
            this.col_sdt.Visible = false;
            // 
            // Notes
            // 
            this.Notes.DataPropertyName = "Notes";
            this.Notes.HeaderText = "Notes";
            this.Notes.Name = "Notes";
            this.Notes.ReadOnly = true;
            // 
            // Authorized
            // 
            this.Authorized.DataPropertyName = "Authorized";
            this.Authorized.HeaderText = "Authorized";
            this.Authorized.Name = "Authorized";
            this.Authorized.ReadOnly = true;
            this.Authorized.Width = 71;
            // 
            // Payment
            // 
            this.Payment.DataPropertyName = "Payment";
            this.Payment.HeaderText = "Payment";
            this.Payment.Name = "Payment";
            this.Payment.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(264, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(518, 14);
            this.label1.TabIndex = 12;
            this.label1.Text = "Here are the records with duplicate bidder numbers. Please edit and save to fix d" +
                "uplications.";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(398, 330);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 23);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "Save Changes";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnIgnore
            // 
            this.btnIgnore.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnIgnore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnIgnore.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnIgnore.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIgnore.Location = new System.Drawing.Point(530, 330);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(159, 23);
            this.btnIgnore.TabIndex = 20;
            this.btnIgnore.Text = "Ignore Duplicate(s)";
            this.btnIgnore.UseVisualStyleBackColor = false;
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // frmResolveDuplicates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.btnIgnore);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GrdReview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmResolveDuplicates";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Resolve Duplicates";
            this.ClientSize = new System.Drawing.Size(993, 365);
            this.Load += new System.EventHandler(this.frmResolveDuplicates_Load);
            this.Shown += new System.EventHandler(this.frmResolveDuplicates_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.GrdReview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView GrdReview;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnIgnore;
    }
}
