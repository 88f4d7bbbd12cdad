namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the attendees and their bids, grouped by sponsor level.
    /// </summary>
    public class AttendeesSponsorResults : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public AttendeesSponsorResults()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "AttendeesSponsorResults.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.AttendeesSponsorResults.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
