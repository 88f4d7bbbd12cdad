using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EnterpriseApplications.Tests.PayStation
{
    /// <summary>Mono's message boxes and file dialogs, read and answered as a user would.</summary>
    internal static class Dialogs
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The text of a message box; null when the form is none.</summary>
        public static string MessageText(Form form)
        {
            return form.GetType().Name == "MessageBoxForm" ? (string)form.GetType().GetField("msgbox_text", Private).GetValue(form) : null;
        }

        /// <summary>The file or print dialog that a shown dialog form belongs to; null when the form is none.</summary>
        public static CommonDialog Owner(Form form)
        {
            return form.GetType().Name == "DialogForm" && form.Visible ? (CommonDialog)form.GetType().GetField("owner", Private).GetValue(form) : null;
        }

        /// <summary>Types the file into a file dialog and presses its Open or Save button.</summary>
        public static void Choose(FileDialog dialog, string file)
        {
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = file;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
        }

        /// <summary>A started timer of this thread that closes each message box and keeps its text in messages.</summary>
        public static Timer ClosingMessages(List<string> messages)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var text = MessageText(form);
                    if (text == null) continue;
                    messages.Add(text);
                    form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Runs the job on this thread while a timer hands each shown form, once, to answer, on whatever
        /// thread the form runs; answer gives what to do on the form's thread, or null to leave the form.</summary>
        public static void Answering(Action job, Func<Form, Action> answer)
        {
            var answered = new HashSet<Form>();
            using (new System.Threading.Timer(state =>
            {
                lock (answered)
                {
                    try
                    {
                        foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            if (!form.Visible || !form.IsHandleCreated || answered.Contains(form)) continue;
                            var act = answer(form);
                            if (act == null) continue;
                            answered.Add(form);
                            form.BeginInvoke(act);
                        }
                    }
                    catch (Exception) { } // a form closing or opening meanwhile: the next tick sees it again
                }
            }, null, 100, 100))
            {
                job();
            }
        }
    }
}
