using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SAV2TripleS;
using Xunit;

namespace Tests
{
    [Collection("TripleS")]
    public class SAV2TripleSTests
    {
        static readonly string[] Lines =
        {
            "1,1,34,12,20240105,\"A long comment, here\",101,100,101,",
            "2,2,,7,20231231,\"Short\",010,011,010,",
            "3,1,51,3.5,,\"Yes\",110,110,001,"
        };

        // A copy of the test file, converted as the window does; gives the copy's path. An error
        // message closes and fails the test.
        static string Convert(string name)
        {
            string file = Path.Combine(Helpers.NewDir(), name);
            File.Copy(Helpers.Data(name), file);
            var conv = new SpssConverter(file);
            conv.LoadVariables(new ProgressBar());
            Assert.Equal(0, Helpers.Answering(() => conv.Convert(new ProgressBar(), true), f => false));
            return file;
        }

        // Both compressions; string typing by sampling, a missing number, the multiple-response
        // sets of the file (a category set and a dichotomy set) and the 0/1 dummy run Q5_1..Q5_3
        // at the end of the file.
        [Theory]
        [InlineData("survey_plain.sav")]
        [InlineData("survey_comp.sav")]
        public void ConvertsSavFile(string name)
        {
            string file = Convert(name);
            Assert.Equal(Lines, File.ReadAllLines(Path.ChangeExtension(file, ".csv")));
            XElement[] vars = XDocument.Load(Path.ChangeExtension(file, ".xml")).Descendants("variable").ToArray();
            Assert.Equal(new[] { "id", "sex", "age", "nums", "born", "note", "fruit", "media", "Q5" }, vars.Select(v => v.Element("name").Value));
            Assert.Equal(new[] { "quantity", "single", "quantity", "quantity", "date", "character", "multiple", "multiple", "multiple" },
                vars.Select(v => (string)v.Attribute("type")));
            Assert.Equal("Gender", vars[1].Element("label").Element("text").Value);
            Assert.Equal(new[] { "1:Male", "2:Female" }, vars[1].Descendants("value").Select(v => (string)v.Attribute("code") + ":" + v.Value));
            Assert.Equal(new[] { "Apple", "Pear", "Plum" }, vars[6].Descendants("value").Select(v => v.Value));
            Assert.Equal("Fruit eaten", vars[6].Element("label").Element("text").Value);
            Assert.Equal("Media used", vars[7].Element("label").Element("text").Value);
            Assert.Equal(new[] { "1:TV", "2:Radio", "3:Web" }, vars[7].Descendants("value").Select(v => (string)v.Attribute("code") + ":" + v.Value));
            Assert.Equal(new[] { "1:Dog", "2:Cat", "3:Fish" }, vars[8].Descendants("value").Select(v => (string)v.Attribute("code") + ":" + v.Value));
        }

        // A string of 300 bytes is stored as two segments; it comes out as one variable with its
        // whole value. A value that is a lone quote is written as a quoted, doubled quote.
        [Theory]
        [InlineData("long_plain.sav")]
        [InlineData("long_comp.sav")]
        public void ConvertsLongString(string name)
        {
            string file = Convert(name);
            string answer = "Start " + string.Concat(Enumerable.Repeat("word ", 54)) + "end";
            Assert.Equal(new[] { "1,\"" + answer + "\",\"x\",", "2,\"Second\",\"y\",", "3,\"Quote\",\"\"\"\"," }, File.ReadAllLines(Path.ChangeExtension(file, ".csv")));
            Assert.Equal(new[] { "id", "essay", "tail" },
                XDocument.Load(Path.ChangeExtension(file, ".xml")).Descendants("variable").Select(v => v.Element("name").Value));
        }

        [Fact]
        public void WindowlessRunWritesIntoTempFolder()
        {
            string name = "sav" + System.Guid.NewGuid().ToString("N");
            string file = Path.Combine(Helpers.NewDir(), name + ".sav");
            File.Copy(Helpers.Data("survey_comp.sav"), file);
            new Form2(file.Replace('/', '\\')).Dispose();
            Assert.Equal(Lines, File.ReadAllLines(Path.Combine(Path.GetTempPath(), name + ".csv")));
        }

        // A file that cannot be read: the error is shown, then the progress window closes itself.
        [Fact]
        public void WindowlessRunClosesAfterError()
        {
            Form2 form = null;
            Assert.Equal(1, Helpers.Answering(() => form = new Form2(Path.Combine(Helpers.NewDir(), "none.sav")), f => false));
            Assert.True(form.IsDisposed);
        }
    }
}
