namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the attendees listed by sponsor level.
    /// </summary>
    public class AttendeesSponsorList : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public AttendeesSponsorList()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "AttendeesSponsorList.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.AttendeesSponsorList.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
