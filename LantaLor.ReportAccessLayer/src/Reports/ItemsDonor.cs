/*
 * Typed report class for the ItemsDonor layout, derived from the Crystal Reports ReportClass. The
 * base loads the definition from the embedded resource named by FullResourceName. Section1 through
 * Section5 each return the section at one position of the loaded definition. CachedItemsDonor
 * constructs this class when the report cache asks for a new instance.
 */
using System.ComponentModel;

namespace LantaLor.ReportAccessLayer.Reports
{
    public class ItemsDonor : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ItemsDonor()
        {
        }

        public override string ResourceName
        {
            get
            { 
                // File name of the embedded layout; the setter leaves it unchanged.
                return "ItemsDonor.rpt"; 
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
                // Constant true; assignments do nothing.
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
                // Must match the embedded resource's manifest name, namespace followed by file
                // name, for the base to load the layout.
                return "LantaLor.ReportAccessLayer.Reports.ItemsDonor.rpt"; 
            }
            set
            { 
                // do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Each accessor's index is its number minus one, so Section1 reads index 0 and
                // Section5 reads index 4.
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Needs a fifth section in the layout; a shorter layout puts index 4 out of range.
                return ReportDefinition.Sections[4];
            }
        }
    }
}
