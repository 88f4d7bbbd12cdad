/*
 * A rounded-border panel that works as a clickable image button. A picture box fills it, a label
 * holds the caption over or beside the picture, and a plain Button behind both gives it keyboard
 * focus. Moving the mouse over the panel, picture or label, or focus reaching the hidden button,
 * swaps in the hover images, and leaving restores the normal ones. Clicks on any inner control are
 * passed on to this control's own Click event. TextAlign decides where the label sits and how both
 * are sized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LantaLor.Controls
{
    public class ImageButton : Shape
    {
        /// <summary>
        /// The picture box covers this button, so mouse input lands on the picture and label
        /// instead. It still takes focus through TabIndex, and its Enter, Leave and Click drive the
        /// hover images and the Click event.
        /// </summary>
        private readonly Button _button;
        private readonly PictureBox _lblImage;
        private readonly Label _lblText;
        /// <summary>
        /// The normal images are kept here because the hover handlers overwrite the picture box's
        /// images, and the leave handlers restore them from these fields.
        /// </summary>
        private Image _buttonBackgroundImage;
        private Image _buttonImage;
        private string _buttonText;
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        private IContainer components = null;

        public ImageButton()
        {
            InitializeComponent();
            ResumeLayout(false);

            BorderStyle = BorderStyle.None;
            BackColor = Color.Transparent;
            AutoSize = false;
            Cursor = Cursors.Hand;

            // TextAlign here reads the field default, MiddleCenter, so the caption starts centred
            // over the picture.
            _lblText = new Label
            {
                BackColor = Color.Transparent,
                Dock = DockStyle.Fill,
                TextAlign = TextAlign,
                AutoSize = false,
                BorderStyle = BorderStyle.None,
                FlatStyle = FlatStyle.Flat
            };

            _lblImage = new PictureBox
            {
                SizeMode = PictureBoxSizeMode.Zoom,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackColor = Color.Transparent,
                Dock = DockStyle.Fill,
                AutoSize = false,
                BorderStyle = BorderStyle.None
            };

            // The label is nested in the picture box and brought to the front so the caption draws
            // over the image.
            _lblImage.Controls.Add(_lblText);
            Controls.Add(_lblImage);
            _lblText.BringToFront();

            // Both inner controls get the same handlers because mouse events over a child are not
            // raised on the panel. The panel's own overrides only cover its uncovered area.
            _lblImage.MouseMove += LabelMouseMove;
            _lblImage.MouseLeave += LabelMouseLeave;
            _lblImage.MouseHover += LabelMouseHover;
            _lblImage.Click += LabelClick;

            _lblText.MouseMove += LabelMouseMove;
            _lblText.MouseLeave += LabelMouseLeave;
            _lblText.MouseHover += LabelMouseHover;
            _lblText.Click += LabelClick;

            _button = new Button
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(_button);
            // Sending the button to the back keeps the earlier-added picture box on top of it.
            _button.SendToBack();

            _button.Click += LabelClick;
            _button.Enter += ButtonOnEnter;
            _button.Leave += ButtonOnLeave;

            PerformLayout();
        }

        public string ButtonText
        {
            get { return _buttonText; }
            set
            {
                _buttonText = value;
                _lblText.Text = value;
                Refresh();
            }
        }

        /// <summary>
        /// The value is copied to the hidden button so the Tab key can reach the control that takes
        /// focus.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public new int TabIndex
        {
            get { return base.TabIndex; }
            set
            {
                base.TabIndex = value;
                _button.TabIndex = value;
            }
        }

        public Image ButtonImage
        {
            get { return _buttonImage; }
            set
            {
                _buttonImage = value;
                _lblImage.Image = value;
                // The picture box is sized to the image, so a 48-wide image makes it 48 wide,
                // while null keeps the old width. OnResize later resets the width to Height.
                _lblImage.Width = value != null ? value.Width : _lblImage.Width;
                Refresh();
            }
        }

        /// <summary>
        /// This hides the base property with a plain auto-property, so a value set here never
        /// reaches the panel. ButtonBackgroundImage is the one that shows.
        /// </summary>
        [Browsable(false)]
        public new Image BackgroundImage { get; set; }

        public Image ButtonBackgroundImage
        {
            get { return _buttonBackgroundImage; }
            set
            {
                _buttonBackgroundImage = value;
                _lblImage.BackgroundImage = value;
                Refresh();
            }
        }

        /// <summary>
        /// These only appear once a hover or focus handler copies them in. If they are null, the
        /// picture box shows nothing while hovered.
        /// </summary>
        public Image ButtonHoverImage { get; set; }
        public Image ButtonHoverBackgroundImage { get; set; }

        public new Font Font
        {
            set
            {
                base.Font = value;
                _lblText.Font = value;
            }
            get { return base.Font; }
        }

        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set
            {
                _textAlign = value;

                if (value == ContentAlignment.TopCenter ||
                    value == ContentAlignment.MiddleCenter ||
                    value == ContentAlignment.BottomCenter)
                {
                    Controls.Remove(_lblText);
                    _lblImage.Controls.Add(_lblText);
                    _lblText.BringToFront();

                    _lblImage.Dock = DockStyle.Fill;
                    _lblText.Dock = DockStyle.Fill;
                    _lblText.TextAlign = value;
                }

                // For the left values, the label becomes a direct child of the panel and the
                // picture docks right at the image's width. For example, a 200-wide control with a
                // 48-wide image leaves 152 for the text, starting at x 0.
                if (value == ContentAlignment.TopLeft ||
                    value == ContentAlignment.MiddleLeft ||
                    value == ContentAlignment.BottomLeft)
                {
                    _lblImage.Controls.Remove(_lblText);
                    Controls.Add(_lblText);
                    _lblText.BringToFront();

                    _lblImage.Dock = DockStyle.Right;
                    _lblImage.Width = ButtonImage != null ? ButtonImage.Width : _lblImage.Width;

                    _lblText.Left = 0;
                    _lblText.Width = Width - _lblImage.Width;
                    _lblText.TextAlign = value;
                }

                // The right values are the mirror case: the picture docks left and the text starts
                // at its right edge. The label gets the matching Left alignment, so MiddleRight
                // becomes MiddleLeft, placing the text against the picture.
                if (value == ContentAlignment.TopRight ||
                    value == ContentAlignment.MiddleRight ||
                    value == ContentAlignment.BottomRight)
                {
                    _lblImage.Controls.Remove(_lblText);
                    Controls.Add(_lblText);
                    _lblText.BringToFront();

                    _lblImage.Dock = DockStyle.Left;
                    _lblImage.Width = ButtonImage != null ? ButtonImage.Width : _lblImage.Width;

                    _lblText.Left = _lblImage.Width;
                    _lblText.Width = Width - _lblImage.Width;
                    _lblText.TextAlign = value == ContentAlignment.TopRight
                                             ? ContentAlignment.TopLeft
                                             : (value == ContentAlignment.MiddleRight
                                                    ? ContentAlignment.MiddleLeft
                                                    : (value == ContentAlignment.BottomRight
                                                           ? ContentAlignment.BottomLeft
                                                           : value));
                }
                Refresh();
            }
        }

        /// <summary>
        /// Subscribers are attached to the picture box's KeyPress, not the panel's.
        /// </summary>
        [Browsable(true)]
        public event KeyPressEventHandler KeyPress
        {
            add { _lblImage.KeyPress += value; }
            remove { _lblImage.KeyPress -= value; }
        }

        private void ButtonOnEnter(object sender, EventArgs e)
        {
            _lblImage.Image = ButtonHoverImage;
            _lblImage.BackgroundImage = ButtonHoverBackgroundImage;
        }

        private void ButtonOnLeave(object sender, EventArgs e)
        {
            _lblImage.Image = ButtonImage;
            _lblImage.BackgroundImage = ButtonBackgroundImage;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            _lblImage.Image = ButtonHoverImage;
            _lblImage.BackgroundImage = ButtonHoverBackgroundImage;
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _lblImage.Image = ButtonImage;
            _lblImage.BackgroundImage = ButtonBackgroundImage;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            _lblImage.Image = ButtonHoverImage;
            _lblImage.BackgroundImage = ButtonHoverBackgroundImage;
            base.OnMouseHover(e);
        }

        private void LabelMouseMove(object sender, MouseEventArgs e)
        {
            _lblImage.Image = ButtonHoverImage;
            _lblImage.BackgroundImage = ButtonHoverBackgroundImage;
        }

        private void LabelMouseLeave(object sender, EventArgs e)
        {
            _lblImage.Image = ButtonImage;
            _lblImage.BackgroundImage = ButtonBackgroundImage;
        }

        private void LabelMouseHover(object sender, EventArgs e)
        {
            _lblImage.Image = ButtonHoverImage;
            _lblImage.BackgroundImage = ButtonHoverBackgroundImage;
        }

        /// <summary>
        /// The AppStarting cursor shows only while the Click handlers run, synchronously, inside
        /// OnClick.
        /// </summary>
        private void LabelClick(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            OnClick(e);
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// This keeps the image area as wide as the control is tall, so 40 tall gives 40 wide, and
        /// it overrides widths set by ButtonImage or TextAlign.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            _lblImage.Width = Height;
            base.OnResize(eventargs);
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
