/*
 * A ComboBox that repaints its own drop-down arrow after the system paint. On each paint message
 * it covers the right-hand button area and the edges with the back color, then fills a small
 * downward triangle in the control text color. The constructor turns on double buffering and turns
 * off auto-sizing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LantaLor.Controls
{
    public class Combo : ComboBox
    {
        private System.ComponentModel.IContainer components = null;

        public Combo()
        {
            this.ResumeLayout(false);
            this.DoubleBuffered = true;
            this.AutoSize = false;

            InitializeComponent();

            this.PerformLayout();
        }

        /// <summary>
        /// Hidden from the designer's property grid; reads and writes still go straight to the base
        /// property.
        /// </summary>
        [Browsable(false)]
        public new int MaxLength
        {
            get { return base.MaxLength; }
            set { base.MaxLength = value; }
        }

        protected override void WndProc(ref Message m)
        {
            // The base paint runs first so the custom drawing lands on top of it.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                case 0xF://WM_PAINT
                    using (Graphics g = this.CreateGraphics())
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        using (var sb = new SolidBrush(this.BackColor))
                        {
                            // This covers the rightmost 19 pixels, where the native button sits.
                            var rc = new Rectangle(this.Width - 19, 0, 19, this.Height - 1);
                            g.FillRectangle(sb, rc);
                            using (var p = new Pen(sb, 4))
                            {
                                // The 4-pixel pen is centred on the outer edge, so about 2 pixels
                                // inside each edge are painted over.
                                g.DrawRectangle(p, new Rectangle(0, 0, this.Width, this.Height));
                            }
                        }
                        var path = new GraphicsPath();
                        // With Width 100 and Height 21, integer division gives the points (87,8),
                        // (94,8) and (91,11). FillPath closes the two lines into a triangle.
                        var p1 = new PointF(this.Width - 13, (this.Height - 5) / 2);
                        var p2 = new PointF(this.Width - 6, (this.Height - 5) / 2);
                        var p3 = new PointF(this.Width - 9, (this.Height + 2) / 2);
                        path.AddLine(p1, p2);
                        path.AddLine(p2, p3);

                        using (var sb2 = new SolidBrush(SystemColors.ControlText))
                        {
                            g.FillPath(sb2, path);
                        }                        
                        break;
                    }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
