/*
 * Charges each pending card swipe through the payment gateway named in the first settings record,
 * and records what the gateway answers. UploadSwipeDetails works on the shared store
 * Global_Class.PayStationMainDbCls.dbobj: setobj[0] supplies the gateway choice, credentials and
 * mail options, and swipeobj holds the swipe records. It branches on batchFormat, sends each
 * qualifying record, and adds a text block for that record to a success report or an error report.
 * In the BEANSTREAM, AUTHNET and OPTIMAL branches an outcome also sends receipt mails, sets the
 * record's Authorized text and rewrites the encrypted store straight away. After every record has
 * been handled, a run with any success saves once more, reloads and rebinds the grid, and then the
 * counts and both reports go to PrintResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Net.Mail;
using System.Net.Sockets;
using System.IO.Ports;
using System.Web.Services.Protocols;
using MileVio.Global_Class;
using PayPal;
using PayPal.Payments.Common.Utility;
using PayPal.Payments.Communication;
using PayPal.Payments.Transactions;
using PayPal.Payments.DataObjects;
using System.Net;
using System.Net.Security;
using System.Web.Services;
using Microsoft.VisualBasic;
namespace MileVio
{
    public partial class frmReview : Form
    {
        #region [Beanstream Payment Integration]
        /// <summary>
        /// SENDS THE PENDING SWIPE DETAILS TO THE CONFIGURED PAYMENT SERVICE & GETS ITS RESPONSE
        /// AFTER EACH RESPONSE IT UPDATES THE DATABASE
        /// AND FINALLY SHOWS THE RESULT
        /// </summary>
        public void UploadSwipeDetails()
        {
            // Both report strings are shared by whichever branch runs and grow by one block per
            // processed record. Each block opens with the bidder number and a dashed rule, so
            // PrintResult gets the full report in the order the records were handled. A record
            // skipped by a filter, left without a usable gateway reply, or cut short by an
            // exception adds nothing to either string.
            string strErrorMessage = "", strSuccessMessage = "";
            try
            {
                // These lists hold the SwipeId of each record counted as approved or declined.
                // Only their Count values go to PrintResult. A non-empty success list also decides
                // whether the final save, reload and grid refresh happen, so a branch that adds to
                // lstSuccess must also set isSuccess.
                List<string> lstSuccess = new List<string>();
                List<string> lstfailure = new List<string>();
                // Becomes true as soon as any one record succeeds, in any branch, and nothing
                // later sets it back to false. For example, a run with one approval and nine
                // declines still takes the save-and-reload path at the end.
                bool isSuccess = false;
                // Runs before the store is read, so every branch below works on whatever
                // getSwipeDetails has left in Global_Class.PayStationMainDbCls.dbobj. It runs
                // again after the final save so that the review grid is rebuilt from the updated
                // statuses.
                getSwipeDetails();
                StringBuilder sb = new StringBuilder();

                // With no store object loaded, the method returns without any message and without
                // calling PrintResult. A null swipeobj also ends the run silently, before any
                // setting or credential is looked at.
                if (Global_Class.PayStationMainDbCls.dbobj != null)
                {
                    if (Global_Class.PayStationMainDbCls.dbobj.swipeobj == null)
                    {
                        return;
                    }
                    string paymentService;
                    // The gateway and every credential are read only from the first settings
                    // record, setobj[0]. If setobj is null or empty, no branch runs and the method
                    // falls through to PrintResult with zero successes, zero failures and empty
                    // reports.
                    if (Global_Class.PayStationMainDbCls.dbobj.setobj != null)
                    {
                        if (Global_Class.PayStationMainDbCls.dbobj.setobj.Count > 0)
                        {
                            // batchFormat is matched below by exact, case-sensitive string
                            // equality. A value that differs only in case or spacing, such as a
                            // lower-case name, matches no branch, and the run ends with an empty
                            // report instead of an error.
                            paymentService = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].batchFormat);
                            if (paymentService == "BEANSTREAM")
                            {
                                // The BEANSTREAM merchant ID must pass three checks before any
                                // card is sent: it is not empty, it is exactly nine characters
                                // long, and its first four characters equal an entry of
                                // PayStationCls.MerchantPREFIX. Each failed check shows its own
                                // message and returns. No record is touched and no result dialog
                                // appears.
                                if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSmerchantID) == "")
                                {
                                    MessageBox.Show("Please enter Merchant ID for BeanStream integration in SETUP form.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                                else if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSmerchantID).Length != 9)
                                {
                                    // The length test is exact, so an ID of eight or of ten
                                    // characters fails here just like an empty one. Because of
                                    // this check, the four-character prefix read below can never
                                    // run past the end of the string.
                                    MessageBox.Show("Please enter correct Merchant ID for BeanStream integration in SETUP form.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }

                                // flag stays 0 when MerchantPREFIX is empty. It becomes 2 after
                                // each mismatch and 1 on the first match, at which point the loop
                                // stops. Only 1 lets the run go on, so an empty prefix table
                                // rejects every merchant ID. For example, an ID beginning "ABCD"
                                // passes only if some entry's ToString() is exactly "ABCD", with
                                // the same case.
                                int flag = 0;
                                int cprefix = PayStationCls.MerchantPREFIX.Count();

                                for (int i = 0; i < cprefix; i++)
                                {
                                    // The first four characters are compared with each prefix
                                    // entry in table order. The first exact match ends the search,
                                    // so duplicate entries in the table do not change the outcome.
                                    if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSmerchantID).Substring(0, 4) == PayStationCls.MerchantPREFIX[i].ToString())
                                    {
                                        flag = 1;
                                        break;
                                    }
                                    else
                                    {
                                        flag = 2;
                                    }
                                }

                                if (flag != 1)
                                {
                                    // Returning here means nothing in the batch is processed. The
                                    // message is the only sign that the run stopped at the
                                    // merchant check and not because there were no records.
                                    MessageBox.Show("Entered Merchant ID does not exist in validation table. So enter correct Merchant ID for BeanStream integration in SETUP form.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }

                                // Only records whose Authorized text is not exactly "Approved" are
                                // sent, so a record approved in an earlier run is not charged
                                // again, while records marked "Decline" are offered again. The
                                // test is case-sensitive. ToList makes a new list, but its entries
                                // are the same objects that swipeobj holds, so status changes made
                                // through swipeobj later in the loop act on these very records.
                                var lstswipe = Global_Class.PayStationMainDbCls.dbobj.swipeobj.Where(M => M.Authorized != "Approved").ToList();
                                for (int counter = 0; counter <= lstswipe.Count - 1; counter++)
                                {
                                    // A record needs a non-empty card number and a non-null
                                    // Amount. A record that fails either test is skipped without
                                    // any report line and without being counted in either list.
                                    if (lstswipe[counter].CardNumber != null && lstswipe[counter].CardNumber != "")
                                    {
                                        if (lstswipe[counter].Amount != null)
                                        {
                                            // Amount is stored as text. Blank, "ExpressPay", "0"
                                            // and "0.00" mean there is nothing to charge, and such
                                            // records are skipped. Only these exact texts are
                                            // excluded: the zero tests compare exact strings, so
                                            // an amount written as "0.0" is not caught by them and
                                            // goes on to the gateway.
                                            if (lstswipe[counter].Amount.Trim() != "" && lstswipe[counter].Amount != "ExpressPay" && lstswipe[counter].Amount != "0" && lstswipe[counter].Amount.Trim() != "0.00")
                                            {
                                                // A record whose trimmed Amount is "PRESWIPE" is
                                                // also left untouched. The blank and null tests in
                                                // this condition repeat tests already made by the
                                                // enclosing conditions, so in effect only the
                                                // PRESWIPE test decides anything here.
                                                if (lstswipe[counter].Amount.Trim() != "PRESWIPE" && lstswipe[counter].Amount != "" && lstswipe[counter].Amount != null)
                                                {
                                                    string pday;
                                                    // pday is built as one form-style string of
                                                    // name=value pairs joined by "&", in the order
                                                    // shown, and is posted unchanged. Every pair ends
                                                    // with "&" except the last one, termUrl, so any new
                                                    // field must be added before termUrl or must supply
                                                    // its own separator.
                                                    pday = "";

                                                    // Required standard parameter
                                                    pday = "requestType=BACKEND&";
                                                    pday += "trnType=P&";
                                                    pday += "trnCardNumber=" + lstswipe[counter].CardNumber + "&";
                                                    // CardExpiry is read by position as MM/YY.
                                                    // Characters 0-1 give the month and characters 3-4
                                                    // give the year, so "08/27" sends trnExpMonth=08 and
                                                    // trnExpYear=27. An expiry shorter than five
                                                    // characters throws here, and that exception reaches
                                                    // the outer catch, which ends the whole run and
                                                    // leaves the later records unsent.
                                                    pday += "trnExpMonth=" + lstswipe[counter].CardExpiry.Substring(0, 2) + "&";
                                                    pday += "trnExpYear=" + lstswipe[counter].CardExpiry.Substring(3, 2) + "&";
                                                    // The stored Amount text is sent without parsing or
                                                    // reformatting, so whatever digits and decimals the
                                                    // record holds reach the gateway exactly as written.
                                                    pday += "trnAmount=" + lstswipe[counter].Amount + "&";
                                                    // Merchant ID, user name and password are read again
                                                    // from setobj[0] for every record. If one of them is
                                                    // null, string concatenation treats the null as
                                                    // empty, so the pair is sent with an empty value and
                                                    // no exception occurs.
                                                    pday += "merchant_id=" + Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSmerchantID) + "&";
                                                    pday += "username=" + Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSusername) + "&";
                                                    pday += "password=" + Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSpassword) + "&";
                                                    pday += "trnCardOwner=" + lstswipe[counter].CardHolderName + "&";
                                                    // The bidder number doubles as trnOrderNumber. The
                                                    // success report later reads the order number back
                                                    // from the reply under the key TRNORDERNUMBER, so
                                                    // for an approved record the two should agree.
                                                    pday = pday + "trnOrderNumber=" + lstswipe[counter].BidderNumber + "&";
                                                    pday += "ordName=Transaction from PayStation&";
                                                    // termUrl is the last pair. new Uri parses
                                                    // PayStationCls.TERM_URL on every record and throws
                                                    // UriFormatException for malformed text. That
                                                    // exception would go to the outer catch, which shows
                                                    // the message and ends the run before any record is
                                                    // sent.
                                                    pday = pday + "termUrl=" + new Uri(PayStationCls.TERM_URL);
                                                    // PostData sends the finished string to
                                                    // PayStationCls.BEANSTREAM_SERVER and returns the
                                                    // reply as text. The whole reply is kept, so that
                                                    // single fields can be read from it and the raw text
                                                    // can also be copied into either report.
                                                    string response = PostData(PayStationCls.BEANSTREAM_SERVER, pday);
                                                    // GetBeanStreamDetails is always given upper-cased
                                                    // field names, so "trnApproved" is passed as
                                                    // "TRNAPPROVED". Only the results "1" and "0" are
                                                    // handled. Any other value, including an empty one,
                                                    // sends no mail, leaves Authorized unchanged, adds
                                                    // no report text and puts the record in neither
                                                    // list.
                                                    string pBSR = GetBeanStreamDetails(response, "trnApproved".ToUpper());
                                                    if (pBSR == "1")
                                                    {
                                                        #region [Mail Notification to Admin]
                                                        // The admin receipt goes to the settings address
                                                        // strEmail, and only when IsEmailSend is true. The
                                                        // HTML is rebuilt for each approved record. An empty
                                                        // string is passed as the last argument to
                                                        // SendEmailTemplate, where the bidder copy passes
                                                        // the reply address from settings instead.
                                                        if (Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsEmailSend == true)
                                                        {
                                                            string stremailaddress = Global_Class.PayStationMainDbCls.dbobj.setobj[0].strEmail;
                                                            StringBuilder sbMail = new StringBuilder();
                                                            // The receipt is a fixed XHTML page of nested
                                                            // tables. A heading block holds the thank-you line
                                                            // and the two receipt headers, a two-column table
                                                            // holds the transaction details, and a footer holds
                                                            // the disclaimer text and logo link. Only the values
                                                            // concatenated in change from one record to the
                                                            // next.
                                                            sbMail.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'><html xmlns='http://www.w3.org/1999/xhtml'><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><title>:: Payment Receipt ::</title></head>");
                                                            sbMail.Append("<body background='../img/bg1.png'>");
                                                            sbMail.Append("<body background='../img/bg1.png'>");
                                                            sbMail.Append("<table width='100%' cellpadding='25' cellspacing='0'>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td>");
                                                            sbMail.Append("<table width='650' cellpadding='25' cellspacing='0'  style='margin: auto; border: 1px solid #2C1390'>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td width='650'  colspan='2' style='padding: 20px 20px 0px 20px;'>");
                                                            sbMail.Append("<h2 style='color: #2C1390; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; font-size: 30px; font-weight: 500; margin: 0; text-align: center;'>Thank You for your support!</h2>");
                                                            // receptHdr1 and receptHdr2 from setobj[0] are
                                                            // inserted into the heading exactly as stored. The
                                                            // same two headers appear in every receipt this
                                                            // method builds, for all three gateways that send
                                                            // mail.
                                                            sbMail.Append("<h1 style='font-weight: 500; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 20px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr1 + "</h1>");
                                                            sbMail.Append("<h1 style='font-weight: 400; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 15px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr2 + "</h1>");
                                                            sbMail.Append("<hr style='border-top: 1px solid #2C1390; color: #2C1390; height: 1px;'>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td width='650' style='vertical-align: top;  margin: 0; padding: 25px 0 25px 20px;'>");
                                                            sbMail.Append("<table cellpadding='8' cellspacing='0' width='650' border='0'>");
                                                            sbMail.Append("<colgroup>");
                                                            sbMail.Append("<col width='130px' />");
                                                            sbMail.Append("<col width='130px' />");
                                                            sbMail.Append("</colgroup>");
                                                            sbMail.Append("<tbody>");
                                                            sbMail.Append("<tr style='background-color: #DAD7D7;'>");
                                                            sbMail.Append("<th style='font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-size: 16px; font-weight: nor600mal; text-align: left;'>Transaction Details</th>");
                                                            sbMail.Append("<th style='font-size: 16px; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-weight: 600; text-align: left;'> </th>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Bidder Number</td>");
                                                            // The bidder number, card holder name and amount
                                                            // come straight from the swipe record. The amount
                                                            // gets a "$" in front of its stored text, so "25.00"
                                                            // shows as "$25.00".
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].BidderNumber + "<value://subtotal></td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Name</td>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].CardHolderName + "<value://deliveryfee></td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction Amount</td>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: $" + lstswipe[counter].Amount + "<value://tax></td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction ID</td>");
                                                            // The transaction ID shown on the receipt is read
                                                            // from the raw reply with the key TRNID. This is the
                                                            // same lookup the success report uses below, so the
                                                            // receipt and the report show the same value.
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + GetBeanStreamDetails(response, "trnId".ToUpper()) + "<value://total></td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("</tbody>");
                                                            sbMail.Append("</table>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td colspan='2'>");
                                                            sbMail.Append("<hr style='min-height: 1px; border-top: 0; border-bottom: 1px solid #2C1390; color: #2C1390'>");
                                                            sbMail.Append("<span class='HOEnZb'><font color='#888888'></font></span>");
                                                            sbMail.Append("<table width='650' cellspacing='0' cellpadding='0'>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td width='550'>");
                                                            sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 11px; font-weight: normal; color: 393524'>You are receiving this receipt for a purchase or donation made in support of a charity event or non-profit organization. Please contact the charity or non-profit organization if you have any questions.</p>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td width='550'>");
                                                            sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; padding-top: 3px; font-size: 11px; font-weight: normal; color: 393524'>© MileVio Ltd.</a></p>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("<td width='100'>");
                                                            sbMail.Append("<p style='float: right; padding: 0px; margin: 0px;'>");
                                                            sbMail.Append("<a target='_blank' href='www.gomilevio.example' style='color: #393524; text-decoration: none'>");
                                                            sbMail.Append("<img src='http://support.gomilevio.example/img/paystation_logo1.png' width='131' height='50' alt='' /></a>");
                                                            sbMail.Append("</p>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("</table>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("</table>");
                                                            sbMail.Append("</body>");
                                                            sbMail.Append("</html>");
                                                            // Both mails for a record are sent before its
                                                            // Authorized text is changed and before the store is
                                                            // saved. The mails therefore go out in the same
                                                            // order as the records are processed.
                                                            SendEmailTemplate(sbMail.ToString(), "PayStation Pro - Payment Receipt", true, stremailaddress, "");
                                                        }
                                                        #endregion
                                                        #region [Email Notification to Bidder]
                                                        // The bidder copy needs IsHolderEmail to be true and
                                                        // a record Email other than the empty string. The
                                                        // settings reply address strReplyEmail is passed as
                                                        // the final argument. Only the empty string is
                                                        // excluded, so a null Email still passes this check
                                                        // and is handed to SendEmailTemplate.
                                                        if (Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsHolderEmail == true)
                                                        {
                                                            string strBidderEmailaddress = lstswipe[counter].Email;
                                                            string stritbcemailaddress = Global_Class.PayStationMainDbCls.dbobj.setobj[0].strReplyEmail;
                                                            if (strBidderEmailaddress != "")
                                                            {
                                                                StringBuilder sbMail = new StringBuilder();
                                                                // The bidder receipt uses the same page layout and
                                                                // the same values as the admin copy built above. It
                                                                // goes to the record's own address instead of the
                                                                // settings address.
                                                                sbMail.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'><html xmlns='http://www.w3.org/1999/xhtml'><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><title>:: Payment Receipt ::</title></head>");
                                                                sbMail.Append("<body background='../img/bg1.png'>");
                                                                sbMail.Append("<body background='../img/bg1.png'>");
                                                                sbMail.Append("<table width='100%' cellpadding='25' cellspacing='0'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td>");
                                                                sbMail.Append("<table width='650' cellpadding='25' cellspacing='0'  style='margin: auto; border: 1px solid #2C1390'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='650'  colspan='2' style='padding: 20px 20px 0px 20px;'>");
                                                                sbMail.Append("<h2 style='color: #2C1390; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; font-size: 30px; font-weight: 500; margin: 0; text-align: center;'>Thank You for your support!</h2>");
                                                                sbMail.Append("<h1 style='font-weight: 500; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 20px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr1 + "</h1>");
                                                                sbMail.Append("<h1 style='font-weight: 400; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 15px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr2 + "</h1>");
                                                                sbMail.Append("<hr style='border-top: 1px solid #2C1390; color: #2C1390; height: 1px;'>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='650' style='vertical-align: top;  margin: 0; padding: 25px 0 25px 20px;'>");
                                                                sbMail.Append("<table cellpadding='8' cellspacing='0' width='650' border='0'>");
                                                                sbMail.Append("<colgroup>");
                                                                sbMail.Append("<col width='130px' />");
                                                                sbMail.Append("<col width='130px' />");
                                                                sbMail.Append("</colgroup>");
                                                                sbMail.Append("<tbody>");
                                                                sbMail.Append("<tr style='background-color: #DAD7D7;'>");
                                                                sbMail.Append("<th style='font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-size: 16px; font-weight: nor600mal; text-align: left;'>Transaction Details</th>");
                                                                sbMail.Append("<th style='font-size: 16px; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-weight: 600; text-align: left;'> </th>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Bidder Number</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].BidderNumber + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Name</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].CardHolderName + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction Amount</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: $" + lstswipe[counter].Amount + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction ID</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + GetBeanStreamDetails(response, "trnId".ToUpper()) + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</tbody>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td colspan='2'>");
                                                                sbMail.Append("<hr style='min-height: 1px; border-top: 0; border-bottom: 1px solid #2C1390; color: #2C1390'>");
                                                                sbMail.Append("<span class='HOEnZb'><font color='#888888'></font></span>");
                                                                sbMail.Append("<table width='650' cellspacing='0' cellpadding='0'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='550'>");
                                                                sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 11px; font-weight: normal; color: 393524'>You are receiving this receipt for a purchase or donation made in support of a charity event or non-profit organization. Please contact the charity or non-profit organization if you have any questions.</p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='550'>");
                                                                sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; padding-top: 3px; font-size: 11px; font-weight: normal; color: 393524'>© MileVio Ltd.</a></p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("<td width='100'>");
                                                                sbMail.Append("<p style='float: right; padding: 0px; margin: 0px;'>");
                                                                sbMail.Append("<a target='_blank' href='www.gomilevio.example' style='color: #393524; text-decoration: none'>");
                                                                sbMail.Append("<img src='http://support.gomilevio.example/img/paystation_logo1.png' width='131' height='50' alt='' /></a>");
                                                                sbMail.Append("</p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</body>");
                                                                sbMail.Append("</html>");
                                                                // With both mail options on, each approved record
                                                                // produces two mails: one to the admin address and
                                                                // one to the bidder. Declined records get no mail in
                                                                // this branch.
                                                                SendEmailTemplate(sbMail.ToString(), "PayStation Pro - Payment Receipt", true, strBidderEmailaddress, stritbcemailaddress);
                                                            }
                                                        }
                                                        #endregion
                                                        // The success block lists the gateway's message ID
                                                        // and text, the transaction ID, the order number and
                                                        // the auth code, each read with an upper-cased key.
                                                        // The full raw reply follows, so the report also
                                                        // shows fields that are not parsed out.
                                                        strSuccessMessage = strSuccessMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Message ID : " + GetBeanStreamDetails(response, "messageId".ToUpper()) + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Message Text : " + GetBeanStreamDetails(response, "messageText".ToUpper()) + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Transaction ID : " + GetBeanStreamDetails(response, "trnId".ToUpper()) + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Order Number  : " + GetBeanStreamDetails(response, "trnOrderNumber".ToUpper()) + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Auth Code  : " + GetBeanStreamDetails(response, "authCode".ToUpper()) + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Source Report from Beanstream : " + response + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                        // The SwipeId is counted as a success before the
                                                        // store is searched. It is therefore counted even if
                                                        // no stored record matched the bidder number below.
                                                        lstSuccess.Add(lstswipe[counter].SwipeId);
                                                        isSuccess = true;
                                                        var lstOfSwipeData = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                                        // Approval is applied by bidder number, not by
                                                        // SwipeId. Every stored record with the same
                                                        // BidderNumber text becomes "Approved", whatever its
                                                        // own amount or status. For example, if bidder 105
                                                        // has a PRESWIPE record and a charged record,
                                                        // approving the charged one marks both. Each stored
                                                        // BidderNumber is compared through ToString, so a
                                                        // null BidderNumber on any stored record throws
                                                        // here.
                                                        var lstfiltered = lstOfSwipeData.Where(M => M.BidderNumber.ToString() == lstswipe[counter].BidderNumber.ToString()).ToList();
                                                        if (lstfiltered.Count > 0)
                                                        {
                                                            // The store is encrypted and written with
                                                            // PayStationCls.EncryptAndSerialize, and
                                                            // ShadowDatabackup then runs. Both happen inside
                                                            // this loop, once for each matching record, so every
                                                            // status change is on disk before the next record is
                                                            // sent to the gateway.
                                                            foreach (var item in lstfiltered)
                                                            {
                                                                // "Approved" is exactly the text the batch filter
                                                                // excludes, so these records are left out of every
                                                                // later BEANSTREAM, AUTHNET or OPTIMAL run. The
                                                                // value must keep this exact spelling and case for
                                                                // that filter to keep working.
                                                                item.Authorized = "Approved";
                                                                Global_Class.PayStationMainDbCls.dbobj.swipeobj = lstOfSwipeData;
                                                                // The save writes the whole dbobj, not only the
                                                                // swipe list, using the store path
                                                                // PayStationCls.psdbPath and the fixed key argument
                                                                // shown. A failure while writing throws to the outer
                                                                // catch and ends the run.
                                                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                                                                PayStationCls.ShadowDatabackup();
                                                            }
                                                        }
                                                    }
                                                    else if (pBSR == "0")
                                                    {
                                                        // A "0" result adds the gateway's message ID and
                                                        // text, the transaction ID, the error type and the
                                                        // error fields, all read with upper-cased keys,
                                                        // followed by the raw reply.
                                                        strErrorMessage = strErrorMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "Message ID : " + GetBeanStreamDetails(response, "messageId".ToUpper()) + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "Message Text : " + GetBeanStreamDetails(response, "messageText".ToUpper()) + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "Transaction ID : " + GetBeanStreamDetails(response, "trnId".ToUpper()) + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "Error Type : " + GetBeanStreamDetails(response, "errorType".ToUpper()) + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "Error Fields : " + GetBeanStreamDetails(response, "errorFields".ToUpper()) + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "Source Report from Beanstream : " + response + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                        // The decline is counted before the store is
                                                        // searched, so it is counted even if no stored
                                                        // record has this SwipeId.
                                                        lstfailure.Add(lstswipe[counter].SwipeId);
                                                        var lstOfSwipeData = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                                        // A decline changes only the one record with this
                                                        // SwipeId. Other records of the same bidder keep
                                                        // their status. Because the batch filter excludes
                                                        // only "Approved", a record marked "Decline" is sent
                                                        // again on the next run.
                                                        var lstfiltered = lstOfSwipeData.Where(M => M.SwipeId == lstswipe[counter].SwipeId).ToList();
                                                        if (lstfiltered.Count > 0)
                                                        {
                                                            foreach (var item in lstfiltered)
                                                            {
                                                                // "Decline" is written and saved straight away, with
                                                                // the same encrypt-and-backup pair as an approval,
                                                                // so a later exception in the run cannot undo this
                                                                // status.
                                                                item.Authorized = "Decline";
                                                                Global_Class.PayStationMainDbCls.dbobj.swipeobj = lstOfSwipeData;
                                                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                                                                PayStationCls.ShadowDatabackup();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (paymentService == "PACNET")
                            {
                            }
                            else if (paymentService == "MONERIS")
                            {

                            }
                            else if (paymentService == "IATS-CAD")
                            {
                                // Both IATS branches need an agent code and an agent password in
                                // setobj[0]. If either is empty, a message appears and the method
                                // returns before any card is processed and without showing a
                                // result.
                                if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentCode) == "")
                                {
                                    MessageBox.Show("Please enter agent code for IATS in the SETUP form", "PayStation", MessageBoxButtons.OK);
                                    return;
                                }
                                else if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentPassword) == "")
                                {
                                    MessageBox.Show("Please enter agent Password for IATS in the SETUP form", "PayStation", MessageBoxButtons.OK);
                                    return;
                                }
                                // The success and failure lists are replaced with new empty lists
                                // before this branch's loop. At this point nothing has been added
                                // to them yet, so no earlier result is lost.
                                lstSuccess = new List<string>();
                                lstfailure = new List<string>();
                                // This branch takes every record in swipeobj, whatever its
                                // Authorized text, and has no null checks on the record's fields.
                                // A null Amount throws in the filter below and ends the run
                                // through the outer catch.
                                var lstswipe = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                for (int counter = 0; counter <= lstswipe.Count - 1; counter++)
                                {
                                    string cardtype = lstswipe[counter].CardType;
                                    // Blank, "PRESWIPE" and "ExpressPay" amounts are skipped. The
                                    // zero texts "0" and "0.00" are not filtered in this branch
                                    // and go on to the web link.
                                    if (lstswipe[counter].Amount.Trim() != "PRESWIPE" && lstswipe[counter].Amount != "" && lstswipe[counter].Amount != "ExpressPay")
                                    {
                                        if (cardtype.ToUpper() == "VISA".ToUpper())
                                        {
                                            cardtype = "VI";
                                        }
                                        if (cardtype.ToUpper() == "American Express(AMEX)".ToUpper() ||
                                            cardtype.ToUpper() == "AMEX".ToUpper() ||
                                            cardtype.ToUpper() == "American Express".ToUpper() ||
                                            cardtype.ToUpper().Contains("American Express".ToUpper()))
                                        {
                                            cardtype = "AMX";
                                        }
                                        if (cardtype.ToUpper() == "MASTER".ToUpper())
                                        {
                                            cardtype = "MC";
                                        }
                                        // A new IATSLINKLib.WebLink is created for each record.
                                        // Its WebServer comes from the application setting
                                        // IATSWebServer, the agent code and password come from
                                        // setobj[0], and the card number, holder name, amount and
                                        // expiry come from the record.
                                        IATSLINKLib.WebLink mPost = new IATSLINKLib.WebLink();
                                        mPost.WebServer = PayStation.Properties.Settings.Default.IATSWebServer;
                                        mPost.AgentCode = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentCode);
                                        mPost.Password = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentPassword);
                                        mPost.CardNumber = lstswipe[counter].CardNumber;
                                        mPost.CardholderName = lstswipe[counter].CardHolderName;
                                        mPost.DollarAmount = Convert.ToDouble(lstswipe[counter].Amount);
                                        // The expiry is passed exactly as stored, slash included.
                                        // This differs from the BEANSTREAM branch, which cuts the
                                        // text into a month and a year.
                                        mPost.CardExpiry = lstswipe[counter].CardExpiry;
                                        // ProcessCreditCard runs the charge. The outcome is then
                                        // read back from AuthorizationResult and Status on the
                                        // same WebLink object.
                                        mPost.ProcessCreditCard();
                                        // A record counts as a failure when its
                                        // AuthorizationResult, upper-cased and trimmed, contains
                                        // "REJ". Every other value, including an empty one, is
                                        // treated as success.
                                        if (mPost.AuthorizationResult.ToUpper().Trim().Contains("REJ"))
                                        {
                                            lstfailure.Add(lstswipe[counter].SwipeId);
                                            string resultmsg = "";
                                            // The reject code is isolated by removing "REJECT" and
                                            // every colon and then trimming. For example, "REJECT:
                                            // 22" becomes ": 22", then " 22", then "22". That code
                                            // is looked up in PayStationCls.IATSErrorCodeDic, and
                                            // the ContainsKey test leaves the message blank for an
                                            // unknown code instead of throwing.
                                            string StrErrformat = mPost.AuthorizationResult.ToUpper().Trim().Replace("REJECT", "").Replace(":", "").Trim();
                                            if (PayStationCls.IATSErrorCodeDic.ContainsKey(StrErrformat))
                                            {
                                                resultmsg = PayStationCls.IATSErrorCodeDic[StrErrformat];
                                            }
                                            // The error block shows the bidder number, the raw
                                            // authorization result, the message found for the
                                            // code, and the Status text of the web link.
                                            strErrorMessage = strErrorMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "Authorization Result ID : " + mPost.AuthorizationResult.ToUpper().Trim() + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "Authorization Result Message : " + resultmsg + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "Authorization Result Message : " + mPost.Status + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                        }
                                        else
                                        {
                                            // Success here only means that no "REJ" was found.
                                            // This branch does not change the record's Authorized
                                            // text and does not save the store, so the only record
                                            // of the result is this text and the SwipeId in
                                            // lstSuccess.
                                            strSuccessMessage = strSuccessMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                            strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;

                                            strSuccessMessage = strSuccessMessage + "Authorization Result ID : " + mPost.AuthorizationResult.ToUpper().Trim() + Environment.NewLine;
                                            strSuccessMessage = strSuccessMessage + "Authorization Result Message : Success" + Environment.NewLine;
                                            strSuccessMessage = strSuccessMessage + "Authorization Result Message : " + mPost.Status + Environment.NewLine;
                                            strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                            lstSuccess.Add(lstswipe[counter].SwipeId);
                                            // Any success sets isSuccess, so the final block still
                                            // saves, reloads and rebinds the grid even though this
                                            // branch changed no status.
                                            isSuccess = true;
                                        }
                                    }
                                }
                            }
                            else if (paymentService == "IATS-USD")
                            {

                                // The IATS-USD branch follows the same steps as IATS-CAD: the same
                                // two credential checks, the same IATSWebServer setting, the same
                                // WebLink calls and the same reject test. Only the labels of the
                                // Status lines in the reports differ.
                                if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentCode) == "")
                                {
                                    MessageBox.Show("Please enter agent code for IATS in the SETUP form", "PayStation", MessageBoxButtons.OK);
                                    isSuccess = false;
                                    return;
                                }
                                else if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentPassword) == "")
                                {
                                    MessageBox.Show("Please enter agent Password for IATS in the SETUP form", "PayStation", MessageBoxButtons.OK);
                                    isSuccess = false;
                                    return;
                                }

                                lstSuccess = new List<string>();
                                lstfailure = new List<string>();
                                // Again every record in swipeobj is taken, whatever its Authorized
                                // text, and a null Amount or card type throws and ends the run in
                                // the outer catch.
                                var lstswipe = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                for (int counter = 0; counter <= lstswipe.Count - 1; counter++)
                                {
                                    string cardtype = lstswipe[counter].CardType;
                                    if (lstswipe[counter].Amount.Trim() != "PRESWIPE" && lstswipe[counter].Amount != "" && lstswipe[counter].Amount != "ExpressPay")
                                    {
                                        if (cardtype.ToUpper() == "VISA".ToUpper())
                                        {
                                            cardtype = "VI";
                                        }
                                        if (cardtype.ToUpper() == "American Express(AMEX)".ToUpper() ||
                                            cardtype.ToUpper() == "AMEX".ToUpper() ||
                                            cardtype.ToUpper() == "American Express".ToUpper() ||
                                            cardtype.ToUpper().Contains("American Express".ToUpper()))
                                        {
                                            cardtype = "AMX";
                                        }
                                        if (cardtype.ToUpper() == "MASTER".ToUpper())
                                        {
                                            cardtype = "MC";
                                        }
                                        IATSLINKLib.WebLink mPost = new IATSLINKLib.WebLink();
                                        mPost.WebServer = PayStation.Properties.Settings.Default.IATSWebServer;
                                        mPost.AgentCode = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentCode);
                                        mPost.Password = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentPassword);
                                        mPost.CardNumber = lstswipe[counter].CardNumber;
                                        mPost.CardholderName = lstswipe[counter].CardHolderName;
                                        // The amount is read in the same culture-dependent way as
                                        // in the CAD branch, so the same FormatException rule
                                        // applies to text that is not a number.
                                        mPost.DollarAmount = Convert.ToDouble(lstswipe[counter].Amount);
                                        mPost.CardExpiry = lstswipe[counter].CardExpiry;
                                        mPost.ProcessCreditCard();

                                        // The reject test, the code extraction and the dictionary
                                        // lookup are the same as in the IATS-CAD branch. For
                                        // example, a result of "REJECT: 22" looks up "22".
                                        if (mPost.AuthorizationResult.ToUpper().Trim().Contains("REJ"))
                                        {
                                            lstfailure.Add(lstswipe[counter].SwipeId);
                                            string resultmsg = "";
                                            string StrErrformat = mPost.AuthorizationResult.ToUpper().Trim().Replace("REJECT", "").Replace(":", "").Trim();
                                            if (PayStationCls.IATSErrorCodeDic.ContainsKey(StrErrformat))
                                            {
                                                resultmsg = PayStationCls.IATSErrorCodeDic[StrErrformat];
                                            }
                                            strErrorMessage = strErrorMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "Authorization Result ID : " + mPost.AuthorizationResult.ToUpper().Trim() + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "Authorization Result Message : " + resultmsg + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "Authorization Result Status : " + mPost.Status + Environment.NewLine;
                                            strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                        }
                                        else
                                        {
                                            // As in the CAD branch, a success is recorded only in
                                            // the report text and in lstSuccess. The record's
                                            // Authorized text and the store file stay as they
                                            // were.
                                            strSuccessMessage = strSuccessMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                            strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                            strSuccessMessage = strSuccessMessage + "Authorization Result ID : " + mPost.AuthorizationResult.ToUpper().Trim() + Environment.NewLine;
                                            strSuccessMessage = strSuccessMessage + "Authorization Result Message : Success" + Environment.NewLine;
                                            strSuccessMessage = strSuccessMessage + "Authorization Result Status : " + mPost.Status + Environment.NewLine;
                                            strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                            lstSuccess.Add(lstswipe[counter].SwipeId);
                                            isSuccess = true;
                                        }
                                    }
                                }
                            }
                            else if (paymentService == "PAYPAL")
                            {
                                // All four Payflow settings must be non-empty, checked in this
                                // order: partner, vendor ID, user name and password. The first
                                // empty one shows its message and returns before any record is
                                // sent.
                                if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalPartner) == "")
                                {
                                    MessageBox.Show("Please enter Partner Name for PAYPAL in the SETUP form", "PayStation", MessageBoxButtons.OK);
                                    isSuccess = false;
                                    return;
                                }
                                else if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalVendorID) == "")
                                {
                                    MessageBox.Show("Please enter Vendor ID for PAYPAL in the SETUP form", "PayStation", MessageBoxButtons.OK);
                                    isSuccess = false;
                                    return;
                                }
                                else if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalUsername) == "")
                                {
                                    MessageBox.Show("Please enter Username for PAYPAL in the SETUP form", "PayStation", MessageBoxButtons.OK);
                                    isSuccess = false;
                                    return;
                                }
                                else if (Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalPassword) == "")
                                {
                                    MessageBox.Show("Please enter Password for PAYPAL in the SETUP form", "PayStation", MessageBoxButtons.OK);
                                    isSuccess = false;
                                    return;
                                }
                                lstSuccess = new List<string>();
                                lstfailure = new List<string>();
                                // As in the IATS branches, all of swipeobj is taken whatever its
                                // Authorized text, and a null Amount throws in the filter below
                                // and ends the run.
                                var lstswipe = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                for (int counter = 0; counter <= lstswipe.Count - 1; counter++)
                                {
                                    string cardtype = lstswipe[counter].CardType;
                                    if (lstswipe[counter].Amount.Trim() != "PRESWIPE" && lstswipe[counter].Amount != "" && lstswipe[counter].Amount != "ExpressPay")
                                    {
                                        // A request ID is taken from PayflowUtility.RequestId
                                        // separately for each record and passed to the sale below,
                                        // so every submission carries its own ID.
                                        string requestId = PayflowUtility.RequestId;
                                        // UserInfo is given the user name, vendor ID, partner and
                                        // password, all read from setobj[0] for every record.
                                        UserInfo User = new UserInfo(Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalUsername), Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalVendorID), Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalPartner), Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalPassword));
                                        // The connection data is built with its default
                                        // constructor, so this method sets no host, port or
                                        // timeout for the Payflow call.
                                        PayflowConnectionData connection = new PayflowConnectionData();

                                        Invoice Inv = new Invoice();
                                        // The trimmed amount text is converted with
                                        // Convert.ToDecimal and wrapped in a Currency for the
                                        // invoice, so "25.00" becomes 25.00. Text that is not a
                                        // number throws FormatException and ends the whole run in
                                        // the outer catch.
                                        PayPal.Payments.DataObjects.Currency Amt = new Currency(Convert.ToDecimal(lstswipe[counter].Amount.Trim()));
                                        Inv.Amt = Amt;

                                        CustomerInfo Customer = new CustomerInfo();
                                        Customer.CustId = Convert.ToString(lstswipe[counter].BidderNumber);

                                        CreditCard Card = null;

                                        // The card is built from the trimmed card number and the
                                        // expiry with its slash removed, so "08/27" becomes
                                        // "0827". The card holder name becomes the name on the
                                        // card.
                                        Card = new CreditCard(Convert.ToString(lstswipe[counter].CardNumber.Trim()), lstswipe[counter].CardExpiry.Replace("/", ""));
                                        Card.Name = lstswipe[counter].CardHolderName;


                                        CardTender Tender = new CardTender(Card);
                                        Tender.ChkType = "C";

                                        // The sale combines the user, the connection, the invoice
                                        // with its amount, the card tender and this record's
                                        // request ID. SubmitTransaction sends it and returns the
                                        // reply object that is checked below.
                                        SaleTransaction Trans = new SaleTransaction(User, connection, Inv, Tender, requestId);
                                        Trans.Verbosity = "MEDIUM";
                                        Response Resp = Trans.SubmitTransaction();

                                        // If either the reply or its TransactionResponse is null,
                                        // the record is skipped without a message and without a
                                        // list entry. It then appears nowhere in the summary.
                                        if (Resp != null)
                                        {
                                            TransactionResponse TrxnResponse = Resp.TransactionResponse;
                                            if (TrxnResponse != null)
                                            {
                                                var resultvalue = TrxnResponse.Result;

                                                // The Result is compared as text. Both "0" and "126"
                                                // count as success, and every other value counts as
                                                // failure. As in the IATS branches, neither outcome
                                                // changes Authorized or saves the store here.
                                                if (resultvalue.ToString() == "0" || resultvalue.ToString() == "126")
                                                {
                                                    // The success block shows RespMsg, the AuthCode and
                                                    // the Pnref, which is labelled as the transaction
                                                    // ID.
                                                    strSuccessMessage = strSuccessMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                    strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                    strSuccessMessage = strSuccessMessage + "validation Message : " + TrxnResponse.RespMsg + Environment.NewLine;
                                                    strSuccessMessage = strSuccessMessage + "Auth Code : " + TrxnResponse.AuthCode + Environment.NewLine;
                                                    strSuccessMessage = strSuccessMessage + "Transaction ID : " + TrxnResponse.Pnref + Environment.NewLine;
                                                    strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                    lstSuccess.Add(lstswipe[counter].SwipeId);
                                                    isSuccess = true;
                                                }
                                                else
                                                {
                                                    lstfailure.Add(lstswipe[counter].SwipeId);
                                                    // Only the bidder number and RespMsg are reported
                                                    // for a failure. The numeric Result itself is not
                                                    // written into the error text.
                                                    strErrorMessage = strErrorMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                    strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                    strErrorMessage = strErrorMessage + "Error Message : " + TrxnResponse.RespMsg + Environment.NewLine;
                                                    strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (paymentService == "AUTHNET")
                            {

                                // strDebugMode is compared with "Yes" below. It sets
                                // x_test_request to "True" or "False", picks the test or live
                                // server setting, and sets the form member DebugMode to match.
                                string strDebugMode = "No";

                                // The same candidate rules as the BEANSTREAM branch apply here:
                                // records not marked "Approved", with a card number and an Amount
                                // other than null, "ExpressPay", "0", "0.00" or blank.
                                var lstswipe = Global_Class.PayStationMainDbCls.dbobj.swipeobj.Where(M => M.Authorized != "Approved").ToList();
                                for (int counter = 0; counter <= lstswipe.Count - 1; counter++)
                                {
                                    if (lstswipe[counter].CardNumber != null && lstswipe[counter].CardNumber != "")
                                    {
                                        if (lstswipe[counter].Amount != null)
                                        {
                                            if (lstswipe[counter].Amount != "ExpressPay" && lstswipe[counter].Amount != "0" && lstswipe[counter].Amount.Trim() != "0.00" && lstswipe[counter].Amount.Trim() != "")
                                            {
                                                // A new WebClient and new name-value collections,
                                                // each created with an initial capacity of 30, are
                                                // made for every record. The request collection
                                                // holds all the fields that are posted as one form.
                                                WebClient submitPayment = new WebClient();
                                                System.Collections.Specialized.NameValueCollection nvRequest = new System.Collections.Specialized.NameValueCollection(30);
                                                System.Collections.Specialized.NameValueCollection nvResponse = new System.Collections.Specialized.NameValueCollection(30);

                                                string[] Response = null;

                                                // API version
                                                string version = "3.1";

                                                // The login ID and transaction key come from
                                                // setobj[0] and are not checked for emptiness before
                                                // they are sent, unlike the credentials of the
                                                // BEANSTREAM, IATS and PAYPAL branches.
                                                string tranKey = Global_Class.PayStationMainDbCls.dbobj.setobj[0].sTransactionKey;
                                                string loginID = Global_Class.PayStationMainDbCls.dbobj.setobj[0].sLoginID;
                                                nvRequest.Add("x_login", loginID);
                                                nvRequest.Add("x_tran_key", tranKey);
                                                nvRequest.Add("x_version", version);

                                                // The reply is requested as delimited text rather
                                                // than a relay page: fields are separated by "," and
                                                // each field is wrapped in "|". The parsing below
                                                // relies on exactly these two characters, so
                                                // changing either one here breaks the Split and Trim
                                                // calls that read the reply.
                                                nvRequest.Add("x_delim_data", "True");
                                                nvRequest.Add("x_relay_response", "False");
                                                nvRequest.Add("x_delim_char", ",");
                                                nvRequest.Add("x_encap_char", "|");
                                                if (strDebugMode == "Yes")
                                                {
                                                    // Required for test transactions
                                                    nvRequest.Add("x_test_request", "True");
                                                    // DebugMode is a member of the form, not a local
                                                    // variable. The value set here therefore remains
                                                    // after the method returns, and it also decides
                                                    // which server the post below goes to.
                                                    DebugMode = true;
                                                }
                                                else
                                                {
                                                    // Required for live transactions
                                                    nvRequest.Add("x_test_request", "False");
                                                    DebugMode = false;
                                                }

                                                // The card number and expiry are sent exactly as
                                                // stored. The expiry keeps its slash, unlike the
                                                // split month and year of the BEANSTREAM branch.
                                                nvRequest.Add("x_card_num", lstswipe[counter].CardNumber);
                                                nvRequest.Add("x_exp_date", lstswipe[counter].CardExpiry);

                                                // The full card holder name is sent both as
                                                // x_first_name and as x_ship_to_first_name. Notes,
                                                // phone, email, table number and bidder name from
                                                // the record are sent with the request as well.
                                                nvRequest.Add("x_first_name", lstswipe[counter].CardHolderName);
                                                nvRequest.Add("x_description", lstswipe[counter].Notes);
                                                nvRequest.Add("x_phone", lstswipe[counter].Phone);
                                                nvRequest.Add("x_email", lstswipe[counter].Email);
                                                nvRequest.Add("x_tablenumber", lstswipe[counter].TableNumber);
                                                nvRequest.Add("x_ship_to_first_name", lstswipe[counter].CardHolderName);

                                                nvRequest.Add("x_method", "CREDIT");
                                                // AUTH_CAPTURE asks the gateway to authorize and
                                                // capture the amount in a single request. The method
                                                // is set to CREDIT.
                                                nvRequest.Add("x_type", "AUTH_CAPTURE");
                                                nvRequest.Add("x_trans_id", "AuthNetTransID");

                                                // x_amount is the stored Amount text, unchanged.
                                                // x_currency_code is always USD in this method.
                                                nvRequest.Add("x_amount", lstswipe[counter].Amount);

                                                nvRequest.Add("x_currency_code", "USD"); // Default value, only override when processing in a currency other than USD.

                                                nvRequest.Add("x_bidderName", lstswipe[counter].BidderName);

                                                // Everything from the post to the status update sits
                                                // inside this try. Any exception, such as a network
                                                // error or a reply with too few fields, is caught
                                                // below, and the loop goes on with the next record.
                                                // That record is left out of both lists and its
                                                // Authorized text is not changed.
                                                try
                                                {
                                                    // BaseAddress is set from the test or live server
                                                    // setting and then passed as the address to
                                                    // UploadValues. UploadValues posts the collection as
                                                    // form data and returns the raw reply bytes.
                                                    if (DebugMode == true) submitPayment.BaseAddress = PayStation.Properties.Settings.Default.AuthorizeNetTestServer;
                                                    else submitPayment.BaseAddress = PayStation.Properties.Settings.Default.AuthorizeNetServer;

                                                    byte[] responseData = submitPayment.UploadValues(submitPayment.BaseAddress, "POST", nvRequest);
                                                    // The reply is decoded as ASCII and split at every
                                                    // comma. For example, "|1|,|1|,|1|,|This transaction
                                                    // has been approved.|,|ABC123|,..." gives
                                                    // Response[0] = "|1|", which becomes "1" once the
                                                    // "|" characters are trimmed.
                                                    Response = System.Text.Encoding.ASCII.GetString(responseData).Split(",".ToCharArray());

                                                    // Only a first field of "1" counts as approved, and
                                                    // any other value goes to the error path. retval is
                                                    // a form member, so the last record's result remains
                                                    // after this call.
                                                    if (Response[0].Trim(char.Parse("|")) == "1") { retval = true; }
                                                    else { retval = false; }

                                                    if (retval == true)
                                                    {
                                                        #region [Mail Notification to Admin]
                                                        // The admin receipt follows the same rules as in the
                                                        // BEANSTREAM branch: it is sent only when
                                                        // IsEmailSend is true, it goes to strEmail, and an
                                                        // empty reply argument is passed.
                                                        if (Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsEmailSend == true)
                                                        {
                                                            string stremailaddress = Global_Class.PayStationMainDbCls.dbobj.setobj[0].strEmail;
                                                            StringBuilder sbMail = new StringBuilder();
                                                            sbMail.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'><html xmlns='http://www.w3.org/1999/xhtml'><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><title>:: Payment Receipt ::</title></head>");
                                                            sbMail.Append("<body background='../img/bg1.png'>");
                                                            sbMail.Append("<body background='../img/bg1.png'>");
                                                            sbMail.Append("<table width='100%' cellpadding='25' cellspacing='0'>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td>");
                                                            sbMail.Append("<table width='650' cellpadding='25' cellspacing='0'  style='margin: auto; border: 1px solid #2C1390'>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td width='650'  colspan='2' style='padding: 20px 20px 0px 20px;'>");
                                                            sbMail.Append("<h2 style='color: #2C1390; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; font-size: 30px; font-weight: 500; margin: 0; text-align: center;'>Thank You for your support!</h2>");
                                                            sbMail.Append("<h1 style='font-weight: 500; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 20px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr1 + "</h1>");
                                                            sbMail.Append("<h1 style='font-weight: 400; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 15px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr2 + "</h1>");
                                                            sbMail.Append("<hr style='border-top: 1px solid #2C1390; color: #2C1390; height: 1px;'>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td width='650' style='vertical-align: top;  margin: 0; padding: 25px 0 25px 20px;'>");
                                                            sbMail.Append("<table cellpadding='8' cellspacing='0' width='650' border='0'>");
                                                            sbMail.Append("<colgroup>");
                                                            sbMail.Append("<col width='130px' />");
                                                            sbMail.Append("<col width='130px' />");
                                                            sbMail.Append("</colgroup>");
                                                            sbMail.Append("<tbody>");
                                                            sbMail.Append("<tr style='background-color: #DAD7D7;'>");
                                                            sbMail.Append("<th style='font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-size: 16px; font-weight: nor600mal; text-align: left;'>Transaction Details</th>");
                                                            sbMail.Append("<th style='font-size: 16px; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-weight: 600; text-align: left;'> </th>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Bidder Number</td>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].BidderNumber + "</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Name</td>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].CardHolderName + "</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction Amount</td>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: $" + lstswipe[counter].Amount + "</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction ID</td>");
                                                            // In this branch the receipt's transaction ID is
                                                            // field 6 of the split reply, with its "|" wrappers
                                                            // and surrounding spaces removed.
                                                            sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + Response[6].Trim(char.Parse("|")).ToString().Trim() + "</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("</tbody>");
                                                            sbMail.Append("</table>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td colspan='2'>");
                                                            sbMail.Append("<hr style='min-height: 1px; border-top: 0; border-bottom: 1px solid #2C1390; color: #2C1390'>");
                                                            sbMail.Append("<span class='HOEnZb'><font color='#888888'></font></span>");
                                                            sbMail.Append("<table width='650' cellspacing='0' cellpadding='0'>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td width='550'>");
                                                            sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 11px; font-weight: normal; color: 393524'>You are receiving this receipt for a purchase or donation made in support of a charity event or non-profit organization. Please contact the charity or non-profit organization if you have any questions.</p>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("<tr>");
                                                            sbMail.Append("<td width='550'>");
                                                            sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; padding-top: 3px; font-size: 11px; font-weight: normal; color: 393524'>© MileVio Ltd.</a></p>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("<td width='100'>");
                                                            sbMail.Append("<p style='float: right; padding: 0px; margin: 0px;'>");
                                                            sbMail.Append("<a target='_blank' href='www.gomilevio.example' style='color: #393524; text-decoration: none'>");
                                                            sbMail.Append("<img src='http://support.gomilevio.example/img/paystation_logo1.png' width='131' height='50' alt='' /></a>");
                                                            sbMail.Append("</p>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("</table>");
                                                            sbMail.Append("</td>");
                                                            sbMail.Append("</tr>");
                                                            sbMail.Append("</table>");
                                                            sbMail.Append("</body>");
                                                            sbMail.Append("</html>");
                                                            // The admin mail is sent before the report text is
                                                            // built and before the status is saved. If a later
                                                            // read of the reply throws, this mail has already
                                                            // gone out.
                                                            SendEmailTemplate(sbMail.ToString(), "PayStation Pro - Payment Receipt", true, stremailaddress, "");
                                                        }
                                                        #endregion
                                                        #region [Email Notification to Bidder]
                                                        // The bidder copy again needs IsHolderEmail to be
                                                        // true and a record Email other than the empty
                                                        // string, and it passes strReplyEmail from settings
                                                        // as the final argument.
                                                        if (Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsHolderEmail == true)
                                                        {
                                                            string strBidderEmailaddress = lstswipe[counter].Email;
                                                            string stritbcemailaddress = Global_Class.PayStationMainDbCls.dbobj.setobj[0].strReplyEmail;
                                                            if (strBidderEmailaddress != "")
                                                            {
                                                                StringBuilder sbMail = new StringBuilder();
                                                                sbMail.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'><html xmlns='http://www.w3.org/1999/xhtml'><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><title>:: Payment Receipt ::</title></head>");
                                                                sbMail.Append("<body background='../img/bg1.png'>");
                                                                sbMail.Append("<body background='../img/bg1.png'>");
                                                                sbMail.Append("<table width='100%' cellpadding='25' cellspacing='0'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td>");
                                                                sbMail.Append("<table width='650' cellpadding='25' cellspacing='0'  style='margin: auto; border: 1px solid #2C1390'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='650'  colspan='2' style='padding: 20px 20px 0px 20px;'>");
                                                                sbMail.Append("<h2 style='color: #2C1390; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; font-size: 30px; font-weight: 500; margin: 0; text-align: center;'>Thank You for your support!</h2>");
                                                                sbMail.Append("<h1 style='font-weight: 500; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 20px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr1 + "</h1>");
                                                                sbMail.Append("<h1 style='font-weight: 400; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 15px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr2 + "</h1>");
                                                                sbMail.Append("<hr style='border-top: 1px solid #2C1390; color: #2C1390; height: 1px;'>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='650' style='vertical-align: top;  margin: 0; padding: 25px 0 25px 20px;'>");
                                                                sbMail.Append("<table cellpadding='8' cellspacing='0' width='650' border='0'>");
                                                                sbMail.Append("<colgroup>");
                                                                sbMail.Append("<col width='130px' />");
                                                                sbMail.Append("<col width='130px' />");
                                                                sbMail.Append("</colgroup>");
                                                                sbMail.Append("<tbody>");
                                                                sbMail.Append("<tr style='background-color: #DAD7D7;'>");
                                                                sbMail.Append("<th style='font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-size: 16px; font-weight: nor600mal; text-align: left;'>Transaction Details</th>");
                                                                sbMail.Append("<th style='font-size: 16px; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-weight: 600; text-align: left;'> </th>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Bidder Number</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].BidderNumber + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Name</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].CardHolderName + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction Amount</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: $" + lstswipe[counter].Amount + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction ID</td>");
                                                                // The bidder's receipt shows the same field-6
                                                                // transaction ID as the admin copy, so both mails
                                                                // carry the same reference for the record.
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + Response[6].Trim(char.Parse("|")).ToString().Trim() + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</tbody>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td colspan='2'>");
                                                                sbMail.Append("<hr style='min-height: 1px; border-top: 0; border-bottom: 1px solid #2C1390; color: #2C1390'>");
                                                                sbMail.Append("<span class='HOEnZb'><font color='#888888'></font></span>");
                                                                sbMail.Append("<table width='650' cellspacing='0' cellpadding='0'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='550'>");
                                                                sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 11px; font-weight: normal; color: 393524'>You are receiving this receipt for a purchase or donation made in support of a charity event or non-profit organization. Please contact the charity or non-profit organization if you have any questions.</p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='550'>");

                                                                sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; padding-top: 3px; font-size: 11px; font-weight: normal; color: 393524'>© MileVio Ltd.</a></p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("<td width='100'>");
                                                                sbMail.Append("<p style='float: right; padding: 0px; margin: 0px;'>");
                                                                sbMail.Append("<a target='_blank' href='www.gomilevio.example' style='color: #393524; text-decoration: none'>");
                                                                sbMail.Append("<img src='http://support.gomilevio.example/img/paystation_logo1.png' width='131' height='50' alt='' /></a>");
                                                                sbMail.Append("</p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</body>");
                                                                sbMail.Append("</html>");
                                                                SendEmailTemplate(sbMail.ToString(), "PayStation Pro - Payment Receipt", true, strBidderEmailaddress, stritbcemailaddress);
                                                            }
                                                        }
                                                        #endregion
                                                        strSuccessMessage = strSuccessMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                        // The report reads fields 2, 3, 6, 37 and 4 of the
                                                        // split reply under the labels shown, each with its
                                                        // "|" wrappers and spaces removed. A reply with
                                                        // fewer than 38 fields throws at the field-37 read,
                                                        // and the catch below then leaves the record out of
                                                        // both lists with its status unchanged.
                                                        strSuccessMessage = strSuccessMessage + "Message ID : " + Response[2].Trim(char.Parse("|")).ToString().Trim() + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Message Text : " + Response[3].Trim(char.Parse("|")).ToString().Trim() + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Transaction ID : " + Response[6].Trim(char.Parse("|")).ToString().Trim() + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Order Number  : " + Response[37].Trim(char.Parse("|")).ToString().Trim() + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "Auth Code  : " + Response[4].Trim(char.Parse("|")).ToString().Trim() + Environment.NewLine;
                                                        strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                        var lstOfSwipeData = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                                        // Approval again applies to every stored record with
                                                        // the same bidder number. Here the SwipeId is added
                                                        // to lstSuccess and isSuccess is set only inside the
                                                        // match test. The processed record comes from the
                                                        // same list and matches its own bidder number, so it
                                                        // is always among the matches.
                                                        var lstfiltered = lstOfSwipeData.Where(M => M.BidderNumber.ToString() == lstswipe[counter].BidderNumber.ToString()).ToList();
                                                        if (lstfiltered.Count > 0)
                                                        {
                                                            foreach (var item in lstfiltered)
                                                            {
                                                                // Each matching record is set to "Approved" and the
                                                                // whole store is written and backed up before the
                                                                // next match. A record approved here is excluded
                                                                // from the next run by the batch filter.
                                                                item.Authorized = "Approved";
                                                                Global_Class.PayStationMainDbCls.dbobj.swipeobj = lstOfSwipeData;
                                                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                                                                PayStationCls.ShadowDatabackup();
                                                            }
                                                            lstSuccess.Add(lstswipe[counter].SwipeId);
                                                            isSuccess = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The decline report shows the reason code, the
                                                        // reason text and the transaction ID from fields 2,
                                                        // 3 and 6 of the reply, each trimmed of "|" and
                                                        // spaces.
                                                        strErrorMessage = strErrorMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "Message ID : " + Response[2].Trim(char.Parse("|")).ToString().Trim() + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "Message Text : " + Response[3].Trim(char.Parse("|")).ToString().Trim() + Environment.NewLine;
                                                        strErrorMessage = strErrorMessage + "Transaction ID : " + Response[6].Trim(char.Parse("|")).ToString().Trim() + Environment.NewLine;

                                                        // Reason codes 44 and 45 add an error type line and
                                                        // an error field line. For 45 the field text comes
                                                        // from reply field 5. Any other code adds nothing
                                                        // beyond the message ID, text and transaction ID.
                                                        if (Response[2].Trim(char.Parse("|")) == "44")
                                                        {
                                                            strErrorMessage = strErrorMessage + "Error Type : Card Code Verification (CCV) returned the error" + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Error Fields : Card Number" + Environment.NewLine;
                                                        }
                                                        else if (Response[2].Trim(char.Parse("|")) == "45")
                                                        {
                                                            strErrorMessage = strErrorMessage + "Error Type : Our Address Verification System (AVS) returned the error" + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Error Fields : " + Response[5].Trim(char.Parse("|")) + Environment.NewLine;
                                                        }
                                                        strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;

                                                        var lstOfSwipeData = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                                        // A decline marks only this SwipeId as "Decline" and
                                                        // saves the store. Only after that is the SwipeId
                                                        // added to lstfailure, so a decline whose record
                                                        // cannot be found is not counted.
                                                        var lstfiltered = lstOfSwipeData.Where(M => M.SwipeId == lstswipe[counter].SwipeId).ToList();
                                                        if (lstfiltered.Count > 0)
                                                        {
                                                            foreach (var item in lstfiltered)
                                                            {
                                                                item.Authorized = "Decline";
                                                                Global_Class.PayStationMainDbCls.dbobj.swipeobj = lstOfSwipeData;
                                                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                                                                PayStationCls.ShadowDatabackup();
                                                            }
                                                            lstfailure.Add(lstswipe[counter].SwipeId);
                                                        }
                                                    }
                                                }
                                                catch (System.Exception ex)
                                                {
                                                    string err = ex.Message;
                                                    // After an exception, retval is set to false, so the
                                                    // form member does not keep an approval left over
                                                    // from an earlier record.
                                                    retval = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (paymentService == "OPTIMAL")
                            {
                                // The same candidate rules as AUTHNET apply. For each record a
                                // purchase request is built with either the live or the test
                                // web-service proxy, chosen by the application setting IsLiveMode.
                                // The two paths are identical apart from the proxy namespace.
                                var lstswipe = Global_Class.PayStationMainDbCls.dbobj.swipeobj.Where(M => M.Authorized != "Approved").ToList();
                                for (int counter = 0; counter <= lstswipe.Count - 1; counter++)
                                {
                                    if (lstswipe[counter].CardNumber != null && lstswipe[counter].CardNumber != "")
                                    {
                                        if (lstswipe[counter].Amount != null)
                                        {
                                            if (lstswipe[counter].Amount != "ExpressPay" && lstswipe[counter].Amount != "0" && lstswipe[counter].Amount.Trim() != "0.00" && lstswipe[counter].Amount.Trim() != "")
                                            {
                                                try
                                                {
                                                    // returnedResponse collects a readable summary of
                                                    // the reply. It is used only in the decline report,
                                                    // and it starts empty for each record.
                                                    String returnedResponse = "";
                                                    // For live mode, use the live object CCAuthRequestV1 and CreditCardServiceV1
                                                    if (PayStation.Properties.Settings.Default.IsLiveMode)
                                                    {
                                                        // In live mode, the request is built from the
                                                        // merchant account, the amount, the card, the
                                                        // billing details and the transaction details.
                                                        // Before the call, the process-wide
                                                        // ServicePointManager.SecurityProtocol is set to
                                                        // Tls12, and this setting also applies to HTTPS
                                                        // connections opened later by any code in the
                                                        // application.
                                                        PayStation.com.optimalpayments.webservices.CCAuthRequestV1 mtrequest = new PayStation.com.optimalpayments.webservices.CCAuthRequestV1();
                                                        PayStation.com.optimalpayments.webservices.MerchantAccountV1 mMerchantaccount = new PayStation.com.optimalpayments.webservices.MerchantAccountV1();

                                                        // MerchantAccount
                                                        mMerchantaccount.accountNum = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].MerchantAcct);
                                                        // The merchant account number, store ID and store
                                                        // password come from setobj[0] and are not checked
                                                        // for emptiness before the request is sent.
                                                        mMerchantaccount.storeID = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].StoreID);
                                                        mMerchantaccount.storePwd = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].StorePwd);

                                                        mtrequest.merchantAccount = mMerchantaccount;
                                                        // The bidder number becomes the merchant reference
                                                        // number of the purchase, in the same way that it
                                                        // becomes the order number in the BEANSTREAM branch.
                                                        mtrequest.merchantRefNum = lstswipe[counter].BidderNumber.ToString();
                                                        // The amount text is parsed as a double and written
                                                        // back with two decimals, so "25" gives "25.00" and
                                                        // "12.5" gives "12.50". Both steps use the current
                                                        // culture. A non-numeric amount throws
                                                        // FormatException, which is caught for this record
                                                        // only.
                                                        mtrequest.amount = Convert.ToDouble(lstswipe[counter].Amount).ToString("F2"); // amount of payment
                                                        // Card Information
                                                        PayStation.com.optimalpayments.webservices.CardV1 mcard = new PayStation.com.optimalpayments.webservices.CardV1();
                                                        mcard.cardNum = lstswipe[counter].CardNumber;

                                                        PayStation.com.optimalpayments.webservices.CardExpiryV1 cardExpiry = new PayStation.com.optimalpayments.webservices.CardExpiryV1();
                                                        // The month and year are parsed from positions 0-1
                                                        // and 3-4 of CardExpiry, so "08/27" gives month 8
                                                        // and year 27. An expiry that is shorter than five
                                                        // characters, or that has non-digits in those
                                                        // positions, throws and is caught for this record
                                                        // only.
                                                        cardExpiry.month = Convert.ToInt32(lstswipe[counter].CardExpiry.Substring(0, 2));
                                                        cardExpiry.year = Convert.ToInt32(lstswipe[counter].CardExpiry.Substring(3, 2));

                                                        mcard.cardExpiry = cardExpiry;


                                                        // The card type starts as VI and is switched by an
                                                        // exact upper-cased code: AM, AMEX or AMX map to AM,
                                                        // EN to N, JCB to JC, DSC to DI, and VI, MC, CB and
                                                        // DC map to the value of the same name. Any text not
                                                        // listed keeps VI. A null CardType throws on ToUpper
                                                        // and is caught for this record.
                                                        PayStation.com.optimalpayments.webservices.CardTypeV1 cardtype = PayStation.com.optimalpayments.webservices.CardTypeV1.VI;
                                                        if (lstswipe[counter].CardType.ToUpper() == "VI") { cardtype = PayStation.com.optimalpayments.webservices.CardTypeV1.VI; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "AM" || lstswipe[counter].CardType.ToUpper() == "AMEX" || lstswipe[counter].CardType.ToUpper() == "AMX") { cardtype = PayStation.com.optimalpayments.webservices.CardTypeV1.AM; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "MC") { cardtype = PayStation.com.optimalpayments.webservices.CardTypeV1.MC; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "CB") { cardtype = PayStation.com.optimalpayments.webservices.CardTypeV1.CB; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "EN") { cardtype = PayStation.com.optimalpayments.webservices.CardTypeV1.N; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "DC") { cardtype = PayStation.com.optimalpayments.webservices.CardTypeV1.DC; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "JCB") { cardtype = PayStation.com.optimalpayments.webservices.CardTypeV1.JC; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "DSC") { cardtype = PayStation.com.optimalpayments.webservices.CardTypeV1.DI; }
                                                        mcard.cardType = cardtype;
                                                        // The Specified flags make the generated proxy
                                                        // include the matching value-type fields in the
                                                        // request. Without them, cardType, cardPayMethod,
                                                        // country and productType would not be sent.
                                                        mcard.cardTypeSpecified = true;
                                                        mtrequest.card = mcard;

                                                        // Billing Info
                                                        PayStation.com.optimalpayments.webservices.BillingDetailsV1 billing = new PayStation.com.optimalpayments.webservices.BillingDetailsV1();
                                                        billing.cardPayMethod = PayStation.com.optimalpayments.webservices.CardPayMethodV1.WEB;

                                                        billing.cardPayMethodSpecified = true;
                                                        // Only the first name, phone and email come from the
                                                        // record. The zip code, state and country are fixed
                                                        // values, the same for every record.
                                                        billing.firstName = lstswipe[counter].CardHolderName;
                                                        billing.zip = "90210"; // local credit payment tests need to use CA local zip code to process
                                                        billing.Item = PayStation.com.optimalpayments.webservices.StateV1.CA;
                                                        billing.country = PayStation.com.optimalpayments.webservices.CountryV1.US;
                                                        billing.countrySpecified = true;
                                                        billing.phone = lstswipe[counter].Phone;
                                                        billing.email = lstswipe[counter].Email;
                                                        mtrequest.billingDetails = billing;

                                                        // Transaction details
                                                        mtrequest.customerIP = "127.0.0.1";
                                                        mtrequest.productType = PayStation.com.optimalpayments.webservices.ProductTypeV1.M;
                                                        mtrequest.productTypeSpecified = true;

                                                        // Set .NET security protocol
                                                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                                                        // Create A New CreditCardServiceV1 Client Proxy Instance
                                                        PayStation.com.optimalpayments.webservices.CreditCardServiceV1 mcreditcardservice = new PayStation.com.optimalpayments.webservices.CreditCardServiceV1();
                                                        // Call CCPurchase With The CCAuthRequestV1 Object Created From User Input
                                                        PayStation.com.optimalpayments.webservices.CCTxnResponseV1 response = mcreditcardservice.ccPurchase(mtrequest);

                                                        // Build Transaction Response Text
                                                        returnedResponse = response.code + " - " + response.decision + " - " + response.description + Environment.NewLine;
                                                        // returnedResponse starts as "code - decision -
                                                        // description" and gains one " - tag - value" line
                                                        // for each entry of detail when detail is not null.
                                                        // For example, a reply with two detail entries
                                                        // yields three lines in total.
                                                        if (response.detail != null)
                                                        {
                                                            for (int i = 0; i < response.detail.Length; i++)
                                                            {
                                                                returnedResponse = returnedResponse + " - " + response.detail[i].tag + " - " + response.detail[i].value + Environment.NewLine;
                                                            }
                                                        }

                                                        returnedResponse = returnedResponse.Replace("\n", Environment.NewLine);

                                                        // Only an ACCEPTED decision counts as success. Every
                                                        // other decision goes to the decline path and marks
                                                        // the record "Decline", so it is offered again on
                                                        // the next run.
                                                        if (PayStation.com.optimalpayments.webservices.DecisionV1.ACCEPTED.Equals(response.decision))
                                                        {
                                                            #region [Mail Notification to Admin]
                                                            // The admin receipt follows the same rules as in the
                                                            // other gateways, but it is built from this
                                                            // gateway's reply object.
                                                            if (Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsEmailSend == true)
                                                            {
                                                                string stremailaddress = Global_Class.PayStationMainDbCls.dbobj.setobj[0].strEmail;
                                                                StringBuilder sbMail = new StringBuilder();
                                                                sbMail.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'><html xmlns='http://www.w3.org/1999/xhtml'><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><title>:: Payment Receipt ::</title></head>");
                                                                sbMail.Append("<body background='../img/bg1.png'>");
                                                                sbMail.Append("<body background='../img/bg1.png'>");
                                                                sbMail.Append("<table width='100%' cellpadding='25' cellspacing='0'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td>");
                                                                sbMail.Append("<table width='650' cellpadding='25' cellspacing='0'  style='margin: auto; border: 1px solid #2C1390'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='650'  colspan='2' style='padding: 20px 20px 0px 20px;'>");
                                                                sbMail.Append("<h2 style='color: #2C1390; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; font-size: 30px; font-weight: 500; margin: 0; text-align: center;'>Thank You for your support!</h2>");
                                                                sbMail.Append("<h1 style='font-weight: 500; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 20px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr1 + "</h1>");
                                                                sbMail.Append("<h1 style='font-weight: 400; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 15px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr2 + "</h1>");
                                                                sbMail.Append("<hr style='border-top: 1px solid #2C1390; color: #2C1390; height: 1px;'>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='650' style='vertical-align: top;  margin: 0; padding: 25px 0 25px 20px;'>");
                                                                sbMail.Append("<table cellpadding='8' cellspacing='0' width='650' border='0'>");
                                                                sbMail.Append("<colgroup>");
                                                                sbMail.Append("<col width='130px' />");
                                                                sbMail.Append("<col width='130px' />");
                                                                sbMail.Append("</colgroup>");
                                                                sbMail.Append("<tbody>");
                                                                sbMail.Append("<tr style='background-color: #DAD7D7;'>");
                                                                sbMail.Append("<th style='font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-size: 16px; font-weight: nor600mal; text-align: left;'>Transaction Details</th>");
                                                                sbMail.Append("<th style='font-size: 16px; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-weight: 600; text-align: left;'> </th>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Bidder Number</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].BidderNumber + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Name</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].CardHolderName + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction Amount</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: $" + lstswipe[counter].Amount + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Confirmation Number</td>");
                                                                // Receipts from this gateway show the confirmation
                                                                // number in the row where the other gateways show a
                                                                // transaction ID.
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + response.confirmationNumber + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</tbody>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td colspan='2'>");
                                                                sbMail.Append("<hr style='min-height: 1px; border-top: 0; border-bottom: 1px solid #2C1390; color: #2C1390'>");
                                                                sbMail.Append("<span class='HOEnZb'><font color='#888888'></font></span>");
                                                                sbMail.Append("<table width='650' cellspacing='0' cellpadding='0'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='550'>");
                                                                sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 11px; font-weight: normal; color: 393524'>You are receiving this receipt for a purchase or donation made in support of a charity event or non-profit organization. Please contact the charity or non-profit organization if you have any questions.</p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='550'>");
                                                                sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; padding-top: 3px; font-size: 11px; font-weight: normal; color: 393524'>© MileVio Ltd.</a></p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("<td width='100'>");
                                                                sbMail.Append("<p style='float: right; padding: 0px; margin: 0px;'>");
                                                                sbMail.Append("<a target='_blank' href='www.gomilevio.example' style='color: #393524; text-decoration: none'>");
                                                                sbMail.Append("<img src='http://support.gomilevio.example/img/paystation_logo1.png' width='131' height='50' alt='' /></a>");
                                                                sbMail.Append("</p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</body>");
                                                                sbMail.Append("</html>");
                                                                SendEmailTemplate(sbMail.ToString(), "PayStation Pro - Payment Receipt", true, stremailaddress, "");
                                                            }
                                                            #endregion
                                                            #region [Email Notification to Bidder]
                                                            // The bidder copy again needs IsHolderEmail to be
                                                            // true and a non-empty record Email, and it passes
                                                            // strReplyEmail as the final argument.
                                                            if (Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsHolderEmail == true)
                                                            {
                                                                string strBidderEmailaddress = lstswipe[counter].Email;
                                                                string stritbcemailaddress = Global_Class.PayStationMainDbCls.dbobj.setobj[0].strReplyEmail;
                                                                if (strBidderEmailaddress != "")
                                                                {
                                                                    StringBuilder sbMail = new StringBuilder();
                                                                    sbMail.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'><html xmlns='http://www.w3.org/1999/xhtml'><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><title>:: Payment Receipt ::</title></head>");
                                                                    sbMail.Append("<body background='../img/bg1.png'>");
                                                                    sbMail.Append("<body background='../img/bg1.png'>");
                                                                    sbMail.Append("<table width='100%' cellpadding='25' cellspacing='0'>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td>");
                                                                    sbMail.Append("<table width='650' cellpadding='25' cellspacing='0'  style='margin: auto; border: 1px solid #2C1390'>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td width='650'  colspan='2' style='padding: 20px 20px 0px 20px;'>");
                                                                    sbMail.Append("<h2 style='color: #2C1390; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; font-size: 30px; font-weight: 500; margin: 0; text-align: center;'>Thank You for your support!</h2>");
                                                                    sbMail.Append("<h1 style='font-weight: 500; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 20px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr1 + "</h1>");
                                                                    sbMail.Append("<h1 style='font-weight: 400; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 15px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr2 + "</h1>");
                                                                    sbMail.Append("<hr style='border-top: 1px solid #2C1390; color: #2C1390; height: 1px;'>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td width='650' style='vertical-align: top;  margin: 0; padding: 25px 0 25px 20px;'>");
                                                                    sbMail.Append("<table cellpadding='8' cellspacing='0' width='650' border='0'>");
                                                                    sbMail.Append("<colgroup>");
                                                                    sbMail.Append("<col width='130px' />");
                                                                    sbMail.Append("<col width='130px' />");
                                                                    sbMail.Append("</colgroup>");
                                                                    sbMail.Append("<tbody>");
                                                                    sbMail.Append("<tr style='background-color: #DAD7D7;'>");
                                                                    sbMail.Append("<th style='font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-size: 16px; font-weight: nor600mal; text-align: left;'>Transaction Details</th>");
                                                                    sbMail.Append("<th style='font-size: 16px; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-weight: 600; text-align: left;'> </th>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Bidder Number</td>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].BidderNumber + "</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Name</td>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].CardHolderName + "</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction Amount</td>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: $" + lstswipe[counter].Amount + "</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Confirmation Number</td>");
                                                                    // The bidder receipt shows the same confirmation
                                                                    // number as the admin copy.
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + response.confirmationNumber + "</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("</tbody>");
                                                                    sbMail.Append("</table>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td colspan='2'>");
                                                                    sbMail.Append("<hr style='min-height: 1px; border-top: 0; border-bottom: 1px solid #2C1390; color: #2C1390'>");
                                                                    sbMail.Append("<span class='HOEnZb'><font color='#888888'></font></span>");
                                                                    sbMail.Append("<table width='650' cellspacing='0' cellpadding='0'>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td width='550'>");
                                                                    sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 11px; font-weight: normal; color: 393524'>You are receiving this receipt for a purchase or donation made in support of a charity event or non-profit organization. Please contact the charity or non-profit organization if you have any questions.</p>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td width='550'>");

                                                                    sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; padding-top: 3px; font-size: 11px; font-weight: normal; color: 393524'>© MileVio Ltd.</a></p>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("<td width='100'>");
                                                                    sbMail.Append("<p style='float: right; padding: 0px; margin: 0px;'>");
                                                                    sbMail.Append("<a target='_blank' href='www.gomilevio.example' style='color: #393524; text-decoration: none'>");
                                                                    sbMail.Append("<img src='http://support.gomilevio.example/img/paystation_logo1.png' width='131' height='50' alt='' /></a>");
                                                                    sbMail.Append("</p>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("</table>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("</table>");
                                                                    sbMail.Append("</body>");
                                                                    sbMail.Append("</html>");
                                                                    SendEmailTemplate(sbMail.ToString(), "PayStation Pro - Payment Receipt", true, strBidderEmailaddress, stritbcemailaddress);
                                                                }
                                                            }
                                                            #endregion
                                                            strSuccessMessage = strSuccessMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                            // The success report shows the response code, the
                                                            // description, the confirmation number and the auth
                                                            // code. The code appears twice, under Message ID and
                                                            // under Order Number.
                                                            strSuccessMessage = strSuccessMessage + "Message ID : " + response.code + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "Message Text : " + response.description + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "Confirmation Number : " + response.confirmationNumber + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "Order Number  : " + response.code + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "Auth Code  : " + response.authCode + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                            var lstOfSwipeData = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                                            // As in the other gateways, approval marks every
                                                            // stored record with the same bidder number as
                                                            // "Approved". The success is counted only inside the
                                                            // match test, and the processed record always
                                                            // matches its own bidder number.
                                                            var lstfiltered = lstOfSwipeData.Where(M => M.BidderNumber.ToString() == lstswipe[counter].BidderNumber.ToString()).ToList();
                                                            if (lstfiltered.Count > 0)
                                                            {
                                                                foreach (var item in lstfiltered)
                                                                {
                                                                    // The store is written and backed up once for each
                                                                    // matching record, so the approval is on disk before
                                                                    // the next record's request is built.
                                                                    item.Authorized = "Approved";
                                                                    Global_Class.PayStationMainDbCls.dbobj.swipeobj = lstOfSwipeData;
                                                                    PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                                                                    PayStationCls.ShadowDatabackup();
                                                                }
                                                                lstSuccess.Add(lstswipe[counter].SwipeId);
                                                                isSuccess = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            strErrorMessage = strErrorMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Message ID : " + response.code + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Message Text : " + response.description + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Confirmation Number : " + response.confirmationNumber + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Error Type : " + response.decision + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Error Fields : " + response.detail + Environment.NewLine;
                                                            // The decline report ends with the full
                                                            // returnedResponse summary, so every detail tag and
                                                            // value from the reply is kept in the error text.
                                                            strErrorMessage = strErrorMessage + "Error Detail : " + returnedResponse + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                            var lstOfSwipeData = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                                            // A decline changes only the record with this
                                                            // SwipeId, and it is counted in lstfailure only
                                                            // after that record has been found and saved.
                                                            var lstfiltered = lstOfSwipeData.Where(M => M.SwipeId == lstswipe[counter].SwipeId).ToList();
                                                            if (lstfiltered.Count > 0)
                                                            {
                                                                foreach (var item in lstfiltered)
                                                                {
                                                                    item.Authorized = "Decline";
                                                                    Global_Class.PayStationMainDbCls.dbobj.swipeobj = lstOfSwipeData;
                                                                    PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                                                                    PayStationCls.ShadowDatabackup();
                                                                }
                                                                lstfailure.Add(lstswipe[counter].SwipeId);
                                                            }
                                                        }

                                                    }
                                                    // For test mode, use the test object CCAuthRequestV1 and CreditCardServiceV1
                                                    else
                                                    {
                                                        // The test path builds the same request with the
                                                        // proxy types from the test namespace. Any change to
                                                        // the live request above must be repeated here, or
                                                        // the two modes will send different data.
                                                        PayStation.com.optimalpayments.test.webservices.CCAuthRequestV1 mtrequest = new PayStation.com.optimalpayments.test.webservices.CCAuthRequestV1();
                                                        PayStation.com.optimalpayments.test.webservices.MerchantAccountV1 mMerchantaccount = new PayStation.com.optimalpayments.test.webservices.MerchantAccountV1();


                                                        // MerchantAccount
                                                        mMerchantaccount.accountNum = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].MerchantAcct);
                                                        mMerchantaccount.storeID = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].StoreID);
                                                        mMerchantaccount.storePwd = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].StorePwd);

                                                        mtrequest.merchantAccount = mMerchantaccount;
                                                        mtrequest.merchantRefNum = lstswipe[counter].BidderNumber.ToString();
                                                        // As in live mode, the amount is written with two
                                                        // decimals, so "12.5" is sent as "12.50". A
                                                        // non-numeric amount throws and is caught for this
                                                        // record only.
                                                        mtrequest.amount = Convert.ToDouble(lstswipe[counter].Amount).ToString("F2"); // amount of payment
                                                        // Card Information
                                                        PayStation.com.optimalpayments.test.webservices.CardV1 mcard = new PayStation.com.optimalpayments.test.webservices.CardV1();
                                                        mcard.cardNum = lstswipe[counter].CardNumber;

                                                        PayStation.com.optimalpayments.test.webservices.CardExpiryV1 cardExpiry = new PayStation.com.optimalpayments.test.webservices.CardExpiryV1();
                                                        // The expiry is split the same way as in live mode:
                                                        // "08/27" gives month 8 and year 27.
                                                        cardExpiry.month = Convert.ToInt32(lstswipe[counter].CardExpiry.Substring(0, 2));
                                                        cardExpiry.year = Convert.ToInt32(lstswipe[counter].CardExpiry.Substring(3, 2));

                                                        mcard.cardExpiry = cardExpiry;


                                                        // The card-type mapping matches the live path,
                                                        // including the VI default for any code not listed,
                                                        // but it uses the test namespace's enumeration.
                                                        PayStation.com.optimalpayments.test.webservices.CardTypeV1 cardtype = PayStation.com.optimalpayments.test.webservices.CardTypeV1.VI;
                                                        if (lstswipe[counter].CardType.ToUpper() == "VI") { cardtype = PayStation.com.optimalpayments.test.webservices.CardTypeV1.VI; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "AM" || lstswipe[counter].CardType.ToUpper() == "AMEX" || lstswipe[counter].CardType.ToUpper() == "AMX") { cardtype = PayStation.com.optimalpayments.test.webservices.CardTypeV1.AM; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "MC") { cardtype = PayStation.com.optimalpayments.test.webservices.CardTypeV1.MC; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "CB") { cardtype = PayStation.com.optimalpayments.test.webservices.CardTypeV1.CB; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "EN") { cardtype = PayStation.com.optimalpayments.test.webservices.CardTypeV1.N; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "DC") { cardtype = PayStation.com.optimalpayments.test.webservices.CardTypeV1.DC; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "JCB") { cardtype = PayStation.com.optimalpayments.test.webservices.CardTypeV1.JC; }
                                                        else if (lstswipe[counter].CardType.ToUpper() == "DSC") { cardtype = PayStation.com.optimalpayments.test.webservices.CardTypeV1.DI; }
                                                        mcard.cardType = cardtype;
                                                        mcard.cardTypeSpecified = true;
                                                        // The test request uses the same Specified flags,
                                                        // fixed billing values and transaction settings as
                                                        // the live request, and it also sets the
                                                        // process-wide TLS 1.2 protocol before the call.
                                                        mtrequest.card = mcard;

                                                        // Billing Info
                                                        PayStation.com.optimalpayments.test.webservices.BillingDetailsV1 billing = new PayStation.com.optimalpayments.test.webservices.BillingDetailsV1();
                                                        billing.cardPayMethod = PayStation.com.optimalpayments.test.webservices.CardPayMethodV1.WEB;

                                                        billing.cardPayMethodSpecified = true;
                                                        billing.firstName = lstswipe[counter].CardHolderName;
                                                        billing.zip = "90210"; // local credit payment tests need to use CA local zip code to process
                                                        billing.Item = PayStation.com.optimalpayments.test.webservices.StateV1.CA;
                                                        billing.country = PayStation.com.optimalpayments.test.webservices.CountryV1.US;
                                                        billing.countrySpecified = true;
                                                        billing.phone = lstswipe[counter].Phone;
                                                        billing.email = lstswipe[counter].Email;
                                                        mtrequest.billingDetails = billing;

                                                        // Transaction details
                                                        mtrequest.customerIP = "127.0.0.1";
                                                        mtrequest.productType = PayStation.com.optimalpayments.test.webservices.ProductTypeV1.M;
                                                        mtrequest.productTypeSpecified = true;

                                                        // Set .NET security protocol
                                                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                                                        // Create A New CreditCardServiceV1 Client Proxy Instance
                                                        PayStation.com.optimalpayments.test.webservices.CreditCardServiceV1 mcreditcardservice = new PayStation.com.optimalpayments.test.webservices.CreditCardServiceV1();
                                                        // Call CCPurchase With The CCAuthRequestV1 Object Created From User Input
                                                        PayStation.com.optimalpayments.test.webservices.CCTxnResponseV1 response = mcreditcardservice.ccPurchase(mtrequest);

                                                        // Build Transaction Response Text
                                                        returnedResponse = response.code + " - " + response.decision + " - " + response.description + Environment.NewLine;
                                                        if (response.detail != null)
                                                        {
                                                            for (int i = 0; i < response.detail.Length; i++)
                                                            {
                                                                returnedResponse = returnedResponse + " - " + response.detail[i].tag + " - " + response.detail[i].value + Environment.NewLine;
                                                            }
                                                        }

                                                        returnedResponse = returnedResponse.Replace("\n", Environment.NewLine);

                                                        // In test mode too, only ACCEPTED counts as success.
                                                        // The mails, report text and status changes below
                                                        // follow the live path step for step.
                                                        if (PayStation.com.optimalpayments.test.webservices.DecisionV1.ACCEPTED.Equals(response.decision))
                                                        {
                                                            #region [Mail Notification to Admin]
                                                            if (Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsEmailSend == true)
                                                            {
                                                                string stremailaddress = Global_Class.PayStationMainDbCls.dbobj.setobj[0].strEmail;
                                                                StringBuilder sbMail = new StringBuilder();
                                                                sbMail.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'><html xmlns='http://www.w3.org/1999/xhtml'><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><title>:: Payment Receipt ::</title></head>");
                                                                sbMail.Append("<body background='../img/bg1.png'>");
                                                                sbMail.Append("<body background='../img/bg1.png'>");
                                                                sbMail.Append("<table width='100%' cellpadding='25' cellspacing='0'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td>");
                                                                sbMail.Append("<table width='650' cellpadding='25' cellspacing='0'  style='margin: auto; border: 1px solid #2C1390'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='650'  colspan='2' style='padding: 20px 20px 0px 20px;'>");
                                                                sbMail.Append("<h2 style='color: #2C1390; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; font-size: 30px; font-weight: 500; margin: 0; text-align: center;'>Thank You for your support!</h2>");
                                                                sbMail.Append("<h1 style='font-weight: 500; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 20px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr1 + "</h1>");
                                                                sbMail.Append("<h1 style='font-weight: 400; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 15px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr2 + "</h1>");
                                                                sbMail.Append("<hr style='border-top: 1px solid #2C1390; color: #2C1390; height: 1px;'>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='650' style='vertical-align: top;  margin: 0; padding: 25px 0 25px 20px;'>");
                                                                sbMail.Append("<table cellpadding='8' cellspacing='0' width='650' border='0'>");
                                                                sbMail.Append("<colgroup>");
                                                                sbMail.Append("<col width='130px' />");
                                                                sbMail.Append("<col width='130px' />");
                                                                sbMail.Append("</colgroup>");
                                                                sbMail.Append("<tbody>");
                                                                sbMail.Append("<tr style='background-color: #DAD7D7;'>");
                                                                sbMail.Append("<th style='font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-size: 16px; font-weight: nor600mal; text-align: left;'>Transaction Details</th>");
                                                                sbMail.Append("<th style='font-size: 16px; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-weight: 600; text-align: left;'> </th>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Bidder Number</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].BidderNumber + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Name</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].CardHolderName + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction Amount</td>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: $" + lstswipe[counter].Amount + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Confirmation Number</td>");
                                                                // Test-mode receipts also show the confirmation
                                                                // number in place of a transaction ID.
                                                                sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + response.confirmationNumber + "</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</tbody>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td colspan='2'>");
                                                                sbMail.Append("<hr style='min-height: 1px; border-top: 0; border-bottom: 1px solid #2C1390; color: #2C1390'>");
                                                                sbMail.Append("<span class='HOEnZb'><font color='#888888'></font></span>");
                                                                sbMail.Append("<table width='650' cellspacing='0' cellpadding='0'>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='550'>");
                                                                sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 11px; font-weight: normal; color: 393524'>You are receiving this receipt for a purchase or donation made in support of a charity event or non-profit organization. Please contact the charity or non-profit organization if you have any questions.</p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("<tr>");
                                                                sbMail.Append("<td width='550'>");
                                                                sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; padding-top: 3px; font-size: 11px; font-weight: normal; color: 393524'>© MileVio Ltd.</a></p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("<td width='100'>");
                                                                sbMail.Append("<p style='float: right; padding: 0px; margin: 0px;'>");
                                                                sbMail.Append("<a target='_blank' href='www.gomilevio.example' style='color: #393524; text-decoration: none'>");
                                                                sbMail.Append("<img src='http://support.gomilevio.example/img/paystation_logo1.png' width='131' height='50' alt='' /></a>");
                                                                sbMail.Append("</p>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</td>");
                                                                sbMail.Append("</tr>");
                                                                sbMail.Append("</table>");
                                                                sbMail.Append("</body>");
                                                                sbMail.Append("</html>");
                                                                SendEmailTemplate(sbMail.ToString(), "PayStation Pro - Payment Receipt", true, stremailaddress, "");
                                                            }
                                                            #endregion
                                                            #region [Email Notification to Bidder]
                                                            if (Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsHolderEmail == true)
                                                            {
                                                                string strBidderEmailaddress = lstswipe[counter].Email;
                                                                string stritbcemailaddress = Global_Class.PayStationMainDbCls.dbobj.setobj[0].strReplyEmail;
                                                                if (strBidderEmailaddress != "")
                                                                {
                                                                    StringBuilder sbMail = new StringBuilder();
                                                                    sbMail.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'><html xmlns='http://www.w3.org/1999/xhtml'><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><title>:: Payment Receipt ::</title></head>");
                                                                    sbMail.Append("<body background='../img/bg1.png'>");
                                                                    sbMail.Append("<body background='../img/bg1.png'>");
                                                                    sbMail.Append("<table width='100%' cellpadding='25' cellspacing='0'>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td>");
                                                                    sbMail.Append("<table width='650' cellpadding='25' cellspacing='0'  style='margin: auto; border: 1px solid #2C1390'>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td width='650'  colspan='2' style='padding: 20px 20px 0px 20px;'>");
                                                                    sbMail.Append("<h2 style='color: #2C1390; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; font-size: 30px; font-weight: 500; margin: 0; text-align: center;'>Thank You for your support!</h2>");
                                                                    sbMail.Append("<h1 style='font-weight: 500; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 20px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr1 + "</h1>");
                                                                    sbMail.Append("<h1 style='font-weight: 400; font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 15px; color: #2C1390; text-align: center; margin: 5px 0;'>" + Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr2 + "</h1>");
                                                                    sbMail.Append("<hr style='border-top: 1px solid #2C1390; color: #2C1390; height: 1px;'>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td width='650' style='vertical-align: top;  margin: 0; padding: 25px 0 25px 20px;'>");
                                                                    sbMail.Append("<table cellpadding='8' cellspacing='0' width='650' border='0'>");
                                                                    sbMail.Append("<colgroup>");
                                                                    sbMail.Append("<col width='130px' />");
                                                                    sbMail.Append("<col width='130px' />");
                                                                    sbMail.Append("</colgroup>");
                                                                    sbMail.Append("<tbody>");
                                                                    sbMail.Append("<tr style='background-color: #DAD7D7;'>");
                                                                    sbMail.Append("<th style='font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-size: 16px; font-weight: nor600mal; text-align: left;'>Transaction Details</th>");
                                                                    sbMail.Append("<th style='font-size: 16px; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; color: #2C1390; font-weight: 600; text-align: left;'> </th>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Bidder Number</td>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].BidderNumber + "</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Name</td>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + lstswipe[counter].CardHolderName + "</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Transaction Amount</td>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: $" + lstswipe[counter].Amount + "</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif'>Confirmation Number</td>");
                                                                    sbMail.Append("<td style='color: #444444; font-size: 14px; font-weight: 600; font-family: â€˜Helvetica Neueâ€™,Helvetica,Arial,sans-serif; text-align: left'>: " + response.confirmationNumber + "</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("</tbody>");
                                                                    sbMail.Append("</table>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td colspan='2'>");
                                                                    sbMail.Append("<hr style='min-height: 1px; border-top: 0; border-bottom: 1px solid #2C1390; color: #2C1390'>");
                                                                    sbMail.Append("<span class='HOEnZb'><font color='#888888'></font></span>");
                                                                    sbMail.Append("<table width='650' cellspacing='0' cellpadding='0'>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td width='550'>");
                                                                    sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; font-size: 11px; font-weight: normal; color: 393524'>You are receiving this receipt for a purchase or donation made in support of a charity event or non-profit organization. Please contact the charity or non-profit organization if you have any questions.</p>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("<tr>");
                                                                    sbMail.Append("<td width='550'>");

                                                                    sbMail.Append("<p style='font-family: â€˜Helvetica Neueâ€&trade; ,helvetica,arial,sans-serif; padding-top: 3px; font-size: 11px; font-weight: normal; color: 393524'>© MileVio Ltd.</a></p>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("<td width='100'>");
                                                                    sbMail.Append("<p style='float: right; padding: 0px; margin: 0px;'>");
                                                                    sbMail.Append("<a target='_blank' href='www.gomilevio.example' style='color: #393524; text-decoration: none'>");
                                                                    sbMail.Append("<img src='http://support.gomilevio.example/img/paystation_logo1.png' width='131' height='50' alt='' /></a>");
                                                                    sbMail.Append("</p>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("</table>");
                                                                    sbMail.Append("</td>");
                                                                    sbMail.Append("</tr>");
                                                                    sbMail.Append("</table>");
                                                                    sbMail.Append("</body>");
                                                                    sbMail.Append("</html>");
                                                                    SendEmailTemplate(sbMail.ToString(), "PayStation Pro - Payment Receipt", true, strBidderEmailaddress, stritbcemailaddress);
                                                                }
                                                            }
                                                            #endregion
                                                            strSuccessMessage = strSuccessMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                            // The success report in test mode has the same
                                                            // labels as in live mode, so the two modes cannot be
                                                            // told apart from the report text alone.
                                                            strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "Message ID : " + response.code + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "Message Text : " + response.description + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "Confirmation Number : " + response.confirmationNumber + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "Order Number  : " + response.code + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "Auth Code  : " + response.authCode + Environment.NewLine;
                                                            strSuccessMessage = strSuccessMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                            var lstOfSwipeData = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                                            // Test-mode approvals are also written to the real
                                                            // store and mark every record of the bidder as
                                                            // "Approved", so those records are then excluded
                                                            // from later live runs as well.
                                                            var lstfiltered = lstOfSwipeData.Where(M => M.BidderNumber.ToString() == lstswipe[counter].BidderNumber.ToString()).ToList();
                                                            if (lstfiltered.Count > 0)
                                                            {
                                                                foreach (var item in lstfiltered)
                                                                {
                                                                    item.Authorized = "Approved";
                                                                    Global_Class.PayStationMainDbCls.dbobj.swipeobj = lstOfSwipeData;
                                                                    PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                                                                    PayStationCls.ShadowDatabackup();
                                                                }
                                                                lstSuccess.Add(lstswipe[counter].SwipeId);
                                                                isSuccess = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            strErrorMessage = strErrorMessage + "Bidder Number : " + lstswipe[counter].BidderNumber + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Message ID : " + response.code + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Message Text : " + response.description + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Confirmation Number : " + response.confirmationNumber + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Error Type : " + response.decision + Environment.NewLine;
                                                            // The decline report matches the live path,
                                                            // including the full returnedResponse summary.
                                                            strErrorMessage = strErrorMessage + "Error Fields : " + response.detail + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "Error Detail : " + returnedResponse + Environment.NewLine;
                                                            strErrorMessage = strErrorMessage + "-------------------------------------------------------------------------" + Environment.NewLine;
                                                            var lstOfSwipeData = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                                            // Test-mode declines mark only this SwipeId and are
                                                            // counted only after the record is found and saved.
                                                            var lstfiltered = lstOfSwipeData.Where(M => M.SwipeId == lstswipe[counter].SwipeId).ToList();
                                                            if (lstfiltered.Count > 0)
                                                            {
                                                                foreach (var item in lstfiltered)
                                                                {
                                                                    item.Authorized = "Decline";
                                                                    Global_Class.PayStationMainDbCls.dbobj.swipeobj = lstOfSwipeData;
                                                                    PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                                                                    PayStationCls.ShadowDatabackup();
                                                                }
                                                                lstfailure.Add(lstswipe[counter].SwipeId);
                                                            }
                                                        }

                                                    }
                                                }
                                                catch (Exception excep)
                                                {
                                                    // An exception for one record, whether it comes from
                                                    // parsing, from the web-service call or from saving,
                                                    // is caught here, and the loop moves on to the next
                                                    // record. That record appears in neither list unless
                                                    // it had already been added before the exception.
                                                    string err = excep.Message.ToString();
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The final step depends on the shared flag and the success list. Declines
                    // alone never trigger the extra save or the grid refresh, because their
                    // statuses were already saved record by record.
                    if (isSuccess)
                    {
                        // With at least one SwipeId in the success list, the store is written once
                        // more, getSwipeDetails reloads the data, and BindReviewGrid refreshes the
                        // grid before PrintResult shows the counts and both reports.
                        if (lstSuccess.Count > 0)
                        {
                            if (Global_Class.PayStationMainDbCls.dbobj != null)
                            {
                                if (Global_Class.PayStationMainDbCls.dbobj.swipeobj != null)
                                {

                                    // The swipe list is assigned back to itself, so the store
                                    // written below holds exactly the statuses set during the
                                    // loop.
                                    var lstOfSwipeData = Global_Class.PayStationMainDbCls.dbobj.swipeobj;
                                    Global_Class.PayStationMainDbCls.dbobj.swipeobj = lstOfSwipeData;
                                    // This save uses the same call, path and key argument as the
                                    // saves made record by record, but ShadowDatabackup is not
                                    // called after it.
                                    PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                                    // Reloading after the save means the grid shows what was
                                    // actually written, including the "Approved" and "Decline"
                                    // values set during the loop.
                                    getSwipeDetails();
                                    BindReviewGrid();
                                    // PrintResult gets the counts as strings, for example "3" and
                                    // "1", followed by the success text and the error text.
                                    PrintResult(lstSuccess.Count.ToString(), lstfailure.Count.ToString(), strSuccessMessage, strErrorMessage);
                                }
                            }
                        }
                        else
                        {
                            // When no SwipeId was recorded, the store is not rewritten and the
                            // grid is not refreshed. Only the summary is shown.
                            PrintResult(lstSuccess.Count.ToString(), lstfailure.Count.ToString(), strSuccessMessage, strErrorMessage);
                        }
                    }
                    else
                    {
                        // A run without any success still ends in PrintResult. This covers runs
                        // with declines only, with nothing that passed the filters, and with a
                        // batchFormat that matched no branch, and in the last two cases both
                        // counts are "0".
                        PrintResult(lstSuccess.Count.ToString(), lstfailure.Count.ToString(), strSuccessMessage, strErrorMessage);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception not caught inside a branch ends the whole run here. The remaining
                // records are not processed and PrintResult is not called, but any status changes
                // already saved for earlier records stay on disk. The message is shown to the user
                // and written to the log, prefixed with the form and method name.
                MessageBox.Show(ex.Message);
                PayStation.Global_Class.SysLog.LogWriter("frmReview - UploadSwipeDetails() - " + ex.Message);
            }
        }
        #endregion
    }
}
