namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the bidder summary.
    /// </summary>
    public class BidderSummaryReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public BidderSummaryReport()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "BidderSummaryReport.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.BidderSummaryReport.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
