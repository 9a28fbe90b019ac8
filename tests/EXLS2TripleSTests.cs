using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using EXLS2TripleS;
using Xunit;

namespace Tests
{
    [Collection("TripleS")]
    public class EXLS2TripleSTests
    {
        // Loads and converts a copy of a test spreadsheet as the window does; gives the CSV lines
        // and the variables of the XML definition.
        static string[] Convert(string name, out XElement[] variables)
        {
            // A copy is converted because the CSV and XML results are written beside the input
            // file.
            string file = Path.Combine(Helpers.NewDir(), name);
            File.Copy(Helpers.Data(name), file);
            var conv = new SpssConverter(file);
            Assert.True(conv.LoadVariables(new ProgressBar(), false));
            conv.Convert(new ProgressBar(), true);
            variables = XDocument.Load(Path.ChangeExtension(file, ".xml")).Descendants("variable").ToArray();
            return File.ReadAllLines(Path.ChangeExtension(file, ".csv"));
        }

        [Fact]
        public void ConvertsExtendedSpreadsheet()
        {
            string[] lines = Convert("extended.csv", out XElement[] vars);
            // Fruits takes one digit per code, 0 to 2, so 101 marks Apple and Plum; an empty cell
            // gives an empty field.
            Assert.Equal(new[] { "1,0,101,Nice day,34,20240105,", "2,1,010,,41,20240210,", "3,1,100,Bad,29,," }, lines);
            Assert.Equal(new[] { "ID", "Sex", "Fruits", "Comment", "Age", "Visited" }, vars.Select(v => v.Element("name").Value));
            Assert.Equal(new[] { "quantity", "single", "multiple", "character", "quantity", "date" }, vars.Select(v => (string)v.Attribute("type")));
            Assert.Equal(new[] { "0:Apple", "1:Pear", "2:Plum" },
                vars[2].Element("values").Elements("value").Select(v => (string)v.Attribute("code") + ":" + v.Value));
        }

        [Fact]
        public void MatrixRowsBecomeVariables()
        {
            string[] lines = Convert("matrix.csv", out XElement[] vars);
            // Each row of the matrix question becomes its own variable, named question and row,
            // with the shared codes Good and Bad.
            Assert.Equal(new[] { "0,1,", "1,0," }, lines);
            Assert.Equal(new[] { "Rate us - Service", "Rate us - Food" }, vars.Select(v => v.Element("name").Value));
            Assert.All(vars, v => Assert.Equal(new[] { "Good", "Bad" }, v.Descendants("value").Select(c => c.Value)));
        }

        [Fact]
        public void MissingFileIsNotLoaded()
        {
            Assert.False(new SpssConverter(Path.Combine(Helpers.NewDir(), "none.xlsx")).LoadVariables(new ProgressBar(), true));
        }

        // "..." as the user picks a file: Convert is enabled after a file that loads and disabled
        // again after one that does not.
        [Fact]
        public void ConvertOnlyAfterFileThatLoads()
        {
            var form = new Form1();
            form.Show();
            // The dialog, button and click handler are private to Form1, so a rename there breaks
            // this test only at run time.
            var dialog = (OpenFileDialog)typeof(Form1).GetField("openFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            var convert = (Button)typeof(Form1).GetField("ConvertPB", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            string dir = Helpers.NewDir();
            File.Copy(Helpers.Data("extended.csv"), Path.Combine(dir, "good.csv"));
            File.WriteAllText(Path.Combine(dir, "bad.xlsx"), "not a workbook");
            foreach (string name in new[] { "good.csv", "bad.xlsx" })
            {
                dialog.FileName = Path.Combine(dir, name);
                int messages = Helpers.Answering(() => typeof(Form1).GetMethod("GetXls_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { form, System.EventArgs.Empty }), f =>
                    {
                        // Only the file dialog is answered, accepting the FileName set above; any
                        // other window is counted and closed.
                        if (f.Text != dialog.Title) return false;
                        f.AcceptButton.PerformClick();
                        return true;
                    });
                Assert.Equal(name == "good.csv", convert.Enabled);
                // A file that fails to load shows exactly one message, a good one none.
                Assert.Equal(name == "good.csv" ? 0 : 1, messages);
            }
            form.Dispose();
        }

        [Fact]
        public void WindowlessRunWritesIntoTempFolder()
        {
            // The name is unique because the output goes into the shared temp folder, where an
            // older file could pass the check.
            string name = "exls" + System.Guid.NewGuid().ToString("N");
            string file = Path.Combine(Helpers.NewDir(), name + ".csv");
            File.Copy(Helpers.Data("extended.csv"), file);
            new Form2(file.Replace('/', '\\')).Dispose();
            // Index 2 is the third data line, the row with ID 3.
            Assert.Equal("3,1,100,Bad,29,,", File.ReadAllLines(Path.Combine(Path.GetTempPath(), name + ".csv"))[2]);
        }
    }
}
