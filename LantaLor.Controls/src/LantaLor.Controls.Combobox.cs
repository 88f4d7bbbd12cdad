/*
 * Hosts a flat-styled Combo docked inside the Shape base, so the base draws the border. The inner
 * control's focus events switch that border between BorderColor and FocusedBorderColor. Data
 * binding (DataSource, DisplayMember, ValueMember), items, auto-complete, drop-down style, text,
 * length, font and enabled state are all forwarded to the _cmbBox field, as are the key, text,
 * leave and selection-change events. Because everything goes through that field, replacing it
 * through the ComboBox property sends all of these to the new object, while the original stays
 * docked and wired for focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Text;

namespace LantaLor.Controls
{
    /// <summary>
    /// A combobox with simple style. only has border
    /// </summary>
    public class BComboBox : LantaLor.Controls.Shape
    {
        #region Fields 

        /// <summary>
        /// The constructor overwrites this with a new Combo before configuring it, so this first
        /// instance is never added to Controls.
        /// </summary>
        private Combo _cmbBox = new Combo();

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public BComboBox()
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
            // Customize the combobox control properties.
            //
            this._cmbBox = new Combo();
            // Fill docking lays the combo out against the shape's client area once it is added, so
            // the shape's size governs the combo's placement.
            this._cmbBox.Dock = DockStyle.Fill;
            this._cmbBox.AutoSize = false;
            // Flat style keeps the combo from drawing a raised 3D frame inside the shape's own
            // border.
            this._cmbBox.FlatStyle = FlatStyle.Flat;
            this._cmbBox.Height = 15;

            //
            // Add the combobox to shape.
            //
            this.Controls.Add(_cmbBox);

            //
            // Register got focus event
            //
            this._cmbBox.GotFocus += new EventHandler(ComboBoxGotFocus);

            //
            // Register lost focus.
            //
            this._cmbBox.LostFocus += new EventHandler(ComboBoxLostFocus);

        }

        #endregion

        #region Properties

        /// <summary>
        /// Forwarded limit on the number of characters the user can type into the editable part.
        /// </summary>
        [Browsable(true)]
        public int MaxLength
        {
            get { return _cmbBox.MaxLength; }
            set
            {
                _cmbBox.MaxLength = value;
            }
        }

        private Color _borderColor = SystemColors.Control;
        /// <summary>
        /// Stores the unfocused border color and applies it to the base immediately. If the combo
        /// is focused when this is set, that color shows until the next focus change.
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
        /// Hides the inherited Enabled, so it applies only through a BComboBox reference and
        /// toggles just the inner combo. The back color is chosen first: White when disabling,
        /// SystemColors.Window when enabling.
        /// </summary>
        public new bool Enabled
        {
            get { return _cmbBox.Enabled; }
            set
            {
                if (!value)
                {
                    _cmbBox.BackColor = Color.White;
                }
                else
                {
                    _cmbBox.BackColor = SystemColors.Window;
                }
                
                _cmbBox.Enabled = value;
            }
        }

        private Color _focusedBorderColor = SystemColors.Control;
        /// <summary>
        /// Stored only, and read on the next GotFocus. Changing it while the combo is focused has
        /// no visible effect until focus leaves and returns.
        /// </summary>
        public Color FocusedBorderColor
        {
            get { return _focusedBorderColor; }
            set { _focusedBorderColor = value; }
        }

        /// <summary>
        /// Keeps the wrapper and inner combo fonts in step, so the list and edit text use the same
        /// font.
        /// </summary>
        public new Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                _cmbBox.Font = value;
            }
        }

        /// <summary>
        /// Setting this only replaces the field. The old combo remains in Controls with its focus
        /// handlers, while all the forwarded members switch to the new object.
        /// </summary>
        [Browsable(false)]
        public Combo ComboBox
        {
            get { return _cmbBox; }
            set
            {
                _cmbBox = value;
            }
        }

        [Browsable(true)]
        public new string Text
        {
            get { return _cmbBox.Text; }
            set
            {
                _cmbBox.Text = value;
            }
        }

        /// <summary>
        /// Names the property of each bound item that is shown as its text; used together with
        /// DataSource.
        /// </summary>
        [Browsable(true)]
        public string DisplayMember
        {
            get { return _cmbBox.DisplayMember; }
            set
            {
                _cmbBox.DisplayMember = value;
            }
        }

        /// <summary>
        /// Names the property of each bound item used as its value; used together with DataSource.
        /// </summary>
        [Browsable(true)]
        public string ValueMember
        {
            get { return _cmbBox.ValueMember; }
            set
            {
                _cmbBox.ValueMember = value;
            }
        }

        [Browsable(true)]
        public ComboBoxStyle DropDownStyle
        {
            get { return _cmbBox.DropDownStyle; }
            set
            {
                _cmbBox.DropDownStyle = value;
            }
        }


        [Browsable(true)]
        public AutoCompleteMode AutoCompleteMode
        {
            get { return _cmbBox.AutoCompleteMode; }
            set
            {
                _cmbBox.AutoCompleteMode = value;
            }
        }


        [Browsable(true)]
        public AutoCompleteSource AutoCompleteSource
        {
            get { return _cmbBox.AutoCompleteSource; }
            set
            {
                _cmbBox.AutoCompleteSource = value;
            }
        }


        [Browsable(true)]
        public object DataSource
        {
            get { return _cmbBox.DataSource; }
            set
            {
                _cmbBox.DataSource = value;
            }
        }

        /// <summary>
        /// The setter appends rather than replaces. With existing item A and an assigned collection
        /// holding B and C, the result is A, B, C, so Items must be cleared first for a full
        /// replacement. A null value throws when the foreach starts.
        /// </summary>
        [Browsable(true)]
        public ComboBox.ObjectCollection Items
        {
            get { return _cmbBox.Items; }
            set
            {
                foreach (object i in value)
                {
                    _cmbBox.Items.Add(i);
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Subscribes directly on the inner combo, so handlers see the Combo as sender rather than
        /// this wrapper; the other forwarded events behave alike.
        /// </summary>
        [Browsable(true)]
        public new event EventHandler TextChanged
        {
            add
            {
                _cmbBox.TextChanged += value;
            }

            remove
            {
                _cmbBox.TextChanged -= value;
            }
        }

        [Browsable(true)]
        public new event KeyPressEventHandler KeyPress
        {
            add
            {
                _cmbBox.KeyPress += value;
            }

            remove
            {
                _cmbBox.KeyPress -= value;
            }
        }

        [Browsable(true)]
        public new event KeyEventHandler KeyUp
        {
            add
            {
                _cmbBox.KeyUp += value;
            }

            remove
            {
                _cmbBox.KeyUp -= value;
            }
        }

        [Browsable(true)]
        public new event KeyEventHandler KeyDown
        {
            add
            {
                _cmbBox.KeyDown += value;
            }

            remove
            {
                _cmbBox.KeyDown -= value;
            }
        }

        [Browsable(true)]
        public new event EventHandler Leave
        {
            add
            {
                _cmbBox.Leave += value;
            }

            remove
            {
                _cmbBox.Leave -= value;
            }
        }

        /// <summary>
        /// Lets callers react to list selection changes without reaching into the ComboBox
        /// property.
        /// </summary>
        [Browsable(true)]
        public new event EventHandler SelectedIndexChanged
        {
            add
            {
                _cmbBox.SelectedIndexChanged += value;
            }

            remove
            {
                _cmbBox.SelectedIndexChanged -= value;
            }
        }


        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs when the inner combo gains focus and shows FocusedBorderColor through the base
        /// class.
        /// </summary>
        private void ComboBoxGotFocus(object sender, EventArgs e)
        {
            base.BorderColor = FocusedBorderColor;
        }

        private void ComboBoxLostFocus(object sender, EventArgs e)
        {
            base.BorderColor = BorderColor;
        }

        #endregion

        #region Dispose 

        //*********************************************

        protected override void Dispose(bool disposing)
        {
            // Base Dispose takes care of the child controls in Controls; this step releases only
            // the component container.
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
