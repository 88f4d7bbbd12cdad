/*
 * A transparent, double-buffered panel that paints a rounded-rectangle border around its client
 * area. Changing BorderWidth, BorderColor or CornerRadius repaints at once through Refresh.
 * OnPaint rebuilds the path from the current size and radius on every paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LantaLor.Controls
{
    public class Shape : Panel
    {
        private Color _borderColor = SystemColors.Control;
        private int _borderWidth = 1;
        private int _cornerRadius = 6;
        private IContainer components = null;

        public Shape()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer,
                     true);
            // The native border is turned off on the base. The hiding BorderStyle below only
            // stores a value and never reaches it.
            base.BorderStyle = BorderStyle.None;

            DoubleBuffered = true;
            AutoSize = false;
            BackColor = Color.Transparent;
            Padding = new Padding(0);
        }

        [Browsable(false)]
        public new BorderStyle BorderStyle { get; set; }

        [Browsable(false)]
        public new Padding Padding
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }

        public int BorderWidth
        {
            get { return _borderWidth; }
            set
            {
                _borderWidth = value;
                // Children are inset by half the pen width because the pen is centred on the path.
                // Width 5 gives padding 2 after integer division, and width 1 gives 0.
                base.Padding = new Padding(value/2);
                Refresh();
            }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Refresh();
            }
        }

        public int CornerRadius
        {
            get { return _cornerRadius; }
            set
            {
                _cornerRadius = value;
                Refresh();
            }
        }

        private GraphicsPath CreateRoundedRectanglePath()
        {
            // The rectangle is one pixel narrower and shorter so the right and bottom edges fall
            // on the last visible pixel column and row.
            var rectangle = new Rectangle(
                ClientRectangle.X,
                ClientRectangle.Y,
                ClientRectangle.Width - 1,
                ClientRectangle.Height - 1);

            var roundedRect = new GraphicsPath();
            // Each corner is a quarter arc in a square of twice the radius, going clockwise from
            // the top-left at 180 degrees. GraphicsPath joins consecutive arcs with straight
            // edges, and CloseFigure adds the left side. For example, 100x40 with radius 6 puts
            // the top-right arc box at x 87.
            roundedRect.AddArc(rectangle.X, rectangle.Y, CornerRadius * 2, CornerRadius * 2, 180, 90);
            roundedRect.AddArc(rectangle.X + rectangle.Width - CornerRadius * 2, rectangle.Y, CornerRadius * 2, CornerRadius * 2, 270, 90);
            roundedRect.AddArc(rectangle.X + rectangle.Width - CornerRadius * 2, rectangle.Y + rectangle.Height - CornerRadius * 2, CornerRadius * 2, CornerRadius * 2, 0, 90);
            roundedRect.AddArc(rectangle.X, rectangle.Y + rectangle.Height - CornerRadius * 2, CornerRadius * 2, CornerRadius * 2, 90, 90);
            roundedRect.CloseFigure();
            return roundedRect;
        }

        protected override void OnPaint(PaintEventArgs paintEventArgs)
        {
            Graphics g = paintEventArgs.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            using (GraphicsPath path = CreateRoundedRectanglePath())
            {
                g.DrawPath(new Pen(new SolidBrush(BorderColor), BorderWidth), path);
            }

            // The base call comes after the border, so Paint handlers draw on top of it.
            base.OnPaint(paintEventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
