/*
 * Component that plugs the ItemsCategoryResultsRange report into Crystal Reports caching.
 * IsCacheable, ShareDBLogonInfo and CacheTimeOut return constants and ignore writes. CreateReport
 * builds the report and shares this wrapper's site with it.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.ReportSource;

namespace LantaLor.ReportAccessLayer.Reports
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedItemsCategoryResultsRange : Component, ICachedReport
    {
        public CachedItemsCategoryResultsRange()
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
            ItemsCategoryResultsRange rpt = new ItemsCategoryResultsRange();
            // The new report takes over this component's site, so both belong to one container.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Nothing from the request is folded into a key here; null is returned for every call.
            string key = null;

            // The default key is used
            return key;
        }
    }
}
