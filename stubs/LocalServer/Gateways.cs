// Stands in for the payment gateways' HTTP endpoints that PayStation's upload (frmReview.UploadSwipeDetails) calls:
// Beanstream's transaction script (form POST, answer "name=value&name=value"), Authorize.Net's AIM transact.dll
// (form POST, answer delimited and encapsulated as the request asks) and Optimal Payments' SOAP service
// CreditCardServiceV1.ccPurchase (answer ccTxnResponseV1). Billing services: every payment is declined unless a
// test's own call has set Approve. Nothing is charged anywhere.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace LocalServer
{
    public partial class StandInServer
    {
        private const string CreditCardSchema = "http://www.optimalpayments.com/creditcard/xmlschema/v1";
        private int lastTransactionId = 10000000;

        private string NextTransactionId()
        {
            return Interlocked.Increment(ref lastTransactionId).ToString(CultureInfo.InvariantCulture);
        }

        private static string Field(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>Beanstream: trnApproved 1 or 0, with the ids and texts that frmReview's GetBeanStreamDetails reads.</summary>
        private HttpAnswer BeanstreamTransaction(Dictionary<string, string> form)
        {
            bool approved = Approve;
            StringBuilder reply = new StringBuilder();
            reply.Append("trnApproved=").Append(approved ? "1" : "0");
            reply.Append("&trnId=").Append(NextTransactionId());
            reply.Append("&messageId=").Append(approved ? "1" : "7");
            reply.Append("&messageText=").Append(approved ? "Approved" : "Declined");
            reply.Append("&authCode=").Append(approved ? "TEST01" : "");
            reply.Append("&trnOrderNumber=").Append(Uri.EscapeDataString(Field(form, "trnOrderNumber")));
            reply.Append("&trnAmount=").Append(Uri.EscapeDataString(Field(form, "trnAmount")));
            return Ok("text/html", reply.ToString());
        }

        /// <summary>
        /// Authorize.Net AIM: one line of 40 fields split by x_delim_char, each wrapped in x_encap_char.
        /// Field 0 is 1 (approved) or 2 (declined), 2 the reason code, 3 its text, 4 the auth code, 6 the transaction id,
        /// 9 the amount.
        /// </summary>
        private HttpAnswer AuthorizeNetTransact(Dictionary<string, string> form)
        {
            bool approved = Approve;
            string delimiter = Field(form, "x_delim_char");
            if (delimiter.Length == 0) delimiter = ",";
            string encapsulator = Field(form, "x_encap_char");
            string[] fields = new string[40];
            for (int i = 0; i < fields.Length; i++) fields[i] = "";
            fields[0] = approved ? "1" : "2";
            fields[1] = "1";
            fields[2] = approved ? "1" : "2";
            fields[3] = approved ? "This transaction has been approved." : "This transaction has been declined.";
            fields[4] = approved ? "TEST01" : "";
            fields[5] = "P";
            fields[6] = NextTransactionId();
            fields[9] = Field(form, "x_amount");
            fields[10] = Field(form, "x_method");
            fields[11] = Field(form, "x_type");
            StringBuilder reply = new StringBuilder();
            for (int i = 0; i < fields.Length; i++)
            {
                if (i > 0) reply.Append(delimiter);
                reply.Append(encapsulator).Append(fields[i]).Append(encapsulator);
            }
            return new HttpAnswer("200 OK", "text/plain", Encoding.ASCII.GetBytes(reply.ToString()));
        }

        /// <summary>
        /// Optimal Payments CreditCardServiceV1: a SOAP 1.1 document/literal call whose body is ccAuthRequestV1; the
        /// answer body is ccTxnResponseV1 with decision ACCEPTED or DECLINED. A call of any other operation gets a
        /// SOAP fault.
        /// </summary>
        private HttpAnswer CreditCardService(byte[] body)
        {
            XmlDocument request = new XmlDocument();
            request.XmlResolver = null;
            using (MemoryStream input = new MemoryStream(body))
            {
                request.Load(input);
            }
            XmlElement call = null;
            foreach (XmlNode node in request.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/"))
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child is XmlElement) call = (XmlElement)child;
                }
            }
            if (call == null || call.LocalName != "ccAuthRequestV1")
            {
                string fault = "<faultcode>soap:Client</faultcode><faultstring>Unknown operation</faultstring>";
                return new HttpAnswer("500 Internal Server Error", "text/xml; charset=utf-8",
                    Encoding.UTF8.GetBytes(SoapEnvelope("<soap:Fault>" + fault + "</soap:Fault>")));
            }
            bool approved = Approve;
            StringBuilder reply = new StringBuilder();
            reply.Append("<ccTxnResponseV1 xmlns=\"").Append(CreditCardSchema).Append("\">");
            reply.Append("<confirmationNumber>").Append(NextTransactionId()).Append("</confirmationNumber>");
            reply.Append("<decision>").Append(approved ? "ACCEPTED" : "DECLINED").Append("</decision>");
            reply.Append("<code>").Append(approved ? "0" : "7").Append("</code>");
            reply.Append("<description>").Append(approved ? "Approved" : "Declined").Append("</description>");
            reply.Append("<authCode>").Append(approved ? "TEST01" : "").Append("</authCode>");
            reply.Append("<detail><tag>merchantRefNum</tag><value>")
                 .Append(SecurityElement.Escape(ChildText(call, "merchantRefNum")))
                 .Append("</value></detail>");
            reply.Append("</ccTxnResponseV1>");
            return Ok("text/xml; charset=utf-8", SoapEnvelope(reply.ToString()));
        }

        private static string ChildText(XmlElement parent, string localName)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child is XmlElement && child.LocalName == localName) return child.InnerText;
            }
            return "";
        }

        private static string SoapEnvelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + body
                + "</soap:Body></soap:Envelope>";
        }
    }
}
