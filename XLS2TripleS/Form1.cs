/*
 * Loads the first worksheet of a chosen Excel file through Excel interop, turns each used column
 * into a Variable, lets the user review every column's label, text, type and category order, then
 * writes a CSV plus a Triple-S definition. OpenWorkbook reads the sheet, guesses each column's
 * type with ConvertToUniqueStringList, and builds VarList. LoadColumn shows one column, and
 * SaveColumn copies the edits back; every move between columns saves the old one before loading
 * the new one. ConvertPB_Click reads the sheet again and encodes each cell by its variable's type
 * and saved categories. The field cur_col is shared by all handlers, and its value 0 means nothing
 * is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.Resources;

namespace XLS2TripleS
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Full path from the open dialog. It is used both to open the workbook and, without its
        /// extension, as the base name of the output files.
        /// </summary>
        private string filename;
        private Microsoft.Office.Interop.Excel.Application ExcelApp;
        private Workbook ExcelWb;
        /// <summary>
        /// Only the first worksheet is read. All row and column indexes below are relative to its
        /// UsedRange, not to the sheet.
        /// </summary>
        private Worksheet ExcelSheet;

        /// <summary>
        /// 1-based index of the shown column in the used range. It is 0 before a file is loaded and
        /// after a conversion, which makes the guarded handlers do nothing.
        /// </summary>
        private int cur_col;
        private int used_rows;
        private int used_columns;
        /// <summary>
        /// +1 after Next, -1 after Previous. LoadColumn steps this way past empty columns.
        /// </summary>
        private int direction;
        /// <summary>
        /// True after Next or Previous and false after a jump through the up-down control.
        /// LoadColumn only skips empty columns when it is true.
        /// </summary>
        private bool auto_next_column;

        /// <summary>
        /// Entry c-1 describes used-range column c. CurVariable is the same object as
        /// VarList[cur_col - 1] once a column is shown.
        /// </summary>
        private List<Variable> VarList;
        private Variable CurVariable;

        private bool OR;
        public Form1()
        {
            InitializeComponent();
        }

        private void CancelPB_Click(object sender, EventArgs e)
        {
            // Closing may throw if Excel already went away. The error is swallowed so the form
            // still closes.
            try
            {
                if (cur_col > 0)
                {

                    // false closes without saving, so the source file is never changed by the
                    // tool.
                    ExcelWb.Close(false);
                    ExcelApp.Quit();
                }
            }
            catch
            {
                // do nothing
            }
            this.Close();
        }

        private void NextPB_Click(object sender, EventArgs e)
        {
            if (cur_col > 0)
            {
                direction = 1;
                // The current column is saved even on the last column, so the edits are kept
                // before Convert is enabled.
                SaveColumn();
                auto_next_column = true;
                if (cur_col < used_columns)
                {
                    cur_col++;
                    LoadColumn();
                }
                else
                {
                    // Convert only becomes available once Next is pressed on the last column.
                    // Column changes made through the up-down control do not enable it.
                    ConvertPB.Enabled = true;
                    MessageBox.Show("This is the last column");
                }
            }
        }

        private void PreviousPB_Click(object sender, EventArgs e)
        {
            if (cur_col > 0)
            {
                direction = -1;
                SaveColumn();
                auto_next_column = true;
                if (cur_col > 1)
                {
                    cur_col--;
                    LoadColumn();
                }
                else
                    MessageBox.Show("This is the first column");
            }
        }

        private void AddPB_Click(object sender, EventArgs e)
        {
            if (cur_col > 0)
            {
                // An empty text and null value give the dialog blank fields for a new category.
                CategoryForm cat_form = new CategoryForm("", null);
                if (cat_form.ShowDialog() == DialogResult.OK)
                {

                    string text = cat_form.GetText();
                    // The second argument is the row being edited. Add has none and passes -1, so
                    // any existing category with the same text blocks the add.
                    if (CurVariable.FindCat(text, -1) == -1)
                    {
                        string value = cat_form.GetValue();
                        Category cat = new Category(text, value);
                        CurVariable.cur_categories.Add(cat);
                        // Selects the new item, which is appended at the end of the list.
                        CatList.SelectedIndex = CurVariable.cur_categories.Count - 1;
                    }
                    else
                        MessageBox.Show("A category with this text already exists");
                }
            }

        }

        private void UpPB_Click(object sender, EventArgs e)
        {
            if (cur_col > 0)
            {
                if (CatList.SelectedIndex > 0)
                {
                    // The category is taken before removal so it can be reinserted one place
                    // higher; index 0 has nowhere to go.
                    // The index is kept, as removing the item clears the list's selection.
                    int i = CatList.SelectedIndex;
                    Category cat = CurVariable.cur_categories[i];
                    CurVariable.cur_categories.RemoveAt(i);
                    CurVariable.cur_categories.Insert(i - 1, cat);
                    CatList.SelectedIndex = i - 1;
                    CatList.SelectedItem = cat;
                }
            }
        }

        private void DownPB_Click(object sender, EventArgs e)
        {
            if (cur_col > 0)
            {
                // Excludes the last item, which cannot move lower, and the no-selection case of
                // -1.
                if (CatList.SelectedIndex >= 0 && CatList.SelectedIndex < CurVariable.cur_categories.Count - 1)
                {
                    int i = CatList.SelectedIndex;
                    Category cat = CurVariable.cur_categories[i];
                    CurVariable.cur_categories.RemoveAt(i);
                    CurVariable.cur_categories.Insert(i + 1, cat);
                    CatList.SelectedIndex = i + 1;
                }
            }
        }

        /// <summary>
        /// Wraps each distinct text in a Category, keeping first-seen order. This list becomes the
        /// variable's original categories.
        /// </summary>
        private List<Category> CreateCatList(List<string> categories)
        {
            List<Category> clist = new List<Category>();
            for (int i = 0; i < categories.Count; i++)
            {
                Category c = new Category(categories[i]);
                clist.Add(c);
            }

            return clist;

        }

        private void SaveColumn()
        {
            // Writes to VarList directly and to CurVariable for the categories. Both must refer to
            // the column being left, so this runs before cur_col changes.
            VarList[cur_col - 1].label = VarLabel.Text;
            VarList[cur_col - 1].var_text = VarText.Text;
            CurVariable.SaveCategories();
        }

        /// <summary>
        /// Fills categories with the distinct cell texts of a 1-based column array, row 1 included
        /// and in first-seen order, and returns a guessed Triple-S type. The caller later removes
        /// row 1's text as the label.
        /// </summary>
        private string ConvertToUniqueStringList(Array values, List<string> categories)
        {
            string type = "";
            string value = "";
            bool not_datetime = false;
            bool not_float = false;
            int n = 0;

            for (int i = 1; i <= used_rows; i++)
            {
                // Blank cells come back as null from Value2 and are neither counted nor tested.
                if (values.GetValue(i, 1) != null)
                {
                    try
                    {
                        value = values.GetValue(i, 1).ToString();
                        if (!categories.Contains<string>(value))
                        {
                            categories.Add(value);
                            n++;
                            // Row 1 is skipped as the header. Only the distinct values counted
                            // below 30 are test-parsed, so a long column is judged on its first
                            // few distinct values.
                            if (i > 1 && n < 30)
                            {
                                if (!not_datetime)
                                {
                                    DateTime d;
                                    if (!DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                                        not_datetime = true;
                                }
                                if (!not_float)
                                {
                                    float f;
                                    if (!float.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out f))
                                        not_float = true;
                                }
                            }

                        }
                    }
                    catch
                    {
                        // Do nothing
                    }
                }
            }

            // Date wins over quantity when every tested value passes both parses. Between the
            // remaining choices, character needs many distinct texts: with 200 rows, 120 distinct
            // values give character, while 40 give single. 200 / 2 is 100 by integer division.
            if (!not_datetime)
                type = "date";
            else
                if (!not_float)
                    type = "quantity";
                else
                    if (categories.Count > 30 && categories.Count > used_rows / 2)
                        type = "character";
                    else
                        type = "single";


            return type;
        }

        /// <summary>
        /// Category editing only makes sense for the single type, so every control that edits or
        /// chooses the category list is switched together.
        /// </summary>
        private void DisableCatList()
        {
            CatList.Enabled = false;
            AddPB.Enabled = false;
            DeletePB.Enabled = false;
            EditPB.Enabled = false;
            UpPB.Enabled = false;
            DownPB.Enabled = false;
            ShowBox.Enabled = false;

        }

        private void EnableCatList()
        {
            CatList.Enabled = true;
            AddPB.Enabled = true;
            DeletePB.Enabled = true;
            EditPB.Enabled = true;
            UpPB.Enabled = true;
            DownPB.Enabled = true;
            ShowBox.Enabled = true;

        }

        /// <summary>
        /// Checks the radio button for the guessed type and disables the number, date and time
        /// buttons the guess ruled out. Text and Categories stay available. Checking a button runs
        /// its CheckedChanged handler, which writes the type into CurVariable.
        /// </summary>
        private void ShowTypeRadio(String type)
        {
            switch (type)
            {
                case "quantity":
                    radioButtonNum.Enabled = true;
                    radioButtonNum.Checked = true;
                    radioButtonDate.Enabled = false;
                    radioButtonTime.Enabled = false;
                    DisableCatList();
                    break;
                case "date":
                    radioButtonDate.Enabled = true;
                    radioButtonDate.Checked = true;
                    radioButtonNum.Enabled = false;
                    radioButtonTime.Enabled = false;
                    DisableCatList();
                    break;
                case "time":
                    radioButtonTime.Enabled = true;
                    radioButtonTime.Checked = true;
                    radioButtonDate.Enabled = false;
                    radioButtonNum.Enabled = false;
                    DisableCatList();
                    break;
                case "character":
                    radioButtonText.Checked = true;
                    radioButtonNum.Enabled = false;
                    radioButtonDate.Enabled = false;
                    radioButtonTime.Enabled = false;
                    DisableCatList();
                    break;
                default:
                    radioButtonCat.Checked = true;
                    radioButtonNum.Enabled = false;
                    radioButtonDate.Enabled = false;
                    radioButtonTime.Enabled = false;
                    EnableCatList();
                    break;
            }
        }

        /// <summary>
        /// Also runs when this button is unchecked. That is why leaving Categories for any other
        /// type disables the category controls.
        /// </summary>
        private void radioButtonCat_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCat.Checked)
            {
                CurVariable.type = "single";
                EnableCatList();
            }
            else
                DisableCatList();
        }

        private void radioButtonText_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonText.Checked)
                CurVariable.type = "character";
        }

        private void radioButtonNum_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNum.Checked)
                CurVariable.type = "quantity";
        }

        private void radioButtonDate_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDate.Checked)
                CurVariable.type = "date";

        }

        private void radioButtonTime_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTime.Checked)
                CurVariable.type = "time";

        }

        /// <summary>
        /// The three Show buttons reload the working list from one of the variable's stored lists.
        /// Only the newly checked button acts, because each handler also fires on uncheck.
        /// </summary>
        private void radioButtonSaved_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonSaved.Checked)
                CurVariable.LoadCategories(CurVariable.saved_categories);
        }

        private void radioButtonProposed_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonProposed.Checked)
                CurVariable.LoadCategories(CurVariable.proposed_categories);
        }

        private void radioButtonOrig_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonOrig.Checked)
                CurVariable.LoadCategories(CurVariable.original_categories);
        }

        private void DeletePB_Click(object sender, EventArgs e)
        {
            // Removes from the bound list. The variable's stored lists are only changed by
            // SaveCategories.
            if (CatList.SelectedIndex >= 0)
                CurVariable.cur_categories.RemoveAt(CatList.SelectedIndex);
        }

        private void EditPB_Click(object sender, EventArgs e)
        {
            if (CatList.SelectedIndex < 0)
                return;
            CategoryForm cat_form = new CategoryForm(CurVariable.cur_categories[CatList.SelectedIndex].label,
                CurVariable.cur_categories[CatList.SelectedIndex].value);
            if (cat_form.ShowDialog() == DialogResult.OK)
            {
                string text = cat_form.GetText();
                if (CurVariable.FindCat(text, CatList.SelectedIndex) == -1)
                {

                    // The edited entry is replaced by a new Category at the same index, so its
                    // position in the order is kept.
                    Category cat = new Category(text, cat_form.GetValue());
                    CurVariable.cur_categories[CatList.SelectedIndex] = cat;
                }
                else
                    MessageBox.Show("A category with this text already exists");
            }
        }

        /// <summary>
        /// Setting Value inside this handler raises it again. LoadColumn also sets Value to
        /// cur_col, and that re-entry stops at the cur_col check.
        /// </summary>
        private void CurColUpDown_ValueChanged(object sender, EventArgs e)
        {

            // The designer's minimum is 1. The maximum is used_columns + 1, so one step past the
            // end arrives here and is pulled back to the last column.
            if (CurColUpDown.Value == 0)
                CurColUpDown.Value = 1;
            else
                if (CurColUpDown.Value == used_columns + 1)
                    CurColUpDown.Value = used_columns;
                else
                    if (cur_col != (int)CurColUpDown.Value)
                    {
                        // Marks this as a direct jump rather than a Next/Previous step. As there,
                        // the column being left is saved first.
                        auto_next_column = false;
                        if (cur_col > 0) SaveColumn();
                        cur_col = (int)CurColUpDown.Value;
                        LoadColumn();
                    }

        }

        private void GetXls_Click(object sender, EventArgs e)
        {
            // The filter also allows csv files, which Excel opens as a workbook too.
            openFileDialog1.Filter = "Excel (*.xlsx;*.xls;*.csv)|*.xlsx;*.xls;*.csv";
            openFileDialog1.Title = "Select an Excel file to convert";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            filename = openFileDialog1.FileName;
            OpenWorkbook();
        }

        /// <summary>
        /// Opens filename, makes one variable per column and shows column 1.
        /// </summary>
        private void OpenWorkbook()
        {
            try
            {
                ExcelApp = new Microsoft.Office.Interop.Excel.Application();
                ExcelWb = ExcelApp.Workbooks.Open(filename);
                ExcelSheet = (Worksheet)ExcelWb.Worksheets[1];
                used_rows = ExcelSheet.UsedRange.Rows.Count;
                used_columns = ExcelSheet.UsedRange.Columns.Count;

                // One variable per column: row 1 is its label, the other distinct values its
                // original categories.
                VarList = new List<Variable>();
                for (int c = 1; c <= used_columns; c++)
                {
                    // Value2 of a one-column range is a 2-D array indexed from 1, read as
                    // values.GetValue(row, 1).
                    Array values = (Array)((Range)ExcelSheet.UsedRange.Columns[c]).Value2;
                    List<string> categories = new List<string>();
                    string type = ConvertToUniqueStringList(values, categories);
                    string label = "";
                    if (values.GetValue(1, 1) != null)
                    {
                        // Row 1 is the first text added, so when its cell is not null it sits at
                        // index 0.
                        label = categories[0];
                        categories.RemoveAt(0);
                    }
                    VarList.Add(new Variable(label, type, CreateCatList(categories)));
                }
                ExcelFile.Text = filename;
                // cur_col is 0 until column 1 is shown, so a value that the new bounds push back
                // saves nothing into the new VarList.
                cur_col = 0;
                // Lowering the maximum may push the current Value down and re-enter
                // CurColUpDown_ValueChanged. This is why cur_col is 0 here.
                CurColUpDown.Maximum = used_columns + 1;
                ConvertPB.Enabled = false;
                // auto_next_column may still be true from a previous file, so an empty column 1
                // can be skipped forward.
                cur_col = 1;
                LoadColumn();
                VarGroup.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading the Excel file : " + ex.Message);
            }
        }

        /// <summary>
        /// Shows column cur_col. Next and Previous pass over an empty column in their direction.
        /// </summary>
        private void LoadColumn()
        {
            CurVariable = VarList[cur_col - 1];
            // Recurses one column at a time while the column is empty and the next step stays in
            // range. For example, Next from column 3 with columns 4 and 5 empty shows column 6. If
            // every column up to the edge is empty, the edge column is shown.
            if (auto_next_column && CurVariable.label.Length == 0 && CurVariable.original_categories.Count == 0
                && cur_col + direction >= 1 && cur_col + direction <= used_columns)
            {
                cur_col += direction;
                LoadColumn();
                return;
            }
            // Puts the control in line with a skip. The re-entered handler sees an equal cur_col
            // and does nothing.
            CurColUpDown.Value = cur_col;
            VarLabel.Text = CurVariable.label;
            VarText.Text = CurVariable.var_text;
            ShowTypeRadio(CurVariable.type);

            // Proposed: the saved order of an earlier column with the same categories
            CurVariable.proposed_categories = null;
            HashSet<string> texts = new HashSet<string>(CurVariable.original_categories.Select(c => c.label));
            // Compares category texts as sets, ignoring order, against each earlier column that
            // has a saved order. The last match wins, so the nearest earlier column is the one
            // proposed.
            for (int c = 0; c < cur_col - 1; c++)
                if (texts.Count > 0 && VarList[c].saved_categories != null && texts.SetEquals(VarList[c].original_categories.Select(k => k.label)))
                    CurVariable.proposed_categories = VarList[c].saved_categories;

            // The list box is bound to the working list, so Add, Delete, moves and LoadCategories
            // act on what is displayed.
            CatList.DataSource = CurVariable.cur_categories;
            radioButtonSaved.Enabled = CurVariable.saved_categories != null;
            radioButtonProposed.Enabled = CurVariable.proposed_categories != null;
            // Display priority is saved, then proposed, then original. The matching radio button
            // is checked afterwards, and its handler may load the same list again.
            List<Category> shown = CurVariable.saved_categories ?? CurVariable.proposed_categories ?? CurVariable.original_categories;
            CurVariable.LoadCategories(shown);
            (shown == CurVariable.saved_categories ? radioButtonSaved
                : shown == CurVariable.proposed_categories ? radioButtonProposed : radioButtonOrig).Checked = true;
        }

        /// <summary>
        /// Writes name.csv, one line per data row, and the definition name.xml beside the file.
        /// </summary>
        private void ConvertPB_Click(object sender, EventArgs e)
        {
            // Saves the shown column first, since its edits have not yet reached VarList.
            SaveColumn();
            // The open dialog's filter ensures an extension, so a dot exists to cut at.
            string name = filename.Substring(0, filename.LastIndexOf('.'));
            try
            {
                // The sheet is read again rather than cached. Only the column settings live in
                // VarList.
                Array[] columns = new Array[used_columns];
                for (int c = 1; c <= used_columns; c++)
                    columns[c - 1] = (Array)((Range)ExcelSheet.UsedRange.Columns[c]).Value2;
                // The file is overwritten, not appended, and written in ISO-8859-1.
                using (System.IO.StreamWriter csv = new System.IO.StreamWriter(name + ".csv", false, System.Text.Encoding.GetEncoding("ISO-8859-1")))
                {
                    // Starts at row 2 because row 1 holds the labels. A null cell leaves its field
                    // null, which string.Join writes as an empty field.
                    for (int r = 2; r <= used_rows; r++)
                    {
                        string[] fields = new string[used_columns];
                        for (int c = 0; c < used_columns; c++)
                        {
                            object cell = columns[c].GetValue(r, 1);
                            if (cell != null)
                                fields[c] = CSVValue(VarList[c], cell.ToString());
                        }
                        csv.WriteLine(string.Join(",", fields));
                    }
                }

                // The data file is written before this so the definition can refer to it.
                // Initialize comes first and Finalize last, and variables are passed in column
                // order with 1-based positions.
                ToTripleS.ToTripleS.Initialize(name + ".csv");
                for (int c = 0; c < used_columns; c++)
                {
                    ToTripleS.ToTripleS.Variable(VarList[c].label, VarList[c].var_text, VarList[c].type, c + 1);
                    if (VarList[c].type.Equals("single"))
                    {
                        // Uses the same list and codes as CSVValue, so a label in the definition
                        // and its code in the data agree.
                        List<Category> categories = Categories(VarList[c]);
                        for (int k = 0; k < categories.Count; k++)
                            ToTripleS.ToTripleS.Category(categories[k].label, Code(categories, k));
                    }
                }
                ToTripleS.ToTripleS.Finalize();

                ExcelWb.Close(false);
                ExcelApp.Quit();
                // Resetting to 0 makes the Cancel handler skip closing Excel a second time.
                cur_col = 0;
                VarGroup.Enabled = false;
                ConvertPB.Enabled = false;
                MessageBox.Show("The file is converted. The Triple-S files are saved in the same directory as the Excel file");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error converting the file : " + ex.Message);
            }
        }

        private List<Category> Categories(Variable v)
        {
            // The proposed order is exported only if it became the saved order. Without a saved
            // list, the first-seen order is used.
            return v.saved_categories ?? v.original_categories;
        }

        // The category's value, or its position from 1 when it has none
        private string Code(List<Category> categories, int k)
        {
            // For the list Yes (no value), No (value 5), position 0 gives 1 and position 1 gives
            // 5.
            return string.IsNullOrEmpty(categories[k].value) ? (k + 1).ToString() : categories[k].value;
        }

        /// <summary>
        /// Turns one cell's text into its CSV field according to the variable's type.
        /// </summary>
        private string CSVValue(Variable v, string text)
        {
            DateTime d;
            switch (v.type)
            {
                case "single":
                    List<Category> categories = Categories(v);
                    // The match is exact and case-sensitive. A text that is missing from the list,
                    // for example after a Delete, is written as an empty field.
                    int k = categories.FindIndex(c => c.label.Equals(text));
                    return k < 0 ? "" : Code(categories, k);
                case "date":
                    // Dates are written as eight digits, year first, and times as six digits on a
                    // 24-hour clock. Text that will not parse in the current culture gives an
                    // empty field.
                    return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? d.ToString("yyyyMMdd") : "";
                case "time":
                    return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? d.ToString("HHmmss") : "";
                case "character":
                    // Character values are quoted, with inner quotes doubled, so that a"b becomes
                    // "a""b". This keeps commas in the text from splitting the field.
                    return "\"" + text.Replace("\"", "\"\"") + "\"";
                default:
                    // Quantities and any other type are copied as Value2's ToString gives them.
                    return text;
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The picture and label11 pass the same text to Process.Start, so both open the same
            // target.
            System.Diagnostics.Process.Start("www.survey-reporting.example");
        }

        private void label11_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("www.survey-reporting.example");
        }
    }
}
