/*
 * Typed Crystal Reports document for the ItemsCategoryResultsRange layout. The ReportClass base
 * loads the definition from the embedded resource named by FullResourceName. Seven properties give
 * the loaded sections names by position, with a group header and footer around Section3.
 * CachedItemsCategoryResultsRange creates this class for the report cache, so the resource strings
 * here pick which layout is served.
 */
using System.ComponentModel;

namespace LantaLor.ReportAccessLayer.Reports
{
    public class ItemsCategoryResultsRange : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ItemsCategoryResultsRange()
        {
        }

        public override string ResourceName
        {
            get
            { 
                // Embedded layout file name; writes are discarded.
                return "ItemsCategoryResultsRange.rpt"; 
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
                // Returns true, ignoring any value set.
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
                // Namespace plus file name, matching how the .rpt is embedded; both parts must
                // stay in step with the project layout.
                return "LantaLor.ReportAccessLayer.Reports.ItemsCategoryResultsRange.rpt"; 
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
                // Sections are read in definition order from index 0; Section1 and Section2 take
                // the first two.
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
                // The group header is the third section, index 2, which shifts later names:
                // Section4 sits at index 5, not 3.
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
                // The group footer at index 4 follows Section3 at index 3, enclosing it with the
                // header.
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
                // Index 6 is the seventh section, so the layout must have at least seven for this
                // getter to work.
                return ReportDefinition.Sections[6];
            }
        }
    }
}
