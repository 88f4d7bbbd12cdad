/*
 * Hosts a borderless TextBox docked inside the Shape base, so the base draws the border. Focus
 * changes on the inner box switch that border between BorderColor and FocusedBorderColor. The
 * constructor configures, adds and wires the box, and the TextBox property can swap in a different
 * box, moving the docking, Controls entry and focus wiring to it. Text, alignment, wrapping,
 * length, read-only, font and enabled state, along with the key, text and leave events, all pass
 * straight through to the current inner box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Text;

namespace LantaLor.Controls
{
    /// <summary>
    /// A textbox with border and rounded corners
    /// </summary>
    public class BTextBox : LantaLor.Controls.Shape
    {
        #region Fields 

        /// <summary>
        /// Overwritten by a new TextBox in the constructor, so this initial instance is never added
        /// to Controls.
        /// </summary>
        private TextBox _txtBox = new TextBox();

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public BTextBox()
            : base()
        {
            //
            // Initialize the control
            //
            this.InitializeComponent();
            this.ResumeLayout(false);

            //
            // Default border style will be set to none
            // again border will be drawn from the shape class itself.
            //
            this.BorderStyle = BorderStyle.None;

            //
            // this will avoid any UI flickering.
            //
            this.AutoSize = false;

            //
            // Setting default background color = transparent
            //
            this.BackColor = Color.Transparent;

            //
            // Customize the texbox control properties.
            //
            this._txtBox = new TextBox();
            // Fill docking makes the box take the shape's whole client area and follow its size.
            this._txtBox.Dock = DockStyle.Fill;
            this._txtBox.AutoSize = false;
            // The inner box draws no border of its own, leaving the visible border to the base
            // shape.
            this._txtBox.BorderStyle = BorderStyle.None;

            //
            // Add the textbox to shape.
            //
            this.Controls.Add(_txtBox);

            //
            // Register got focus event
            //
            this._txtBox.GotFocus += new EventHandler(TextBoxGotFocus);

            //
            // Register lost focus.
            //
            this._txtBox.LostFocus += new EventHandler(TextBoxLostFocus);

        }

        #endregion

        #region Properties

        private Color _borderColor = SystemColors.Control;
        /// <summary>
        /// Holds the unfocused border color and pushes it to the base at once. If the box is
        /// focused when this is set, the border shows this color until focus changes again.
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                this._borderColor = value;
                base.BorderColor = value;
            }
        }

        private Color _focusedBorderColor = SystemColors.Control;
        /// <summary>
        /// Stored only. GotFocus reads it later, so a change made while focused stays hidden until
        /// the next time the box gains focus.
        /// </summary>
        public Color FocusedBorderColor
        {
            get { return _focusedBorderColor; }
            set { _focusedBorderColor = value; }
        }

        /// <summary>
        /// Sets the font on both the wrapper and the inner box, so the typed text uses it.
        /// </summary>
        public new Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                _txtBox.Font = value;
            }
        }

        /// <summary>
        /// Hides the inherited Enabled, so it is reached only through a BTextBox reference and
        /// leaves the wrapper's own state untouched. The inner back color becomes White when
        /// disabling or SystemColors.Window when enabling, and is set before Enabled changes.
        /// </summary>
        public new bool Enabled
        {
            get { return _txtBox.Enabled; }
            set
            {
                if (!value)
                {
                    _txtBox.BackColor = Color.White;
                }
                else
                {
                    _txtBox.BackColor = SystemColors.Window;
                }
                
                _txtBox.Enabled = value;
            }
        }

        /// <summary>
        /// Swapping moves the focus handlers and the Controls entry from the old box to the new
        /// one. Delegates built from the same method and target compare equal, so the -= calls do
        /// detach them. Only Dock is set on the incoming box, so its BorderStyle and AutoSize stay
        /// as given, and the old box is removed but not disposed here. A null value throws at the
        /// Dock assignment after the old box has already been removed.
        /// </summary>
        [Browsable(false)]
        public TextBox TextBox
        {
            get { return _txtBox; }
            set
            {
                this._txtBox.GotFocus -= new EventHandler(TextBoxGotFocus);
                this._txtBox.LostFocus -= new EventHandler(TextBoxLostFocus);
                this.Controls.Remove(_txtBox);
                _txtBox = value;
                this._txtBox.Dock = DockStyle.Fill;
                this.Controls.Add(_txtBox);
                this._txtBox.GotFocus += new EventHandler(TextBoxGotFocus);
                this._txtBox.LostFocus += new EventHandler(TextBoxLostFocus);
            }
        }

        [Browsable(true)]
        public new string Text
        {
            get { return _txtBox.Text; }
            set
            {
                _txtBox.Text = value;
            }
        }

        [Browsable(true)]
        public HorizontalAlignment TextAlign
        {
            get { return _txtBox.TextAlign; }
            set
            {
                _txtBox.TextAlign = value;
            }
        }

        /// <summary>
        /// WordWrap affects only a multiline TextBox. This class never sets Multiline itself,
        /// though callers can do so through the TextBox property.
        /// </summary>
        [Browsable(true)]
        public bool WordWrap
        {
            get { return _txtBox.WordWrap; }
            set
            {
                _txtBox.WordWrap = value;
            }
        }

        /// <summary>
        /// Limits how many characters can be typed; TextBox rejects negative values with
        /// ArgumentOutOfRangeException.
        /// </summary>
        [Browsable(true)]
        public int MaxLength
        {
            get { return _txtBox.MaxLength; }
            set
            {
                _txtBox.MaxLength = value;
            }
        }

        [Browsable(true)]
        public bool ReadOnly
        {
            get { return _txtBox.ReadOnly; }
            set
            {
                _txtBox.ReadOnly = value;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Handlers are added to the inner box itself, so the sender they receive is the TextBox,
        /// not this wrapper; every forwarded event below works the same way.
        /// </summary>
        [Browsable(true)]
        public new event EventHandler TextChanged
        {
            add
            {
                _txtBox.TextChanged += value;
            }

            remove
            {
                _txtBox.TextChanged -= value;
            }
        }

        [Browsable(true)]
        public new event KeyPressEventHandler KeyPress
        {
            add
            {
                _txtBox.KeyPress += value;
            }

            remove
            {
                _txtBox.KeyPress -= value;
            }
        }

        [Browsable(true)]
        public new event KeyEventHandler KeyUp
        {
            add
            {
                _txtBox.KeyUp += value;
            }

            remove
            {
                _txtBox.KeyUp -= value;
            }
        }

        [Browsable(true)]
        public new event KeyEventHandler KeyDown
        {
            add
            {
                _txtBox.KeyDown += value;
            }

            remove
            {
                _txtBox.KeyDown -= value;
            }
        }

        [Browsable(true)]
        public new event EventHandler Leave
        {
            add
            {
                _txtBox.Leave += value;
            }

            remove
            {
                _txtBox.Leave -= value;
            }
        }


        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs when the inner box gains focus and shows FocusedBorderColor through the base class.
        /// </summary>
        private void TextBoxGotFocus(object sender, EventArgs e)
        {
            base.BorderColor = FocusedBorderColor;
        }

        private void TextBoxLostFocus(object sender, EventArgs e)
        {
            base.BorderColor = BorderColor;
        }

        #endregion

        #region Dispose 

        //*********************************************

        protected override void Dispose(bool disposing)
        {
            // Child controls, including the inner box, are disposed by base Dispose; this step
            // releases only the component container.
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
