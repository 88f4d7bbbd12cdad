namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the attendees with their payments and balances.
    /// </summary>
    public class PaymentsAllWithBalance : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public PaymentsAllWithBalance()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "PaymentsAllWithBalance.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.PaymentsAllWithBalance.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
