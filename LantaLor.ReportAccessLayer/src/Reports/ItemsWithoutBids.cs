namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the items without bids.
    /// </summary>
    public class ItemsWithoutBids : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ItemsWithoutBids()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "ItemsWithoutBids.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.ItemsWithoutBids.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
