namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the surcharged items by category.
    /// </summary>
    public class ItemsSurcharge : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ItemsSurcharge()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "ItemsSurcharge.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.ItemsSurcharge.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
