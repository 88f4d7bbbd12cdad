/*
 * Lets the user pick a saved profile workbook and turns its first data row into the shared static
 * ImportPSData values before Setup opens. btnBrowse_Click only fills the path box. btnImport_Click
 * checks that the path exists, calls ReadProfile, then FillImportData on row 0, and hands control
 * to a modal frmSetupConfig. ImportPSData must be filled before that form is created, because its
 * Load reads those values. Any failure in reading or mapping, such as a missing column or an
 * unknown date index, ends in the single catch, which shows a message and logs it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using PayStation.Global_Class;

namespace MileVio.Import
{
    /// <summary>
    /// Load profile: reads a setup profile written by frmSetupConfig.btnSaveProfile_Click (an Excel
    /// workbook saved as *.PSE; row 1 holds the column names, row 2 the values) into ImportPSData,
    /// then opens Setup, whose Load lays the imported values over the form.
    /// </summary>
    public partial class frmImportXlsData : Form
    {
        public frmImportXlsData()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The path is only copied into txtFile and nothing is read until Import is pressed, so
            // a path typed by hand works the same way.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = openFileDialog1.FileName;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // The text is trimmed on each use, so a path with surrounding spaces still
                // resolves. An empty box and a path to a file that does not exist give the same
                // message.
                if (txtFile.Text.Trim() == "" || !File.Exists(txtFile.Text.Trim()))
                {
                    MessageBox.Show("Please select a profile file", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                DataTable dtProfile = ReadProfile(txtFile.Text.Trim());
                // A sheet with a header row but no data rows gives zero rows here. If there are
                // several rows, only the first is used.
                if (dtProfile.Rows.Count == 0)
                {
                    MessageBox.Show("The selected file holds no PayStation profile", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                FillImportData(dtProfile.Rows[0]);
                MessageBox.Show("Profile loaded. Please enter the PayStation name and password, then apply the setup.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Hiding before ShowDialog keeps this form off screen while Setup is modal. Close
                // runs only after Setup is dismissed, so this form stays alive as long as Setup
                // does.
                this.Hide();
                frmSetupConfig frmsetup = new frmSetupConfig();
                frmsetup.ShowDialog();
                this.Close();
            }
            catch (Exception ex)
            {
                // Reached when OleDb cannot open or read the workbook, when FillImportData finds a
                // column missing, or when TransactionDate is not a whole number from 0 to 3.
                MessageBox.Show("The selected file is not a valid PayStation profile. " + ex.Message, "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                SysLog.LogWriter("frmImportXlsData - btnImport_Click() - " + ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the first sheet of the workbook through the Jet Excel driver, first row as headers.
        /// </summary>
        private DataTable ReadProfile(string strFile)
        {
            DataTable dtProfile = new DataTable();
            // With HDR=Yes, row 1 supplies the column names, so the first row of values becomes
            // DataTable row 0.
            string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFile + ";Extended Properties=\"Excel 8.0;HDR=Yes\"";
            using (OleDbConnection conn = new OleDbConnection(strConn))
            {
                conn.Open();
                string strSheet = "";
                // The schema table lists worksheets and named ranges, and the first TABLE_NAME
                // containing a dollar sign is taken as the sheet. If none contains one, strSheet
                // stays empty and the query below names an empty table.
                using (DataTable dtSheets = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null))
                {
                    foreach (DataRow row in dtSheets.Rows)
                    {
                        if (row["TABLE_NAME"].ToString().Contains("$"))
                        {
                            strSheet = row["TABLE_NAME"].ToString();
                            break;
                        }
                    }
                }
                using (OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM [" + strSheet + "]", conn))
                {
                    adapter.Fill(dtProfile);
                }
                conn.Close();
            }
            return dtProfile;
        }

        /// <summary>
        /// Accepts the text True in any case, or 1, or -1, after trimming. Anything else, including
        /// null or an empty cell, gives false. For example " true " and "-1" give true, while "yes"
        /// gives false.
        /// </summary>
        private static bool ToBool(object value)
        {
            string strValue = Convert.ToString(value).Trim();
            return strValue.Equals("True", StringComparison.OrdinalIgnoreCase) || strValue == "1" || strValue == "-1";
        }

        /// <summary>
        /// Copies the profile columns (frmSetupConfig.btnSaveProfile_Click writes them) into
        /// ImportPSData. Receipt flags become "True"/"False", the text frmSetupConfig_Load tests; the
        /// date-format index (TransactionDate) becomes the cmbDate item text it sets (TransactionDateType).
        /// </summary>
        private void FillImportData(DataRow row)
        {
            ImportPSData.PaystationName = Convert.ToString(row["PaystationName"]);
            ImportPSData.Header1 = Convert.ToString(row["Header1"]);
            ImportPSData.Header2 = Convert.ToString(row["Header2"]);
            ImportPSData.TransactionDate = Convert.ToString(row["TransactionDate"]);
            // TransactionDate keeps the raw index and is also mapped to its pattern: 0 gives
            // MM/dd/yyyy and 2 gives yyyy/MM/dd. An index outside 0 to 3 throws
            // IndexOutOfRangeException, and a blank or non-numeric cell throws during conversion.
            // Both end in btnImport_Click's catch.
            ImportPSData.TransactionDateType = new[] { "MM/dd/yyyy", "dd/MM/yyyy", "yyyy/MM/dd", "MMM/dd/yyyy" }[Convert.ToInt32(row["TransactionDate"])];
            ImportPSData.PrintReceipt1 = ToBool(row["PrintReceipt1"]) ? "True" : "False";
            ImportPSData.PrintReceipt2 = ToBool(row["PrintReceipt2"]) ? "True" : "False";
            ImportPSData.Password = Convert.ToString(row["Password"]);
            ImportPSData.ConfirmPassword = Convert.ToString(row["ConfirmPassword"]);
            ImportPSData.PasswordHint = Convert.ToString(row["PasswordHint"]);
            ImportPSData.Backup = Convert.ToString(row["Backup"]);
            ImportPSData.ACP = Convert.ToString(row["ACP"]);
            ImportPSData.MerchantID = Convert.ToString(row["MerchantID"]);
            ImportPSData.UserLogin = Convert.ToString(row["UserLogin"]);
            ImportPSData.MPassword = Convert.ToString(row["MPassword"]);
            // From here on, the sheet's column names differ from the property names. The DataRow
            // indexer throws ArgumentException for any absent column, so the sheet must carry
            // every column read here.
            ImportPSData.SqlDbcon = Convert.ToString(row["DConn"]);
            ImportPSData.SqlServername = Convert.ToString(row["DbServer"]);
            ImportPSData.Sqldbname = Convert.ToString(row["Database"]);
            ImportPSData.Sqlusername = Convert.ToString(row["CUsername"]);
            ImportPSData.Sqlpassword = Convert.ToString(row["CPassword"]);
            ImportPSData.Swipecardtype = Convert.ToString(row["CrcardType"]);
            ImportPSData.sTranKey = Convert.ToString(row["TransactionKey"]);
            ImportPSData.sLoginID = Convert.ToString(row["LoginID"]);
            ImportPSData.strEmail = Convert.ToString(row["EmailId"]);
            ImportPSData.strReplyEmail = Convert.ToString(row["ReplyEmailId"]);
            ImportPSData.sMerchantAcct = Convert.ToString(row["MerchantAcct"]);
            ImportPSData.sStoreID = Convert.ToString(row["StoreID"]);
            ImportPSData.sStorePwd = Convert.ToString(row["StorePwd"]);
            // These four stay bool, unlike the receipt flags above, which are stored as the text
            // True or False.
            ImportPSData.IsBeanStream = ToBool(row["IsBeanStream"]);
            ImportPSData.IsOptimal = ToBool(row["IsOptimal"]);
            ImportPSData.IsEmailSend = ToBool(row["IsEmailSend"]);
            ImportPSData.IsHolderEmail = ToBool(row["IsHolderEmail"]);
        }
    }
}
