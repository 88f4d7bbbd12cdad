namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the invoices of express-checkout bidders.
    /// </summary>
    public class InvoicesPaddleNumberCheckout : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public InvoicesPaddleNumberCheckout()
        {
            // The customer address block is a field object of the layout; its height is set by
            // the invoice code.
            ReportDefinition.ReportObjects.Add(new global::CrystalDecisions.CrystalReports.Engine.FieldObject("FullAddresses1"));
        }

        public override string ResourceName
        {
            get
            { 
                return "InvoicesPaddleNumberCheckout.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.InvoicesPaddleNumberCheckout.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
