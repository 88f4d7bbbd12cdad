/*
 * Hosts a borderless MaskedTextBox docked inside the Shape base, so the base draws the border.
 * Focus changes on the inner box switch that border between BorderColor and FocusedBorderColor.
 * Mask, text, alignment, wrapping, length, font and enabled state, along with the key, text and
 * leave events, are forwarded to whichever MaskedTextBox the _txtBox field holds. Replacing the
 * field through the TextBox property redirects all of these, while the box added in the
 * constructor stays docked and wired for focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Text;

namespace LantaLor.Controls
{
    /// <summary>
    /// A masked textbox with border and rounded corners
    /// </summary>
    public class MBTextBox : LantaLor.Controls.Shape
    {
        #region Fields 

        /// <summary>
        /// The constructor replaces this with a fresh MaskedTextBox, so only the constructor's
        /// instance is docked, added to Controls and wired for focus.
        /// </summary>
        private MaskedTextBox _txtBox = new MaskedTextBox();

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public MBTextBox()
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
            // Customize the masked texbox control properties.
            //
            this._txtBox = new MaskedTextBox();
            this._txtBox.Dock = DockStyle.Fill;
            this._txtBox.AutoSize = false;
            // The inner box has no border of its own, so the only visible border is the one the
            // base shape draws.
            this._txtBox.BorderStyle = BorderStyle.None;

            //
            // Add the mask textbox to shape.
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

        /// <summary>
        /// Controls which characters the user may type. With a mask of 00-00 the box takes four
        /// digits around a fixed dash, and an empty mask allows free text.
        /// </summary>
        [Browsable(true)]
        public string Mask
        {
            get { return _txtBox.Mask; }
            set
            {
                _txtBox.Mask = value;
            }
        }

        private Color _borderColor = SystemColors.Control;
        /// <summary>
        /// Keeps the unfocused border color and applies it to the base immediately. If the box is
        /// focused when this is set, that color shows until the next focus change.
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
        /// Only stored here. GotFocus reads it later, so a new value appears the next time the box
        /// gains focus.
        /// </summary>
        public Color FocusedBorderColor
        {
            get { return _focusedBorderColor; }
            set { _focusedBorderColor = value; }
        }

        /// <summary>
        /// Sets the font on both the wrapper and the masked box, so the typed text uses it.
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
        /// Hides the inherited Enabled, so it is reached only through an MBTextBox reference and
        /// changes just the inner box. The back color is set first: White when disabling,
        /// SystemColors.Window when enabling.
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
        /// The setter only swaps the field. The original box keeps its place in Controls and its
        /// focus handlers, while the forwarded properties and events act on the new one.
        /// </summary>
        [Browsable(false)]
        public MaskedTextBox TextBox
        {
            get { return _txtBox; }
            set
            {
                _txtBox = value;
            }
        }

        /// <summary>
        /// The masked box's TextMaskFormat decides whether the returned text includes literals and
        /// prompt characters.
        /// </summary>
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

        [Browsable(true)]
        public bool WordWrap
        {
            get { return _txtBox.WordWrap; }
            set
            {
                _txtBox.WordWrap = value;
            }
        }

        [Browsable(true)]
        public int MaxLength
        {
            get { return _txtBox.MaxLength; }
            set
            {
                _txtBox.MaxLength = value;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Handlers are attached to the masked box directly, so the sender they get is the
        /// MaskedTextBox, not this wrapper; the forwarded events below work the same way.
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
        /// Runs when the masked box gains focus and shows FocusedBorderColor through the base
        /// class.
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
            // Base Dispose disposes the child controls, including the masked box; this step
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
