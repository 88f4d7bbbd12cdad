namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the e-mail invoices by paddle number.
    /// </summary>
    public class InvoicesPaddleNumberEmail : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public InvoicesPaddleNumberEmail()
        {
            // The customer address block is a field object of the layout; its height is set by
            // the invoice code.
            ReportDefinition.ReportObjects.Add(new global::CrystalDecisions.CrystalReports.Engine.FieldObject("FullAddresses"));
        }

        public override string ResourceName
        {
            get
            { 
                return "InvoicesPaddleNumberEmail.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.InvoicesPaddleNumberEmail.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
