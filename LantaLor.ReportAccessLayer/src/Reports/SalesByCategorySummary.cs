namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the sales summary by category.
    /// </summary>
    public class SalesByCategorySummary : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public SalesByCategorySummary()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "SalesByCategorySummary.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.SalesByCategorySummary.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
