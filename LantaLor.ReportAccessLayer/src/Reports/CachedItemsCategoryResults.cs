/*
 * Exposes the ItemsCategoryResults report to the Crystal Reports cache through ICachedReport. It
 * answers the cache's questions with constants and hands out a newly built report, tied to this
 * component's site, whenever CreateReport is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.ReportSource;

namespace LantaLor.ReportAccessLayer.Reports
{
    /// <summary>
    /// The toolbox icon is the "report.bmp" resource resolved against the ExportOptions type in the
    /// Crystal Reports shared assembly.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedItemsCategoryResults : Component, ICachedReport
    {
        public CachedItemsCategoryResults()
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
            ItemsCategoryResults rpt = new ItemsCategoryResults();
            // Each call returns a separate instance, and the cache decides whether to keep it.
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
