namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the all payments.
    /// </summary>
    public class PaymentsAll : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public PaymentsAll()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "PaymentsAll.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.PaymentsAll.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
