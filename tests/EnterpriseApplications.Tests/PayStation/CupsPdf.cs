using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace EnterpriseApplications.Tests.PayStation
{
    /// <summary>The default printer cups-pdf (see the README), which writes each job to $HOME/PDF.</summary>
    internal static class CupsPdf
    {
        /// <summary>Runs the job, waits up to 30 s for the PDF that it prints and gives its text (pdftotext);
        /// the PDF is deleted.</summary>
        public static string Printed(Action job)
        {
            var pdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            var before = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder, "*.pdf") : new string[0];
            job();
            string pdf = null;
            for (int i = 0; i < 150 && pdf == null; i++)
            {
                Thread.Sleep(200);
                if (Directory.Exists(pdfFolder))
                    pdf = Directory.GetFiles(pdfFolder, "*.pdf").Except(before).FirstOrDefault();
            }
            Assert.NotNull(pdf);
            Thread.Sleep(1000);
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            var text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            File.Delete(pdf);
            return text;
        }
    }
}
