/*
 * Strongly typed report for the ItemsCategoryResults layout on top of the Crystal Reports
 * ReportClass. The base loads the definition from the embedded resource given by FullResourceName.
 * The seven Section properties expose the loaded sections by fixed position, including a group
 * header and footer. CachedItemsCategoryResults builds instances of this class when a cached
 * report source needs one.
 */
using System.ComponentModel;

namespace LantaLor.ReportAccessLayer.Reports
{
    public class ItemsCategoryResults : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ItemsCategoryResults()
        {
        }

        public override string ResourceName
        {
            get
            { 
                // The layout's file name; assignments are ignored.
                return "ItemsCategoryResults.rpt"; 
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
                // Fixed at true; the setter has no effect.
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
                // Has to equal the embedded resource's full name, namespace then file name, or the
                // base cannot find the layout.
                return "LantaLor.ReportAccessLayer.Reports.ItemsCategoryResults.rpt"; 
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
                // Index 0 is the first section of the definition; each later accessor uses the
                // next position up to 6.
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
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // Group header at index 2, so from here the names drift from the indices: Section3
                // reads 3, Section4 reads 5 and Section5 reads 6.
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                // Index 4 is the group footer that pairs with the header at index 2.
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Seventh and last section, index 6; a layout with fewer sections puts this index
                // out of range.
                return ReportDefinition.Sections[6];
            }
        }
    }
}
