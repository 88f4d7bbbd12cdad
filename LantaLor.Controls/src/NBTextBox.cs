/*
 * Restricts text input to numbers. KeyDown decides whether the coming character is blocked, and
 * the KeyPress that follows for the same keystroke applies that decision. Digits, navigation and
 * editing keys pass. Anything typed with Shift, any other key, and a second point or any point
 * when AllowDecimal is off are blocked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LantaLor.Controls
{
    public class NBTextBox : BTextBox
    {
        /// <summary>
        /// This carries the KeyDown verdict to the next KeyPress, and KeyDown resets it first each
        /// time.
        /// </summary>
        private bool _handled;
        private IContainer components = null;

        public NBTextBox()
        {
            AllowDecimal = false;
            InitializeComponent();
            TextBox.KeyDown += TextBoxKeyDown;
            TextBox.KeyPress += TextBoxKeyPress;
        }

        public int DecimalPlace { get; set; }
        public bool AllowDecimal { get; set; }

        protected bool HasDecimalPlace(string value, int decimalPlace)
        {
            var index = value.IndexOf('.');
            // This is true when at least decimalPlace characters follow the point. For example,
            // "12.34" with 2 gives 2 < 3, so a digit is blocked, while "12.3" gives 2 < 2, which
            // is false. The whole Text is checked, not the caret position.
            return index >= 0 && index < value.Length - decimalPlace;
        }

        private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // This overrides any Handled value set by handlers on this control's own KeyPress.
            e.Handled = _handled;
        }

        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(e);
            _handled = e.Shift;
            var keyCode = e.KeyCode;
            if ((keyCode >= Keys.D0 && keyCode <= Keys.D9) ||
                (keyCode >= Keys.NumPad0 && keyCode <= Keys.NumPad9))
            {
                if (AllowDecimal && HasDecimalPlace(Text, DecimalPlace)) _handled = true;
                return;
            }


            if (keyCode == Keys.OemPeriod || keyCode == Keys.Decimal)
            {
                if (AllowDecimal)
                {
                    if (Text.IndexOf('.') != -1) _handled = true;
                }
                else
                {
                    _handled = true;
                }
                return;
            }

            switch (keyCode)
            {
                case Keys.Back:
                case Keys.Return:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Delete:
                    break;
                default:
                    _handled = true;
                    break;
            }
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
