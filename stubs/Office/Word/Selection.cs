// Stand-in for Microsoft Word's automation interface (Microsoft.Office.Interop.Word): the insertion point,
// always at the end of the active document, with the font and paragraph format of what is typed next.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public enum WdParagraphAlignment
    {
        wdAlignParagraphLeft,
        wdAlignParagraphCenter,
        wdAlignParagraphRight
    }

    public enum WdBreakType
    {
        wdPageBreak
    }

    public class Selection
    {
        private readonly Documents documents;
        private readonly Font font = new Font();
        private readonly ParagraphFormat paragraphFormat;

        internal Selection(Documents documents)
        {
            this.documents = documents;
            paragraphFormat = new ParagraphFormat(this);
        }

        public Font Font
        {
            get { return font; }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return paragraphFormat; }
        }

        /// <summary>Types Text in the current font; a line break in it starts a new paragraph.</summary>
        public void TypeText(string Text)
        {
            var lines = Text.Replace("\r\n", "\r").Replace('\n', '\r').Split('\r');
            for (var i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    TypeParagraph();
                }
                if (lines[i].Length > 0)
                {
                    Current.Runs.Add(new Run { Text = lines[i], Bold = font.Bold != 0, Size = font.Size });
                }
            }
        }

        /// <summary>Ends the current paragraph; the new one keeps its alignment.</summary>
        public void TypeParagraph()
        {
            var paragraphs = ActiveDocument.Paragraphs;
            paragraphs.Add(new Paragraph { Alignment = Current.Alignment });
        }

        public void InsertBreak([Optional] object Type)
        {
            Current.Runs.Add(new Run { PageBreak = true, Bold = font.Bold != 0, Size = font.Size });
        }

        internal Paragraph Current
        {
            get
            {
                var paragraphs = ActiveDocument.Paragraphs;
                return paragraphs[paragraphs.Count - 1];
            }
        }

        private Document ActiveDocument
        {
            get
            {
                if (documents.Active == null)
                {
                    throw new COMException("No document is open.");
                }
                return documents.Active;
            }
        }
    }

    /// <summary>The font of what is typed next.</summary>
    public class Font
    {
        internal Font()
        {
            Size = 11;
        }

        public int Bold { get; set; }

        public float Size { get; set; }
    }

    /// <summary>The alignment of the paragraph at the insertion point.</summary>
    public class ParagraphFormat
    {
        private readonly Selection selection;

        internal ParagraphFormat(Selection selection)
        {
            this.selection = selection;
        }

        public WdParagraphAlignment Alignment
        {
            get { return selection.Current.Alignment; }
            set { selection.Current.Alignment = value; }
        }
    }
}
