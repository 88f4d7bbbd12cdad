/*
 * Typed Crystal Reports document for the ItemsCategoryList layout. The ReportClass base loads the
 * definition from the embedded resource named by FullResourceName. Seven properties then name its
 * sections by position, including one group header and one group footer. CachedItemsCategoryList
 * creates this class for the report cache, so both resource names must match how the .rpt is
 * embedded.
 */
using System.ComponentModel;

namespace LantaLor.ReportAccessLayer.Reports
{
    public class ItemsCategoryList : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ItemsCategoryList()
        {
        }

        public override string ResourceName
        {
            get
            { 
                // File name of the embedded layout; the empty setter keeps it fixed.
                return "ItemsCategoryList.rpt"; 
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
                // Stays true whatever is assigned.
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
                // Namespace-qualified resource name the base uses to load the layout; renaming the
                // .rpt or moving the namespace requires changing this string.
                return "LantaLor.ReportAccessLayer.Reports.ItemsCategoryList.rpt"; 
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
                // Positions run from 0 to 6 in definition order; here Section1 is index 0 and
                // Section2 is index 1.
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
                // The group header sits at index 2, so the numbered sections after it no longer
                // match their index: Section3 is at 3 but Section4 is at 5.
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
                // The group footer at index 4 closes the group opened at index 2, with Section3
                // between them.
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
                // Section5 is the seventh section, index 6, so the layout must contain all seven
                // sections for this getter to work.
                return ReportDefinition.Sections[6];
            }
        }
    }
}
