namespace MileVio
{
    partial class frmPayStation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayStation));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pnlMenuData = new System.Windows.Forms.Panel();
            this.lblTolal = new System.Windows.Forms.Label();
            this.lblBidCnt = new System.Windows.Forms.Label();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDemoMode = new System.Windows.Forms.Label();
            this.lblPayStation = new System.Windows.Forms.Label();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.pnlMenuHeader = new System.Windows.Forms.Panel();
            this.imgHome = new System.Windows.Forms.PictureBox();
            this.imgSwipe = new System.Windows.Forms.PictureBox();
            this.imgReview = new System.Windows.Forms.PictureBox();
            this.imgUtility = new System.Windows.Forms.PictureBox();
            this.imgSetup = new System.Windows.Forms.PictureBox();
            this.imgExport = new System.Windows.Forms.PictureBox();
            this.imgBackup = new System.Windows.Forms.PictureBox();
            this.imgRestore = new System.Windows.Forms.PictureBox();
            this.imgRegister = new System.Windows.Forms.PictureBox();
            this.imgSep8 = new System.Windows.Forms.PictureBox();
            this.imgSep7 = new System.Windows.Forms.PictureBox();
            this.imgSep6 = new System.Windows.Forms.PictureBox();
            this.imgSep5 = new System.Windows.Forms.PictureBox();
            this.imgSep4 = new System.Windows.Forms.PictureBox();
            this.imgSep3 = new System.Windows.Forms.PictureBox();
            this.imgSep2 = new System.Windows.Forms.PictureBox();
            this.imgSep1 = new System.Windows.Forms.PictureBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlLink = new System.Windows.Forms.Panel();
            this.lnkLink = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblVersionTxt = new System.Windows.Forms.Label();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pnlmainscrn = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblBanner = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.prgbar = new System.Windows.Forms.ProgressBar();
            this.lblPleasewait = new System.Windows.Forms.Label();
            this.pnlBanner = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lnkweb = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchProcessingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sync1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sync2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLogins = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLock = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAboutus = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beanstreamSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cPSSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optimalPaymentSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMax = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMin = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMenuData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            this.pnlMenuHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgHome)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSwipe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgReview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUtility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgRestore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep1)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.pnlLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.pnlmainscrn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlProgress.SuspendLayout();
            this.pnlBanner.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pnlMenuData
            // 
            this.pnlMenuData.BackgroundImage = global::PayStation.Properties.Resources.top_strip;
            this.pnlMenuData.Controls.Add(this.lblTolal);
            this.pnlMenuData.Controls.Add(this.lblBidCnt);
            this.pnlMenuData.Controls.Add(this.pictureBox14);
            this.pnlMenuData.Controls.Add(this.label4);
            this.pnlMenuData.Controls.Add(this.label3);
            this.pnlMenuData.Controls.Add(this.label7);
            this.pnlMenuData.Controls.Add(this.lblDemoMode);
            this.pnlMenuData.Controls.Add(this.lblPayStation);
            this.pnlMenuData.Controls.Add(this.pictureBox13);
            this.pnlMenuData.Location = new System.Drawing.Point(1, 97);
            this.pnlMenuData.Name = "pnlMenuData";
            this.pnlMenuData.Size = new System.Drawing.Size(848, 31);
            this.pnlMenuData.TabIndex = 34;
            // 
            // lblTolal
            // 
            this.lblTolal.BackColor = System.Drawing.Color.White;
            this.lblTolal.Font = new System.Drawing.Font("Calibri", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblTolal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblTolal.Location = new System.Drawing.Point(692, 7);
            this.lblTolal.Name = "lblTolal";
            this.lblTolal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTolal.Size = new System.Drawing.Size(135, 15);
            this.lblTolal.TabIndex = 66;
            // 
            // lblBidCnt
            // 
            this.lblBidCnt.BackColor = System.Drawing.Color.White;
            this.lblBidCnt.Font = new System.Drawing.Font("Calibri", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblBidCnt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblBidCnt.Location = new System.Drawing.Point(486, 6);
            this.lblBidCnt.Name = "lblBidCnt";
            this.lblBidCnt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblBidCnt.Size = new System.Drawing.Size(69, 17);
            this.lblBidCnt.TabIndex = 64;
            // 
            // pictureBox14
            // 
            this.pictureBox14.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox14.Enabled = false;
            this.pictureBox14.Image = global::PayStation.Properties.Resources.text;
            this.pictureBox14.Location = new System.Drawing.Point(686, 1);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(154, 28);
            this.pictureBox14.TabIndex = 65;
            this.pictureBox14.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label4.Location = new System.Drawing.Point(573, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 18);
            this.label4.TabIndex = 62;
            this.label4.Text = "Total Amount ($):";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label3.Location = new System.Drawing.Point(386, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 18);
            this.label3.TabIndex = 61;
            this.label3.Text = "Record Count:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label7.Location = new System.Drawing.Point(3, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(118, 18);
            this.label7.TabIndex = 30;
            this.label7.Text = "PayStation Name:";
            // 
            // lblDemoMode
            // 
            this.lblDemoMode.AutoSize = true;
            this.lblDemoMode.BackColor = System.Drawing.Color.Transparent;
            this.lblDemoMode.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDemoMode.ForeColor = System.Drawing.Color.Purple;
            this.lblDemoMode.Location = new System.Drawing.Point(323, 6);
            this.lblDemoMode.Name = "lblDemoMode";
            this.lblDemoMode.Size = new System.Drawing.Size(0, 18);
            this.lblDemoMode.TabIndex = 38;
            // 
            // lblPayStation
            // 
            this.lblPayStation.AutoSize = true;
            this.lblPayStation.BackColor = System.Drawing.Color.Transparent;
            this.lblPayStation.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPayStation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblPayStation.Location = new System.Drawing.Point(143, 5);
            this.lblPayStation.Name = "lblPayStation";
            this.lblPayStation.Size = new System.Drawing.Size(0, 18);
            this.lblPayStation.TabIndex = 31;
            // 
            // pictureBox13
            // 
            this.pictureBox13.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox13.Enabled = false;
            this.pictureBox13.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox13.Image")));
            this.pictureBox13.Location = new System.Drawing.Point(482, 1);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(78, 28);
            this.pictureBox13.TabIndex = 65;
            this.pictureBox13.TabStop = false;
            // 
            // pnlMenuHeader
            // 
            this.pnlMenuHeader.BackgroundImage = global::PayStation.Properties.Resources.menu_top_bg;
            this.pnlMenuHeader.Controls.Add(this.imgHome);
            this.pnlMenuHeader.Controls.Add(this.imgSwipe);
            this.pnlMenuHeader.Controls.Add(this.imgReview);
            this.pnlMenuHeader.Controls.Add(this.imgUtility);
            this.pnlMenuHeader.Controls.Add(this.imgSetup);
            this.pnlMenuHeader.Controls.Add(this.imgExport);
            this.pnlMenuHeader.Controls.Add(this.imgBackup);
            this.pnlMenuHeader.Controls.Add(this.imgRestore);
            this.pnlMenuHeader.Controls.Add(this.imgRegister);
            this.pnlMenuHeader.Controls.Add(this.imgSep8);
            this.pnlMenuHeader.Controls.Add(this.imgSep7);
            this.pnlMenuHeader.Controls.Add(this.imgSep6);
            this.pnlMenuHeader.Controls.Add(this.imgSep5);
            this.pnlMenuHeader.Controls.Add(this.imgSep4);
            this.pnlMenuHeader.Controls.Add(this.imgSep3);
            this.pnlMenuHeader.Controls.Add(this.imgSep2);
            this.pnlMenuHeader.Controls.Add(this.imgSep1);
            this.pnlMenuHeader.Location = new System.Drawing.Point(1, 24);
            this.pnlMenuHeader.Name = "pnlMenuHeader";
            this.pnlMenuHeader.Size = new System.Drawing.Size(848, 74);
            this.pnlMenuHeader.TabIndex = 33;
            // 
            // imgHome
            // 
            this.imgHome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgHome.Image = global::PayStation.Properties.Resources.home_high;
            this.imgHome.Location = new System.Drawing.Point(0, 0);
            this.imgHome.Name = "imgHome";
            this.imgHome.Size = new System.Drawing.Size(63, 74);
            this.imgHome.TabIndex = 4;
            this.imgHome.TabStop = false;
            this.imgHome.Tag = "0";
            this.imgHome.Click += new System.EventHandler(this.imgHome_Click);
            // 
            // imgSwipe
            // 
            this.imgSwipe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgSwipe.Image = global::PayStation.Properties.Resources.swipe_normal;
            this.imgSwipe.Location = new System.Drawing.Point(76, 0);
            this.imgSwipe.Name = "imgSwipe";
            this.imgSwipe.Size = new System.Drawing.Size(63, 74);
            this.imgSwipe.TabIndex = 4;
            this.imgSwipe.TabStop = false;
            this.imgSwipe.Tag = "1";
            this.imgSwipe.Click += new System.EventHandler(this.imgSwipe_Click);
            // 
            // imgReview
            // 
            this.imgReview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgReview.Image = global::PayStation.Properties.Resources.review_normal;
            this.imgReview.Location = new System.Drawing.Point(152, 0);
            this.imgReview.Name = "imgReview";
            this.imgReview.Size = new System.Drawing.Size(63, 74);
            this.imgReview.TabIndex = 4;
            this.imgReview.TabStop = false;
            this.imgReview.Tag = "2";
            this.imgReview.Click += new System.EventHandler(this.imgReview_Click);
            // 
            // imgUtility
            // 
            this.imgUtility.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgUtility.Image = global::PayStation.Properties.Resources.authorise_disable;
            this.imgUtility.Location = new System.Drawing.Point(228, 0);
            this.imgUtility.Name = "imgUtility";
            this.imgUtility.Size = new System.Drawing.Size(63, 74);
            this.imgUtility.TabIndex = 4;
            this.imgUtility.TabStop = false;
            this.imgUtility.Tag = "3";
            this.imgUtility.Click += new System.EventHandler(this.imgUtility_Click);
            // 
            // imgSetup
            // 
            this.imgSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgSetup.Image = global::PayStation.Properties.Resources.setup_dis;
            this.imgSetup.Location = new System.Drawing.Point(304, 0);
            this.imgSetup.Name = "imgSetup";
            this.imgSetup.Size = new System.Drawing.Size(63, 74);
            this.imgSetup.TabIndex = 4;
            this.imgSetup.TabStop = false;
            this.imgSetup.Tag = "4";
            this.imgSetup.Click += new System.EventHandler(this.imgSetup_Click);
            // 
            // imgExport
            // 
            this.imgExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgExport.Image = global::PayStation.Properties.Resources.export_normal;
            this.imgExport.Location = new System.Drawing.Point(380, 0);
            this.imgExport.Name = "imgExport";
            this.imgExport.Size = new System.Drawing.Size(63, 74);
            this.imgExport.TabIndex = 4;
            this.imgExport.TabStop = false;
            this.imgExport.Tag = "5";
            this.imgExport.Click += new System.EventHandler(this.imgExport_Click);
            // 
            // imgBackup
            // 
            this.imgBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgBackup.Image = global::PayStation.Properties.Resources.back_up_normal;
            this.imgBackup.Location = new System.Drawing.Point(456, 0);
            this.imgBackup.Name = "imgBackup";
            this.imgBackup.Size = new System.Drawing.Size(63, 74);
            this.imgBackup.TabIndex = 4;
            this.imgBackup.TabStop = false;
            this.imgBackup.Tag = "6";
            this.imgBackup.Click += new System.EventHandler(this.imgBackup_Click);
            // 
            // imgRestore
            // 
            this.imgRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgRestore.Image = global::PayStation.Properties.Resources.restore_dis;
            this.imgRestore.Location = new System.Drawing.Point(532, 0);
            this.imgRestore.Name = "imgRestore";
            this.imgRestore.Size = new System.Drawing.Size(63, 74);
            this.imgRestore.TabIndex = 4;
            this.imgRestore.TabStop = false;
            this.imgRestore.Tag = "7";
            this.imgRestore.Click += new System.EventHandler(this.imgRestore_Click);
            // 
            // imgRegister
            // 
            this.imgRegister.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgRegister.Image = global::PayStation.Properties.Resources.register_dis;
            this.imgRegister.Location = new System.Drawing.Point(607, 1);
            this.imgRegister.Name = "imgRegister";
            this.imgRegister.Size = new System.Drawing.Size(63, 74);
            this.imgRegister.TabIndex = 4;
            this.imgRegister.TabStop = false;
            this.imgRegister.Tag = "8";
            this.imgRegister.Visible = false;
            this.imgRegister.Click += new System.EventHandler(this.imgRegister_Click);
            // 
            // imgSep8
            // 
            this.imgSep8.Image = global::PayStation.Properties.Resources.menu_sep;
            this.imgSep8.Location = new System.Drawing.Point(600, 14);
            this.imgSep8.Name = "imgSep8";
            this.imgSep8.Size = new System.Drawing.Size(2, 49);
            this.imgSep8.TabIndex = 18;
            this.imgSep8.TabStop = false;
            // 
            // imgSep7
            // 
            this.imgSep7.Image = global::PayStation.Properties.Resources.menu_sep;
            this.imgSep7.Location = new System.Drawing.Point(524, 14);
            this.imgSep7.Name = "imgSep7";
            this.imgSep7.Size = new System.Drawing.Size(2, 49);
            this.imgSep7.TabIndex = 18;
            this.imgSep7.TabStop = false;
            // 
            // imgSep6
            // 
            this.imgSep6.Image = global::PayStation.Properties.Resources.menu_sep;
            this.imgSep6.Location = new System.Drawing.Point(449, 14);
            this.imgSep6.Name = "imgSep6";
            this.imgSep6.Size = new System.Drawing.Size(2, 49);
            this.imgSep6.TabIndex = 18;
            this.imgSep6.TabStop = false;
            // 
            // imgSep5
            // 
            this.imgSep5.Image = global::PayStation.Properties.Resources.menu_sep;
            this.imgSep5.Location = new System.Drawing.Point(372, 14);
            this.imgSep5.Name = "imgSep5";
            this.imgSep5.Size = new System.Drawing.Size(2, 49);
            this.imgSep5.TabIndex = 18;
            this.imgSep5.TabStop = false;
            // 
            // imgSep4
            // 
            this.imgSep4.Image = global::PayStation.Properties.Resources.menu_sep;
            this.imgSep4.Location = new System.Drawing.Point(296, 14);
            this.imgSep4.Name = "imgSep4";
            this.imgSep4.Size = new System.Drawing.Size(2, 49);
            this.imgSep4.TabIndex = 18;
            this.imgSep4.TabStop = false;
            // 
            // imgSep3
            // 
            this.imgSep3.Image = global::PayStation.Properties.Resources.menu_sep;
            this.imgSep3.Location = new System.Drawing.Point(221, 14);
            this.imgSep3.Name = "imgSep3";
            this.imgSep3.Size = new System.Drawing.Size(2, 49);
            this.imgSep3.TabIndex = 18;
            this.imgSep3.TabStop = false;
            // 
            // imgSep2
            // 
            this.imgSep2.Image = global::PayStation.Properties.Resources.menu_sep;
            this.imgSep2.Location = new System.Drawing.Point(145, 14);
            this.imgSep2.Name = "imgSep2";
            this.imgSep2.Size = new System.Drawing.Size(2, 49);
            this.imgSep2.TabIndex = 18;
            this.imgSep2.TabStop = false;
            // 
            // imgSep1
            // 
            this.imgSep1.Image = global::PayStation.Properties.Resources.menu_sep;
            this.imgSep1.Location = new System.Drawing.Point(68, 14);
            this.imgSep1.Name = "imgSep1";
            this.imgSep1.Size = new System.Drawing.Size(2, 49);
            this.imgSep1.TabIndex = 18;
            this.imgSep1.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackgroundImage = global::PayStation.Properties.Resources.bot_bg;
            this.pnlFooter.Controls.Add(this.pnlLink);
            this.pnlFooter.Controls.Add(this.label1);
            this.pnlFooter.Controls.Add(this.lblVersionTxt);
            this.pnlFooter.Controls.Add(this.pictureBox17);
            this.pnlFooter.Location = new System.Drawing.Point(1, 573);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(845, 36);
            this.pnlFooter.TabIndex = 32;
            // 
            // pnlLink
            // 
            this.pnlLink.BackColor = System.Drawing.Color.Transparent;
            this.pnlLink.Controls.Add(this.lnkLink);
            this.pnlLink.Location = new System.Drawing.Point(272, 3);
            this.pnlLink.Name = "pnlLink";
            this.pnlLink.Size = new System.Drawing.Size(271, 29);
            this.pnlLink.TabIndex = 36;
            // 
            // lnkLink
            // 
            this.lnkLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lnkLink.AutoSize = true;
            this.lnkLink.BackColor = System.Drawing.Color.Transparent;
            this.lnkLink.Font = new System.Drawing.Font("Calibri", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.lnkLink.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lnkLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lnkLink.Location = new System.Drawing.Point(60, 8);
            this.lnkLink.Name = "lnkLink";
            this.lnkLink.Size = new System.Drawing.Size(148, 15);
            this.lnkLink.TabIndex = 37;
            this.lnkLink.TabStop = true;
            this.lnkLink.Text = "www.gomilevio.com";
            this.lnkLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLink_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(115)))));
            this.label1.Location = new System.Drawing.Point(156, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 14);
            this.label1.TabIndex = 36;
            this.label1.Text = "Our Official Website:";
            this.label1.Visible = false;
            // 
            // lblVersionTxt
            // 
            this.lblVersionTxt.AutoSize = true;
            this.lblVersionTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionTxt.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionTxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(112)))));
            this.lblVersionTxt.Location = new System.Drawing.Point(5, 10);
            this.lblVersionTxt.Name = "lblVersionTxt";
            this.lblVersionTxt.Size = new System.Drawing.Size(70, 15);
            this.lblVersionTxt.TabIndex = 16;
            this.lblVersionTxt.Text = "Version 2.0";
            // 
            // pictureBox17
            // 
            this.pictureBox17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox17.Image = global::PayStation.Properties.Resources.milevio_bot_logo;
            this.pictureBox17.Location = new System.Drawing.Point(733, 2);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(111, 29);
            this.pictureBox17.TabIndex = 17;
            this.pictureBox17.TabStop = false;
            this.pictureBox17.Visible = false;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.pnlmainscrn);
            this.panel1.Controls.Add(this.pnlFooter);
            this.panel1.Controls.Add(this.pnlMenuHeader);
            this.panel1.Controls.Add(this.pnlMenuData);
            this.panel1.Controls.Add(this.pnlProgress);
            this.panel1.Controls.Add(this.pnlBanner);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(849, 609);
            this.panel1.TabIndex = 43;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.White;
            this.pictureBox3.Image = global::PayStation.Properties.Resources.fullscreen;
            this.pictureBox3.Location = new System.Drawing.Point(813, 10);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(10, 10);
            this.pictureBox3.TabIndex = 45;
            this.pictureBox3.TabStop = false;
            // 
            // pnlmainscrn
            // 
            this.pnlmainscrn.Controls.Add(this.pictureBox2);
            this.pnlmainscrn.Controls.Add(this.lblBanner);
            this.pnlmainscrn.Controls.Add(this.pictureBox1);
            this.pnlmainscrn.Location = new System.Drawing.Point(1, 127);
            this.pnlmainscrn.Name = "pnlmainscrn";
            this.pnlmainscrn.Size = new System.Drawing.Size(847, 445);
            this.pnlmainscrn.TabIndex = 52;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Image = global::PayStation.Properties.Resources.NewHome;
            this.pictureBox2.Location = new System.Drawing.Point(76, 53);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(719, 320);
            this.pictureBox2.TabIndex = 46;
            this.pictureBox2.TabStop = false;
            // 
            // lblBanner
            // 
            this.lblBanner.AutoSize = true;
            this.lblBanner.BackColor = System.Drawing.Color.White;
            this.lblBanner.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBanner.ForeColor = System.Drawing.Color.Black;
            this.lblBanner.Location = new System.Drawing.Point(207, 387);
            this.lblBanner.Name = "lblBanner";
            this.lblBanner.Size = new System.Drawing.Size(388, 25);
            this.lblBanner.TabIndex = 44;
            this.lblBanner.Text = "Have a \"no-lines\" auction with PayStation.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::PayStation.Properties.Resources.shade_top;
            this.pictureBox1.Location = new System.Drawing.Point(-1, -2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(848, 23);
            this.pictureBox1.TabIndex = 43;
            this.pictureBox1.TabStop = false;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.prgbar);
            this.pnlProgress.Controls.Add(this.lblPleasewait);
            this.pnlProgress.Location = new System.Drawing.Point(176, 241);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(494, 108);
            this.pnlProgress.TabIndex = 50;
            this.pnlProgress.Visible = false;
            // 
            // prgbar
            // 
            this.prgbar.Location = new System.Drawing.Point(124, 21);
            this.prgbar.MarqueeAnimationSpeed = 30;
            this.prgbar.Name = "prgbar";
            this.prgbar.Size = new System.Drawing.Size(243, 33);
            this.prgbar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgbar.TabIndex = 33;
            // 
            // lblPleasewait
            // 
            this.lblPleasewait.AutoSize = true;
            this.lblPleasewait.BackColor = System.Drawing.Color.White;
            this.lblPleasewait.Font = new System.Drawing.Font("Calibri", 14.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPleasewait.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(112)))));
            this.lblPleasewait.Location = new System.Drawing.Point(57, 57);
            this.lblPleasewait.Name = "lblPleasewait";
            this.lblPleasewait.Size = new System.Drawing.Size(383, 24);
            this.lblPleasewait.TabIndex = 32;
            this.lblPleasewait.Text = "Please wait, we are processing your request.";
            // 
            // pnlBanner
            // 
            this.pnlBanner.Controls.Add(this.label2);
            this.pnlBanner.Controls.Add(this.lnkweb);
            this.pnlBanner.Controls.Add(this.label10);
            this.pnlBanner.Location = new System.Drawing.Point(84, 182);
            this.pnlBanner.Name = "pnlBanner";
            this.pnlBanner.Size = new System.Drawing.Size(678, 305);
            this.pnlBanner.TabIndex = 51;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Calibri", 14.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(112)))));
            this.label2.Location = new System.Drawing.Point(0, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 24);
            this.label2.TabIndex = 28;
            // 
            // lnkweb
            // 
            this.lnkweb.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lnkweb.AutoSize = true;
            this.lnkweb.Font = new System.Drawing.Font("Calibri", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.lnkweb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lnkweb.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lnkweb.Location = new System.Drawing.Point(346, 315);
            this.lnkweb.Name = "lnkweb";
            this.lnkweb.Size = new System.Drawing.Size(139, 15);
            this.lnkweb.TabIndex = 33;
            this.lnkweb.TabStop = true;
            this.lnkweb.Text = "www.vendor-site.example";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(115)))));
            this.label10.Location = new System.Drawing.Point(238, 316);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 14);
            this.label10.TabIndex = 31;
            this.label10.Text = "Our Official Website:";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.BackColor = System.Drawing.Color.Transparent;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceSettingsToolStripMenuItem,
            this.BatchProcessingToolStripMenuItem,
            this.sync1ToolStripMenuItem,
            this.sync2ToolStripMenuItem,
            this.menuExit});
            this.fileToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.Visible = false;
            // 
            // deviceSettingsToolStripMenuItem
            // 
            this.deviceSettingsToolStripMenuItem.Name = "deviceSettingsToolStripMenuItem";
            this.deviceSettingsToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.deviceSettingsToolStripMenuItem.Text = "Device Settings";
            this.deviceSettingsToolStripMenuItem.Click += new System.EventHandler(this.deviceSettingsToolStripMenuItem_Click);
            // 
            // BatchProcessingToolStripMenuItem
            // 
            this.BatchProcessingToolStripMenuItem.Name = "BatchProcessingToolStripMenuItem";
            this.BatchProcessingToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.BatchProcessingToolStripMenuItem.Text = "Batch Processing";
            this.BatchProcessingToolStripMenuItem.Visible = false;
            this.BatchProcessingToolStripMenuItem.Click += new System.EventHandler(this.BatchProcessingToolStripMenuItem_Click);
            // 
            // sync1ToolStripMenuItem
            // 
            this.sync1ToolStripMenuItem.Name = "sync1ToolStripMenuItem";
            this.sync1ToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.sync1ToolStripMenuItem.Text = "Sync1";
            this.sync1ToolStripMenuItem.Visible = false;
            this.sync1ToolStripMenuItem.Click += new System.EventHandler(this.sync1ToolStripMenuItem_Click);
            // 
            // sync2ToolStripMenuItem
            // 
            this.sync2ToolStripMenuItem.Name = "sync2ToolStripMenuItem";
            this.sync2ToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.sync2ToolStripMenuItem.Text = "Sync2";
            this.sync2ToolStripMenuItem.Visible = false;
            this.sync2ToolStripMenuItem.Click += new System.EventHandler(this.sync2ToolStripMenuItem_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(164, 22);
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuLogins
            // 
            this.menuLogins.BackColor = System.Drawing.Color.Transparent;
            this.menuLogins.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLogin,
            this.menuLock});
            this.menuLogins.ForeColor = System.Drawing.Color.Black;
            this.menuLogins.Name = "menuLogins";
            this.menuLogins.Size = new System.Drawing.Size(88, 20);
            this.menuLogins.Text = "Admin Login";
            // 
            // menuLogin
            // 
            this.menuLogin.Name = "menuLogin";
            this.menuLogin.Size = new System.Drawing.Size(158, 22);
            this.menuLogin.Text = "Login";
            this.menuLogin.Click += new System.EventHandler(this.menuLogin_Click);
            // 
            // menuLock
            // 
            this.menuLock.Name = "menuLock";
            this.menuLock.Size = new System.Drawing.Size(158, 22);
            this.menuLock.Text = "Lock PayStation";
            this.menuLock.Visible = false;
            this.menuLock.Click += new System.EventHandler(this.menuLock_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.BackColor = System.Drawing.Color.Transparent;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutUsToolStripMenuItem,
            this.UpdateToolStripMenuItem,
            this.mnuAboutus,
            this.licenseToolStripMenuItem,
            this.getSupportToolStripMenuItem,
            this.beanstreamSupportToolStripMenuItem,
            this.cPSSupportToolStripMenuItem,
            this.optimalPaymentSupportToolStripMenuItem});
            this.helpToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.aboutUsToolStripMenuItem.Text = "User Guide";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            // 
            // UpdateToolStripMenuItem
            // 
            this.UpdateToolStripMenuItem.Name = "UpdateToolStripMenuItem";
            this.UpdateToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.UpdateToolStripMenuItem.Text = "Check for Update";
            this.UpdateToolStripMenuItem.Click += new System.EventHandler(this.UpdateToolStripMenuItem_Click);
            // 
            // mnuAboutus
            // 
            this.mnuAboutus.Name = "mnuAboutus";
            this.mnuAboutus.Size = new System.Drawing.Size(187, 22);
            this.mnuAboutus.Text = "About PayStation Pro";
            this.mnuAboutus.Visible = false;
            this.mnuAboutus.Click += new System.EventHandler(this.mnuAboutus_Click);
            // 
            // licenseToolStripMenuItem
            // 
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            this.licenseToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.licenseToolStripMenuItem.Text = "EULA";
            this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // getSupportToolStripMenuItem
            // 
            this.getSupportToolStripMenuItem.Name = "getSupportToolStripMenuItem";
            this.getSupportToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.getSupportToolStripMenuItem.Text = "Get Support";
            this.getSupportToolStripMenuItem.Click += new System.EventHandler(this.getSupportToolStripMenuItem_Click);
            // 
            // beanstreamSupportToolStripMenuItem
            // 
            this.beanstreamSupportToolStripMenuItem.Name = "beanstreamSupportToolStripMenuItem";
            this.beanstreamSupportToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.beanstreamSupportToolStripMenuItem.Text = "Beanstream Support";
            this.beanstreamSupportToolStripMenuItem.Visible = false;
            this.beanstreamSupportToolStripMenuItem.Click += new System.EventHandler(this.beanstreamSupportToolStripMenuItem_Click);
            // 
            // cPSSupportToolStripMenuItem
            // 
            this.cPSSupportToolStripMenuItem.Name = "cPSSupportToolStripMenuItem";
            this.cPSSupportToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.cPSSupportToolStripMenuItem.Text = "CPS Support";
            this.cPSSupportToolStripMenuItem.Visible = false;
            this.cPSSupportToolStripMenuItem.Click += new System.EventHandler(this.cPSSupportToolStripMenuItem_Click);
            // 
            // optimalPaymentSupportToolStripMenuItem
            // 
            this.optimalPaymentSupportToolStripMenuItem.Name = "optimalPaymentSupportToolStripMenuItem";
            this.optimalPaymentSupportToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.optimalPaymentSupportToolStripMenuItem.Text = "Paysafe Support";
            this.optimalPaymentSupportToolStripMenuItem.Visible = false;
            this.optimalPaymentSupportToolStripMenuItem.Click += new System.EventHandler(this.optimalPaymentSupportToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackgroundImage = global::PayStation.Properties.Resources.top_bg;
            this.menuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.menuLogins,
            this.helpToolStripMenuItem,
            this.toolClose,
            this.toolMax,
            this.toolMin});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(849, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolClose
            // 
            this.toolClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolClose.Image = global::PayStation.Properties.Resources.close1;
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new System.Drawing.Size(28, 20);
            this.toolClose.ToolTipText = "Close";
            this.toolClose.Click += new System.EventHandler(this.toolClose_Click);
            // 
            // toolMax
            // 
            this.toolMax.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolMax.Image = global::PayStation.Properties.Resources.max2;
            this.toolMax.Name = "toolMax";
            this.toolMax.Size = new System.Drawing.Size(28, 20);
            this.toolMax.ToolTipText = "Maximize";
            this.toolMax.Click += new System.EventHandler(this.lblVersionTxt_Click);
            // 
            // toolMin
            // 
            this.toolMin.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolMin.Image = global::PayStation.Properties.Resources.min1;
            this.toolMin.Name = "toolMin";
            this.toolMin.Size = new System.Drawing.Size(28, 20);
            this.toolMin.ToolTipText = "Minimize";
            this.toolMin.Click += new System.EventHandler(this.toolMin_Click);
            // 
            // frmPayStation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ControlBox = false;
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(865, 653);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(276, 150);
            this.Name = "frmPayStation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PayStation";
            this.ClientSize = new System.Drawing.Size(849, 609);
            this.TransparencyKey = System.Drawing.Color.White;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPayStation_FormClosed);
            this.Load += new System.EventHandler(this.frmPayStation_Load);
            this.SizeChanged += new System.EventHandler(this.frmPayStation_SizeChanged);
            this.Resize += new System.EventHandler(this.frmPayStation_Resize);
            this.pnlMenuData.ResumeLayout(false);
            this.pnlMenuData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            this.pnlMenuHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgHome)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSwipe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgReview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUtility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgRestore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSep1)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlLink.ResumeLayout(false);
            this.pnlLink.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.pnlmainscrn.ResumeLayout(false);
            this.pnlmainscrn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.pnlBanner.ResumeLayout(false);
            this.pnlBanner.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox imgRegister;
        private System.Windows.Forms.Label lblVersionTxt;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.PictureBox imgSep1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlMenuHeader;
        private System.Windows.Forms.PictureBox imgSep8;
        private System.Windows.Forms.PictureBox imgSep7;
        private System.Windows.Forms.PictureBox imgSep6;
        private System.Windows.Forms.PictureBox imgSep5;
        private System.Windows.Forms.PictureBox imgSep4;
        private System.Windows.Forms.PictureBox imgSep3;
        private System.Windows.Forms.PictureBox imgSep2;
        private System.Windows.Forms.Panel pnlMenuData;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pnlLink;
        private System.Windows.Forms.LinkLabel lnkLink;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lblDemoMode;
        public System.Windows.Forms.PictureBox imgHome;
        public System.Windows.Forms.PictureBox imgSwipe;
        public System.Windows.Forms.PictureBox imgReview;
        public System.Windows.Forms.PictureBox imgExport;
        public System.Windows.Forms.PictureBox imgBackup;
        public System.Windows.Forms.PictureBox imgUtility;
        public System.Windows.Forms.PictureBox imgSetup;
        public System.Windows.Forms.PictureBox imgRestore;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.ProgressBar prgbar;
        private System.Windows.Forms.Label lblPleasewait;
        private System.Windows.Forms.Panel pnlBanner;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lnkweb;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BatchProcessingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sync1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sync2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuLogins;
        private System.Windows.Forms.ToolStripMenuItem menuLogin;
        private System.Windows.Forms.ToolStripMenuItem menuLock;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuAboutus;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beanstreamSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cPSSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optimalPaymentSupportToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblBanner;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Panel pnlmainscrn;
        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ToolStripMenuItem toolMax;
        private System.Windows.Forms.ToolStripMenuItem toolMin;
        private System.Windows.Forms.ToolStripMenuItem toolClose;
        public System.Windows.Forms.Label lblTolal;
        public System.Windows.Forms.Label lblBidCnt;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox13;
        public System.Windows.Forms.Label lblPayStation;
    }
}
