namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the purchases by attendee.
    /// </summary>
    public class PurchasesAttendees : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public PurchasesAttendees()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "PurchasesAttendees.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.PurchasesAttendees.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
