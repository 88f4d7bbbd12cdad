/*
 * Typed report class for the ItemsCatalogueNumber_Basket layout, built on the Crystal Reports
 * ReportClass. The base class reads the layout from the embedded resource given by
 * FullResourceName. Section1 to Section5 each index one position of the loaded definition.
 * CachedItemsCatalogueNumber_Basket constructs this class when the report cache needs a new copy.
 */
using System.ComponentModel;

namespace LantaLor.ReportAccessLayer.Reports
{
    public class ItemsCatalogueNumber_Basket : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ItemsCatalogueNumber_Basket()
        {
        }

        public override string ResourceName
        {
            get
            { 
                // Resource file name only; any value assigned is thrown away.
                return "ItemsCatalogueNumber_Basket.rpt"; 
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
                // Returns true regardless of assignment.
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
                // The namespace prefix plus the .rpt file name must equal the name the resource is
                // embedded under, or the base cannot load the layout.
                return "LantaLor.ReportAccessLayer.Reports.ItemsCatalogueNumber_Basket.rpt"; 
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
                // Index 0 is the first section of the loaded definition; the following accessors
                // step up by one, ending at index 4 for Section5.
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
                // Section4 maps to index 3, one below its number, like every accessor in this
                // class.
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Requires a fifth section in the layout; with fewer sections this index is out of
                // range.
                return ReportDefinition.Sections[4];
            }
        }
    }
}
