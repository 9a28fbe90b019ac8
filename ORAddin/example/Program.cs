using System;
using System.Windows.Forms;
using ORAddin;
using Word = Microsoft.Office.Interop.Word;
using PPoint = Microsoft.Office.Interop.PowerPoint;

namespace ORAddinExample
{
    /// <summary>
    /// Usage: ORAddinExample.exe document presentation. Prints the record of each file and of the
    /// default constructor, then shows the loading window in both of its modes.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Both paths are required; with fewer than two arguments this line or the next throws
            // before anything is printed.
            Word.Document doc = new Word.Application().Documents.Open(args[0]);
            PPoint.Presentation pres = new PPoint.Application().Presentations.Open(args[1]);
            Print("Word", new ObteRiaFile(doc, "survey.db", DateTime.Now, 6363, false, true, "report"));
            Print("PowerPoint", new ObteRiaFile(pres, "survey.db", DateTime.Now, 6364, true, false, "slides"));
            Print("Default", new ObteRiaFile());

            // Application.Run returns only once the form closes; the true form closes on its first
            // tick, the false one once no "or" process is found.
            Application.Run(new MessageForm("Loading", true));
            Console.WriteLine("MessageForm (autokill true) closed");
            Application.Run(new MessageForm("Loading", false));
            Console.WriteLine("MessageForm (autokill false) closed");
        }

        static void Print(string kind, ObteRiaFile f)
        {
            Console.WriteLine(kind + ": FullName=" + f.FullName + " ReadOnly=" + f.ReadOnly + " last_saved=" + f.last_saved.ToString("HH:mm:ss")
                + " database=" + f.or_database + " port=" + f.or_port_nr + " large=" + f.large_file
                + " init_save=" + f.init_save + " init_name=" + f.init_name);
        }
    }
}
