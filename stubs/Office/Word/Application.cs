// Stand-in for Microsoft Word's automation interface (Microsoft.Office.Interop.Word): the Word host program.
// Application is an interface whose coclass is ApplicationClass, so `new Application()` makes one in-process
// "Word" holding its open documents; no Word runs.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        Documents Documents { get; }

        /// <summary>The insertion point, at the end of the active document.</summary>
        Selection Selection { get; }

        void Quit([Optional] object SaveChanges, [Optional] object OriginalFormat, [Optional] object RouteDocument);
    }

    [ComImport]
    [Guid("3B0E9A52-7C1D-4F0B-8E4A-5D2C6B1F9A07")]
    [CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    public class ApplicationClass : Application
    {
        private readonly Documents documents;
        private readonly Selection selection;

        public ApplicationClass()
        {
            documents = new Documents();
            selection = new Selection(documents);
        }

        public Documents Documents
        {
            get { return documents; }
        }

        public Selection Selection
        {
            get { return selection; }
        }

        /// <summary>Closes every open document (saving it first when SaveChanges is true).</summary>
        public void Quit([Optional] object SaveChanges, [Optional] object OriginalFormat, [Optional] object RouteDocument)
        {
            foreach (var document in new List<Document>(documents.Open))
            {
                document.Close(SaveChanges);
            }
        }
    }
}
