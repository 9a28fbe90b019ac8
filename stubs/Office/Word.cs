// Stand-in for Microsoft Word's interop types. Word is a host program that is not on this machine:
// opening a file gives a Document with its full path and the file's read-only attribute.
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public Documents Documents { get; } = new Documents();
    }

    public class Documents
    {
        public Document Open(string FileName)
        {
            return new Document { FullName = Path.GetFullPath(FileName), ReadOnly = new FileInfo(FileName).IsReadOnly };
        }
    }

    public class Document
    {
        public string FullName { get; internal set; }
        public bool ReadOnly { get; internal set; }
    }
}
