namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the attendees listed by last name.
    /// </summary>
    public class AttendeesLastName : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public AttendeesLastName()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "AttendeesLastName.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.AttendeesLastName.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
