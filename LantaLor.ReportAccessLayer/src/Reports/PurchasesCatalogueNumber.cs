namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the purchases by catalogue number.
    /// </summary>
    public class PurchasesCatalogueNumber : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public PurchasesCatalogueNumber()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "PurchasesCatalogueNumber.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.PurchasesCatalogueNumber.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
