namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the credit card payments.
    /// </summary>
    public class PaymentsCreditCard : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public PaymentsCreditCard()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "PaymentsCreditCard.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }

        public override bool NewGenerator
        {
            get
            { 
                return true; 
            }
            set
            { 
                // do nothing
            }	
        }

        public override string FullResourceName
        {
            get
            { 
                // Must equal the embedded resource name with its namespace prefix. The setter
                // ignores any value.
                return "LantaLor.ReportAccessLayer.Reports.PaymentsCreditCard.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
