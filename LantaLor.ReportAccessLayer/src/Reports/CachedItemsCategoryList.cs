/*
 * ICachedReport component for the ItemsCategoryList report. A cache-aware report source reads its
 * fixed settings: cacheable, no shared logon and the default timeout. It then calls CreateReport
 * to get a new ItemsCategoryList that carries this component's site.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.ReportSource;

namespace LantaLor.ReportAccessLayer.Reports
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedItemsCategoryList : Component, ICachedReport
    {
        public CachedItemsCategoryList()
        {
        }

        /// <summary>
        /// Hidden from the property grid and kept out of designer-serialized code, so designers
        /// neither show nor persist these constant values.
        /// </summary>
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
            ItemsCategoryList rpt = new ItemsCategoryList();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // The request argument is never read, so every request gets the same null result.
            string key = null;

            // The default key is used
            return key;
        }
    }
}
