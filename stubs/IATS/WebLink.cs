// Stand-in for the IATS WebLink COM component (IATSLINKLib.WebLink): one credit-card charge. The stand-in is
// a billing service that reaches no server (WebServer is kept, never called): it declines every card unless
// a test has set WebLink.Approve.
using System.Globalization;
using System.Threading;

namespace IATSLINKLib
{
    public class WebLink
    {
        private static int lastAuthorization = 100000;

        public WebLink()
        {
            AuthorizationResult = string.Empty;
            Status = string.Empty;
        }

        /// <summary>Set only by a test's own call: then every card processed is approved.</summary>
        public static bool Approve { get; set; }

        public string WebServer { get; set; }

        public string AgentCode { get; set; }

        public string Password { get; set; }

        public string CardNumber { get; set; }

        public string CardholderName { get; set; }

        public double DollarAmount { get; set; }

        public string CardExpiry { get; set; }

        /// <summary>"OK: " and an authorization number when approved, "REJECT" when declined.</summary>
        public string AuthorizationResult { get; private set; }

        public string Status { get; private set; }

        public void ProcessCreditCard()
        {
            if (Approve)
            {
                AuthorizationResult = "OK: " + Interlocked.Increment(ref lastAuthorization).ToString(CultureInfo.InvariantCulture);
                Status = "Approved";
            }
            else
            {
                AuthorizationResult = "REJECT";
                Status = "Declined";
            }
        }
    }
}
