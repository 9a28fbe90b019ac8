/*
 * Tests the static ToTripleS writer, which needs a fixed order of calls. First comes Initialize
 * with the data file path, then Variable for each column, each followed by any Category calls for
 * it. Finalize then leaves an XML definition beside the data file, with the extension changed to
 * .xml. The tests read that file back and check names, types, column positions, value ranges,
 * categories and escaping.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    // ToTripleS keeps static state, so every test that writes a definition runs in this collection.
    [Collection("TripleS")]
    public class ToTripleSTests
    {
        [Fact]
        public void WritesDefinitionWithAllTypes()
        {
            string data = Path.Combine(Helpers.NewDir(), "survey.csv");
            ToTripleS.ToTripleS.Initialize(data);
            ToTripleS.ToTripleS.Variable("Age", "Your age", "quantity", 1);
            // A null label is accepted, and the definition is expected to use the name Born as the
            // label text.
            ToTripleS.ToTripleS.Variable("Born", null, "date", 2);
            ToTripleS.ToTripleS.Variable("At", "Time", "time", 3);
            ToTripleS.ToTripleS.Variable("Note", "Note", "character", 4);
            ToTripleS.ToTripleS.Variable("Sex", "Sex", "single", 5);
            ToTripleS.ToTripleS.Category("Male", "1");
            ToTripleS.ToTripleS.Category("Female", "2");
            ToTripleS.ToTripleS.Finalize();

            XElement record = XDocument.Load(Path.ChangeExtension(data, ".xml")).Root.Element("survey").Element("record");
            // The href is the data path without its extension plus .csv, which for survey.csv is
            // the path itself.
            Assert.Equal(Path.ChangeExtension(data, null) + ".csv", (string)record.Attribute("href"));
            var vars = record.Elements("variable").ToList();
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, vars.Select(v => (string)v.Attribute("ident")));
            Assert.Equal(new[] { "quantity", "date", "time", "character", "single" }, vars.Select(v => (string)v.Attribute("type")));
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, vars.Select(v => (string)v.Element("position").Attribute("start")));
            Assert.Equal("Born", vars[1].Element("label").Element("text").Value);
            // Expected ranges differ by type: quantity starts at -999999999, date at 19000101,
            // time has no values element and character gets a size of 10000.
            Assert.Equal("-999999999", (string)vars[0].Element("values").Element("range").Attribute("from"));
            Assert.Equal("19000101", (string)vars[1].Element("values").Element("range").Attribute("from"));
            Assert.Null(vars[2].Element("values"));
            Assert.Equal("10000", vars[3].Element("size").Value);
            Assert.Equal(new[] { "1:Male", "2:Female" },
                vars[4].Element("values").Elements("value").Select(v => (string)v.Attribute("code") + ":" + v.Value));
        }

        [Fact]
        public void RefusesNullLabelAndColumnZero()
        {
            ToTripleS.ToTripleS.Initialize(Path.Combine(Helpers.NewDir(), "bad.csv"));
            // A null name, column zero and a null category text are each refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => ToTripleS.ToTripleS.Variable(null, "t", "single", 1));
            Assert.Throws<ArgumentException>(() => ToTripleS.ToTripleS.Variable("a", "t", "single", 0));
            Assert.Throws<ArgumentException>(() => ToTripleS.ToTripleS.Category(null, "1"));
            // After the refused calls, a valid variable and Finalize still close out the sequence
            // that Initialize began.
            ToTripleS.ToTripleS.Variable("a", "t", "single", 1);
            ToTripleS.ToTripleS.Finalize();
        }

        [Fact]
        public void EscapesSpecialCharacters()
        {
            string data = Path.Combine(Helpers.NewDir(), "esc.csv");
            ToTripleS.ToTripleS.Initialize(data);
            ToTripleS.ToTripleS.Variable("A<b>&\"c\"", "Caf\u00e9 & co", "single", 1);
            ToTripleS.ToTripleS.Category("x < y", "1");
            ToTripleS.ToTripleS.Finalize();

            string raw = File.ReadAllText(Path.ChangeExtension(data, ".xml"));
            // The raw text shows <, >, & and quotes replaced by entities inside element text.
            Assert.Contains("<name>A&lt;b&gt;&amp;&quot;c&quot;</name>", raw);
            Assert.Contains(">x &lt; y</value>", raw);
            XElement v = XDocument.Load(Path.ChangeExtension(data, ".xml")).Descendants("variable").Single();
            Assert.Equal("Caf\u00e9 & co", v.Element("label").Element("text").Value);
        }
    }
}
