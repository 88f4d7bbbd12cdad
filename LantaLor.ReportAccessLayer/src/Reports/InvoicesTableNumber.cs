namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// Typed wrapper for the embedded layout of the invoices by table number.
    /// </summary>
    public class InvoicesTableNumber : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public InvoicesTableNumber()
        {
            // The customer address block is a field object of the layout; its height is set by
            // the invoice code.
            ReportDefinition.ReportObjects.Add(new global::CrystalDecisions.CrystalReports.Engine.FieldObject("FullAddresses1"));
        }

        public override string ResourceName
        {
            get
            { 
                return "InvoicesTableNumber.rpt"; 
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
                return "LantaLor.ReportAccessLayer.Reports.InvoicesTableNumber.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
    }
}
