/*
 * Event handlers for the setup form: keystroke filtering, switching the database section between
 * SQL Server and file-path modes, testing a SQL Server login, switching payment gateway panels,
 * toggling e-mail options, and fixing tab order and focus movement. The connection test is split
 * across worker threads. btntestconn_Click_1 validates the four SQL fields, then starts
 * LoadProgress and CheckConection, which marshal every visibility change back to the UI thread
 * through BeginInvoke. The shared flag PayStationCls.strtestconn links the parts. CheckConection
 * sets it to "True" after a successful open, and editing any of the four SQL text boxes resets it
 * to an empty string.
 */
using System;
using System.Windows.Forms;
using PayStation.Global_Class;
using MileVio.Global_Class;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms.VisualStyles;
using System.Data.OleDb;
using System.Windows;
namespace MileVio
{
    public partial class frmSetupConfig : Form
    {
        #region "Form Event"

        /// <summary>
        /// Lets only digits, '.' and backspace into the box, and treats Enter as a request to
        /// apply. Backspace (8) leaves Handled at its default of false, so the character goes
        /// through. '.' (46) is accepted explicitly. Anything else is blocked unless it parses as
        /// an int: '7' parses and is kept, while 'a' or '-' fails and is blocked.
        /// </summary>
        private void txtPhone_KeyPress(object sender, KeyPressEventArgs e)
        {
            int ii = 0;
            if (e.KeyChar == 8)
            {
            }
            else
            {
                if (e.KeyChar == 46)
                {
                    e.Handled = false;
                }
                else
                {
                    // Enter (13) also fails to parse, so it is swallowed here before the apply
                    // handler runs below.
                    e.Handled = !int.TryParse(e.KeyChar.ToString(), out ii);
                    if (e.KeyChar == 13)//if Enter key
                    {
                        // The apply handler is invoked directly with null event args, so it must
                        // not read its EventArgs.
                        btnSetApply_Click(this, null);
                    }

                }

            }



        }

    #endregion "Form Event"

    private void pnlBeanstream_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txt_BS_Address_TextChanged(object sender, EventArgs e)
        {
            
        }
        
        private void txt_BS_ZipCode_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void pictureBox31_Click(object sender, EventArgs e)
        {

        }

        private void label40_Click(object sender, EventArgs e)
        {

        }

        private void label32_Click(object sender, EventArgs e)
        {

        }

