using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LantaLor.Reports.Example
{
    /// <summary>
    /// Answers the modal dialogs that the exports open, from a timer on the UI thread: a save dialog gets the next
    /// path of the list and its Save button pressed; a message box is noted (MessageBoxes) and closed with its first
    /// button. Made for Mono's dialogs (save dialog form with a file-name combo box, message box form).
    /// </summary>
    public sealed class DialogAnswers : IDisposable
    {
        private readonly Queue<string> paths;
        private readonly HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        private readonly Timer timer = new Timer { Interval = 100 };

        public readonly List<string> MessageBoxes = new List<string>();

        public DialogAnswers(params string[] savePaths)
        {
            paths = new Queue<string>(savePaths);
            timer.Tick += OnTick;
            timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            // Only dialogs that came up since this was made: other forms may be open in the same process.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !before.Contains(f)).ToArray())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    MessageBoxes.Add(text == null ? form.Text : (string)text.GetValue(form));
                    form.Controls.OfType<Button>().First().PerformClick();
                }
                else if (form.GetType().Name == "DialogForm" && form.Controls.OfType<Button>().Any(b => b.Text == "Save"))
                {
                    ComboBox fileName = form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    Button cancel = form.Controls.OfType<Button>().First(b => b.Text == "Cancel");
                    if (paths.Count == 0)
                    {
                        cancel.PerformClick();
                        continue;
                    }
                    fileName.Text = paths.Dequeue();
                    form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
