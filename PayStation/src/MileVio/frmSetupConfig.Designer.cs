using System;
using System.Windows.Forms;
using MileVio.Global_Class;

namespace MileVio
{
    partial class frmSetupConfig
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox36 = new System.Windows.Forms.PictureBox();
            this.txtPayStation = new System.Windows.Forms.TextBox();
            this.picthelp = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRecptHdr1 = new System.Windows.Forms.TextBox();
            this.pictureBox34 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRecptHdr2 = new System.Windows.Forms.TextBox();
            this.pictureBox35 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDate = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkOrg = new System.Windows.Forms.CheckBox();
            this.chkCard = new System.Windows.Forms.CheckBox();
            this.chkEmail = new System.Windows.Forms.CheckBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.pcEmail = new System.Windows.Forms.PictureBox();
            this.ttemail = new System.Windows.Forms.PictureBox();
            this.chkHolderEmail = new System.Windows.Forms.CheckBox();
            this.lblreply = new System.Windows.Forms.Label();
            this.txtreplyTo = new System.Windows.Forms.TextBox();
            this.picReply = new System.Windows.Forms.PictureBox();
            this.ttreplyto = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.pictureBox37 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtConPassword = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPassHint = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSharedPath = new System.Windows.Forms.TextBox();
            this.btnSPDialog = new System.Windows.Forms.Button();
            this.SPToolTip = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSdPath = new System.Windows.Forms.TextBox();
            this.btnSdDialog = new System.Windows.Forms.Button();
            this.pictureBox39 = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlConnection = new System.Windows.Forms.Panel();
            this.rbAcces = new System.Windows.Forms.RadioButton();
            this.rbsqlcon = new System.Windows.Forms.RadioButton();
            this.pictureBox40 = new System.Windows.Forms.PictureBox();
            this.ACPPanel = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.txtAcpPath = new System.Windows.Forms.TextBox();
            this.btnAcpDialog = new System.Windows.Forms.Button();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtSqldb = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtConnpassword = new System.Windows.Forms.TextBox();
            this.btntestconn = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.chkVisa = new System.Windows.Forms.CheckBox();
            this.chkMc = new System.Windows.Forms.CheckBox();
            this.chkDc = new System.Windows.Forms.CheckBox();
            this.chkDsc = new System.Windows.Forms.CheckBox();
            this.chkAm = new System.Windows.Forms.CheckBox();
            this.chkJcb = new System.Windows.Forms.CheckBox();
            this.chkEn = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.pnlMode = new System.Windows.Forms.Panel();
            this.rdoLive = new System.Windows.Forms.RadioButton();
            this.piclive = new System.Windows.Forms.PictureBox();
            this.rdoTest = new System.Windows.Forms.RadioButton();
            this.pictest = new System.Windows.Forms.PictureBox();
            this.label20 = new System.Windows.Forms.Label();
            this.CmdCountry = new System.Windows.Forms.ComboBox();
            this.PicCountry = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.pictureBox44 = new System.Windows.Forms.PictureBox();
            this.pnlGateway = new System.Windows.Forms.Panel();
            this.rdoBeanStream = new System.Windows.Forms.RadioButton();
            this.rdoAuthNet = new System.Windows.Forms.RadioButton();
            this.rdoOptimal = new System.Windows.Forms.RadioButton();
            this.panelBeanstream = new System.Windows.Forms.Panel();
            this.label22 = new System.Windows.Forms.Label();
            this.txt_BS_merchantID = new System.Windows.Forms.TextBox();
            this.paneAuthNet = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.txtLoginID = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtTranKey = new System.Windows.Forms.TextBox();
            this.pnlOptimal = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.txt_merchantacctno = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtxStoreID = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.txtStorePwd = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cmbBatch = new System.Windows.Forms.ComboBox();
            this.pictureBox38 = new System.Windows.Forms.PictureBox();
            this.chkCustom = new System.Windows.Forms.CheckBox();
            this.panel_Beanstream = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.txt_BS_profilecode = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txt_BS_Address = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txt_BS_uname = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txt_BS_City = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txt_BS_pwd = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.txt_BS_State = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txt_BS_email = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txt_BS_ZipCode = new System.Windows.Forms.TextBox();
            this.pictureBox31 = new System.Windows.Forms.PictureBox();
            this.panel_Pacnet = new System.Windows.Forms.Panel();
            this.label35 = new System.Windows.Forms.Label();
            this.txt_pacnet_uname = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txt_pacnet_webuname = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txt_pacnet_pwd = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txt_pacnet_webpwd = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txt_pacnet_token = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txt_pacnet_prn = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txt_pacnet_secret = new System.Windows.Forms.TextBox();
            this.pnlMoneris = new System.Windows.Forms.Panel();
            this.label43 = new System.Windows.Forms.Label();
            this.txt_Moneris_StoreID = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txt_Moneris_apitoken = new System.Windows.Forms.TextBox();
            this.Panel_IATS = new System.Windows.Forms.Panel();
            this.label45 = new System.Windows.Forms.Label();
            this.txt_agentcode = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txt_agentpwd = new System.Windows.Forms.TextBox();
            this.pnlPayPal = new System.Windows.Forms.Panel();
            this.label47 = new System.Windows.Forms.Label();
            this.txtPayPalPartnerID = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtPayPalVendorID = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtPayPalUsername = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtPayPalPassword = new System.Windows.Forms.TextBox();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.lblPleasewait = new System.Windows.Forms.Label();
            this.prgbar = new System.Windows.Forms.ProgressBar();
            this.btnSaveProfile = new System.Windows.Forms.Button();
            this.btnLoadProfile = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnSetApply = new System.Windows.Forms.PictureBox();
            this.btnSetCancel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picthelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttemail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttreplyto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SPToolTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.piclive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetCancel)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlConnection.SuspendLayout();
            this.ACPPanel.SuspendLayout();
            this.panel11.SuspendLayout();
            this.pnlMode.SuspendLayout();
            this.pnlGateway.SuspendLayout();
            this.panelBeanstream.SuspendLayout();
            this.paneAuthNet.SuspendLayout();
            this.pnlOptimal.SuspendLayout();
            this.panel_Beanstream.SuspendLayout();
            this.panel_Pacnet.SuspendLayout();
            this.pnlMoneris.SuspendLayout();
            this.Panel_IATS.SuspendLayout();
            this.pnlPayPal.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pictureBox36);
            this.groupBox1.Controls.Add(this.txtPayStation);
            this.groupBox1.Controls.Add(this.picthelp);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtRecptHdr1);
            this.groupBox1.Controls.Add(this.pictureBox34);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtRecptHdr2);
            this.groupBox1.Controls.Add(this.pictureBox35);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbDate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.chkOrg);
            this.groupBox1.Controls.Add(this.chkCard);
            this.groupBox1.Controls.Add(this.chkEmail);
            this.groupBox1.Controls.Add(this.lblEmail);
            this.groupBox1.Controls.Add(this.txtEmail);
            this.groupBox1.Controls.Add(this.pcEmail);
            this.groupBox1.Controls.Add(this.ttemail);
            this.groupBox1.Controls.Add(this.chkHolderEmail);
            this.groupBox1.Controls.Add(this.lblreply);
            this.groupBox1.Controls.Add(this.txtreplyTo);
            this.groupBox1.Controls.Add(this.picReply);
            this.groupBox1.Controls.Add(this.ttreplyto);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtPassword);
            this.groupBox1.Controls.Add(this.pictureBox37);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtConPassword);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtPassHint);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtSharedPath);
            this.groupBox1.Controls.Add(this.btnSPDialog);
            this.groupBox1.Controls.Add(this.SPToolTip);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtSdPath);
            this.groupBox1.Controls.Add(this.btnSdDialog);
            this.groupBox1.Controls.Add(this.pictureBox39);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.pnlConnection);
            this.groupBox1.Controls.Add(this.pictureBox40);
            this.groupBox1.Controls.Add(this.ACPPanel);
            this.groupBox1.Controls.Add(this.panel11);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.txtPhone);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.chkVisa);
            this.groupBox1.Controls.Add(this.chkMc);
            this.groupBox1.Controls.Add(this.chkDc);
            this.groupBox1.Controls.Add(this.chkDsc);
            this.groupBox1.Controls.Add(this.chkAm);
            this.groupBox1.Controls.Add(this.chkJcb);
            this.groupBox1.Controls.Add(this.chkEn);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.pnlMode);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.CmdCountry);
            this.groupBox1.Controls.Add(this.PicCountry);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.pictureBox44);
            this.groupBox1.Controls.Add(this.pnlGateway);
            this.groupBox1.Controls.Add(this.panelBeanstream);
            this.groupBox1.Controls.Add(this.paneAuthNet);
            this.groupBox1.Controls.Add(this.pnlOptimal);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.cmbBatch);
            this.groupBox1.Controls.Add(this.pictureBox38);
            this.groupBox1.Controls.Add(this.chkCustom);
            this.groupBox1.Controls.Add(this.panel_Beanstream);
            this.groupBox1.Controls.Add(this.panel_Pacnet);
            this.groupBox1.Controls.Add(this.pnlMoneris);
            this.groupBox1.Controls.Add(this.Panel_IATS);
            this.groupBox1.Controls.Add(this.pnlPayPal);
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(10, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(874, 480);
            this.groupBox1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "PayStation Name";
            // 
            // pictureBox36
            // 
            this.pictureBox36.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureBox36.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox36.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox36.Location = new System.Drawing.Point(140, 18);
            this.pictureBox36.Name = "pictureBox36";
            this.pictureBox36.Size = new System.Drawing.Size(16, 16);
            this.pictureBox36.TabIndex = 1;
            this.pictureBox36.TabStop = false;
            // 
            // txtPayStation
            // 
            this.txtPayStation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPayStation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtPayStation.MaxLength = 50;
            this.txtPayStation.Location = new System.Drawing.Point(165, 15);
            this.txtPayStation.Name = "txtPayStation";
            this.txtPayStation.Size = new System.Drawing.Size(230, 20);
            this.txtPayStation.TabIndex = 2;
            // 
            // picthelp
            // 
            this.picthelp.Cursor = System.Windows.Forms.Cursors.Help;
            this.picthelp.Image = global::PayStation.Properties.Resources.text;
            this.picthelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picthelp.Location = new System.Drawing.Point(402, 18);
            this.picthelp.Name = "picthelp";
            this.picthelp.Size = new System.Drawing.Size(16, 16);
            this.picthelp.TabIndex = 3;
            this.picthelp.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "Receipt Header 1";
            // 
            // txtRecptHdr1
            // 
            this.txtRecptHdr1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecptHdr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtRecptHdr1.MaxLength = 100;
            this.txtRecptHdr1.Location = new System.Drawing.Point(165, 42);
            this.txtRecptHdr1.Name = "txtRecptHdr1";
            this.txtRecptHdr1.Size = new System.Drawing.Size(230, 20);
            this.txtRecptHdr1.TabIndex = 5;
            // 
            // pictureBox34
            // 
            this.pictureBox34.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureBox34.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox34.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox34.Location = new System.Drawing.Point(402, 45);
            this.pictureBox34.Name = "pictureBox34";
            this.pictureBox34.Size = new System.Drawing.Size(16, 16);
            this.pictureBox34.TabIndex = 6;
            this.pictureBox34.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "Receipt Header 2";
            // 
            // txtRecptHdr2
            // 
            this.txtRecptHdr2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecptHdr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtRecptHdr2.MaxLength = 100;
            this.txtRecptHdr2.Location = new System.Drawing.Point(165, 69);
            this.txtRecptHdr2.Name = "txtRecptHdr2";
            this.txtRecptHdr2.Size = new System.Drawing.Size(230, 20);
            this.txtRecptHdr2.TabIndex = 8;
            // 
            // pictureBox35
            // 
            this.pictureBox35.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureBox35.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox35.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox35.Location = new System.Drawing.Point(402, 72);
            this.pictureBox35.Name = "pictureBox35";
            this.pictureBox35.Size = new System.Drawing.Size(16, 16);
            this.pictureBox35.TabIndex = 9;
            this.pictureBox35.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "Transaction Date";
            // 
            // cmbDate
            // 
            this.cmbDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDate.FormattingEnabled = true;
            this.cmbDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbDate.Location = new System.Drawing.Point(165, 96);
            this.cmbDate.Name = "cmbDate";
            this.cmbDate.Size = new System.Drawing.Size(230, 21);
            this.cmbDate.TabIndex = 11;
            this.cmbDate.SelectedIndexChanged += new System.EventHandler(this.cmbDate_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(12, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 17);
            this.label5.TabIndex = 12;
            this.label5.Text = "Print Receipts";
            // 
            // chkOrg
            // 
            this.chkOrg.AutoSize = true;
            this.chkOrg.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOrg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkOrg.UseVisualStyleBackColor = true;
            this.chkOrg.Location = new System.Drawing.Point(165, 125);
            this.chkOrg.Name = "chkOrg";
            this.chkOrg.Size = new System.Drawing.Size(110, 19);
            this.chkOrg.TabIndex = 13;
            this.chkOrg.Text = "Organization";
            // 
            // chkCard
            // 
            this.chkCard.AutoSize = true;
            this.chkCard.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkCard.UseVisualStyleBackColor = true;
            this.chkCard.Location = new System.Drawing.Point(280, 125);
            this.chkCard.Name = "chkCard";
            this.chkCard.Size = new System.Drawing.Size(110, 19);
            this.chkCard.TabIndex = 14;
            this.chkCard.Text = "Card holder";
            // 
            // chkEmail
            // 
            this.chkEmail.AutoSize = true;
            this.chkEmail.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkEmail.UseVisualStyleBackColor = true;
            this.chkEmail.Location = new System.Drawing.Point(15, 152);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(110, 19);
            this.chkEmail.TabIndex = 15;
            this.chkEmail.Text = "Email payment receipts to the organization";
            this.chkEmail.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.lblEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblEmail.Enabled = false;
            this.lblEmail.Location = new System.Drawing.Point(30, 178);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(140, 17);
            this.lblEmail.TabIndex = 16;
            this.lblEmail.Text = "Email Address";
            // 
            // txtEmail
            // 
            this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtEmail.MaxLength = 120;
            this.txtEmail.Enabled = false;
            this.txtEmail.Location = new System.Drawing.Point(165, 175);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(230, 20);
            this.txtEmail.TabIndex = 17;
            // 
            // pcEmail
            // 
            this.pcEmail.Cursor = System.Windows.Forms.Cursors.Help;
            this.pcEmail.Image = global::PayStation.Properties.Resources.text;
            this.pcEmail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pcEmail.Enabled = false;
            this.pcEmail.Location = new System.Drawing.Point(382, 178);
            this.pcEmail.Name = "pcEmail";
            this.pcEmail.Size = new System.Drawing.Size(16, 16);
            this.pcEmail.TabIndex = 18;
            this.pcEmail.TabStop = false;
            // 
            // ttemail
            // 
            this.ttemail.Cursor = System.Windows.Forms.Cursors.Help;
            this.ttemail.Image = global::PayStation.Properties.Resources.text;
            this.ttemail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ttemail.Location = new System.Drawing.Point(402, 178);
            this.ttemail.Name = "ttemail";
            this.ttemail.Size = new System.Drawing.Size(16, 16);
            this.ttemail.TabIndex = 19;
            this.ttemail.TabStop = false;
            // 
            // chkHolderEmail
            // 
            this.chkHolderEmail.AutoSize = true;
            this.chkHolderEmail.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHolderEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkHolderEmail.UseVisualStyleBackColor = true;
            this.chkHolderEmail.Location = new System.Drawing.Point(15, 204);
            this.chkHolderEmail.Name = "chkHolderEmail";
            this.chkHolderEmail.Size = new System.Drawing.Size(110, 19);
            this.chkHolderEmail.TabIndex = 20;
            this.chkHolderEmail.Text = "Email payment receipts to card holders";
            this.chkHolderEmail.CheckedChanged += new System.EventHandler(this.chkHolderEmail_CheckedChanged);
            // 
            // lblreply
            // 
            this.lblreply.AutoSize = true;
            this.lblreply.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblreply.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.lblreply.BackColor = System.Drawing.Color.Transparent;
            this.lblreply.Enabled = false;
            this.lblreply.Location = new System.Drawing.Point(30, 230);
            this.lblreply.Name = "lblreply";
            this.lblreply.Size = new System.Drawing.Size(140, 17);
            this.lblreply.TabIndex = 21;
            this.lblreply.Text = "Reply To";
            // 
            // txtreplyTo
            // 
            this.txtreplyTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtreplyTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtreplyTo.MaxLength = 120;
            this.txtreplyTo.Enabled = false;
            this.txtreplyTo.Location = new System.Drawing.Point(165, 227);
            this.txtreplyTo.Name = "txtreplyTo";
            this.txtreplyTo.Size = new System.Drawing.Size(230, 20);
            this.txtreplyTo.TabIndex = 22;
            // 
            // picReply
            // 
            this.picReply.Cursor = System.Windows.Forms.Cursors.Help;
            this.picReply.Image = global::PayStation.Properties.Resources.text;
            this.picReply.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picReply.Enabled = false;
            this.picReply.Location = new System.Drawing.Point(382, 230);
            this.picReply.Name = "picReply";
            this.picReply.Size = new System.Drawing.Size(16, 16);
            this.picReply.TabIndex = 23;
            this.picReply.TabStop = false;
            // 
            // ttreplyto
            // 
            this.ttreplyto.Cursor = System.Windows.Forms.Cursors.Help;
            this.ttreplyto.Image = global::PayStation.Properties.Resources.text;
            this.ttreplyto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ttreplyto.Location = new System.Drawing.Point(402, 230);
            this.ttreplyto.Name = "ttreplyto";
            this.ttreplyto.Size = new System.Drawing.Size(16, 16);
            this.ttreplyto.TabIndex = 24;
            this.ttreplyto.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(12, 257);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(140, 17);
            this.label6.TabIndex = 25;
            this.label6.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.MaxLength = 30;
            this.txtPassword.Location = new System.Drawing.Point(165, 254);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(230, 20);
            this.txtPassword.TabIndex = 26;
            // 
            // pictureBox37
            // 
            this.pictureBox37.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureBox37.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox37.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox37.Location = new System.Drawing.Point(402, 257);
            this.pictureBox37.Name = "pictureBox37";
            this.pictureBox37.Size = new System.Drawing.Size(16, 16);
            this.pictureBox37.TabIndex = 27;
            this.pictureBox37.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(12, 284);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(140, 17);
            this.label7.TabIndex = 28;
            this.label7.Text = "Confirm Password";
            // 
            // txtConPassword
            // 
            this.txtConPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtConPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtConPassword.PasswordChar = '*';
            this.txtConPassword.MaxLength = 30;
            this.txtConPassword.Location = new System.Drawing.Point(165, 281);
            this.txtConPassword.Name = "txtConPassword";
            this.txtConPassword.Size = new System.Drawing.Size(230, 20);
            this.txtConPassword.TabIndex = 29;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(12, 311);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(140, 17);
            this.label8.TabIndex = 30;
            this.label8.Text = "Password Hint";
            // 
            // txtPassHint
            // 
            this.txtPassHint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtPassHint.MaxLength = 100;
            this.txtPassHint.Location = new System.Drawing.Point(165, 308);
            this.txtPassHint.Name = "txtPassHint";
            this.txtPassHint.Size = new System.Drawing.Size(230, 20);
            this.txtPassHint.TabIndex = 31;
            this.txtPassHint.Leave += new System.EventHandler(this.txtPassHint_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(12, 338);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(140, 17);
            this.label9.TabIndex = 32;
            this.label9.Text = "Shared Path";
            // 
            // txtSharedPath
            // 
            this.txtSharedPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSharedPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtSharedPath.Location = new System.Drawing.Point(165, 335);
            this.txtSharedPath.Name = "txtSharedPath";
            this.txtSharedPath.Size = new System.Drawing.Size(200, 20);
            this.txtSharedPath.TabIndex = 33;
            // 
            // btnSPDialog
            // 
            this.btnSPDialog.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnSPDialog.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSPDialog.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSPDialog.UseVisualStyleBackColor = false;
            this.btnSPDialog.Location = new System.Drawing.Point(368, 334);
            this.btnSPDialog.Name = "btnSPDialog";
            this.btnSPDialog.Size = new System.Drawing.Size(27, 22);
            this.btnSPDialog.TabIndex = 34;
            this.btnSPDialog.Text = "...";
            this.btnSPDialog.Click += new System.EventHandler(this.btnSPDialog_Click);
            // 
            // SPToolTip
            // 
            this.SPToolTip.Cursor = System.Windows.Forms.Cursors.Help;
            this.SPToolTip.Image = global::PayStation.Properties.Resources.text;
            this.SPToolTip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.SPToolTip.Location = new System.Drawing.Point(402, 338);
            this.SPToolTip.Name = "SPToolTip";
            this.SPToolTip.Size = new System.Drawing.Size(16, 16);
            this.SPToolTip.TabIndex = 35;
            this.SPToolTip.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(12, 365);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(140, 17);
            this.label10.TabIndex = 36;
            this.label10.Text = "Backup Location";
            // 
            // txtSdPath
            // 
            this.txtSdPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSdPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtSdPath.Location = new System.Drawing.Point(165, 362);
            this.txtSdPath.Name = "txtSdPath";
            this.txtSdPath.Size = new System.Drawing.Size(200, 20);
            this.txtSdPath.TabIndex = 37;
            // 
            // btnSdDialog
            // 
            this.btnSdDialog.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnSdDialog.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSdDialog.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSdDialog.UseVisualStyleBackColor = false;
            this.btnSdDialog.Location = new System.Drawing.Point(368, 361);
            this.btnSdDialog.Name = "btnSdDialog";
            this.btnSdDialog.Size = new System.Drawing.Size(27, 22);
            this.btnSdDialog.TabIndex = 38;
            this.btnSdDialog.Text = "...";
            this.btnSdDialog.Click += new System.EventHandler(this.btnSdDialog_Click);
            this.btnSdDialog.Leave += new System.EventHandler(this.btnSdDialog_Leave_1);
            // 
            // pictureBox39
            // 
            this.pictureBox39.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureBox39.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox39.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox39.Location = new System.Drawing.Point(402, 365);
            this.pictureBox39.Name = "pictureBox39";
            this.pictureBox39.Size = new System.Drawing.Size(16, 16);
            this.pictureBox39.TabIndex = 39;
            this.pictureBox39.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(12, 392);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(140, 17);
            this.label11.TabIndex = 40;
            this.label11.Text = "LantaLor Database";
            // 
            // pnlConnection
            // 
            this.pnlConnection.Controls.Add(this.rbAcces);
            this.pnlConnection.Controls.Add(this.rbsqlcon);
            this.pnlConnection.BackColor = System.Drawing.Color.White;
            this.pnlConnection.Location = new System.Drawing.Point(165, 389);
            this.pnlConnection.Name = "pnlConnection";
            this.pnlConnection.Size = new System.Drawing.Size(230, 22);
            this.pnlConnection.TabIndex = 41;
            // 
            // rbAcces
            // 
            this.rbAcces.AutoSize = true;
            this.rbAcces.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAcces.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.rbAcces.UseVisualStyleBackColor = true;
            this.rbAcces.Location = new System.Drawing.Point(0, 1);
            this.rbAcces.Name = "rbAcces";
            this.rbAcces.Size = new System.Drawing.Size(100, 19);
            this.rbAcces.TabIndex = 0;
            this.rbAcces.Text = "MS Access";
            this.rbAcces.CheckedChanged += new System.EventHandler(this.rbAcces_CheckedChanged);
            // 
            // rbsqlcon
            // 
            this.rbsqlcon.AutoSize = true;
            this.rbsqlcon.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbsqlcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.rbsqlcon.UseVisualStyleBackColor = true;
            this.rbsqlcon.Location = new System.Drawing.Point(110, 1);
            this.rbsqlcon.Name = "rbsqlcon";
            this.rbsqlcon.Size = new System.Drawing.Size(100, 19);
            this.rbsqlcon.TabIndex = 1;
            this.rbsqlcon.Text = "SQL Server";
            this.rbsqlcon.CheckedChanged += new System.EventHandler(this.rbsqlcon_CheckedChanged);
            // 
            // pictureBox40
            // 
            this.pictureBox40.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureBox40.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox40.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox40.Location = new System.Drawing.Point(402, 392);
            this.pictureBox40.Name = "pictureBox40";
            this.pictureBox40.Size = new System.Drawing.Size(16, 16);
            this.pictureBox40.TabIndex = 42;
            this.pictureBox40.TabStop = false;
            // 
            // ACPPanel
            // 
            this.ACPPanel.Controls.Add(this.label12);
            this.ACPPanel.Controls.Add(this.txtAcpPath);
            this.ACPPanel.Controls.Add(this.btnAcpDialog);
            this.ACPPanel.BackColor = System.Drawing.Color.White;
            this.ACPPanel.Location = new System.Drawing.Point(12, 417);
            this.ACPPanel.Name = "ACPPanel";
            this.ACPPanel.Size = new System.Drawing.Size(412, 28);
            this.ACPPanel.TabIndex = 43;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(0, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(140, 17);
            this.label12.TabIndex = 0;
            this.label12.Text = "Database File";
            // 
            // txtAcpPath
            // 
            this.txtAcpPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAcpPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtAcpPath.Location = new System.Drawing.Point(153, 2);
            this.txtAcpPath.Name = "txtAcpPath";
            this.txtAcpPath.Size = new System.Drawing.Size(200, 20);
            this.txtAcpPath.TabIndex = 1;
            // 
            // btnAcpDialog
            // 
            this.btnAcpDialog.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnAcpDialog.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAcpDialog.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAcpDialog.UseVisualStyleBackColor = false;
            this.btnAcpDialog.Location = new System.Drawing.Point(356, 1);
            this.btnAcpDialog.Name = "btnAcpDialog";
            this.btnAcpDialog.Size = new System.Drawing.Size(27, 22);
            this.btnAcpDialog.TabIndex = 2;
            this.btnAcpDialog.Text = "...";
            this.btnAcpDialog.Click += new System.EventHandler(this.btnAcpDialog_Click);
            this.btnAcpDialog.Leave += new System.EventHandler(this.btnAcpDialog_Leave_1);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label13);
            this.panel11.Controls.Add(this.txtServer);
            this.panel11.Controls.Add(this.label14);
            this.panel11.Controls.Add(this.txtSqldb);
            this.panel11.Controls.Add(this.label15);
            this.panel11.Controls.Add(this.txtUsername);
            this.panel11.Controls.Add(this.label16);
            this.panel11.Controls.Add(this.txtConnpassword);
            this.panel11.Controls.Add(this.btntestconn);
            this.panel11.BackColor = System.Drawing.Color.White;
            this.panel11.Visible = false;
            this.panel11.Location = new System.Drawing.Point(12, 417);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(412, 140);
            this.panel11.TabIndex = 44;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(0, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(140, 17);
            this.label13.TabIndex = 0;
            this.label13.Text = "Server";
            // 
            // txtServer
            // 
            this.txtServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtServer.Location = new System.Drawing.Point(153, 2);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(230, 20);
            this.txtServer.TabIndex = 1;
            this.txtServer.TextChanged += new System.EventHandler(this.txtServer_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(0, 32);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(140, 17);
            this.label14.TabIndex = 2;
            this.label14.Text = "Database";
            // 
            // txtSqldb
            // 
            this.txtSqldb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSqldb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtSqldb.Location = new System.Drawing.Point(153, 29);
            this.txtSqldb.Name = "txtSqldb";
            this.txtSqldb.Size = new System.Drawing.Size(230, 20);
            this.txtSqldb.TabIndex = 3;
            this.txtSqldb.TextChanged += new System.EventHandler(this.txtSqldb_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(0, 59);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(140, 17);
            this.label15.TabIndex = 4;
            this.label15.Text = "User Name";
            // 
            // txtUsername
            // 
            this.txtUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtUsername.Location = new System.Drawing.Point(153, 56);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(230, 20);
            this.txtUsername.TabIndex = 5;
            this.txtUsername.TextChanged += new System.EventHandler(this.txtUsername_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(0, 86);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(140, 17);
            this.label16.TabIndex = 6;
            this.label16.Text = "Password";
            // 
            // txtConnpassword
            // 
            this.txtConnpassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtConnpassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtConnpassword.PasswordChar = '*';
            this.txtConnpassword.Location = new System.Drawing.Point(153, 83);
            this.txtConnpassword.Name = "txtConnpassword";
            this.txtConnpassword.Size = new System.Drawing.Size(230, 20);
            this.txtConnpassword.TabIndex = 7;
            this.txtConnpassword.TextChanged += new System.EventHandler(this.txtConnpassword_TextChanged);
            // 
            // btntestconn
            // 
            this.btntestconn.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btntestconn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btntestconn.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btntestconn.UseVisualStyleBackColor = false;
            this.btntestconn.Location = new System.Drawing.Point(153, 110);
            this.btntestconn.Name = "btntestconn";
            this.btntestconn.Size = new System.Drawing.Size(130, 25);
            this.btntestconn.TabIndex = 8;
            this.btntestconn.Text = "Test Connection";
            this.btntestconn.Click += new System.EventHandler(this.btntestconn_Click_1);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(450, 18);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(140, 17);
            this.label17.TabIndex = 45;
            this.label17.Text = "Phone";
            // 
            // txtPhone
            // 
            this.txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtPhone.MaxLength = 12;
            this.txtPhone.Location = new System.Drawing.Point(600, 15);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(230, 20);
            this.txtPhone.TabIndex = 46;
            this.txtPhone.TextChanged += new System.EventHandler(this.txtPhone_TextChanged);
            this.txtPhone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhone_KeyPress);
            this.txtPhone.Leave += new System.EventHandler(this.txtPhone_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(450, 45);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(140, 17);
            this.label18.TabIndex = 47;
            this.label18.Text = "Card Types";
            // 
            // chkVisa
            // 
            this.chkVisa.AutoSize = true;
            this.chkVisa.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVisa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkVisa.UseVisualStyleBackColor = true;
            this.chkVisa.Location = new System.Drawing.Point(600, 44);
            this.chkVisa.Name = "chkVisa";
            this.chkVisa.Size = new System.Drawing.Size(110, 19);
            this.chkVisa.TabIndex = 48;
            this.chkVisa.Text = "Visa";
            // 
            // chkMc
            // 
            this.chkMc.AutoSize = true;
            this.chkMc.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkMc.UseVisualStyleBackColor = true;
            this.chkMc.Location = new System.Drawing.Point(660, 44);
            this.chkMc.Name = "chkMc";
            this.chkMc.Size = new System.Drawing.Size(110, 19);
            this.chkMc.TabIndex = 49;
            this.chkMc.Text = "MasterCard";
            // 
            // chkDc
            // 
            this.chkDc.AutoSize = true;
            this.chkDc.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkDc.UseVisualStyleBackColor = true;
            this.chkDc.Location = new System.Drawing.Point(755, 44);
            this.chkDc.Name = "chkDc";
            this.chkDc.Size = new System.Drawing.Size(110, 19);
            this.chkDc.TabIndex = 50;
            this.chkDc.Text = "Diners";
            // 
            // chkDsc
            // 
            this.chkDsc.AutoSize = true;
            this.chkDsc.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDsc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkDsc.UseVisualStyleBackColor = true;
            this.chkDsc.Location = new System.Drawing.Point(600, 66);
            this.chkDsc.Name = "chkDsc";
            this.chkDsc.Size = new System.Drawing.Size(110, 19);
            this.chkDsc.TabIndex = 51;
            this.chkDsc.Text = "Discover";
            // 
            // chkAm
            // 
            this.chkAm.AutoSize = true;
            this.chkAm.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkAm.UseVisualStyleBackColor = true;
            this.chkAm.Location = new System.Drawing.Point(680, 66);
            this.chkAm.Name = "chkAm";
            this.chkAm.Size = new System.Drawing.Size(110, 19);
            this.chkAm.TabIndex = 52;
            this.chkAm.Text = "Amex";
            // 
            // chkJcb
            // 
            this.chkJcb.AutoSize = true;
            this.chkJcb.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkJcb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkJcb.UseVisualStyleBackColor = true;
            this.chkJcb.Location = new System.Drawing.Point(740, 66);
            this.chkJcb.Name = "chkJcb";
            this.chkJcb.Size = new System.Drawing.Size(110, 19);
            this.chkJcb.TabIndex = 53;
            this.chkJcb.Text = "JCB";
            // 
            // chkEn
            // 
            this.chkEn.AutoSize = true;
            this.chkEn.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkEn.UseVisualStyleBackColor = true;
            this.chkEn.Location = new System.Drawing.Point(790, 66);
            this.chkEn.Name = "chkEn";
            this.chkEn.Size = new System.Drawing.Size(110, 19);
            this.chkEn.TabIndex = 54;
            this.chkEn.Text = "enRoute";
            this.chkEn.Leave += new System.EventHandler(this.chkEn_Leave_1);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(450, 94);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(140, 17);
            this.label19.TabIndex = 55;
            this.label19.Text = "Processing Mode";
            // 
            // pnlMode
            // 
            this.pnlMode.Controls.Add(this.rdoLive);
            this.pnlMode.Controls.Add(this.piclive);
            this.pnlMode.Controls.Add(this.rdoTest);
            this.pnlMode.Controls.Add(this.pictest);
            this.pnlMode.BackColor = System.Drawing.Color.White;
            this.pnlMode.Location = new System.Drawing.Point(600, 91);
            this.pnlMode.Name = "pnlMode";
            this.pnlMode.Size = new System.Drawing.Size(230, 22);
            this.pnlMode.TabIndex = 56;
            // 
            // rdoLive
            // 
            this.rdoLive.AutoSize = true;
            this.rdoLive.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoLive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.rdoLive.UseVisualStyleBackColor = true;
            this.rdoLive.Location = new System.Drawing.Point(0, 1);
            this.rdoLive.Name = "rdoLive";
            this.rdoLive.Size = new System.Drawing.Size(60, 19);
            this.rdoLive.TabIndex = 0;
            this.rdoLive.Text = "Live";
            this.rdoLive.Leave += new System.EventHandler(this.rdoLive_Leave);
            // 
            // piclive
            // 
            this.piclive.Cursor = System.Windows.Forms.Cursors.Help;
            this.piclive.Image = global::PayStation.Properties.Resources.text;
            this.piclive.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.piclive.Location = new System.Drawing.Point(55, 3);
            this.piclive.Name = "piclive";
            this.piclive.Size = new System.Drawing.Size(16, 16);
            this.piclive.TabIndex = 1;
            this.piclive.TabStop = false;
            // 
            // rdoTest
            // 
            this.rdoTest.AutoSize = true;
            this.rdoTest.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.rdoTest.UseVisualStyleBackColor = true;
            this.rdoTest.Location = new System.Drawing.Point(110, 1);
            this.rdoTest.Name = "rdoTest";
            this.rdoTest.Size = new System.Drawing.Size(60, 19);
            this.rdoTest.TabIndex = 2;
            this.rdoTest.Text = "Test";
            this.rdoTest.Click += new System.EventHandler(this.rdoTest_Click);
            this.rdoTest.Leave += new System.EventHandler(this.rdoTest_Leave);
            // 
            // pictest
            // 
            this.pictest.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictest.Image = global::PayStation.Properties.Resources.text;
            this.pictest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictest.Location = new System.Drawing.Point(165, 3);
            this.pictest.Name = "pictest";
            this.pictest.Size = new System.Drawing.Size(16, 16);
            this.pictest.TabIndex = 3;
            this.pictest.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(450, 121);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(140, 17);
            this.label20.TabIndex = 57;
            this.label20.Text = "Currency";
            // 
            // CmdCountry
            // 
            this.CmdCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmdCountry.FormattingEnabled = true;
            this.CmdCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CmdCountry.Location = new System.Drawing.Point(600, 118);
            this.CmdCountry.Name = "CmdCountry";
            this.CmdCountry.Size = new System.Drawing.Size(230, 21);
            this.CmdCountry.TabIndex = 58;
            // 
            // PicCountry
            // 
            this.PicCountry.Cursor = System.Windows.Forms.Cursors.Help;
            this.PicCountry.Image = global::PayStation.Properties.Resources.text;
            this.PicCountry.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicCountry.Location = new System.Drawing.Point(838, 121);
            this.PicCountry.Name = "PicCountry";
            this.PicCountry.Size = new System.Drawing.Size(16, 16);
            this.PicCountry.TabIndex = 59;
            this.PicCountry.TabStop = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(450, 148);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(140, 17);
            this.label21.TabIndex = 60;
            this.label21.Text = "Payment Service";
            // 
            // pictureBox44
            // 
            this.pictureBox44.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureBox44.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox44.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox44.Location = new System.Drawing.Point(838, 148);
            this.pictureBox44.Name = "pictureBox44";
            this.pictureBox44.Size = new System.Drawing.Size(16, 16);
            this.pictureBox44.TabIndex = 61;
            this.pictureBox44.TabStop = false;
            // 
            // pnlGateway
            // 
            this.pnlGateway.Controls.Add(this.rdoBeanStream);
            this.pnlGateway.Controls.Add(this.rdoAuthNet);
            this.pnlGateway.Controls.Add(this.rdoOptimal);
            this.pnlGateway.BackColor = System.Drawing.Color.White;
            this.pnlGateway.Location = new System.Drawing.Point(450, 170);
            this.pnlGateway.Name = "pnlGateway";
            this.pnlGateway.Size = new System.Drawing.Size(412, 22);
            this.pnlGateway.TabIndex = 62;
            // 
            // rdoBeanStream
            // 
            this.rdoBeanStream.AutoSize = true;
            this.rdoBeanStream.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoBeanStream.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.rdoBeanStream.UseVisualStyleBackColor = true;
            this.rdoBeanStream.Location = new System.Drawing.Point(0, 1);
            this.rdoBeanStream.Name = "rdoBeanStream";
            this.rdoBeanStream.Size = new System.Drawing.Size(100, 19);
            this.rdoBeanStream.TabIndex = 0;
            this.rdoBeanStream.Text = "Beanstream";
            this.rdoBeanStream.CheckedChanged += new System.EventHandler(this.rdoAuthNet_CheckedChanged);
            this.rdoBeanStream.Leave += new System.EventHandler(this.rdoBeanStream_Leave_1);
            // 
            // rdoAuthNet
            // 
            this.rdoAuthNet.AutoSize = true;
            this.rdoAuthNet.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoAuthNet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.rdoAuthNet.UseVisualStyleBackColor = true;
            this.rdoAuthNet.Location = new System.Drawing.Point(150, 1);
            this.rdoAuthNet.Name = "rdoAuthNet";
            this.rdoAuthNet.Size = new System.Drawing.Size(100, 19);
            this.rdoAuthNet.TabIndex = 1;
            this.rdoAuthNet.Text = "Authorize.Net";
            this.rdoAuthNet.CheckedChanged += new System.EventHandler(this.rdoAuthNet_CheckedChanged);
            this.rdoAuthNet.Leave += new System.EventHandler(this.rdoAuthNet_Leave);
            // 
            // rdoOptimal
            // 
            this.rdoOptimal.AutoSize = true;
            this.rdoOptimal.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoOptimal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.rdoOptimal.UseVisualStyleBackColor = true;
            this.rdoOptimal.Location = new System.Drawing.Point(300, 1);
            this.rdoOptimal.Name = "rdoOptimal";
            this.rdoOptimal.Size = new System.Drawing.Size(100, 19);
            this.rdoOptimal.TabIndex = 2;
            this.rdoOptimal.Text = "Optimal";
            this.rdoOptimal.CheckedChanged += new System.EventHandler(this.rdoAuthNet_CheckedChanged);
            this.rdoOptimal.Leave += new System.EventHandler(this.rdoOptimal_Leave);
            // 
            // panelBeanstream
            // 
            this.panelBeanstream.Controls.Add(this.label22);
            this.panelBeanstream.Controls.Add(this.txt_BS_merchantID);
            this.panelBeanstream.BackColor = System.Drawing.Color.White;
            this.panelBeanstream.Location = new System.Drawing.Point(450, 195);
            this.panelBeanstream.Name = "panelBeanstream";
            this.panelBeanstream.Size = new System.Drawing.Size(412, 85);
            this.panelBeanstream.TabIndex = 63;
            this.panelBeanstream.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBeanstream_Paint);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(0, 5);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(140, 17);
            this.label22.TabIndex = 0;
            this.label22.Text = "Merchant ID";
            // 
            // txt_BS_merchantID
            // 
            this.txt_BS_merchantID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS_merchantID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_BS_merchantID.MaxLength = 30;
            this.txt_BS_merchantID.Location = new System.Drawing.Point(150, 2);
            this.txt_BS_merchantID.Name = "txt_BS_merchantID";
            this.txt_BS_merchantID.Size = new System.Drawing.Size(230, 20);
            this.txt_BS_merchantID.TabIndex = 1;
            this.txt_BS_merchantID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_BS_merchantID_KeyPress);
            // 
            // paneAuthNet
            // 
            this.paneAuthNet.Controls.Add(this.label23);
            this.paneAuthNet.Controls.Add(this.txtLoginID);
            this.paneAuthNet.Controls.Add(this.label24);
            this.paneAuthNet.Controls.Add(this.txtTranKey);
            this.paneAuthNet.BackColor = System.Drawing.Color.White;
            this.paneAuthNet.Visible = false;
            this.paneAuthNet.Location = new System.Drawing.Point(450, 195);
            this.paneAuthNet.Name = "paneAuthNet";
            this.paneAuthNet.Size = new System.Drawing.Size(412, 85);
            this.paneAuthNet.TabIndex = 64;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(0, 5);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(140, 17);
            this.label23.TabIndex = 0;
            this.label23.Text = "API Login ID";
            // 
            // txtLoginID
            // 
            this.txtLoginID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLoginID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtLoginID.Location = new System.Drawing.Point(150, 2);
            this.txtLoginID.Name = "txtLoginID";
            this.txtLoginID.Size = new System.Drawing.Size(230, 20);
            this.txtLoginID.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(0, 32);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(140, 17);
            this.label24.TabIndex = 2;
            this.label24.Text = "Transaction Key";
            // 
            // txtTranKey
            // 
            this.txtTranKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTranKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtTranKey.Location = new System.Drawing.Point(150, 29);
            this.txtTranKey.Name = "txtTranKey";
            this.txtTranKey.Size = new System.Drawing.Size(230, 20);
            this.txtTranKey.TabIndex = 3;
            // 
            // pnlOptimal
            // 
            this.pnlOptimal.Controls.Add(this.label25);
            this.pnlOptimal.Controls.Add(this.txt_merchantacctno);
            this.pnlOptimal.Controls.Add(this.label26);
            this.pnlOptimal.Controls.Add(this.txtxStoreID);
            this.pnlOptimal.Controls.Add(this.label54);
            this.pnlOptimal.Controls.Add(this.txtStorePwd);
            this.pnlOptimal.BackColor = System.Drawing.Color.White;
            this.pnlOptimal.Visible = false;
            this.pnlOptimal.Location = new System.Drawing.Point(450, 195);
            this.pnlOptimal.Name = "pnlOptimal";
            this.pnlOptimal.Size = new System.Drawing.Size(412, 85);
            this.pnlOptimal.TabIndex = 65;
            this.pnlOptimal.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlOptimal_Paint);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(0, 5);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(140, 17);
            this.label25.TabIndex = 0;
            this.label25.Text = "Merchant Account";
            // 
            // txt_merchantacctno
            // 
            this.txt_merchantacctno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_merchantacctno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_merchantacctno.Location = new System.Drawing.Point(150, 2);
            this.txt_merchantacctno.Name = "txt_merchantacctno";
            this.txt_merchantacctno.Size = new System.Drawing.Size(230, 20);
            this.txt_merchantacctno.TabIndex = 1;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Location = new System.Drawing.Point(0, 32);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(140, 17);
            this.label26.TabIndex = 2;
            this.label26.Text = "Store ID";
            // 
            // txtxStoreID
            // 
            this.txtxStoreID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtxStoreID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtxStoreID.Location = new System.Drawing.Point(150, 29);
            this.txtxStoreID.Name = "txtxStoreID";
            this.txtxStoreID.Size = new System.Drawing.Size(230, 20);
            this.txtxStoreID.TabIndex = 3;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label54.BackColor = System.Drawing.Color.Transparent;
            this.label54.Location = new System.Drawing.Point(0, 59);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(140, 17);
            this.label54.TabIndex = 4;
            this.label54.Text = "Store Password";
            this.label54.Click += new System.EventHandler(this.label54_Click);
            // 
            // txtStorePwd
            // 
            this.txtStorePwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStorePwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtStorePwd.PasswordChar = '*';
            this.txtStorePwd.Location = new System.Drawing.Point(150, 56);
            this.txtStorePwd.Name = "txtStorePwd";
            this.txtStorePwd.Size = new System.Drawing.Size(230, 20);
            this.txtStorePwd.TabIndex = 5;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(450, 283);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(140, 17);
            this.label27.TabIndex = 66;
            this.label27.Text = "Batch Format";
            // 
            // cmbBatch
            // 
            this.cmbBatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBatch.FormattingEnabled = true;
            this.cmbBatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbBatch.Location = new System.Drawing.Point(600, 280);
            this.cmbBatch.Name = "cmbBatch";
            this.cmbBatch.Size = new System.Drawing.Size(230, 21);
            this.cmbBatch.TabIndex = 67;
            this.cmbBatch.SelectedIndexChanged += new System.EventHandler(this.cmbBatch_SelectedIndexChanged);
            // 
            // pictureBox38
            // 
            this.pictureBox38.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureBox38.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox38.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox38.Location = new System.Drawing.Point(838, 283);
            this.pictureBox38.Name = "pictureBox38";
            this.pictureBox38.Size = new System.Drawing.Size(16, 16);
            this.pictureBox38.TabIndex = 68;
            this.pictureBox38.TabStop = false;
            // 
            // chkCustom
            // 
            this.chkCustom.AutoSize = true;
            this.chkCustom.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCustom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.chkCustom.UseVisualStyleBackColor = true;
            this.chkCustom.Location = new System.Drawing.Point(600, 307);
            this.chkCustom.Name = "chkCustom";
            this.chkCustom.Size = new System.Drawing.Size(110, 19);
            this.chkCustom.TabIndex = 69;
            this.chkCustom.Text = "Custom batch format";
            // 
            // panel_Beanstream
            // 
            this.panel_Beanstream.Controls.Add(this.label28);
            this.panel_Beanstream.Controls.Add(this.txt_BS_profilecode);
            this.panel_Beanstream.Controls.Add(this.label29);
            this.panel_Beanstream.Controls.Add(this.txt_BS_Address);
            this.panel_Beanstream.Controls.Add(this.label32);
            this.panel_Beanstream.Controls.Add(this.txt_BS_uname);
            this.panel_Beanstream.Controls.Add(this.label30);
            this.panel_Beanstream.Controls.Add(this.txt_BS_City);
            this.panel_Beanstream.Controls.Add(this.label31);
            this.panel_Beanstream.Controls.Add(this.txt_BS_pwd);
            this.panel_Beanstream.Controls.Add(this.label40);
            this.panel_Beanstream.Controls.Add(this.txt_BS_State);
            this.panel_Beanstream.Controls.Add(this.label33);
            this.panel_Beanstream.Controls.Add(this.txt_BS_email);
            this.panel_Beanstream.Controls.Add(this.label34);
            this.panel_Beanstream.Controls.Add(this.txt_BS_ZipCode);
            this.panel_Beanstream.Controls.Add(this.pictureBox31);
            this.panel_Beanstream.BackColor = System.Drawing.Color.White;
            this.panel_Beanstream.Visible = false;
            this.panel_Beanstream.Location = new System.Drawing.Point(450, 333);
            this.panel_Beanstream.Name = "panel_Beanstream";
            this.panel_Beanstream.Size = new System.Drawing.Size(412, 140);
            this.panel_Beanstream.TabIndex = 70;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Location = new System.Drawing.Point(0, 5);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(140, 17);
            this.label28.TabIndex = 0;
            this.label28.Text = "Profile Code";
            // 
            // txt_BS_profilecode
            // 
            this.txt_BS_profilecode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS_profilecode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_BS_profilecode.Location = new System.Drawing.Point(95, 2);
            this.txt_BS_profilecode.Name = "txt_BS_profilecode";
            this.txt_BS_profilecode.Size = new System.Drawing.Size(110, 20);
            this.txt_BS_profilecode.TabIndex = 1;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Location = new System.Drawing.Point(210, 5);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(140, 17);
            this.label29.TabIndex = 2;
            this.label29.Text = "Address";
            // 
            // txt_BS_Address
            // 
            this.txt_BS_Address.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS_Address.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_BS_Address.Location = new System.Drawing.Point(300, 2);
            this.txt_BS_Address.Name = "txt_BS_Address";
            this.txt_BS_Address.Size = new System.Drawing.Size(110, 20);
            this.txt_BS_Address.TabIndex = 3;
            this.txt_BS_Address.TextChanged += new System.EventHandler(this.txt_BS_Address_TextChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(0, 32);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(140, 17);
            this.label32.TabIndex = 4;
            this.label32.Text = "User Name";
            this.label32.Click += new System.EventHandler(this.label32_Click);
            // 
            // txt_BS_uname
            // 
            this.txt_BS_uname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS_uname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_BS_uname.Location = new System.Drawing.Point(95, 29);
            this.txt_BS_uname.Name = "txt_BS_uname";
            this.txt_BS_uname.Size = new System.Drawing.Size(110, 20);
            this.txt_BS_uname.TabIndex = 5;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.Location = new System.Drawing.Point(210, 32);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(140, 17);
            this.label30.TabIndex = 6;
            this.label30.Text = "City";
            // 
            // txt_BS_City
            // 
            this.txt_BS_City.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS_City.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_BS_City.Location = new System.Drawing.Point(300, 29);
            this.txt_BS_City.Name = "txt_BS_City";
            this.txt_BS_City.Size = new System.Drawing.Size(110, 20);
            this.txt_BS_City.TabIndex = 7;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Location = new System.Drawing.Point(0, 59);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(140, 17);
            this.label31.TabIndex = 8;
            this.label31.Text = "Password";
            // 
            // txt_BS_pwd
            // 
            this.txt_BS_pwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS_pwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_BS_pwd.PasswordChar = '*';
            this.txt_BS_pwd.Location = new System.Drawing.Point(95, 56);
            this.txt_BS_pwd.Name = "txt_BS_pwd";
            this.txt_BS_pwd.Size = new System.Drawing.Size(110, 20);
            this.txt_BS_pwd.TabIndex = 9;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(210, 59);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(140, 17);
            this.label40.TabIndex = 10;
            this.label40.Text = "State";
            this.label40.Click += new System.EventHandler(this.label40_Click);
            // 
            // txt_BS_State
            // 
            this.txt_BS_State.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS_State.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_BS_State.Location = new System.Drawing.Point(300, 56);
            this.txt_BS_State.Name = "txt_BS_State";
            this.txt_BS_State.Size = new System.Drawing.Size(110, 20);
            this.txt_BS_State.TabIndex = 11;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.Location = new System.Drawing.Point(0, 86);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(140, 17);
            this.label33.TabIndex = 12;
            this.label33.Text = "Email";
            // 
            // txt_BS_email
            // 
            this.txt_BS_email.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS_email.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_BS_email.Location = new System.Drawing.Point(95, 83);
            this.txt_BS_email.Name = "txt_BS_email";
            this.txt_BS_email.Size = new System.Drawing.Size(110, 20);
            this.txt_BS_email.TabIndex = 13;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Location = new System.Drawing.Point(210, 86);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(140, 17);
            this.label34.TabIndex = 14;
            this.label34.Text = "Zip Code";
            // 
            // txt_BS_ZipCode
            // 
            this.txt_BS_ZipCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS_ZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_BS_ZipCode.Location = new System.Drawing.Point(300, 83);
            this.txt_BS_ZipCode.Name = "txt_BS_ZipCode";
            this.txt_BS_ZipCode.Size = new System.Drawing.Size(110, 20);
            this.txt_BS_ZipCode.TabIndex = 15;
            this.txt_BS_ZipCode.TextChanged += new System.EventHandler(this.txt_BS_ZipCode_TextChanged);
            // 
            // pictureBox31
            // 
            this.pictureBox31.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox31.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox31.Location = new System.Drawing.Point(0, 112);
            this.pictureBox31.Name = "pictureBox31";
            this.pictureBox31.Size = new System.Drawing.Size(90, 22);
            this.pictureBox31.TabIndex = 16;
            this.pictureBox31.TabStop = false;
            this.pictureBox31.Click += new System.EventHandler(this.pictureBox31_Click);
            // 
            // panel_Pacnet
            // 
            this.panel_Pacnet.Controls.Add(this.label35);
            this.panel_Pacnet.Controls.Add(this.txt_pacnet_uname);
            this.panel_Pacnet.Controls.Add(this.label36);
            this.panel_Pacnet.Controls.Add(this.txt_pacnet_webuname);
            this.panel_Pacnet.Controls.Add(this.label37);
            this.panel_Pacnet.Controls.Add(this.txt_pacnet_pwd);
            this.panel_Pacnet.Controls.Add(this.label38);
            this.panel_Pacnet.Controls.Add(this.txt_pacnet_webpwd);
            this.panel_Pacnet.Controls.Add(this.label39);
            this.panel_Pacnet.Controls.Add(this.txt_pacnet_token);
            this.panel_Pacnet.Controls.Add(this.label41);
            this.panel_Pacnet.Controls.Add(this.txt_pacnet_prn);
            this.panel_Pacnet.Controls.Add(this.label42);
            this.panel_Pacnet.Controls.Add(this.txt_pacnet_secret);
            this.panel_Pacnet.BackColor = System.Drawing.Color.White;
            this.panel_Pacnet.Visible = false;
            this.panel_Pacnet.Location = new System.Drawing.Point(450, 333);
            this.panel_Pacnet.Name = "panel_Pacnet";
            this.panel_Pacnet.Size = new System.Drawing.Size(412, 140);
            this.panel_Pacnet.TabIndex = 71;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.Location = new System.Drawing.Point(0, 5);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(140, 17);
            this.label35.TabIndex = 0;
            this.label35.Text = "User Name";
            // 
            // txt_pacnet_uname
            // 
            this.txt_pacnet_uname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_pacnet_uname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_pacnet_uname.Location = new System.Drawing.Point(95, 2);
            this.txt_pacnet_uname.Name = "txt_pacnet_uname";
            this.txt_pacnet_uname.Size = new System.Drawing.Size(110, 20);
            this.txt_pacnet_uname.TabIndex = 1;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.Location = new System.Drawing.Point(210, 5);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(140, 17);
            this.label36.TabIndex = 2;
            this.label36.Text = "Web User";
            // 
            // txt_pacnet_webuname
            // 
            this.txt_pacnet_webuname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_pacnet_webuname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_pacnet_webuname.Location = new System.Drawing.Point(300, 2);
            this.txt_pacnet_webuname.Name = "txt_pacnet_webuname";
            this.txt_pacnet_webuname.Size = new System.Drawing.Size(110, 20);
            this.txt_pacnet_webuname.TabIndex = 3;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Location = new System.Drawing.Point(0, 32);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(140, 17);
            this.label37.TabIndex = 4;
            this.label37.Text = "Password";
            // 
            // txt_pacnet_pwd
            // 
            this.txt_pacnet_pwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_pacnet_pwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_pacnet_pwd.PasswordChar = '*';
            this.txt_pacnet_pwd.Location = new System.Drawing.Point(95, 29);
            this.txt_pacnet_pwd.Name = "txt_pacnet_pwd";
            this.txt_pacnet_pwd.Size = new System.Drawing.Size(110, 20);
            this.txt_pacnet_pwd.TabIndex = 5;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(210, 32);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(140, 17);
            this.label38.TabIndex = 6;
            this.label38.Text = "Web Password";
            // 
            // txt_pacnet_webpwd
            // 
            this.txt_pacnet_webpwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_pacnet_webpwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_pacnet_webpwd.PasswordChar = '*';
            this.txt_pacnet_webpwd.Location = new System.Drawing.Point(300, 29);
            this.txt_pacnet_webpwd.Name = "txt_pacnet_webpwd";
            this.txt_pacnet_webpwd.Size = new System.Drawing.Size(110, 20);
            this.txt_pacnet_webpwd.TabIndex = 7;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(0, 59);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(140, 17);
            this.label39.TabIndex = 8;
            this.label39.Text = "Token";
            // 
            // txt_pacnet_token
            // 
            this.txt_pacnet_token.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_pacnet_token.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_pacnet_token.Location = new System.Drawing.Point(95, 56);
            this.txt_pacnet_token.Name = "txt_pacnet_token";
            this.txt_pacnet_token.Size = new System.Drawing.Size(110, 20);
            this.txt_pacnet_token.TabIndex = 9;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Location = new System.Drawing.Point(210, 59);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(140, 17);
            this.label41.TabIndex = 10;
            this.label41.Text = "PRN";
            // 
            // txt_pacnet_prn
            // 
            this.txt_pacnet_prn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_pacnet_prn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_pacnet_prn.Location = new System.Drawing.Point(300, 56);
            this.txt_pacnet_prn.Name = "txt_pacnet_prn";
            this.txt_pacnet_prn.Size = new System.Drawing.Size(110, 20);
            this.txt_pacnet_prn.TabIndex = 11;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Location = new System.Drawing.Point(0, 86);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(140, 17);
            this.label42.TabIndex = 12;
            this.label42.Text = "Shared Secret";
            // 
            // txt_pacnet_secret
            // 
            this.txt_pacnet_secret.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_pacnet_secret.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_pacnet_secret.Location = new System.Drawing.Point(95, 83);
            this.txt_pacnet_secret.Name = "txt_pacnet_secret";
            this.txt_pacnet_secret.Size = new System.Drawing.Size(110, 20);
            this.txt_pacnet_secret.TabIndex = 13;
            // 
            // pnlMoneris
            // 
            this.pnlMoneris.Controls.Add(this.label43);
            this.pnlMoneris.Controls.Add(this.txt_Moneris_StoreID);
            this.pnlMoneris.Controls.Add(this.label44);
            this.pnlMoneris.Controls.Add(this.txt_Moneris_apitoken);
            this.pnlMoneris.BackColor = System.Drawing.Color.White;
            this.pnlMoneris.Visible = false;
            this.pnlMoneris.Location = new System.Drawing.Point(450, 333);
            this.pnlMoneris.Name = "pnlMoneris";
            this.pnlMoneris.Size = new System.Drawing.Size(412, 140);
            this.pnlMoneris.TabIndex = 72;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Location = new System.Drawing.Point(0, 5);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(140, 17);
            this.label43.TabIndex = 0;
            this.label43.Text = "Store ID";
            // 
            // txt_Moneris_StoreID
            // 
            this.txt_Moneris_StoreID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Moneris_StoreID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_Moneris_StoreID.Location = new System.Drawing.Point(150, 2);
            this.txt_Moneris_StoreID.Name = "txt_Moneris_StoreID";
            this.txt_Moneris_StoreID.Size = new System.Drawing.Size(230, 20);
            this.txt_Moneris_StoreID.TabIndex = 1;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Location = new System.Drawing.Point(0, 32);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(140, 17);
            this.label44.TabIndex = 2;
            this.label44.Text = "API Token";
            // 
            // txt_Moneris_apitoken
            // 
            this.txt_Moneris_apitoken.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Moneris_apitoken.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_Moneris_apitoken.Location = new System.Drawing.Point(150, 29);
            this.txt_Moneris_apitoken.Name = "txt_Moneris_apitoken";
            this.txt_Moneris_apitoken.Size = new System.Drawing.Size(230, 20);
            this.txt_Moneris_apitoken.TabIndex = 3;
            // 
            // Panel_IATS
            // 
            this.Panel_IATS.Controls.Add(this.label45);
            this.Panel_IATS.Controls.Add(this.txt_agentcode);
            this.Panel_IATS.Controls.Add(this.label46);
            this.Panel_IATS.Controls.Add(this.txt_agentpwd);
            this.Panel_IATS.BackColor = System.Drawing.Color.White;
            this.Panel_IATS.Visible = false;
            this.Panel_IATS.Location = new System.Drawing.Point(450, 333);
            this.Panel_IATS.Name = "Panel_IATS";
            this.Panel_IATS.Size = new System.Drawing.Size(412, 140);
            this.Panel_IATS.TabIndex = 73;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label45.BackColor = System.Drawing.Color.Transparent;
            this.label45.Location = new System.Drawing.Point(0, 5);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(140, 17);
            this.label45.TabIndex = 0;
            this.label45.Text = "Agent Code";
            // 
            // txt_agentcode
            // 
            this.txt_agentcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_agentcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_agentcode.Location = new System.Drawing.Point(150, 2);
            this.txt_agentcode.Name = "txt_agentcode";
            this.txt_agentcode.Size = new System.Drawing.Size(230, 20);
            this.txt_agentcode.TabIndex = 1;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.Location = new System.Drawing.Point(0, 32);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(140, 17);
            this.label46.TabIndex = 2;
            this.label46.Text = "Agent Password";
            // 
            // txt_agentpwd
            // 
            this.txt_agentpwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_agentpwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txt_agentpwd.PasswordChar = '*';
            this.txt_agentpwd.Location = new System.Drawing.Point(150, 29);
            this.txt_agentpwd.Name = "txt_agentpwd";
            this.txt_agentpwd.Size = new System.Drawing.Size(230, 20);
            this.txt_agentpwd.TabIndex = 3;
            // 
            // pnlPayPal
            // 
            this.pnlPayPal.Controls.Add(this.label47);
            this.pnlPayPal.Controls.Add(this.txtPayPalPartnerID);
            this.pnlPayPal.Controls.Add(this.label48);
            this.pnlPayPal.Controls.Add(this.txtPayPalVendorID);
            this.pnlPayPal.Controls.Add(this.label49);
            this.pnlPayPal.Controls.Add(this.txtPayPalUsername);
            this.pnlPayPal.Controls.Add(this.label50);
            this.pnlPayPal.Controls.Add(this.txtPayPalPassword);
            this.pnlPayPal.BackColor = System.Drawing.Color.White;
            this.pnlPayPal.Visible = false;
            this.pnlPayPal.Location = new System.Drawing.Point(450, 333);
            this.pnlPayPal.Name = "pnlPayPal";
            this.pnlPayPal.Size = new System.Drawing.Size(412, 140);
            this.pnlPayPal.TabIndex = 74;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Location = new System.Drawing.Point(0, 5);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(140, 17);
            this.label47.TabIndex = 0;
            this.label47.Text = "Partner ID";
            // 
            // txtPayPalPartnerID
            // 
            this.txtPayPalPartnerID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPayPalPartnerID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtPayPalPartnerID.Location = new System.Drawing.Point(150, 2);
            this.txtPayPalPartnerID.Name = "txtPayPalPartnerID";
            this.txtPayPalPartnerID.Size = new System.Drawing.Size(230, 20);
            this.txtPayPalPartnerID.TabIndex = 1;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Location = new System.Drawing.Point(0, 32);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(140, 17);
            this.label48.TabIndex = 2;
            this.label48.Text = "Vendor ID";
            // 
            // txtPayPalVendorID
            // 
            this.txtPayPalVendorID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPayPalVendorID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtPayPalVendorID.Location = new System.Drawing.Point(150, 29);
            this.txtPayPalVendorID.Name = "txtPayPalVendorID";
            this.txtPayPalVendorID.Size = new System.Drawing.Size(230, 20);
            this.txtPayPalVendorID.TabIndex = 3;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.Location = new System.Drawing.Point(0, 59);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(140, 17);
            this.label49.TabIndex = 4;
            this.label49.Text = "User Name";
            // 
            // txtPayPalUsername
            // 
            this.txtPayPalUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPayPalUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtPayPalUsername.Location = new System.Drawing.Point(150, 56);
            this.txtPayPalUsername.Name = "txtPayPalUsername";
            this.txtPayPalUsername.Size = new System.Drawing.Size(230, 20);
            this.txtPayPalUsername.TabIndex = 5;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(46)))), ((int)(((byte)(104)))));
            this.label50.BackColor = System.Drawing.Color.Transparent;
            this.label50.Location = new System.Drawing.Point(0, 86);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(140, 17);
            this.label50.TabIndex = 6;
            this.label50.Text = "Password";
            // 
            // txtPayPalPassword
            // 
            this.txtPayPalPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPayPalPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtPayPalPassword.PasswordChar = '*';
            this.txtPayPalPassword.Location = new System.Drawing.Point(150, 83);
            this.txtPayPalPassword.Name = "txtPayPalPassword";
            this.txtPayPalPassword.Size = new System.Drawing.Size(230, 20);
            this.txtPayPalPassword.TabIndex = 7;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.lblPleasewait);
            this.pnlProgress.Controls.Add(this.prgbar);
            this.pnlProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProgress.BackColor = System.Drawing.Color.White;
            this.pnlProgress.Visible = false;
            this.pnlProgress.Location = new System.Drawing.Point(10, 5);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(874, 480);
            this.pnlProgress.TabIndex = 1;
            // 
            // lblPleasewait
            // 
            this.lblPleasewait.AutoSize = true;
            this.lblPleasewait.BackColor = System.Drawing.Color.Transparent;
            this.lblPleasewait.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPleasewait.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblPleasewait.Visible = false;
            this.lblPleasewait.Location = new System.Drawing.Point(302, 200);
            this.lblPleasewait.Name = "lblPleasewait";
            this.lblPleasewait.Size = new System.Drawing.Size(91, 18);
            this.lblPleasewait.TabIndex = 0;
            this.lblPleasewait.Text = "Please wait...";
            // 
            // prgbar
            // 
            this.prgbar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgbar.Visible = false;
            this.prgbar.Location = new System.Drawing.Point(302, 225);
            this.prgbar.Name = "prgbar";
            this.prgbar.Size = new System.Drawing.Size(268, 22);
            this.prgbar.TabIndex = 1;
            // 
            // btnSaveProfile
            // 
            this.btnSaveProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveProfile.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnSaveProfile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSaveProfile.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveProfile.UseVisualStyleBackColor = false;
            this.btnSaveProfile.Location = new System.Drawing.Point(10, 495);
            this.btnSaveProfile.Name = "btnSaveProfile";
            this.btnSaveProfile.Size = new System.Drawing.Size(110, 29);
            this.btnSaveProfile.TabIndex = 2;
            this.btnSaveProfile.Text = "Save Profile";
            this.btnSaveProfile.Click += new System.EventHandler(this.btnSaveProfile_Click);
            // 
            // btnLoadProfile
            // 
            this.btnLoadProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLoadProfile.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnLoadProfile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLoadProfile.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadProfile.UseVisualStyleBackColor = false;
            this.btnLoadProfile.Location = new System.Drawing.Point(126, 495);
            this.btnLoadProfile.Name = "btnLoadProfile";
            this.btnLoadProfile.Size = new System.Drawing.Size(110, 29);
            this.btnLoadProfile.TabIndex = 3;
            this.btnLoadProfile.Text = "Load Profile";
            this.btnLoadProfile.Click += new System.EventHandler(this.btnLoadProfile_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Visible = false;
            this.dataGridView1.Location = new System.Drawing.Point(250, 495);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(120, 29);
            this.dataGridView1.TabIndex = 4;
            // 
            // btnSetApply
            // 
            this.btnSetApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetApply.Image = global::PayStation.Properties.Resources.apply_btn;
            this.btnSetApply.Location = new System.Drawing.Point(738, 495);
            this.btnSetApply.Name = "btnSetApply";
            this.btnSetApply.Size = new System.Drawing.Size(70, 29);
            this.btnSetApply.TabIndex = 5;
            this.btnSetApply.TabStop = false;
            this.btnSetApply.Click += new System.EventHandler(this.btnSetApply_Click);
            // 
            // btnSetCancel
            // 
            this.btnSetCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetCancel.Image = global::PayStation.Properties.Resources.cancel_btn;
            this.btnSetCancel.Location = new System.Drawing.Point(814, 495);
            this.btnSetCancel.Name = "btnSetCancel";
            this.btnSetCancel.Size = new System.Drawing.Size(70, 29);
            this.btnSetCancel.TabIndex = 6;
            this.btnSetCancel.TabStop = false;
            this.btnSetCancel.Click += new System.EventHandler(this.btnSetCancel_Click);
            // 
            // buttonToolTip
            // 
            this.buttonToolTip.AutoPopDelay = 10000;
            this.buttonToolTip.InitialDelay = 300;
            this.buttonToolTip.ReshowDelay = 100;
            // 
            // folderDialog
            // 
            this.folderDialog.Description = "Select a folder";
            // 
            // frmSetupConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.btnSaveProfile);
            this.Controls.Add(this.btnLoadProfile);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnSetApply);
            this.Controls.Add(this.btnSetCancel);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetupConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PayStation Setup";
            this.ClientSize = new System.Drawing.Size(894, 532);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSetupConfig_FormClosed);
            this.Load += new System.EventHandler(this.frmSetupConfig_Load);
            this.Shown += new System.EventHandler(this.frmSetupConfig_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picthelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttemail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttreplyto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SPToolTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.piclive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetCancel)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlConnection.ResumeLayout(false);
            this.pnlConnection.PerformLayout();
            this.ACPPanel.ResumeLayout(false);
            this.ACPPanel.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.pnlMode.ResumeLayout(false);
            this.pnlMode.PerformLayout();
            this.pnlGateway.ResumeLayout(false);
            this.pnlGateway.PerformLayout();
            this.panelBeanstream.ResumeLayout(false);
            this.panelBeanstream.PerformLayout();
            this.paneAuthNet.ResumeLayout(false);
            this.paneAuthNet.PerformLayout();
            this.pnlOptimal.ResumeLayout(false);
            this.pnlOptimal.PerformLayout();
            this.panel_Beanstream.ResumeLayout(false);
            this.panel_Beanstream.PerformLayout();
            this.panel_Pacnet.ResumeLayout(false);
            this.panel_Pacnet.PerformLayout();
            this.pnlMoneris.ResumeLayout(false);
            this.pnlMoneris.PerformLayout();
            this.Panel_IATS.ResumeLayout(false);
            this.Panel_IATS.PerformLayout();
            this.pnlPayPal.ResumeLayout(false);
            this.pnlPayPal.PerformLayout();
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox36;
        private System.Windows.Forms.TextBox txtPayStation;
        private System.Windows.Forms.PictureBox picthelp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRecptHdr1;
        private System.Windows.Forms.PictureBox pictureBox34;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRecptHdr2;
        private System.Windows.Forms.PictureBox pictureBox35;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkOrg;
        private System.Windows.Forms.CheckBox chkCard;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.PictureBox pcEmail;
        private System.Windows.Forms.PictureBox ttemail;
        private System.Windows.Forms.CheckBox chkHolderEmail;
        private System.Windows.Forms.Label lblreply;
        private System.Windows.Forms.TextBox txtreplyTo;
        private System.Windows.Forms.PictureBox picReply;
        private System.Windows.Forms.PictureBox ttreplyto;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.PictureBox pictureBox37;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtConPassword;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPassHint;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtSharedPath;
        private System.Windows.Forms.Button btnSPDialog;
        private System.Windows.Forms.PictureBox SPToolTip;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtSdPath;
        private System.Windows.Forms.Button btnSdDialog;
        private System.Windows.Forms.PictureBox pictureBox39;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel pnlConnection;
        private System.Windows.Forms.RadioButton rbAcces;
        private System.Windows.Forms.RadioButton rbsqlcon;
        private System.Windows.Forms.PictureBox pictureBox40;
        private System.Windows.Forms.Panel ACPPanel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtAcpPath;
        private System.Windows.Forms.Button btnAcpDialog;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtSqldb;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtConnpassword;
        private System.Windows.Forms.Button btntestconn;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox chkVisa;
        private System.Windows.Forms.CheckBox chkMc;
        private System.Windows.Forms.CheckBox chkDc;
        private System.Windows.Forms.CheckBox chkDsc;
        private System.Windows.Forms.CheckBox chkAm;
        private System.Windows.Forms.CheckBox chkJcb;
        private System.Windows.Forms.CheckBox chkEn;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel pnlMode;
        private System.Windows.Forms.RadioButton rdoLive;
        private System.Windows.Forms.PictureBox piclive;
        private System.Windows.Forms.RadioButton rdoTest;
        private System.Windows.Forms.PictureBox pictest;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox CmdCountry;
        private System.Windows.Forms.PictureBox PicCountry;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.PictureBox pictureBox44;
        private System.Windows.Forms.Panel pnlGateway;
        private System.Windows.Forms.RadioButton rdoBeanStream;
        private System.Windows.Forms.RadioButton rdoAuthNet;
        private System.Windows.Forms.RadioButton rdoOptimal;
        private System.Windows.Forms.Panel panelBeanstream;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txt_BS_merchantID;
        private System.Windows.Forms.Panel paneAuthNet;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtLoginID;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtTranKey;
        private System.Windows.Forms.Panel pnlOptimal;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txt_merchantacctno;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtxStoreID;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox txtStorePwd;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cmbBatch;
        private System.Windows.Forms.PictureBox pictureBox38;
        private System.Windows.Forms.CheckBox chkCustom;
        private System.Windows.Forms.Panel panel_Beanstream;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txt_BS_profilecode;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txt_BS_Address;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txt_BS_uname;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txt_BS_City;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txt_BS_pwd;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txt_BS_State;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txt_BS_email;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txt_BS_ZipCode;
        private System.Windows.Forms.PictureBox pictureBox31;
        private System.Windows.Forms.Panel panel_Pacnet;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txt_pacnet_uname;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txt_pacnet_webuname;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txt_pacnet_pwd;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txt_pacnet_webpwd;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txt_pacnet_token;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txt_pacnet_prn;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txt_pacnet_secret;
        private System.Windows.Forms.Panel pnlMoneris;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txt_Moneris_StoreID;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txt_Moneris_apitoken;
        private System.Windows.Forms.Panel Panel_IATS;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txt_agentcode;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txt_agentpwd;
        private System.Windows.Forms.Panel pnlPayPal;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtPayPalPartnerID;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtPayPalVendorID;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtPayPalUsername;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtPayPalPassword;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.Label lblPleasewait;
        private System.Windows.Forms.ProgressBar prgbar;
        private System.Windows.Forms.Button btnSaveProfile;
        private System.Windows.Forms.Button btnLoadProfile;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.PictureBox btnSetApply;
        private System.Windows.Forms.PictureBox btnSetCancel;
        private System.Windows.Forms.ToolTip buttonToolTip;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
    }
}
