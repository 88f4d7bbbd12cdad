/*
 * Cache wrapper for the ItemsCatalogueNumber_Basket report. The Crystal Reports cache calls it to
 * decide whether and how long to keep the report, and to get a fresh instance. Its properties are
 * read-only in practice because every setter is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.ReportSource;

namespace LantaLor.ReportAccessLayer.Reports
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedItemsCatalogueNumber_Basket : Component, ICachedReport
    {
        public CachedItemsCatalogueNumber_Basket()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get{ return true; }
            set{}
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Returns false whatever is assigned, so this component never reports that database
            // logon information may be shared.
            get{ return false; }
            set{}
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get{ return CachedReportConstants.DEFAULT_TIMEOUT; }
            set{}
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            ItemsCatalogueNumber_Basket rpt = new ItemsCatalogueNumber_Basket();
            // The report is newly constructed here, so it only has a site because this line copies
            // the wrapper's.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;

            // The default key is used
            return key;
        }
    }
}
