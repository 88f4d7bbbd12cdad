/*
 * Compares the running assembly's version with the version the update server publishes and, when
 * the server's version is newer, downloads the installer. On load it resolves the server host as a
 * connectivity check, then reads name, filename and version from UpdateCenter/Config.xml. If
 * PayStationCls.strdownloadnewversion is non-empty it uses fixed values instead. It then shows
 * either grpstart, with the available version, or grpLatestVersion. Start repeats the whole check,
 * asks where to save the file and downloads it asynchronously, reporting progress in the status
 * label and the progress bar. When the download finishes, the saved file is started and the
 * application exits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Reflection;
using PayStation.Global_Class;
using MileVio.Global_Class;

namespace MileVio
{
    public partial class frmCheckupdate : Form
    {
        public frmCheckupdate()
        {
            InitializeComponent();
        }

        public void AssingStatusvalue(string strValue)
        {
            lblStatusvalue.Text = strValue;
        }
        /// <summary>
        /// strValue must parse as an integer within the progress bar's Minimum..Maximum range (0 to
        /// 100 unless changed), otherwise this throws.
        /// </summary>
        public void AssingDownloadPercentage(string strValue)
        {
            prgLoading.Value = Convert.ToInt32(strValue);
        }
        private void frmLoading_Load(object sender, EventArgs e)
        {
            // Both groups start hidden so that only the one matching the comparison result is
            // shown.
            grpLatestVersion.Visible = false;
            grpstart.Visible = false;
            try
            {
                // If the host cannot be resolved, the exception goes to the outer catch, which
                // reports a connection problem and closes the form.
                IPHostEntry myhost = Dns.GetHostEntry(new Uri(PayStation.Properties.Settings.Default.UpdateServer).Host);
                try
                {
                    //Version of the Application
                    string strVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    if(strVersion.Length>=7)
                    {
                        lblCurrentVersion.Text = lblCurrentVersion.Text + strVersion.Substring(0, 3);
                    }
                    else
                    {
                        lblCurrentVersion.Text = lblCurrentVersion.Text + strVersion;
                    }
                    Version curVersion = new Version(strVersion);

                    //Loading the config file
                    //Config Variables
                    string strName = "";
                    string strFileName = "";
                    string strNewVersion = "";
                    string strCurNode = "";
                    // The reader remembers the last element name seen and stores each text node
                    // under that name; text under other elements is ignored, and a repeated
                    // element keeps its last value. If there is no version element, strNewVersion
                    // stays "" and new Version("") throws, which leads to the "problem with the
                    // update process" message.
                    if (PayStationCls.strdownloadnewversion == "")
                    {
                        XmlTextReader reader = new XmlTextReader(PayStation.Properties.Settings.Default.UpdateServer + "UpdateCenter/Config.xml");
                        // A null resolver keeps the reader from fetching external resources such
                        // as DTDs that the file refers to.
                        reader.XmlResolver = null;

                        while (reader.Read())
                        {
                            switch (reader.NodeType)
                            {
                                case XmlNodeType.Element: // The node is an element.
                                    strCurNode = reader.Name;
                                    break;

                                case XmlNodeType.Text: //Text of the current element.
                                    switch (strCurNode)
                                    {
                                        case "name":
                                            strName = reader.Value;
                                            break;
                                        case "filename":
                                            strFileName = reader.Value;
                                            break;
                                        case "version":
                                            strNewVersion = reader.Value;
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        strName = "Paystation Pro";
                        strFileName = "PayStation.msi";
                        strNewVersion = "3.5.1";
                    }
                    Version newVersion = new Version(strNewVersion);

                    if (curVersion < newVersion)
                    {
                        grpLatestVersion.Visible = false;
                        grpstart.Visible = true;
                        // The text is appended to the designer value, so it reads "Available
                        // Version : " followed by the version.
                        lblAviableVersion.Text = lblAviableVersion.Text + newVersion.ToString();                       
                    }
                    else
                    {
                        grpLatestVersion.Visible = true;
                        grpstart.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("There is a problem with the update process, please try again");
                    this.Close();
                    SysLog.LogWriter("frmCheckUpdate - frmLoading_Load() - " + ex.Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Please check your internet connection to receive updates");
                this.Close();
                SysLog.LogWriter("frmCheckUpdate - frmLoading_Load() - " + ex.Message);
            }
        }

        /// <summary>
        /// The connectivity check and the version check run again here instead of reusing the
        /// result from load, and the status label is updated before each step.
        /// </summary>
        private void StartProcessing()
        {
            try
            {
                AssingStatusvalue("Connecting to internet");
                IPHostEntry myhost = Dns.GetHostEntry(new Uri(PayStation.Properties.Settings.Default.UpdateServer).Host);
                AssingStatusvalue("Connection Established");

                try
                {
                    //Version of the Application
                    string strVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    Version curVersion = new Version(strVersion);

                    AssingStatusvalue("Checking the File version");
                    //Loading the config file
                    //Config Variables
                    string strName = "";
                    string strFileName = "";
                    string strNewVersion = "";
                    string strCurNode = "";
                    if (PayStationCls.strdownloadnewversion == "")
                    {
                        XmlTextReader reader = new XmlTextReader(PayStation.Properties.Settings.Default.UpdateServer + "UpdateCenter/Config.xml");
                        reader.XmlResolver = null;

                        while (reader.Read())
                        {
                            switch (reader.NodeType)
                            {
                                case XmlNodeType.Element: // The node is an element.
                                    strCurNode = reader.Name;
                                    break;

                                case XmlNodeType.Text: //Text of the current element.
                                    switch (strCurNode)
                                    {
                                        case "name":
                                            strName = reader.Value;
                                            break;
                                        case "filename":
                                            strFileName = reader.Value;
                                            break;
                                        case "version":
                                            strNewVersion = reader.Value;
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        strName = "Paystation Pro";
                        strFileName = "PayStation.msi";
                        strNewVersion = "3.5.1";
                    }
                    Version newVersion = new Version(strNewVersion);

                    if (curVersion < newVersion)
                    {
                        AssingStatusvalue("Please select the path");
                        // If the dialog is cancelled nothing further happens, and the buttons stay
                        // visible so the user can try again.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "MSI files (*.MSI)|*.MSI";
                        saveFileDialog.FileName = "PayStation Pro";
                        saveFileDialog.Title = "Upgrade Paystation Pro";
                        DialogResult dlresult = saveFileDialog.ShowDialog();

                        if (dlresult == DialogResult.OK)
                        {
                            // Both buttons are hidden while the download runs;
                            // wc_DownloadFileCompleted shows them again only on failure.
                            btnStart.Visible = false;
                            btncancel.Visible = false;
                            AssingStatusvalue("Download is in Progress");
                            WebClient wc = new WebClient();
                            wc.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(this.wc_DownloadProgressChanged);
                            // The chosen path is kept in a field so that the completion handler
                            // knows which file to start.
                            strUpdatedFileVersion = saveFileDialog.FileName ;
                            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.wc_DownloadFileCompleted);
                            // With the fixed values, the file is taken from the server root rather
                            // than from the UpdateCenter folder.
                            if (PayStationCls.strdownloadnewversion == "")
                            {
                                // DownloadFileAsync returns at once; progress and the result
                                // arrive later through the two handlers attached above.
                                wc.DownloadFileAsync(new System.Uri(PayStation.Properties.Settings.Default.UpdateServer + "UpdateCenter/" + strFileName), strUpdatedFileVersion);
                            }
                            else
                            {
                                wc.DownloadFileAsync(new System.Uri(PayStation.Properties.Settings.Default.UpdateServer + strFileName), strUpdatedFileVersion);
                            }    
                        }
                    }
                    else
                    {  
                        AssingStatusvalue("You are having the latest version of MileVio - Paystation Pro");
                        MessageBox.Show("You are having the latest version MileVio- Paystation Pro");
                        base.Dispose();
                        this.Close();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("There is a problem with the update process, please try again");
                    base.Dispose();
                    this.Close();
                    SysLog.LogWriter("frmCheckUpdate - StartProcessing() - " + ex.Message);                    
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Please check your internet connection to receive updates");
                base.Dispose();
                SysLog.LogWriter("frmCheckUpdate - StartProcessing() - " + ex.Message);
                this.Close();                
            }
        }
       
        /// <summary>
        /// Stays empty until a download starts, so the completion handler starts a file only when a
        /// path was chosen.
        /// </summary>
        private string strUpdatedFileVersion = "";
        private void wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // On an error or cancellation nothing is started; the buttons come back so Start can
            // be pressed again.
            if (e.Error != null || e.Cancelled)
            {
                MessageBox.Show("There is a problem with the update process, please try again");
                if (e.Error != null) SysLog.LogWriter("frmCheckUpdate - wc_DownloadFileCompleted() - " + e.Error.Message);
                btnStart.Visible = true;
                btncancel.Visible = true;
                return;
            }
            if (strUpdatedFileVersion != "")
            {
                // Opens the downloaded file with its associated shell program and then ends this
                // application.
                Process.Start(strUpdatedFileVersion);
                Application.Exit();
            }
        }
        private void wc_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            // Errors are only logged, for example a percentage outside the bar's range, so one bad
            // progress event cannot stop the download.
            try
            {
                AssingStatusvalue("Downloading - " + e.ProgressPercentage.ToString() + "%");
                AssingDownloadPercentage(e.ProgressPercentage.ToString());
            }
            catch (Exception ex)
            {
                SysLog.LogWriter("frmCheckUpdate - StartProcessing() - " + ex.Message);
            }
        }

        private void btnStart_Click_1(object sender, EventArgs e)
        {
            StartProcessing();
        }

        /// <summary>
        /// btnPreCancel in the "no updates" group is also wired to this handler.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }       
    }
}
