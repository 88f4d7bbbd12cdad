/*
 * Starts a demo window that stacks one of each LantaLor control beside a caption, and can close
 * itself after a given number of seconds. ControlsForm lays the rows out top to bottom through
 * Add, which keeps a running vertical offset in _top. The ImageButton is wired to a status label
 * that is positioned beside it only after layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LantaLor.Controls.Example
{
    /// <summary>
    /// Shows each LantaLor control on one form. An optional argument closes the form after that
    /// many seconds, e.g. "Controls.exe 3".
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var form = new ControlsForm();
            if (args.Length > 0)
            {
                // The argument is in seconds and the WinForms Timer wants milliseconds, so "3"
                // becomes 3000. A non-numeric argument makes int.Parse throw before the window
                // appears.
                var timer = new Timer { Interval = int.Parse(args[0]) * 1000 };
                // The WinForms Timer raises Tick on the UI thread, so closing the form here ends
                // Application.Run and the program.
                timer.Tick += (sender, e) => form.Close();
                timer.Start();
            }
            Application.Run(form);
        }
    }

    public class ControlsForm : Form
    {
        /// <summary>
        /// The Y position of the next row. Add advances it by each control's height plus a 12-pixel
        /// gap.
        /// </summary>
        private int _top = 12;

        public ControlsForm()
        {
            Text = "LantaLor.Controls";
            ClientSize = new Size(380, 370);
            BackColor = Color.White;

            Add("Shape", new Shape { BorderColor = Color.SteelBlue, BorderWidth = 2, CornerRadius = 8 });
            Add("BTextBox", new BTextBox { Text = "plain text", BorderColor = Color.Gray, FocusedBorderColor = Color.SteelBlue });
            Add("NBTextBox", new NBTextBox { AllowDecimal = true, DecimalPlace = 2, Text = "12.50", BorderColor = Color.Gray, FocusedBorderColor = Color.SteelBlue });
            Add("MBTextBox", new MBTextBox { Mask = "(999) 000-0000", Text = "5551234567", BorderColor = Color.Gray, FocusedBorderColor = Color.SteelBlue });

            var combo = new Combo { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.AddRange(new object[] { "Live auction", "Silent auction" });
            // With DropDownList the box shows nothing until an item is selected, so the first item
            // is selected before the row is added.
            combo.SelectedIndex = 0;
            Add("Combo", combo);

            var bComboBox = new BComboBox { DisplayMember = "Key", ValueMember = "Value", BorderColor = Color.Gray, FocusedBorderColor = Color.SteelBlue };
            // Binding anonymous objects works because DisplayMember and ValueMember name their Key
            // and Value properties.
            bComboBox.DataSource = new[] { new { Key = "Cash", Value = 1 }, new { Key = "Card", Value = 2 } };
            Add("BComboBox", bComboBox);

            Add("DatePick", new DatePick { Format = DateTimePickerFormat.Short });
            Add("BDatePicker", new BDatePicker { Value = new DateTime(2026, 12, 14), BorderColor = Color.Gray, FocusedBorderColor = Color.SteelBlue });

            var status = new Label { Text = "", AutoSize = true };
            var imageButton = new ImageButton { ButtonText = "Click", ButtonImage = SystemIcons.Information.ToBitmap(), BorderColor = Color.SteelBlue, Size = new Size(120, 40) };
            imageButton.Click += (sender, e) => status.Text = "ImageButton clicked";
            Add("ImageButton", imageButton);
            // This runs after Add has set the button's Top, which places the label 12 pixels below
            // the button's top edge in the same row.
            status.Location = new Point(250, imageButton.Top + 12);
            Controls.Add(status);
        }

        private void Add(string caption, Control control)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, _top + 4), AutoSize = true });
            control.Location = new Point(110, _top);
            // Every control except ImageButton is forced to 220 by 26, so the button keeps its 120
            // by 40 size and its row is taller. For example, after the first row _top goes from 12
            // to 12 + 26 + 12 = 50.
            if (!(control is ImageButton)) control.Size = new Size(220, 26);
            Controls.Add(control);
            _top += control.Height + 12;
        }
    }
}
