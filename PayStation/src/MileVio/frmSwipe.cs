using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace MileVio
{
    /// <summary>
    /// Records one card swipe per bidder. The card reader is a keyboard-wedge device: it types the
    /// card's track data into the focused box and ends it with Enter. KeyPreview lets the form take
    /// those characters from whichever box has the focus, from the track 1 start sentinel '%' up to
    /// Enter. The track gives the card number, the card holder and the expiry; the number gives the
    /// card type, which must be one of the types accepted in Setup. A good swipe is added to
    /// dbobj.swipeobj, saved with its shadow backup, reported through OnSwipeUpdate and its receipt
    /// printed in the formats chosen in Setup. A track that cannot be read stores nothing.
    /// </summary>
    public partial class frmSwipe : Form
    {
        public delegate void onWindowSwipeClose(string toggle);
        public event onWindowSwipeClose CloseSwipeWindow;
        public delegate void onSwipe();
        public event onSwipe OnSwipeUpdate;

        /* Card reader: characters typed between the start sentinel and Enter */
        private StringBuilder sbTrack = new StringBuilder();
        private bool blnReading = false;
        /* Receipt printing */
        cPrintClass cPrint = new cPrintClass();
        private bool org = false;
        private bool card = false;
        private string strPrintSwipeId = "";

        public frmSwipe()
        {
            InitializeComponent();
        }

        private void frmSwipe_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                txtBidder.Focus();
            }
        }

        /// <summary>
        /// Collects the reader's keystrokes. '%' starts a track; every key up to Enter belongs to the
        /// track and is kept out of the focused box.
        /// </summary>
        private void frmSwipe_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!blnReading)
                {
                    if (e.KeyChar == '%')
                    {
                        blnReading = true;
                        sbTrack.Length = 0;
                        sbTrack.Append(e.KeyChar);
                        e.Handled = true;
                    }
                    return;
                }
                e.Handled = true;
                if (e.KeyChar == (char)13 || e.KeyChar == (char)10)
                {
                    blnReading = false;
                    string strTrack = sbTrack.ToString();
                    sbTrack.Length = 0;
                    SwipeCard(strTrack);
                }
                else
                {
                    sbTrack.Append(e.KeyChar);
                }
            }
            catch (Exception ex)
            {
                blnReading = false;
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmSwipe - frmSwipe_KeyPress() - " + ex.Message);
            }
        }

        private void txtBidder_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmSwipe - txtBidder_KeyPress() - " + ex.Message);
            }
        }

        private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmSwipe - txtAmount_KeyPress() - " + ex.Message);
            }
        }

        /// <summary>
        /// Reads track 1 (format B): %B number ^ SURNAME/FIRST NAME ^ YYMM ... The holder's name is
        /// turned into "FIRST NAME SURNAME" and the expiry into "MM/YY".
        /// </summary>
        private bool ParseTrack(string strTrack, out string strCardNumber, out string strHolderName, out string strExpiry)
        {
            strCardNumber = "";
            strHolderName = "";
            strExpiry = "";
            Match match = Regex.Match(strTrack, @"%B(\d{12,19})\^([^\^]{1,26})\^(\d{2})(\d{2})");
            if (!match.Success)
            {
                return false;
            }
            int intMonth = Convert.ToInt32(match.Groups[4].Value);
            if (intMonth < 1 || intMonth > 12)
            {
                return false;
            }
            strCardNumber = match.Groups[1].Value;
            string[] strName = match.Groups[2].Value.Split('/');
            if (strName.Length > 1)
            {
                strHolderName = (strName[1].Trim() + " " + strName[0].Trim()).Trim();
            }
            else
            {
                strHolderName = strName[0].Trim();
            }
            strExpiry = match.Groups[4].Value + "/" + match.Groups[3].Value;
            return true;
        }

        /// <summary>
        /// The setup's card type codes, from the leading digits of the card number; "" when the
        /// number belongs to none of them.
        /// </summary>
        private string GetCardType(string strCardNumber)
        {
            int intPrefix2 = Convert.ToInt32(strCardNumber.Substring(0, 2));
            int intPrefix3 = Convert.ToInt32(strCardNumber.Substring(0, 3));
            int intPrefix4 = Convert.ToInt32(strCardNumber.Substring(0, 4));
            int intPrefix6 = Convert.ToInt32(strCardNumber.Substring(0, 6));
            if (strCardNumber.StartsWith("4"))
                return "VI";
            if (intPrefix2 == 34 || intPrefix2 == 37)
                return "AM";
            if ((intPrefix2 >= 51 && intPrefix2 <= 55) || (intPrefix4 >= 2221 && intPrefix4 <= 2720))
                return "MC";
            if (intPrefix4 == 2014 || intPrefix4 == 2149)
                return "EN";
            if (intPrefix4 >= 3528 && intPrefix4 <= 3589)
                return "JCB";
            if ((intPrefix3 >= 300 && intPrefix3 <= 305) || intPrefix4 == 3095 || intPrefix2 == 36 || intPrefix2 == 38 || intPrefix2 == 39)
                return "DC";
            if (intPrefix4 == 6011 || intPrefix2 == 65 || (intPrefix3 >= 644 && intPrefix3 <= 649) || (intPrefix6 >= 622126 && intPrefix6 <= 622925))
                return "DSC";
            return "";
        }

        /// <summary>
        /// A card type is accepted when it is one of the ", "-separated types in setobj[0].cardtype.
        /// </summary>
        private bool IsAcceptedCardType(string strCardType)
        {
            if (strCardType == "")
            {
                return false;
            }
            string strvalue = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].cardtype);
            string[] result = strvalue.Split(',');
            for (int i = 0; i < result.Length; i++)
            {
                if (strCardType == result[i].Trim())
                {
                    return true;
                }
            }
            return false;
        }

        private void ShowStatus(string strMessage, bool blnError)
        {
            lblStatus.ForeColor = blnError ? Color.FromArgb(155, 0, 0) : Color.FromArgb(0, 46, 104);
            lblStatus.Text = strMessage;
        }

        /// <summary>
        /// Checks the bidder's details typed before the swipe. Empty or zero amount means the card is
        /// stored for ExpressPay.
        /// </summary>
        private bool SwipeValidate(out long lngBidderNumber, out string strAmount)
        {
            lngBidderNumber = 0;
            strAmount = "";
            if (PayStationMainDbCls.dbobj == null || PayStationMainDbCls.dbobj.setobj == null || PayStationMainDbCls.dbobj.setobj.Count == 0)
            {
                ShowStatus("PayStation Pro unable to process your request!  Please fill up setup configuration and try again.", true);
                return false;
            }
            if (txtBidder.Text.Trim() == "" || !long.TryParse(txtBidder.Text.Trim(), out lngBidderNumber))
            {
                ShowStatus("Please enter Bidder Number, then swipe the card again.", true);
                txtBidder.Focus();
                return false;
            }
            if (!frmReview.isValidEmail(txtEmail.Text.Trim()))
            {
                ShowStatus("Please enter valid Email, then swipe the card again.", true);
                txtEmail.Focus();
                return false;
            }
            double dblAmount = 0;
            if (txtAmount.Text.Trim() == "")
            {
                strAmount = "ExpressPay";
            }
            else if (!double.TryParse(txtAmount.Text.Trim(), out dblAmount))
            {
                ShowStatus("Please enter valid Amount, then swipe the card again.", true);
                txtAmount.Focus();
                return false;
            }
            else if (dblAmount == 0)
            {
                strAmount = "ExpressPay";
            }
            else
            {
                strAmount = dblAmount.ToString("N2").Trim();
            }
            return true;
        }

        /// <summary>
        /// Stores one swipe from the reader's track data. Returns false, with the reason shown,
        /// when nothing was stored.
        /// </summary>
        private bool SwipeCard(string strTrack)
        {
            try
            {
                long lngBidderNumber;
                string strAmount;
                if (!SwipeValidate(out lngBidderNumber, out strAmount))
                {
                    return false;
                }
                string strCardNumber, strHolderName, strExpiry;
                if (!ParseTrack(strTrack, out strCardNumber, out strHolderName, out strExpiry))
                {
                    ShowStatus("The card could not be read, please swipe the card again.", true);
                    return false;
                }
                string strCardType = GetCardType(strCardNumber);
                if (!IsAcceptedCardType(strCardType))
                {
                    ShowStatus("This card type is not accepted, please use another card.", true);
                    return false;
                }

                PayStationSwipeCls objSwipe = new PayStationSwipeCls();
                objSwipe.SwipeId = Guid.NewGuid().ToString();
                objSwipe.swipedate = DateTime.Now;
                objSwipe.BidderNumber = lngBidderNumber;
                objSwipe.BidderName = txtBidderName.Text.Trim();
                objSwipe.TableNumber = txtTable.Text.Trim();
                objSwipe.Email = txtEmail.Text.Trim();
                objSwipe.Phone = txtPhone.Text.Trim();
                objSwipe.Amount = strAmount;
                objSwipe.Notes = txtNotes.Text.Trim();
                objSwipe.CardNumber = strCardNumber;
                objSwipe.CardHolderName = strHolderName;
                objSwipe.CardExpiry = strExpiry;
                objSwipe.CardExpiryFulldate = new DateTime(2000 + Convert.ToInt32(strExpiry.Substring(3, 2)), Convert.ToInt32(strExpiry.Substring(0, 2)), 1);
                objSwipe.CardType = strCardType;
                objSwipe.cvd = "";
                objSwipe.Authorized = "";
                objSwipe.ExpressPay = "";

                if (PayStationMainDbCls.dbobj.swipeobj == null)
                {
                    PayStationMainDbCls.dbobj.swipeobj = new List<PayStationSwipeCls>();
                }
                PayStationMainDbCls.dbobj.swipeobj.Add(objSwipe);
                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                PayStationCls.ShadowDatabackup();
                if (this.OnSwipeUpdate != null)
                {
                    OnSwipeUpdate();
                }
                ShowStatus("Card accepted for Bidder # " + lngBidderNumber.ToString() + ": " + strCardType + " XXXX XXXX XXXX " + strCardNumber.Substring(strCardNumber.Length - 4), false);
                PrintSwipeReceipt(objSwipe.SwipeId);
                ClearFields();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmSwipe - SwipeCard() - " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Prints the receipt of one swipe: the organization copy when Setup's printOrg is on and the
        /// card holder's copy when printCard is on, each as its own job (as Review's Reprint does).
        /// </summary>
        private void PrintSwipeReceipt(string strSwipeId)
        {
            try
            {
                strPrintSwipeId = strSwipeId;
                if (PayStationMainDbCls.dbobj.setobj[0].printOrg == true)
                {
                    org = true;
                    card = false;
                    MyPrintDocument.DefaultPageSettings.PaperSize = new PaperSize("SwipeReceiptprint", 272, 302);
                    MyPrintDocument.Print();
                }
                if (PayStationMainDbCls.dbobj.setobj[0].printCard == true)
                {
                    card = true;
                    org = false;
                    MyPrintDocument.DefaultPageSettings.PaperSize = new PaperSize("SwipeReceiptprint", 272, 302);
                    MyPrintDocument.Print();
                }
            }
            catch (Exception ex)
            {
                ShowStatus(lblStatus.Text + " The receipt could not be printed, please check your printer settings.", true);
                SysLog.LogWriter("frmSwipe - PrintSwipeReceipt() - " + ex.Message);
            }
        }

        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                PrintReceipt objPrint = new PrintReceipt();
                if (org == true)
                {
                    cPrint.PrintPage = e;
                    cPrint = objPrint.orgPrintCurrentReceipt(strPrintSwipeId, cPrint);
                    cPrint.pFooter("");
                    cPrint.pEndDoc();
                    org = false;
                }
                if (card == true)
                {
                    cPrint.PrintPage = e;
                    cPrint = objPrint.cardPrintCurrentReceipt(strPrintSwipeId, cPrint);
                    cPrint.pFooter("");
                    cPrint.pEndDoc();
                    card = false;
                }
            }
            catch (Exception ex)
            {
                SysLog.LogWriter("frmSwipe - MyPrintDocument_PrintPage() - " + ex.Message);
            }
        }

        private void ClearFields()
        {
            txtBidder.Text = "";
            txtBidderName.Text = "";
            txtTable.Text = "";
            txtEmail.Text = "";
            txtPhone.Text = "";
            txtAmount.Text = "";
            txtNotes.Text = "";
            txtBidder.Focus();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearFields();
            lblStatus.Text = "";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.CloseSwipeWindow != null)
            {
                CloseSwipeWindow("0");
            }
            else
            {
                this.Hide();
            }
        }
    }
}
