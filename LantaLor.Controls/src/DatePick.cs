using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LantaLor.Controls
{
    /// <summary>
    /// the datetimepicker used in the other custom controls
    /// </summary>
    public class DatePick : DateTimePicker
    {
        #region Fields 

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public DatePick()
            : base()
        {
            this.ResumeLayout(false);
            base.DoubleBuffered = true;
            this.AutoSize = false;

            // 
            // Initialize the DateTimePicker
            // 
            this.InitializeComponent();
            this.PerformLayout();
        }


        #endregion

        #region Methods

        /// <summary>
        /// the messages functions which used to draw border, an arrow.... 
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            //
            // Let the datetimepicker do all the painting it needs to
            // 
            base.WndProc(ref m);
            // Runs after base.WndProc so these strokes land on top of the native drawing. Moved
            // before it, the native paint would cover them.
            switch (m.Msg)
            {
                // 
                // If this is the paint message, draw a border
                // 
                case 0x0F:
                    Graphics grfx = CreateGraphics();
                    grfx.SmoothingMode = SmoothingMode.HighQuality;

                    // 
                    // Create a brush in almost the same color as the parent control
                    // 
                    using (SolidBrush brsh = new SolidBrush(BackColor))
                    {
                        // 
                        // Paint over the area the dark control border usually gets drawn in
                        // 
                        Rectangle rct = new Rectangle(Width - 19, 0, 19, Height - 1);
                        // Covers the rightmost 19 pixels, where the native drop-down button is
                        // drawn, in BackColor. With Width 120 and Height 20 that is x 101 to 119,
                        // 19 pixels high.
                        grfx.FillRectangle(brsh, rct);

                        // 
                        // Paint the actual border in the correct color
                        // 
                        using (Pen pen = new Pen(brsh, 4))
                        {
                            // The 4-pixel pen is centred on each edge. The right and bottom edges
                            // sit at Width and Height, just past the client area. So about 2
                            // pixels show on every side.
                            grfx.DrawRectangle(pen, new Rectangle(0, 0, Width, Height));
                        }
                    }

                    // 
                    // Draw a triangle
                    // 
                    GraphicsPath path = new GraphicsPath();
                    // Division is integer before conversion to float. With Width 120 and Height 20
                    // the points are (107,7), (114,7) and (111,11): a triangle 7 pixels wide
                    // pointing down.
                    PointF start = new PointF((Width - 13), (Height - 5) / 2);
                    PointF end = new PointF(Width - 6, (Height - 5) / 2);
                    PointF filler = new PointF(Width - 9, (Height + 2) / 2);
                    path.AddLine(start, end);
                    path.AddLine(end, filler);
                    using (SolidBrush brsh = new SolidBrush(SystemColors.ControlText))
                    {
                        // FillPath closes the open figure back to its start point, so two lines
                        // are enough.
                        grfx.FillPath(brsh, path);
                    }
                    grfx.Dispose();
                    break;
            }
        }

        #endregion

        #region Dispose 

        //*********************************************

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //*********************************************

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
