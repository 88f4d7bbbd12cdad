/*
 * Tests the custom input controls on a real, shown form. Show lays the controls out and displays
 * them. Type pushes simulated key strokes straight into a control's WndProc. ScreenPixel reads
 * back what was actually drawn on screen. Each test builds its controls, shows them inside a using
 * block so the form is disposed, drives them, and then asserts on Text, Value, border colours or
 * painted pixels. Nothing is read until the form is shown and pending events have been pumped, so
 * handles exist and painting has happened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LantaLor.Controls;
using Xunit;

namespace EnterpriseApplications.Tests.Controls
{
    /// <summary>
    /// The LantaLor controls on a shown form under Xvfb. Keys go to the inner control as the
    /// WM_KEYDOWN / WM_CHAR / WM_KEYUP messages a key stroke gives.
    /// </summary>
    [Collection("WinForms")]
    public class ControlsTests
    {
        /// <summary>
        /// Stacks the controls down the form with a 10-pixel gap, starting at y = 10. Two 26-high
        /// controls land at y = 10 and y = 46. An ImageButton keeps the size its test gave it, and
        /// every other control is forced to 200 by 26. The caller owns and disposes the returned
        /// form.
        /// </summary>
        private static Form Show(params Control[] controls)
        {
            var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 40), ClientSize = new Size(300, 260), BackColor = Color.White };
            var top = 10;
            foreach (var control in controls)
            {
                control.Location = new Point(10, top);
                if (!(control is ImageButton)) control.Size = new Size(200, 26);
                form.Controls.Add(control);
                top += control.Height + 10;
            }
            form.Show();
            // Pumps the queue so handles are created and the first paint has run before the test
            // touches the controls.
            Application.DoEvents();
            return form;
        }

        private static void Type(Control control, params object[] keys)
        {
            // WndProc is protected, so it is reached by reflection. The messages then bypass the
            // queue and are handled synchronously before Type returns.
            var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var key in keys)
            {
                // A char is sent with its upper-case letter as the key code, so 'x' goes as
                // Keys.X. A Keys value is sent with '.' as its character, so OemPeriod and Decimal
                // both deliver a period.
                var code = key is Keys ? (Keys)key : (Keys)char.ToUpper((char)key);
                var ch = key is Keys ? '.' : (char)key;
                // The three messages for each key go in stroke order: down, char, up.
                wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x100, (IntPtr)(int)code, IntPtr.Zero) });
                wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x102, (IntPtr)ch, IntPtr.Zero) });
                wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x101, (IntPtr)(int)code, IntPtr.Zero) });
            }
        }

        /// <summary>
        /// Refresh and DoEvents make sure the control has finished painting before the pixel is
        /// copied. The pixel comes from the real screen, so the form must be visible there. x and y
        /// are client coordinates of the control.
        /// </summary>
        private static Color ScreenPixel(Control control, int x, int y)
        {
            control.Refresh();
            Application.DoEvents();
            using (var bitmap = new Bitmap(1, 1))
            {
                using (var g = Graphics.FromImage(bitmap))
                    g.CopyFromScreen(control.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
                return bitmap.GetPixel(0, 0);
            }
        }

        [Fact]
        public void NBTextBox_TakesDigitsOnly()
        {
            var box = new NBTextBox();
            using (Show(box))
            {
                box.TextBox.Focus();
                // Without AllowDecimal, letters, the space, the minus sign and both period keys
                // are all dropped, leaving only 7 and 8.
                Type(box.TextBox, '7', 'x', ' ', '-', Keys.OemPeriod, Keys.Decimal, '8');
                Assert.Equal("78", box.Text);
            }
        }

        [Fact]
        public void NBTextBox_AllowDecimal_TakesOnePointAndDecimalPlaceDigits()
        {
            var box = new NBTextBox { AllowDecimal = true, DecimalPlace = 2 };
            using (Show(box))
            {
                box.TextBox.Focus();
                // Trace: 1, 2 are kept, 'a' is dropped, the first period is kept, 3 is kept. The
                // second period is refused because one is already present. 4 is kept, and 5 is
                // refused because DecimalPlace 2 allows only two digits after the point.
                Type(box.TextBox, '1', '2', 'a', Keys.OemPeriod, '3', Keys.Decimal, '4', '5');
                Assert.Equal("12.34", box.Text);
            }
        }

        [Fact]
        public void MBTextBox_FormatsTextByMask()
        {
            var box = new MBTextBox { Mask = "(999) 000-0000" };
            using (Show(box))
            {
                // The raw digits are set in code rather than typed, so the mask's literal
                // characters must be inserted when Text is assigned.
                box.Text = "5551234567";
                Assert.Equal("(555) 123-4567", box.Text);
            }
        }

        [Fact]
        public void BComboBox_BindsDataSource()
        {
            var box = new BComboBox { DisplayMember = "Key", ValueMember = "Value" };
            var changes = 0;
            box.SelectedIndexChanged += (sender, e) => changes++;
            using (Show(box))
            {
                // Binding selects the first row, and that can raise SelectedIndexChanged, so the
                // counter is reset afterwards. The later change of index must then raise the event
                // exactly once.
                box.DataSource = new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("Cash", 1), new KeyValuePair<string, int>("Card", 2) };
                Assert.Equal("Cash", box.Text);
                changes = 0;
                box.ComboBox.SelectedIndex = 1;
                Assert.Equal("Card", box.Text);
                Assert.Equal(2, box.ComboBox.SelectedValue);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void BDatePicker_ShowsValueAsMonthDayYear()
        {
            var picker = new BDatePicker();
            using (Show(picker))
            {
                // The picker shows only month-day-year, yet Value must still return the 15:30 time
                // part unchanged.
                picker.Value = new DateTime(2026, 3, 7, 15, 30, 0);
                Assert.Equal("03-07-2026", picker.DatePick.Text);
                Assert.Equal(new DateTime(2026, 3, 7, 15, 30, 0), picker.Value);
            }
        }

        [Fact]
        public void ImageButton_RaisesClickOnce()
        {
            var button = new ImageButton { ButtonText = "Pay", Size = new Size(120, 40) };
            var clicks = 0;
            // Inside the handler the cursor is AppStarting; after the click it must be back to
            // Hand.
            button.Click += (sender, e) => { clicks++; Assert.Equal(Cursors.AppStarting, button.Cursor); };
            using (Show(button))
            {
                button.Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal(1, clicks);
                Assert.Equal(Cursors.Hand, button.Cursor);
            }
        }

        [Fact]
        public void FramedControls_ShowFocusedBorderWhileFocused()
        {
            // All four types are held as Shape, so BorderColor can be read uniformly.
            var frames = new Shape[]
            {
                new BTextBox { BorderColor = Color.Gray, FocusedBorderColor = Color.Red },
                new MBTextBox { BorderColor = Color.Gray, FocusedBorderColor = Color.Red },
                new BComboBox { BorderColor = Color.Gray, FocusedBorderColor = Color.Red },
                new BDatePicker { BorderColor = Color.Gray, FocusedBorderColor = Color.Red }
            };
            using (Show(frames))
            {
                for (var i = 0; i < frames.Length; i++)
                {
                    // Focus moves to each frame's inner control in turn. Only that frame may show
                    // the focused colour, and the frame that lost focus must have gone back to
                    // gray.
                    frames[i].Controls[0].Focus();
                    Application.DoEvents();
                    for (var j = 0; j < frames.Length; j++)
                        Assert.Equal(i == j ? Color.Red : Color.Gray, frames[j].BorderColor);
                }
            }
        }

        [Fact]
        public void Shape_PaintsRoundedBorder()
        {
            var shape = new Shape { BorderColor = Color.Red, BorderWidth = 2 };
            using (Show(shape))
            using (var bitmap = new Bitmap(shape.Width, shape.Height))
            {
                // The edge midpoints must carry the border colour while the corner pixel must not,
                // which shows the corners are rounded.
                shape.DrawToBitmap(bitmap, new Rectangle(Point.Empty, shape.Size));
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(shape.Width / 2, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, shape.Height / 2).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void ComboAndDatePick_PaintFlatButtonWithArrow()
        {
            var combo = new Combo { BackColor = Color.Yellow };
            var datePick = new DatePick { BackColor = Color.Yellow };
            using (Show(combo, datePick))
            {
                foreach (Control control in new Control[] { combo, datePick })
                {
                    // For a 200 by 26 control this samples x = 183 at y = 13 and expects the
                    // button's fill to equal BackColor, meaning a flat button. It then samples x =
                    // 191 at y = (26 - 5) / 2 + 1 = 11 and expects the arrow in ControlText.
                    Assert.Equal(Color.Yellow.ToArgb(), ScreenPixel(control, control.Width - 17, control.Height / 2).ToArgb());
                    Assert.Equal(SystemColors.ControlText.ToArgb(), ScreenPixel(control, control.Width - 9, (control.Height - 5) / 2 + 1).ToArgb());
                }
            }
        }
    }
}
