/*
 * Strongly typed Crystal Reports document for the ItemsCatalogueNumber layout. The ReportClass
 * base loads the report definition from the embedded resource named by FullResourceName. The
 * Section properties then give named access to that definition's sections by position.
 * CachedItemsCatalogueNumber creates instances of this class, so the names here decide which
 * layout the cache serves.
 */
using System.ComponentModel;

namespace LantaLor.ReportAccessLayer.Reports
{
    public class ItemsCatalogueNumber : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public ItemsCatalogueNumber()
        {
        }

        public override string ResourceName
        {
            get
            { 
                // Short file name of the embedded layout; the setter discards assignments, so it
                // cannot be repointed at run time.
                return "ItemsCatalogueNumber.rpt"; 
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
                // Fixed at true; values assigned to it are ignored.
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
                // Must match the manifest name of the embedded .rpt, which is the namespace
                // followed by the file name.
                return "LantaLor.ReportAccessLayer.Reports.ItemsCatalogueNumber.rpt"; 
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
                // Positions follow the definition's section order: Section1 is index 0 and
                // Section5 is index 4, so the layout must hold at least five sections for these
                // getters to work.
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
                // Last of the five accessors; an .rpt with reordered or differently counted
                // sections changes what each name returns.
                return ReportDefinition.Sections[4];
            }
        }
    }
}
