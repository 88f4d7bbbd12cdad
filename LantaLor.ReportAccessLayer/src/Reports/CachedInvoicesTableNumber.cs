/*
 * Wraps the InvoicesTableNumber report in a designer component that meets the Crystal Reports
 * ICachedReport contract. A caching report source asks it whether the report may be cached and for
 * how long, and calls it for a new report instance. Each answer is a constant, and every setter
 * discards its value.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.ReportSource;

namespace LantaLor.ReportAccessLayer.Reports
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedInvoicesTableNumber : Component, ICachedReport
    {
        public CachedInvoicesTableNumber()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get{ return true; }
            // Assigned values are dropped, so IsCacheable reads true whatever a designer or caller
            // sets.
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
            InvoicesTableNumber rpt = new InvoicesTableNumber();
            // Gives the new report this component's site, so the report joins the same container
            // as its wrapper.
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
