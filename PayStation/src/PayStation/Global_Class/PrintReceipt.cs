/*
 * Builds printed card receipts for one swipe record. It reads the settings, registration and swipe
 * lists held on the static PayStationMainDbCls.dbobj and writes header and body lines into a
 * caller-supplied cPrintClass. All three public methods follow the same path: print a header from
 * settings and registration, find the swipe whose SwipeId matches, then choose one of two layouts
 * depending on whether the swipe's Amount holds the text "ExpressPay". Each method ends that
 * receipt with pNewPage and returns the same cPrint object it was given, so a caller can run
 * several of them on one print object.
 */
using MileVio.Global_Class;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Linq;
namespace PayStation.Global_Class
{
    /// <summary>
    /// Holds no state apart from the left margin. Each method reads shared data from
    /// PayStationMainDbCls.dbobj and writes into the cPrintClass passed in, which it changes and
    /// then returns.
    /// </summary>
    class PrintReceipt
    {
        /// <summary>
        /// X offset passed to pPrint for label and text lines. Values use 300, the copy label uses
        /// intLeft + 50 (100 by default) and the footer uses intLeft + 25 (75). The field is
        /// public, so changing it on an instance moves every line tied to it but leaves the fixed
        /// 300 and 250 columns where they are.
        /// </summary>
        public int intLeft = 50;
        /// <summary>
        /// Prints the 12-point receipt, where the copy label comes from the printCard and printOrg
        /// settings. If dbobj is null, nothing is written and cPrint comes back untouched.
        /// </summary>
        public cPrintClass PrintCurrentReceipt(String strSwipeID, cPrintClass cPrint)
        {
            // A null dbobj skips both the header and the body.
            if (PayStationMainDbCls.dbobj != null)
            {
                if (PayStationMainDbCls.dbobj.setobj != null)
                {
                    if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                    {
                        if (PayStationMainDbCls.dbobj.regobj != null)
                        {
                            // The header needs both a non-empty settings list and a non-empty
                            // registration list. This method has no header fallback, so if either
                            // is missing the receipt starts straight at the body.
                            if (PayStationMainDbCls.dbobj.regobj.Count > 0)
                            {
                                // The 12-point font is set only inside this header block. When the
                                // header is skipped, cPrint keeps whatever font it already had.
                                cPrint.PrinterFont = new Font("arial", 12, FontStyle.Regular);
                                // Takes the two receipt header lines from the first settings row
                                // and the phone number and company name from the first
                                // registration row. Later rows in either list are never read.
                                cPrint.pHeader(PayStationMainDbCls.dbobj.setobj[0].receptHdr1, PayStationMainDbCls.dbobj.setobj[0].receptHdr2, PayStationMainDbCls.dbobj.regobj[0].phoneNumber, PayStationMainDbCls.dbobj.regobj[0].companyName, "Thank you for your support!", "", false);

                            }
                        }
                    }
                }

                if (PayStationMainDbCls.dbobj.swipeobj != null)
                {
                    if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                    {
                        // Collects every swipe whose SwipeId equals the requested ID using exact,
                        // case-sensitive string equality. Only lsSwipe[0] is used afterwards, so
                        // further matches are ignored.
                        List<PayStationSwipeCls> lsSwipe = PayStationMainDbCls.dbobj.swipeobj.Where(swipeQ => swipeQ.SwipeId == strSwipeID).ToList();
                        // No matching swipe means only the header, if any, is printed. No pNewPage
                        // is issued in that case.
                        if (lsSwipe.Count > 0)
                        {
                            //Feint line
                            for (int i = 0; i < 10; i++)
                            {
                                cPrint.pPrint("", 250, false);
                            }
                            //Feint line
                            cPrint.pPrint("", 250, true);
                            //Skip a line
                            cPrint.pPrint("", -1, false);
                            // An Amount equal to the exact string "ExpressPay" marks a stored card
                            // rather than a charge. That branch prints a $0.00 pre-swipe line and
                            // a storage notice. Any other Amount value is printed as a dollar
                            // figure with a signature line.
                            if (lsSwipe[0].Amount == "ExpressPay")
                            {
                                // The spaces inside the literal line the value up under the other
                                // right-hand values. The spacing works only with the font in use,
                                // so changing the font or the text shifts the column.
                                cPrint.pPrint("Bidder or Invoice #:                 " + System.Convert.ToString(lsSwipe[0].BidderNumber), intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Cardholder’s Name:", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                // FontBold is a property on the shared cPrint object, so it stays
                                // set for every pPrint call until it is reset. Each bold value
                                // here is wrapped in a true/false pair.
                                cPrint.FontBold = true;
                                cPrint.pPrint(System.Convert.ToString(lsSwipe[0].CardHolderName), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Card No.  ", intLeft, true);
                                cPrint.FontBold = true;
                                if (PayStationMainDbCls.dbobj.setobj[0].printCard)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj[0].printOrg)
                                    {
                                        // Shows the first four and last four characters of the
                                        // card number around a fixed mask, so 1234567812345678
                                        // prints as "1234 XXXX XXXX 5678". Both Substring calls
                                        // need at least four characters; a shorter value makes
                                        // them throw ArgumentOutOfRangeException.
                                        cPrint.pPrint(System.Convert.ToString(lsSwipe[0].CardNumber).Substring(0, 4) + " XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), 300, true);
                                    }
                                    else
                                    {
                                        cPrint.pPrint(System.Convert.ToString(lsSwipe[0].CardNumber).Substring(0, 4) + " XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), 300, true);
                                    }
                                }
                                else
                                {
                                    cPrint.pPrint(System.Convert.ToString(lsSwipe[0].CardNumber).Substring(0, 4) + " XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), 300, true);

                                }
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("Expiry Date:", intLeft, true);
                                cPrint.FontBold = true;
                                // The expiry date is never read from the swipe; a fixed masked
                                // literal is printed instead.
                                cPrint.pPrint("XX/XX", 300, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                // The pre-swipe amount is a fixed $0.00 literal in bold. The
                                // swipe's Amount is not used here, because in this branch it holds
                                // the marker text.
                                cPrint.pPrint("PRE-SWIPE:" + "                               $0.00", intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                // Each sentence is printed as a separate pPrint call because the
                                // text is not wrapped here; each call gets its own line.
                                cPrint.pPrint("Your credit card information has been securely stored in our system.", intLeft, false);
                                cPrint.pPrint("Any purchases you make using the bid number on this receipt", intLeft, false);
                                cPrint.pPrint("will be billed to the credit card above.", intLeft, false);
                                cPrint.pPrint("Please keep this receipt on hand for the duration of the event.", intLeft, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                // Chooses the copy label from the settings. With printCard and
                                // printOrg both true it prints "Organization copy". With printCard
                                // true and printOrg false it prints "Cardholder copy". With
                                // printCard false it always prints "Organization copy".
                                if (PayStationMainDbCls.dbobj.setobj[0].printCard)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj[0].printOrg)
                                    {
                                        cPrint.pPrint("Organization copy", 300, true);
                                    }
                                    else
                                    {
                                        cPrint.pPrint("Cardholder copy", 300, true);
                                    }
                                }
                                else
                                {
                                    cPrint.pPrint("Organization copy", 300, true);
                                }
                                cPrint.pPrint("", -1, false);
                                // Only this method writes its closing text through pFooter. The
                                // other two methods print the same text with pPrint at intLeft +
                                // 25.
                                cPrint.pFooter("Checkout by: www.checkoutdesk.example");
                                // Closes this receipt so that anything printed next on the same
                                // cPrint starts after it.
                                cPrint.pNewPage();
                            }
                            else
                            {
                                // In the custom format, MMM is the abbreviated month name of the
                                // current culture and "/" is the culture's date separator rather
                                // than a literal slash. A culture that uses dots prints dots here.
                                cPrint.pPrint("Transaction date:                    " + lsSwipe[0].swipedate.ToString("MMM/dd/yyyy"), intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Bidder or Invoice #:                 " + System.Convert.ToString(lsSwipe[0].BidderNumber), intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Cardholder’s Name:", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                cPrint.pPrint(System.Convert.ToString(lsSwipe[0].CardHolderName), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Card No.  ", intLeft, true);
                                cPrint.FontBold = true;
                                if (PayStationMainDbCls.dbobj.setobj[0].printCard)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj[0].printOrg)
                                    {
                                        // A charged receipt masks all but the last four
                                        // characters, so 1234567812345678 prints as "XXXX XXXX
                                        // XXXX 5678". The number needs at least four characters or
                                        // Substring throws.
                                        cPrint.pPrint("XXXX XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), 300, true);
                                    }
                                    else
                                    {
                                        cPrint.pPrint("XXXX XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), 300, true);
                                    }
                                }
                                else
                                {
                                    cPrint.pPrint("XXXX XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), 300, true);
                                }
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("Expiry Date:", intLeft, true);
                                cPrint.FontBold = true;
                                cPrint.pPrint("XX/XX", 300, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                // Amount is printed as stored text after a "$", with no number
                                // formatting, so "25.5" prints as "$25.5".
                                cPrint.pPrint("Amount:" + "                               $" + System.Convert.ToString(lsSwipe[0].Amount), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                // The underscore line gives the cardholder room to sign above the
                                // agreement text that follows.
                                cPrint.pPrint("___________________________________", intLeft, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("I agree to pay the above total according ", intLeft, false);
                                cPrint.pPrint("to my cardholder agreement. ", intLeft, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                // Uses the same settings-driven label rule as the ExpressPay
                                // branch: "Cardholder copy" only when printCard is true and
                                // printOrg is false.
                                if (PayStationMainDbCls.dbobj.setobj[0].printCard)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj[0].printOrg)
                                    {
                                        cPrint.pPrint("Organization copy", 300, true);
                                    }
                                    else
                                    {
                                        cPrint.pPrint("Cardholder copy", 300, true);
                                    }
                                }
                                else
                                {
                                    cPrint.pPrint("Organization copy", 300, true);
                                }
                                cPrint.pPrint("", -1, false);
                                cPrint.pFooter("Checkout by: www.checkoutdesk.example");
                                // Ends the charged receipt the same way the ExpressPay branch
                                // does.
                                cPrint.pNewPage();
                            }
                        }
                    }
                }
            }

            // Returns the same instance passed in, now holding the queued lines, so the caller can
            // chain another receipt or print it.
            return cPrint;
        }

        /// <summary>
        /// Prints the 7-point organization copy. The label is always "Organization copy" no matter
        /// the settings, and only one marker line is printed before the body.
        /// </summary>
        public cPrintClass orgPrintCurrentReceipt(String strSwipeID, cPrintClass cPrint)
        {
            // The font is set before any checks, so even when dbobj is null the returned cPrint
            // has the 7-point font.
            cPrint.PrinterFont = new Font("arial", 7, FontStyle.Regular);
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.setobj != null)
                    {
                        if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                        {
                            if (PayStationMainDbCls.dbobj.regobj != null)
                            {
                                if (PayStationMainDbCls.dbobj.regobj.Count > 0)
                                {
                                    // Gives the full header when the registration list exists and
                                    // has rows. A registration list that exists but is empty
                                    // prints no header at all.
                                    cPrint.pHeader(PayStationMainDbCls.dbobj.setobj[0].receptHdr1, PayStationMainDbCls.dbobj.setobj[0].receptHdr2, PayStationMainDbCls.dbobj.regobj[0].phoneNumber, PayStationMainDbCls.dbobj.regobj[0].companyName, "Thank you for your support!", "", false);

                                }
                            }
                            else
                            {
                                // Runs only when the registration list is null. It still prints
                                // the settings header lines but passes empty strings for the phone
                                // number and company name.
                                if (PayStationMainDbCls.dbobj.setobj != null)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                                    {
                                        
                                        cPrint.pHeader(PayStationMainDbCls.dbobj.setobj[0].receptHdr1, PayStationMainDbCls.dbobj.setobj[0].receptHdr2, "", "", "Thank you for your support!", "", false);
                                    }
                                }
                            }
                        }
                    }

                    if (PayStationMainDbCls.dbobj.swipeobj != null)
                    {
                        if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                        {
                            // Uses the same exact-ID lookup as PrintCurrentReceipt; only the first
                            // match is printed.
                            List<PayStationSwipeCls> lsSwipe = PayStationMainDbCls.dbobj.swipeobj.Where(swipeQ => swipeQ.SwipeId == strSwipeID).ToList();
                            if (lsSwipe.Count > 0)
                            {
                            // One line at x = 250 replaces the ten-plus-one line block that the
                            // 12-point receipt prints at this point.
                            cPrint.pPrint("", 250, true);
                                //Skip a line
                                cPrint.pPrint("", -1, false);
                            // The same "ExpressPay" marker test picks the stored-card layout. Here
                            // the card number is printed on the same line as its label instead of
                            // in a separate column.
                            if (lsSwipe[0].Amount == "ExpressPay")
                            {
                                cPrint.pPrint("Bidder or Invoice #:                 " + System.Convert.ToString(lsSwipe[0].BidderNumber), intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Cardholder’s Name:", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                cPrint.pPrint(System.Convert.ToString(lsSwipe[0].CardHolderName), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                if (PayStationMainDbCls.dbobj.setobj[0].printCard)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj[0].printOrg)
                                    {
                                        // The label and the masked number share one string at
                                        // intLeft, so 1234567812345678 prints as "Card No: 1234
                                        // XXXX XXXX 5678". Card numbers shorter than four
                                        // characters make Substring throw.
                                        cPrint.pPrint("Card No: " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(0, 4) + " XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), intLeft, true);
                                    }
                                    else
                                    {
                                        cPrint.pPrint("Card No: " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(0, 4) + " XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), intLeft, true);
                                    }
                                }
                                else
                                {
                                    cPrint.pPrint("Card No: " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(0, 4) + " XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), intLeft, true);
                                }
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Expiry Date: XX/XX", intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                cPrint.pPrint("", -1, false);
                                // FontBold was set to true two lines earlier, so both the blank
                                // line and this PRE-SWIPE line are bold until the reset that
                                // follows.
                                cPrint.pPrint("PRE-SWIPE:" + "                               $0.00", intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("Your credit card information has been securely stored in our system.", intLeft, false);
                                cPrint.pPrint("Any purchases you make using the bid number on this receipt", intLeft, false);
                                cPrint.pPrint("will be billed to the credit card above.", intLeft, false);
                                cPrint.pPrint("Please keep this receipt on hand for the duration of the event.", intLeft, false);
                                cPrint.pPrint("", -1, false);
                                // The fixed label prints at intLeft + 50, which is 100 with the
                                // default margin, instead of the settings-driven choice used by
                                // the 12-point receipt.
                                cPrint.pPrint("Organization copy", intLeft + 50, true);
                                cPrint.pPrint("", -1, false);
                                // The closing text goes through pPrint at intLeft + 25 (75 by
                                // default) rather than pFooter, so it flows with the body lines.
                                cPrint.pPrint("Checkout by: www.checkoutdesk.example", intLeft + 25, true);
                                cPrint.pNewPage();
                            }
                            else
                            {
                                // Uses the same culture-dependent MMM/dd/yyyy format as the
                                // 12-point receipt.
                                cPrint.pPrint("Transaction date:                    " + lsSwipe[0].swipedate.ToString("MMM/dd/yyyy"), intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Bidder or Invoice #:                 " + System.Convert.ToString(lsSwipe[0].BidderNumber), intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Cardholder’s Name:", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                cPrint.pPrint(System.Convert.ToString(lsSwipe[0].CardHolderName), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                if (PayStationMainDbCls.dbobj.setobj[0].printCard)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj[0].printOrg)
                                    {
                                        // Prints only the last four characters after the mask in
                                        // the charged layout, for example "Card No: XXXX XXXX XXXX
                                        // 5678".
                                        cPrint.pPrint("Card No: XXXX XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), intLeft, true);
                                    }
                                    else
                                    {
                                        cPrint.pPrint("Card No: XXXX XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), intLeft, true);
                                    }
                                }
                                else
                                {
                                    cPrint.pPrint("Card No: XXXX XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), intLeft, true);
                                }
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("Expiry Date: XX/XX", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.FontBold = true;
                                // Prints the raw Amount text after "$", the same way as the
                                // 12-point receipt, with no rounding or currency formatting.
                                cPrint.pPrint("Amount:" + "                               $" + System.Convert.ToString(lsSwipe[0].Amount), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("___________________________________", intLeft, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("I agree to pay the above total according to my ", intLeft, false);
                                cPrint.pPrint("cardholder agreement. ", intLeft, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                // The charged organization copy uses the same fixed label and
                                // offset as its ExpressPay branch.
                                cPrint.pPrint("Organization copy", intLeft + 50, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Checkout by: www.checkoutdesk.example", intLeft + 25, true);
                                cPrint.pNewPage();
                            }
                            }
                        }
                    }
                }
            

            
            // Hands back the caller's object, now holding the organization-copy receipt followed
            // by pNewPage.
            return cPrint;
        }

        /// <summary>
        /// Prints the 7-point cardholder copy. Its header logic and lookup match
        /// orgPrintCurrentReceipt, but it always labels the receipt "Cardholder copy" and shows
        /// only the last four card characters in both layouts.
        /// </summary>
        public cPrintClass cardPrintCurrentReceipt(String strSwipeID, cPrintClass cPrint)
        {
            // Set before any check, so the 7-point font is applied even when nothing else is
            // printed.
            cPrint.PrinterFont = new Font("arial", 7, FontStyle.Regular);

            if (PayStationMainDbCls.dbobj != null)
            {
                if (PayStationMainDbCls.dbobj.setobj != null)
                {
                    if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                    {
                        if (PayStationMainDbCls.dbobj.regobj != null)
                        {
                            if (PayStationMainDbCls.dbobj.regobj.Count > 0)
                            {
                                cPrint.pHeader(PayStationMainDbCls.dbobj.setobj[0].receptHdr1, PayStationMainDbCls.dbobj.setobj[0].receptHdr2, PayStationMainDbCls.dbobj.regobj[0].phoneNumber, PayStationMainDbCls.dbobj.regobj[0].companyName, "Thank you for your support!", "", false);

                            }
                        }
                        else
                        {
                            // Reached only when the registration list is null. It prints the
                            // settings header with blank phone and company fields. An empty but
                            // non-null registration list prints no header.
                            if (PayStationMainDbCls.dbobj.setobj != null)
                            {
                                if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                                {

                                    cPrint.pHeader(PayStationMainDbCls.dbobj.setobj[0].receptHdr1, PayStationMainDbCls.dbobj.setobj[0].receptHdr2, "", "", "Thank you for your support!", "", false);
                                }
                            }
                        }
                    }
                }

                if (PayStationMainDbCls.dbobj.swipeobj != null)
                {
                    if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                    {
                        // Matches swipes by exact SwipeId; duplicates are ignored after the first
                        // one.
                        List<PayStationSwipeCls> lsSwipe = PayStationMainDbCls.dbobj.swipeobj.Where(swipeQ => swipeQ.SwipeId == strSwipeID).ToList();
                        if (lsSwipe.Count > 0)
                        {
                            cPrint.pPrint("", 250, true);
                            //Skip a line
                            cPrint.pPrint("", -1, false);
                            // In the stored-card layout of this copy, the card number is masked
                            // down to its last four characters, unlike the organization copies,
                            // which also show the first four.
                            if (lsSwipe[0].Amount == "ExpressPay")
                            {
                                cPrint.pPrint("Bidder or Invoice #:                 " + System.Convert.ToString(lsSwipe[0].BidderNumber), intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Cardholder’s Name:", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                cPrint.pPrint(System.Convert.ToString(lsSwipe[0].CardHolderName), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                // Only the last four characters are kept, so 1234567812345678
                                // prints as "Card No: XXXX XXXX XXXX 5678". The number needs at
                                // least four characters.
                                cPrint.pPrint("Card No: XXXX XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Expiry Date: XX/XX", intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                // FontBold stays true until it is reset three calls later, so this
                                // line and the two blank lines after it are all printed bold.
                                cPrint.pPrint("PRE-SWIPE:" + "                               $0.00", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("Your credit card information has been securely stored in our system.", intLeft, false);
                                cPrint.pPrint("Any purchases you make using the bid number on this receipt", intLeft, false);
                                cPrint.pPrint("will be billed to the credit card above.", intLeft, false);
                                cPrint.pPrint("Please keep this receipt on hand for the duration of the event.", intLeft, false);
                                cPrint.pPrint("", -1, false);
                                // The cardholder label is fixed here and placed at intLeft + 50.
                                cPrint.pPrint("Cardholder copy", intLeft + 50, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Checkout by: www.checkoutdesk.example", intLeft + 25, true);
                                cPrint.pNewPage();
                            }
                            else
                            {
                                // Uses the same culture-dependent date format as the other two
                                // methods.
                                cPrint.pPrint("Transaction date:                    " + lsSwipe[0].swipedate.ToString("MMM/dd/yyyy"), intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Bidder or Invoice #:                 " + System.Convert.ToString(lsSwipe[0].BidderNumber), intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Cardholder’s Name:", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                cPrint.pPrint(System.Convert.ToString(lsSwipe[0].CardHolderName), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                // This layout labels the number "Card No." with two spaces rather
                                // than "Card No:". The masked form is the same, for example "XXXX
                                // XXXX XXXX 5678".
                                cPrint.pPrint("Card No.  XXXX XXXX XXXX " + System.Convert.ToString(lsSwipe[0].CardNumber).Substring(System.Convert.ToString(lsSwipe[0].CardNumber).Length - 4), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Expiry Date:  XX/XX", intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.FontBold = true;
                                cPrint.pPrint("", -1, false);
                                // Prints the stored Amount text after "$" exactly as held, in bold
                                // because of the FontBold set just above.
                                cPrint.pPrint("Amount:" + "                               $" + System.Convert.ToString(lsSwipe[0].Amount), intLeft, true);
                                cPrint.FontBold = false;
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("___________________________________", intLeft, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("I agree to pay the above total according to my ", intLeft, false);
                                cPrint.pPrint("cardholder agreement. ", intLeft, false);
                                cPrint.pPrint("", intLeft, true);
                                cPrint.pPrint("", -1, false);
                                // The charged cardholder copy carries the same fixed label as its
                                // ExpressPay branch.
                                cPrint.pPrint("Cardholder copy", intLeft + 50, true);
                                cPrint.pPrint("", -1, false);
                                cPrint.pPrint("Checkout by: www.checkoutdesk.example", intLeft + 25, true);
                                // Ends the cardholder receipt so that a following call on the same
                                // object does not run into it.
                                cPrint.pNewPage();
                            }
                        }
                    }
                }
            }



            // Returns the caller's cPrint instance with the cardholder copy appended.
            return cPrint;
        }
    }
}
