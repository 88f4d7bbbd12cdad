namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the auction summary (totals by type, other bids and taxes).
    /// </summary>
    public class AuctionSummaryReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public AuctionSummaryReport()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "AuctionSummaryReport.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.AuctionSummaryReport.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
