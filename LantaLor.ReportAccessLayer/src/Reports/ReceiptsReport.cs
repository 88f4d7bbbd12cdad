namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the receipts.
    /// </summary>
    public class ReceiptsReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ReceiptsReport()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "ReceiptsReport.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.ReceiptsReport.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
