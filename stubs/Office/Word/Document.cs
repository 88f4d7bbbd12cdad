// Stand-in for Microsoft Word's automation interface (Microsoft.Office.Interop.Word): the open documents, one
// document (paragraphs of formatted text, kept in memory) and its saving as .docx through NPOI.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using NPOI.XWPF.UserModel;

namespace Microsoft.Office.Interop.Word
{
    public class Documents
    {
        private readonly List<Document> open = new List<Document>();

        /// <summary>A new empty document; it becomes the active one.</summary>
        public Document Add([Optional] object Template, [Optional] object NewTemplate, [Optional] object DocumentType,
            [Optional] object Visible)
        {
            var document = new Document(this);
            open.Add(document);
            return document;
        }

        internal List<Document> Open
        {
            get { return open; }
        }

        internal Document Active
        {
            get { return open.Count > 0 ? open[open.Count - 1] : null; }
        }
    }

    public class Document
    {
        private readonly Documents owner;
        private string fileName;

        internal Document(Documents owner)
        {
            this.owner = owner;
            Paragraphs.Add(new Paragraph());
        }

        internal List<Paragraph> Paragraphs = new List<Paragraph>();

        /// <summary>Writes the document to FileName in the .docx format.</summary>
        public void SaveAs([Optional] object FileName, [Optional] object FileFormat)
        {
            var file = new XWPFDocument();
            foreach (var paragraph in Paragraphs)
            {
                var target = file.CreateParagraph();
                target.Alignment = paragraph.Alignment == WdParagraphAlignment.wdAlignParagraphCenter
                    ? ParagraphAlignment.CENTER
                    : paragraph.Alignment == WdParagraphAlignment.wdAlignParagraphRight ? ParagraphAlignment.RIGHT : ParagraphAlignment.LEFT;
                foreach (var run in paragraph.Runs)
                {
                    var targetRun = target.CreateRun();
                    if (run.Bold)
                    {
                        targetRun.IsBold = true;
                    }
                    targetRun.FontSize = run.Size;
                    if (run.PageBreak)
                    {
                        targetRun.AddBreak(BreakType.PAGE);
                        continue;
                    }
                    // A tab is a tab stop, not a character of the text.
                    var parts = run.Text.Split('\t');
                    for (var i = 0; i < parts.Length; i++)
                    {
                        if (i > 0)
                        {
                            targetRun.AddTab();
                        }
                        targetRun.AppendText(parts[i]);
                    }
                }
            }
            fileName = FileName.ToString();
            using (var stream = File.Create(fileName))
            {
                file.Write(stream);
            }
        }

        /// <summary>SaveChanges true saves to the file last saved to; the document then leaves the open documents.</summary>
        public void Close([Optional] object SaveChanges, [Optional] object OriginalFormat, [Optional] object RouteDocument)
        {
            if (SaveChanges is bool && (bool)SaveChanges && fileName != null)
            {
                SaveAs(fileName);
            }
            owner.Open.Remove(this);
        }
    }

    internal class Paragraph
    {
        internal WdParagraphAlignment Alignment;
        internal List<Run> Runs = new List<Run>();
    }

    internal class Run
    {
        internal string Text;
        internal bool Bold;
        internal float Size;
        internal bool PageBreak;
    }
}
