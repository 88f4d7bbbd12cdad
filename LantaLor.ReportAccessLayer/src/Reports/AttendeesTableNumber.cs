namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the attendees listed by table number.
    /// </summary>
    public class AttendeesTableNumber : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public AttendeesTableNumber()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "AttendeesTableNumber.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.AttendeesTableNumber.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
