namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the attendees listed by paddle number.
    /// </summary>
    public class AttendeesPaddleNumber : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public AttendeesPaddleNumber()
        {
        }

        public override string ResourceName
        {
            get
            { 
                return "AttendeesPaddleNumber.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.AttendeesPaddleNumber.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
