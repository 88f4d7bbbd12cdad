namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the sales summary by type.
    /// </summary>
    public class SalesByTypeSummary : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public SalesByTypeSummary()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "SalesByTypeSummary.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.SalesByTypeSummary.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