        private void txt_BS_merchantID_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmSwipe - txtBidder_KeyPress() - " + ex.Message);
            }
        }

        /// <summary>
        /// Switches the database section to SQL Server mode by enabling the four credential boxes,
        /// clearing and disabling the file path, and showing the SQL panel. It does not read
        /// rbsqlcon.Checked, so the same layout is applied whenever the event fires.
        /// </summary>
        private void rbsqlcon_CheckedChanged(object sender, EventArgs e)
        {
            txtServer.Enabled = true;
            txtSqldb.Enabled = true;
            txtUsername.Enabled = true;
            txtConnpassword.Enabled = true;

            // The path is cleared before the box is disabled, so a path left over from the other
            // mode is not kept.
            txtAcpPath.Text = "";
            txtAcpPath.Enabled = false;
            btnAcpDialog.Enabled = false;
            btntestconn.Enabled = true;
            panel11.Visible = true;
            ACPPanel.Visible = false;
            // The form is resized to fit whichever panel is showing: 700 here for the SQL panel,
            // 580 in rbAcces_CheckedChanged for the path panel.
            this.Height = 700;
        }

        /// <summary>
        /// Switches the database section to file-path mode, the mirror image of
        /// rbsqlcon_CheckedChanged. It disables the connection test button because the test only
        /// handles SQL Server.
        /// </summary>
        private void rbAcces_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing these boxes raises their TextChanged handlers whenever the text actually
            // changes, and those handlers reset PayStationCls.strtestconn, so a previous
            // successful test no longer counts.
            txtServer.Text = "";
            txtSqldb.Text = "";
            txtUsername.Text = "";
            txtConnpassword.Text = "";

            txtServer.Enabled = false;
            txtSqldb.Enabled = false;
            txtUsername.Enabled = false;
            txtConnpassword.Enabled = false;
            
            txtAcpPath.Enabled = true;
            btnAcpDialog.Enabled = true;
            btntestconn.Enabled = false;
            panel11.Visible = false;
            this.Height = 580;
            ACPPanel.Visible = true;

            
        }
        /// <summary>
        /// Runs on a worker thread started by btntestconn_Click_1, at the same time as
        /// CheckConection. It hides the settings group box and shows the progress bar and wait
        /// message, but only when SQL mode has all four fields filled.
        /// </summary>
        public void LoadProgress()
        {
            if (this.rbsqlcon.Checked == true)
            {
                if (this.txtServer.Text.Trim() == "")
                {
                    // When a required field is empty, it waits 50 ms and returns without touching
                    // the UI, leaving CheckConection to report the missing field.
                    Thread.Sleep(50);
                    return;
                }

                if (this.txtSqldb.Text.Trim() == "")
                {
                    Thread.Sleep(50);
                    return;
                }

                if (this.txtUsername.Text.Trim() == "")
                {
                    Thread.Sleep(50);
                    
                    return;
                }

                if (this.txtConnpassword.Text.Trim() == "")
                {
                    Thread.Sleep(50);
                    return;
                }
            }






            // BeginInvoke queues each change onto the thread that owns the control, because
            // WinForms controls may only be changed from that thread. The calls return without
            // waiting.
            this.groupBox1.BeginInvoke(
                       new System.Action(() => this.groupBox1.Visible = false)
                   );
            this.prgbar.BeginInvoke(
                      new System.Action(() => this.prgbar.Visible = true)
                  );
            this.pnlProgress.BeginInvoke(
                      new System.Action(() => this.pnlProgress.Visible = true)
                  );
            this.lblPleasewait.BeginInvoke(
                         new System.Action(() => this.lblPleasewait.Visible = true)
                     );
        }

        /// <summary>
        /// Runs on a worker thread and performs the blocking connection attempt, so the form stays
        /// responsive while Open waits on the network. Each exit path restores the settings group
        /// and hides the progress UI. A successful open sets strtestconn to "True". Any exception
        /// shows a generic failure message, clears the password box and resets strtestconn to an
        /// empty string.
        /// </summary>
        public void CheckConection()
        {
            try
            {

                if (this.rbsqlcon.Checked == true)
                {

                    // Repeats the checks in btntestconn_Click_1 because this method can be started
                    // on its own. Each empty field shows a message, queues focus to that box and
                    // stops before any connection attempt.
                    if (this.txtServer.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter sql server name.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtServer.BeginInvoke(
                           new System.Action(() => this.txtServer.Focus())
                       );


                        return;
                    }

                    if (this.txtSqldb.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter sql server database name.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtSqldb.BeginInvoke(
                           new System.Action(() => this.txtSqldb.Focus())
                       );


                        return;
                    }

                    if (this.txtUsername.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter sql server user name.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtUsername.BeginInvoke(
                           new System.Action(() => this.txtUsername.Focus())
                       );
                        return;
                    }

                    if (this.txtConnpassword.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter sql server password.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtConnpassword.BeginInvoke(
                           new System.Action(() => this.txtConnpassword.Focus())
                       );
                        return;
                    }

                    // Shows the same progress state that LoadProgress sets, so the wait UI appears
                    // even if that thread returned early.
                    this.groupBox1.BeginInvoke(
                        new System.Action(() => this.groupBox1.Visible = false)
                    );
                    this.prgbar.BeginInvoke(
                               new System.Action(() => this.prgbar.Visible = true)
                           );
                    this.pnlProgress.BeginInvoke(
                               new System.Action(() => this.pnlProgress.Visible = true)
                           );
                    this.lblPleasewait.BeginInvoke(
                                  new System.Action(() => this.lblPleasewait.Visible = true)
                              );


                    System.Data.SqlClient.SqlConnection Conn = new SqlConnection();

                    // The connection string is built from the raw box text, not the trimmed text,
                    // so surrounding spaces are passed through to the server.
                    SqlConnectionStringBuilder ConnBuilder = new SqlConnectionStringBuilder();
                    ConnBuilder.DataSource = this.txtServer.Text;
                    ConnBuilder.UserID = this.txtUsername.Text;
                    ConnBuilder.Password = this.txtConnpassword.Text;
                    ConnBuilder.InitialCatalog = this.txtSqldb.Text;
                    // With pooling off, Open creates a new physical connection and Close really
                    // ends it, so each test checks the current credentials instead of reusing a
                    // pooled connection.
                    ConnBuilder.Pooling = false;
                    Conn.ConnectionString = ConnBuilder.ConnectionString;

                    // Open throws on an unreachable server, bad database name or bad login, which
                    // sends control to the catch block with the progress UI still showing.
                    Conn.Open();
                    // This flag is read elsewhere through PayStationCls. The four TextChanged
                    // handlers below reset it, so "True" only survives while the server, database,
                    // user and password boxes are unchanged since this success.
                    PayStationCls.strtestconn = "True";
                    MessageBox.Show("Connection succeeded.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    this.groupBox1.BeginInvoke(
                        new System.Action(() => this.groupBox1.Visible = true)
                    );
                    this.prgbar.BeginInvoke(
                               new System.Action(() => this.prgbar.Visible = false)
                           );
                    this.pnlProgress.BeginInvoke(
                               new System.Action(() => this.pnlProgress.Visible = false)
                           );
                    this.lblPleasewait.BeginInvoke(
                                  new System.Action(() => this.lblPleasewait.Visible = false)
                              );
                    Conn.Close();
                }

            }
            catch (Exception ex)
            {
                String Mass = ex.Message.ToString();
                // The exception text is not shown. The user sees one message covering all four
                // inputs.
                MessageBox.Show("Database Connection failed.Please check the server name,database name,username,password and try again.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.groupBox1.BeginInvoke(
                       new System.Action(() => this.groupBox1.Visible = true)
                   );
                this.prgbar.BeginInvoke(
                           new System.Action(() => this.prgbar.Visible = false)
                       );
                this.pnlProgress.BeginInvoke(
                           new System.Action(() => this.pnlProgress.Visible = false)
                       );
                this.lblPleasewait.BeginInvoke(
                              new System.Action(() => this.lblPleasewait.Visible = false)
                          );
                // The password box is cleared after a failure. Through txtConnpassword_TextChanged
                // this also resets strtestconn, which the next line sets directly as well.
                this.txtConnpassword.BeginInvoke(
                         new System.Action(() => this.txtConnpassword.Text = "")
                     );
                PayStationCls.strtestconn = "";

                this.txtConnpassword.BeginInvoke(
                       new System.Action(() => this.txtConnpassword.Text = "")
                   );
            }
        }

        private void btntestconn_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Runs a SQL Server login check on the calling thread using the same builder settings as
        /// CheckConection. On success it records PayStationCls.strvalidconn as "valid", not
        /// strtestconn. The using block disposes the connection even when Open throws.
        /// </summary>
        private void Checkconnection()
        {
            try
            {


                SqlConnectionStringBuilder ConnBuilder = new SqlConnectionStringBuilder();
                ConnBuilder.DataSource = this.txtServer.Text;
                ConnBuilder.UserID = this.txtUsername.Text;
                ConnBuilder.Password = this.txtConnpassword.Text;
                ConnBuilder.InitialCatalog = this.txtSqldb.Text;
                ConnBuilder.Pooling = false;
                String Connstring = ConnBuilder.ConnectionString;
                using (System.Data.SqlClient.SqlConnection sqlconn = new SqlConnection(Connstring))
                {

                    sqlconn.Open();
                    PayStationCls.strvalidconn = "valid";
                    MessageBox.Show("Connection succeeded");
                    sqlconn.Close();
                }
            }
            catch (Exception ex)
            {
                String Mass = ex.Message.ToString();
                MessageBox.Show("Database Connection fails");
            }

        }

        /// <summary>
        /// Editing any of the four SQL boxes resets the test flag, so the next save or check sees
        /// that the current values have not been tested.
        /// </summary>
        private void txtServer_TextChanged(object sender, EventArgs e)
        {
            PayStationCls.strtestconn = "";
        }

        private void txtSqldb_TextChanged(object sender, EventArgs e)
        {
            PayStationCls.strtestconn = "";
        }

        private void txtUsername_TextChanged(object sender, EventArgs e)
        {

            PayStationCls.strtestconn = "";
        }

        private void txtConnpassword_TextChanged(object sender, EventArgs e)
        {
            PayStationCls.strtestconn = "";
        }

        /// <summary>
        /// Entry point for the connection test. It validates the SQL fields on the UI thread first,
        /// so a missing value is reported without starting any threads.
        /// </summary>
        private void btntestconn_Click_1(object sender, EventArgs e)
        {
            try
            {
                // In file-path mode this handler does nothing, and rbAcces_CheckedChanged also
                // disables the button in that mode.
                if (this.rbsqlcon.Checked == true)
                {

                    if (this.txtServer.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter sql server name.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtServer.BeginInvoke(
                           new System.Action(() => this.txtServer.Focus())
                       );


                        return;
                    }

                    if (this.txtSqldb.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter sql server database name.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtSqldb.BeginInvoke(
                           new System.Action(() => this.txtSqldb.Focus())
                       );


                        return;
                    }

                    if (this.txtUsername.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter sql server user name.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtUsername.BeginInvoke(
                           new System.Action(() => this.txtUsername.Focus())
                       );
                        return;
                    }

                    if (this.txtConnpassword.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter sql server password.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtConnpassword.BeginInvoke(
                           new System.Action(() => this.txtConnpassword.Focus())
                       );
                        return;
                    }

                    // Both threads start at once and neither is joined, so the handler returns
                    // immediately. LoadProgress shows the wait UI while CheckConection runs the
                    // blocking Open.
                    Thread th = new Thread(LoadProgress);
                    th.Start();
                    Thread th1 = new Thread(CheckConection);
                    th1.Start();



                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmSetupConfig - btntestconn_Click() - " + ex.Message);
            }
        }

        /// <summary>
        /// Shows exactly one gateway settings panel. The Authorize.Net radio takes priority, then
        /// Optimal, and any other state, including neither checked, falls through to the Beanstream
        /// panel.
        /// </summary>
        private void rdoAuthNet_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoAuthNet.Checked)
            {
                
                pnlOptimal.Hide();
                pnlOptimal.Visible = false;
                panelBeanstream.Hide();
                panelBeanstream.Visible = false;
                paneAuthNet.Visible = true;
                paneAuthNet.Show();
            }
            else if (rdoOptimal.Checked)
            {
               
                paneAuthNet.Hide();
                paneAuthNet.Visible = false;
                panelBeanstream.Hide();
                panelBeanstream.Visible = false;
                pnlOptimal.Visible = true;
                pnlOptimal.Show();
            }
            else
            {
                pnlOptimal.Hide();
                pnlOptimal.Visible = false;
                paneAuthNet.Hide();
                paneAuthNet.Visible = false;
                panelBeanstream.Show();
                panelBeanstream.Visible = true;
            }
        }

        /// <summary>
        /// Enables the e-mail address controls only while chkEmail is checked. The ttemail control
        /// is raised or lowered in z-order along with them.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                lblEmail.Enabled = true;
                ttemail.BringToFront();
                txtEmail.Enabled = true;
                pcEmail.Enabled = true;

            }
            else
            {

                lblEmail.Enabled = false;
                ttemail.SendToBack();
                txtEmail.Enabled = false;
                pcEmail.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the keyboard order once the form is on screen. It first sets every TabIndex to 0,
        /// then numbers the main input controls 0 to 33 in on-screen reading order.
        /// </summary>
        private void frmSetupConfig_Shown(object sender, EventArgs e)
        {
            // The reset runs before the explicit numbering, so every control left out of the list
            // below ends up at 0.
            ResetTabIndexForAllControls(Controls);
            // Focus is placed on the first field before the indices are assigned, so the form
            // opens on txtPayStation whatever tab order the designer had.
            this.txtPayStation.Focus();
            this.txtPayStation.TabIndex = 0;
            this.txtRecptHdr1.TabIndex = 1;
            this.txtRecptHdr2.TabIndex = 2;
            this.chkOrg.TabIndex = 3;
            this.chkCard.TabIndex = 4;
            this.chkEmail.TabIndex = 5;
            this.chkHolderEmail.TabIndex = 6;
            this.txtEmail.TabIndex = 7;
            this.txtreplyTo.TabIndex = 8;
            this.txtPassword.TabIndex = 9;
            this.txtConPassword.TabIndex = 10;
            this.txtPassHint.TabIndex = 11;
            this.txtSharedPath.TabIndex = 12;
            this.btnSPDialog.TabIndex = 13;
            this.txtAcpPath.TabIndex = 14;
            this.btnAcpDialog.TabIndex = 15;
            this.txtSdPath.TabIndex = 16;
            this.btnSdDialog.TabIndex = 17;
            this.chkVisa.TabIndex = 18;
            this.chkMc.TabIndex = 19;
            this.chkDc.TabIndex = 20;
            this.chkDsc.TabIndex = 21;
            this.chkAm.TabIndex = 22;
            this.chkJcb.TabIndex = 23;
            this.chkEn.TabIndex = 24;
            this.rdoBeanStream.TabIndex = 25;
            this.rdoAuthNet.TabIndex = 26;
            this.rdoOptimal.TabIndex = 27;
            this.txt_BS_merchantID.TabIndex = 28;
            this.txt_merchantacctno.TabIndex = 29;
            this.txtxStoreID.TabIndex = 30;
            this.txtStorePwd.TabIndex = 31;
            this.txtTranKey.TabIndex = 32;
            this.txtLoginID.TabIndex = 33;
        }

        // Reset all Controls TabIndex to 0
        private void ResetTabIndexForAllControls(Control.ControlCollection controlCollection)
        {
            foreach (Control ctl in controlCollection)
            {
                ctl.TabIndex = 0;
                for (int i = 0; i < ctl.Controls.Count; i++)
                {
                    ctl.Controls[i].TabIndex = 0;
                }
            }
        }

        /// <summary>
        /// Copies the chosen folder into the shared-path box. The dialog result is not checked, so
        /// after Cancel the box receives whatever SelectedPath the dialog already held.
        /// </summary>
        private void btnSPDialog_Click(object sender, EventArgs e)
        {
            folderDialog.ShowDialog();
            txtSharedPath.Text = folderDialog.SelectedPath;
        }

        /// <summary>
        /// These Leave handlers move focus explicitly from one control to a chosen next one,
        /// linking controls across different containers. It runs: password hint, path fields,
        /// card-type boxes, gateway radios, then merchant fields.
        /// </summary>
        private void btnAcpDialog_Leave(object sender, EventArgs e)
        {
            this.txtSdPath.Focus();
        }

        private void btnSdDialog_Leave(object sender, EventArgs e)
        {
            this.chkVisa.Focus();
        }

        private void rdoBeanStream_Leave(object sender, EventArgs e)
        {
            this.rdoAuthNet.Focus();
        }

        private void chkEn_Leave(object sender, EventArgs e)
        {
            this.rdoBeanStream.Focus();
        }

        private void rdoAuthNet_Leave(object sender, EventArgs e)
        {
            this.rdoOptimal.Focus();
        }

        private void txtPassHint_Leave(object sender, EventArgs e)
        {
            txtAcpPath.Focus();
        }

        private void label54_Click(object sender, EventArgs e)
        {

        }

        private void pnlOptimal_Paint(object sender, PaintEventArgs e)
        {

        }

        private void chkHolderEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHolderEmail.Checked == true)
            {
                lblreply.Enabled = true;
                ttreplyto.BringToFront();
                txtreplyTo.Enabled = true;
                picReply.Enabled = true;
            }
            else
            {

                lblreply.Enabled = false;
                ttreplyto.SendToBack();
                txtreplyTo.Enabled = false;
                picReply.Enabled = false;
            }
        }

        private void btnAcpDialog_Leave_1(object sender, EventArgs e)
        {
            this.txtSdPath.Focus();
        }

        private void btnSdDialog_Leave_1(object sender, EventArgs e)
        {
            this.chkVisa.Focus();
        }

        private void rdoOptimal_Leave(object sender, EventArgs e)
        {
            this.rdoBeanStream.Focus();
        }

        /// <summary>
        /// Sends focus from the Beanstream radio into the matching gateway fields. When Beanstream
        /// is checked, focus goes to its merchant ID. Otherwise it goes to the merchant account
        /// box.
        /// </summary>
        private void rdoBeanStream_Leave_1(object sender, EventArgs e)
        {
            if(rdoBeanStream.Checked != true)
                txt_merchantacctno.Focus();
            else
            {
                txt_BS_merchantID.Focus();
            }
        }

        private void rdoLive_Leave(object sender, EventArgs e)
        {
            this.rdoTest.Focus();
        }

        /// <summary>
        /// Leaving the test-mode radio wraps focus back to the first field on the form.
        /// </summary>
        private void rdoTest_Leave(object sender, EventArgs e)
        {
            this.txtPayStation.Focus();
        }

        private void chkEn_Leave_1(object sender, EventArgs e)
        {
            this.rdoOptimal.Focus();
        }

        /// <summary>
        /// Choosing test mode fills the gateway merchant and store fields with fixed test values.
        /// Switching back to live does not clear them.
        /// </summary>
        private void rdoTest_Click(object sender, EventArgs e)
        {
            if (rdoTest.Checked == true)
            {
                txt_BS_merchantID.Text = "YOUR_TEST_MERCHANT_ID";
                txt_merchantacctno.Text = "YOUR_TEST_MERCHANT_ACCOUNT_NO";
                txtxStoreID.Text = "test";
                txtStorePwd.Text = "test";
            }
        }

        /// <summary>
        /// Disposes the designer component container only when called through Dispose with
        /// disposing set to true, not from a finalizer. Base Form cleanup then always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
