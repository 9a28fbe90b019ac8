// Stand-in for Microsoft PowerPoint's and Office's interop types. PowerPoint is a host program that is
// not on this machine: opening a file gives a Presentation with its full path and the file's read-only
// attribute as an MsoTriState.
using System.IO;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;

    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();
    }

    public class Presentations
    {
        public Presentation Open(string FileName)
        {
            return new Presentation
            {
                FullName = Path.GetFullPath(FileName),
                ReadOnly = new FileInfo(FileName).IsReadOnly ? MsoTriState.msoTrue : MsoTriState.msoFalse
            };
        }
    }

    public class Presentation
    {
        public string FullName { get; internal set; }
        public MsoTriState ReadOnly { get; internal set; }
    }
}
