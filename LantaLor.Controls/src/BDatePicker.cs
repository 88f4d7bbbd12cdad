/*
 * Wraps a DatePick date picker inside the Shape base control, so the base draws the border while
 * the docked child handles date entry. The constructor builds, docks and adds the child, then
 * hooks its focus events. When the child gains focus, the base border switches to
 * FocusedBorderColor, and when it loses focus the border goes back to BorderColor. Value, Font,
 * Enabled and the key, text and leave events are all forwarded to whichever DatePick the _datePick
 * field currently holds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Text;

namespace LantaLor.Controls
{
    public class BDatePicker : LantaLor.Controls.Shape
    {
        #region Fields 

        /// <summary>
        /// The constructor replaces this instance with a fresh DatePick before configuring it, so
        /// only the constructor's instance is docked, added to Controls and wired for focus.
        /// </summary>
        private DatePick _datePick = new DatePick();


        /// <summary>
        /// Filled by InitializeComponent and released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public BDatePicker()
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
            // Setting default background color = transparent
            //
            this.BackColor = Color.Transparent;

            //
            // this will avoid any UI flickering.
            //
            this.AutoSize = false;

            //
            // Customize the date picker control properties.
            //
            this._datePick = new DatePick();
            // Fill docking makes the picker cover the whole client area of the shape, so resizing
            // the wrapper resizes the picker with it.
            this._datePick.Dock = DockStyle.Fill;
            this._datePick.AutoSize = false;
            this._datePick.Format = DateTimePickerFormat.Custom;
            // Shows a two-digit month, a two-digit day and a four-digit year separated by dashes.
            // This takes effect only because Format was set to Custom on the line above.
            this._datePick.CustomFormat = "MM-dd-yyyy";
            // Starts at the current local date and time. The time part is kept in Value even
            // though the custom format hides it.
            this._datePick.Value = DateTime.Now;
            this._datePick.CalendarForeColor = Color.Black;

            //
            // Add the date picker to shape.
            //
            this.Controls.Add(_datePick);

            //
            // Register got focus event
            //
            this._datePick.GotFocus += new EventHandler(DatePickGotFocus);

            //
            // Register lost focus.
            //
            this._datePick.LostFocus += new EventHandler(DatePickLostFocus);

        }

        #endregion

        #region Properties

        private Color _borderColor = SystemColors.Control;
        /// <summary>
        /// Holds the border color used when the picker is not focused. Setting it pushes the color
        /// to the base at once, so if the picker is focused at that moment the border shows this
        /// color until the next focus change.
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

        /// <summary>
        /// Hides the inherited Enabled, so only code typed as BDatePicker reaches it. It toggles
        /// the child and leaves the wrapper itself as it was. The back color is set before Enabled
        /// changes: White when disabling, SystemColors.Window when enabling.
        /// </summary>
        public new bool Enabled
        {
            get { return _datePick.Enabled; }
            set
            {
                if (!value)
                {
                    _datePick.BackColor = Color.White;
                }
                else
                {
                    _datePick.BackColor = SystemColors.Window;
                }
                
                _datePick.Enabled = value;
            }
        }

        private Color _focusedBorderColor = SystemColors.Control;
        /// <summary>
        /// Only stored here. It reaches the border on the child's next GotFocus, so changing it
        /// while the picker is focused shows nothing until focus leaves and returns.
        /// </summary>
        public Color FocusedBorderColor
        {
            get { return _focusedBorderColor; }
            set { _focusedBorderColor = value; }
        }

        /// <summary>
        /// Applies the font to both the wrapper and the child, so the displayed date uses it.
        /// </summary>
        public new Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                _datePick.Font = value;
            }
        }

        /// <summary>
        /// Replacing the picker only swaps the field. The earlier instance stays in Controls with
        /// its focus handlers, while Value, Enabled, Font and the forwarded events act on the new
        /// one.
        /// </summary>
        [Browsable(false)]
        public DatePick DatePick
        {
            get { return _datePick; }
            set
            {
                _datePick = value;
            }
        }

        [Browsable(true)]
        public DateTime Value
        {
            get { return _datePick.Value; }
            set
            {
                _datePick.Value = value;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handlers attach directly to the child, so they receive the DatePick as sender, not this
        /// wrapper; the same holds for every forwarded event below.
        /// </summary>
        [Browsable(true)]
        public new event EventHandler TextChanged
        {
            add
            {
                _datePick.TextChanged += value;
            }

            remove
            {
                _datePick.TextChanged -= value;
            }
        }

        [Browsable(true)]
        public new event KeyPressEventHandler KeyPress
        {
            add
            {
                _datePick.KeyPress += value;
            }

            remove
            {
                _datePick.KeyPress -= value;
            }
        }

        [Browsable(true)]
        public new event KeyEventHandler KeyUp
        {
            add
            {
                _datePick.KeyUp += value;
            }

            remove
            {
                _datePick.KeyUp -= value;
            }
        }

        [Browsable(true)]
        public new event KeyEventHandler KeyDown
        {
            add
            {
                _datePick.KeyDown += value;
            }

            remove
            {
                _datePick.KeyDown -= value;
            }
        }

        [Browsable(true)]
        public new event EventHandler Leave
        {
            add
            {
                _datePick.Leave += value;
            }

            remove
            {
                _datePick.Leave -= value;
            }
        }


        #endregion

        #region Event Handlers

        private void DatePickGotFocus(object sender, EventArgs e)
        {
            base.BorderColor = FocusedBorderColor;
        }

        private void DatePickLostFocus(object sender, EventArgs e)
        {
            base.BorderColor = BorderColor;
        }

        #endregion

        #region Dispose 

        //*********************************************

        protected override void Dispose(bool disposing)
        {
            // Base Dispose disposes the child controls in Controls, including the picker; this
            // step only releases the component container.
            if (disposing && components != null)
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
