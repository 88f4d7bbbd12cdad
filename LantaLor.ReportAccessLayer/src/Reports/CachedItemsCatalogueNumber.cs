/*
 * Lets the Crystal Reports caching layer build ItemsCatalogueNumber reports on demand through
 * ICachedReport. CreateReport makes a new instance on each call. The cacheability, logon-sharing
 * and timeout answers are fixed and ignore assignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.ReportSource;

namespace LantaLor.ReportAccessLayer.Reports
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedItemsCatalogueNumber : Component, ICachedReport
    {
        public CachedItemsCatalogueNumber()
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
            // The timeout comes from the library's CachedReportConstants default rather than a
            // value held here, and setting it has no effect.
            get{ return CachedReportConstants.DEFAULT_TIMEOUT; }
            set{}
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            ItemsCatalogueNumber rpt = new ItemsCatalogueNumber();
            // Copying the site keeps the report inside the same design container as this wrapper.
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
