/*
 * Drives the XLS2TripleS main window through reflection. A test puts a copy of data/plain.csv into
 * the private filename field and invokes private handlers by name, as a click would. Meanwhile
 * Helpers.Answering fills in and accepts each CategoryForm dialog, and closes and counts message
 * boxes. The window works on one current column at a time, shown by CurColUpDown, with its type
 * buttons, label and category list. The tests step over the five columns, reorder and add
 * categories, then convert and read back the CSV and XML written beside the copy.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using XLS2TripleS;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shares the collection of the other tests that write a definition, so none of them run
    /// alongside these.
    /// </summary>
    [Collection("TripleS")]
    public class XLS2TripleSTests
    {
        // Form1 with a copy of data/plain.csv loaded as after "...": Age, Born, Note, Service, Food
        static Form1 Open(out string file)
        {
            file = Path.Combine(Helpers.NewDir(), "plain.csv");
            File.Copy(Helpers.Data("plain.csv"), file);
            var form = new Form1();
            form.Show();
            // Sets the field that choosing a file would set, so OpenWorkbook then loads the copy.
            typeof(Form1).GetField("filename", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, file);
            Click(form, "OpenWorkbook");
            return form;
        }

        static T Get<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Runs a handler; any dialog it opens is answered: a category dialog gets the text and
        // OK, a message box is closed. Gives the number of message boxes.
        static int Click(Form1 form, string handler, string category_text = null)
        {
            MethodInfo m = typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            // Handlers with no parameters are invoked with null; event handlers get the form as
            // sender and EventArgs.Empty.
            return Helpers.Answering(() => m.Invoke(form, m.GetParameters().Length == 0 ? null : new object[] { form, EventArgs.Empty }), f =>
            {
                // Anything but a category dialog is left to Answering, which closes it and counts
                // it.
                if (!(f is CategoryForm)) return false;
                ((TextBox)typeof(CategoryForm).GetField("TextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = category_text;
                // Setting DialogResult on a modal dialog closes it with OK, as pressing the button
                // would.
                f.DialogResult = DialogResult.OK;
                return true;
            });
        }

        static string[] Shown(Form1 form)
        {
            return Get<ListBox>(form, "CatList").Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Fact]
        public void StepsThroughColumnsWithGuessedTypes()
        {
            Form1 form = Open(out _);
            // Previous on the first column shows one message box and stays on column 1.
            Assert.Equal(1, Click(form, "PreviousPB_Click"));
            var checkedType = new System.Collections.Generic.List<string>();
            for (int c = 1; c <= 5; c++)
            {
                var type = new[] { "radioButtonNum", "radioButtonDate", "radioButtonCat" }.First(r => Get<RadioButton>(form, r).Checked);
                checkedType.Add(Get<TextBox>(form, "VarLabel").Text + ":" + type);
                Assert.Equal(c, (int)Get<NumericUpDown>(form, "CurColUpDown").Value);
                Assert.False(Get<Button>(form, "ConvertPB").Enabled);
                // Only Next on the last column brings a message box, and Convert is enabled only
                // after it.
                Assert.Equal(c == 5 ? 1 : 0, Click(form, "NextPB_Click"));
            }
            Assert.Equal(new[] { "Age:radioButtonNum", "Born:radioButtonDate", "Note:radioButtonCat", "Service:radioButtonCat", "Food:radioButtonCat" }, checkedType);
            Assert.True(Get<Button>(form, "ConvertPB").Enabled);
            // A jump with the column number keeps the edits of the column it leaves
            Get<TextBox>(form, "VarLabel").Text = "Meal";
            // Changing the column number keeps the label typed for column 5, so coming back shows
            // Meal again.
            Get<NumericUpDown>(form, "CurColUpDown").Value = 2;
            Assert.Equal("Born", Get<TextBox>(form, "VarLabel").Text);
            Get<NumericUpDown>(form, "CurColUpDown").Value = 5;
            Assert.Equal("Meal", Get<TextBox>(form, "VarLabel").Text);
            form.Dispose();
        }

        [Fact]
        public void UpDownAtTheEndsAndProposedOrder()
        {
            Form1 form = Open(out _);
            Get<NumericUpDown>(form, "CurColUpDown").Value = 4;
            ListBox list = Get<ListBox>(form, "CatList");
            Assert.Equal(new[] { "Good", "Bad", "Neutral" }, Shown(form));
            // Up on index 2 swaps Bad and Neutral; the Down and Up that follow, on the last and
            // first items, change nothing.
            list.SelectedIndex = 2;
            Click(form, "UpPB_Click");
            Assert.Equal(new[] { "Good", "Neutral", "Bad" }, Shown(form));
            list.SelectedIndex = 2;
            Click(form, "DownPB_Click");
            list.SelectedIndex = 0;
            Click(form, "UpPB_Click");
            Assert.Equal(new[] { "Good", "Neutral", "Bad" }, Shown(form));
            // Index 0 is still selected, so Down swaps Good and Neutral.
            Click(form, "DownPB_Click");
            Assert.Equal(new[] { "Neutral", "Good", "Bad" }, Shown(form));

            // Food has the same categories: the order saved for Service is proposed
            Click(form, "NextPB_Click");
            // Food has the same categories, so the order saved for Service is offered and checked;
            // Orig shows Bad, Good, Neutral instead.
            Assert.True(Get<RadioButton>(form, "radioButtonProposed").Checked);
            Assert.Equal(new[] { "Neutral", "Good", "Bad" }, Shown(form));
            Get<RadioButton>(form, "radioButtonOrig").Checked = true;
            Assert.Equal(new[] { "Bad", "Good", "Neutral" }, Shown(form));
            form.Dispose();
        }

        [Fact]
        public void AddRefusesDuplicateText()
        {
            Form1 form = Open(out _);
            Get<NumericUpDown>(form, "CurColUpDown").Value = 4;
            // A duplicate category brings a message box and leaves the list unchanged; a new one
            // is added at the end with no message box.
            Assert.Equal(1, Click(form, "AddPB_Click", "Bad"));
            Assert.Equal(new[] { "Good", "Bad", "Neutral" }, Shown(form));
            Assert.Equal(0, Click(form, "AddPB_Click", "Excellent"));
            Assert.Equal(new[] { "Good", "Bad", "Neutral", "Excellent" }, Shown(form));
            form.Dispose();
        }

        [Fact]
        public void ConvertWritesCsvAndXml()
        {
            Form1 form = Open(out string file);
            Get<NumericUpDown>(form, "CurColUpDown").Value = 3;
            // Column 3, Note, is switched to text with the label Your note; two Next clicks then
            // move to column 5, so the edit is kept.
            Get<RadioButton>(form, "radioButtonText").Checked = true;
            Get<TextBox>(form, "VarText").Text = "Your note";
            Click(form, "NextPB_Click");
            Click(form, "NextPB_Click");
            Assert.Equal(1, Click(form, "ConvertPB_Click"));

            // Category answers are written as codes that follow their list order (Good 1, Bad 2,
            // Neutral 3 for Service); a value with a comma is quoted, and the empty Note stays an
            // empty field.
            Assert.Equal(new[] { "34,20010203,\"Fine, thanks\",1,2", "41,19901231,\"Slow\",2,1", "29,19850715,,3,3" },
                File.ReadAllLines(Path.ChangeExtension(file, ".csv")));
            XElement[] vars = XDocument.Load(Path.ChangeExtension(file, ".xml")).Descendants("variable").ToArray();
            Assert.Equal(new[] { "quantity", "date", "character", "single", "single" }, vars.Select(v => (string)v.Attribute("type")));
            Assert.Equal("Your note", vars[2].Element("label").Element("text").Value);
            Assert.Equal(new[] { "1:Good", "2:Bad", "3:Neutral" }, vars[3].Descendants("value").Select(v => (string)v.Attribute("code") + ":" + v.Value));
            form.Dispose();
        }
    }
}
