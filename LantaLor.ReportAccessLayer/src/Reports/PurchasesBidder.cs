namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the purchases by bidder.
    /// </summary>
    public class PurchasesBidder : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public PurchasesBidder()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "PurchasesBidder.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.PurchasesBidder.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
