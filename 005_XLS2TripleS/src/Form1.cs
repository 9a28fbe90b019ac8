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
        private string filename;
        private Microsoft.Office.Interop.Excel.Application ExcelApp;
        private Workbook ExcelWb;
        private Worksheet ExcelSheet;

        private int cur_col;
        private int used_rows;
        private int used_columns;
        /// <summary>
        /// 1 after Next, -1 after Previous.
        /// </summary>
        private int direction;
        private bool auto_next_column;

        /// <summary>
        /// One entry per column, indexed by cur_col - 1.
        /// </summary>
        private List<Variable> VarList;
        private Variable CurVariable;

        private bool OR;
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// cur_col above 0 means a workbook was opened. Close(false) discards changes, and any
        /// error is swallowed so the form still closes.
        /// </summary>
        private void CancelPB_Click(object sender, EventArgs e)
        {
            try
            {
                // Zero means no file is loaded; columns count from 1.
                if (cur_col > 0)
                {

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
                // Saves before cur_col moves so the edits land on the column being left. Reaching
                // the last column is what enables Convert.
                direction = 1;
                SaveColumn();
                auto_next_column = true;
                if (cur_col < used_columns)
                {
                    cur_col++;
                    LoadColumn();
                }
                else
                {
                    ConvertPB.Enabled = true;
                    MessageBox.Show("This is the last column");
                }
            }
        }

        private void PreviousPB_Click(object sender, EventArgs e)
        {
            if (cur_col > 0)
            {
                // Same order as Next: save first, then step back; column 1 is the lower bound.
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
                CategoryForm cat_form = new CategoryForm("", null);
                if (cat_form.ShowDialog() == DialogResult.OK)
                {

                    string text = cat_form.GetText();
                    // -1 means no category has this text; duplicate texts are refused.
                    if (CurVariable.FindCat(text, -1) == -1)
                    {
                        string value = cat_form.GetValue();
                        Category cat = new Category(text, value);
                        CurVariable.cur_categories.Add(cat);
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
                    Category cat = (Category)CurVariable.cur_categories[CatList.SelectedIndex];
                    CurVariable.cur_categories.RemoveAt(CatList.SelectedIndex);
                    CurVariable.cur_categories.Insert(CatList.SelectedIndex - 1, cat);
                    CatList.SelectedIndex = CatList.SelectedIndex - 1;
                    CatList.SelectedItem = cat;
                }
            }
        }

        private void DownPB_Click(object sender, EventArgs e)
        {
            if (cur_col > 0)
            {
                // The last entry cannot move down, and -1 means nothing is selected.
                if (CatList.SelectedIndex >= 0 && CatList.SelectedIndex < CurVariable.cur_categories.Count - 1)
                {
                    Category cat = (Category)CurVariable.cur_categories[CatList.SelectedIndex];
                    CurVariable.cur_categories.RemoveAt(CatList.SelectedIndex);
                    CurVariable.cur_categories.Insert(CatList.SelectedIndex + 1, cat);
                    CatList.SelectedIndex = CatList.SelectedIndex + 1;
                }
            }
        }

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

        /// <summary>
        /// Writes into VarList[cur_col - 1], so it must run before cur_col changes.
        /// </summary>
        private void SaveColumn()
        {
            VarList[cur_col - 1].label = VarLabel.Text;
            VarList[cur_col - 1].var_text = VarText.Text;
            CurVariable.SaveCategories();
        }

        /// <summary>
        /// Returns the guessed type and fills categories in place with each distinct cell text, in
        /// first-seen order. values is read with 1-based indices, column 1 only. Row 1 is added to
        /// categories but never type-tested, and only the first 29 distinct values are tested. Date
        /// wins over quantity, and quantity over text. Example: 100 rows with 60 distinct texts
        /// gives "character", but 40 distinct gives "single", since 40 is not above 50. A column
        /// with nothing to test keeps both flags false and comes out as "date".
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
                if (values.GetValue(i, 1) != null)
                {
                    try
                    {
                        value = values.GetValue(i, 1).ToString();
                        if (!categories.Contains<string>(value))
                        {
                            categories.Add(value);
                            n++;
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
        /// Only the guessed numeric, date or time button stays enabled; Text and Categories remain
        /// selectable. Any other type, such as "single", falls to categories.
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
        /// CheckedChanged fires for both the button being left and the one chosen. The Checked test
        /// makes only the chosen one set the type; leaving Categories locks the list.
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
        /// Shows the chosen set (saved, proposed or original) as the working categories.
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
            if (CatList.SelectedIndex >= 0)
                CurVariable.cur_categories.RemoveAt(CatList.SelectedIndex);
        }

        private void EditPB_Click(object sender, EventArgs e)
        {
            if (CatList.SelectedIndex < 0)
                return;
            // The selected entry is replaced by a new Category rather than changed in place. A
            // text clash gives the same refusal as Add.
            CategoryForm cat_form = new CategoryForm(CurVariable.cur_categories[CatList.SelectedIndex].label,
                CurVariable.cur_categories[CatList.SelectedIndex].value);
            if (cat_form.ShowDialog() == DialogResult.OK)
            {
                string text = cat_form.GetText();
                if (CurVariable.FindCat(text, CatList.SelectedIndex) == -1)
                {

                    Category cat = new Category(text, cat_form.GetValue());
                    CurVariable.cur_categories[CatList.SelectedIndex] = cat;
                }
                else
                    MessageBox.Show("A category with this text already exists");
            }
        }

        private void CurColUpDown_ValueChanged(object sender, EventArgs e)
        {

            // Minimum is 1 and the upper bound is used_columns, so out-of-range steps are pushed
            // back. The reload happens only when the value differs from cur_col, so setting it to
            // the current column does nothing.
            if (CurColUpDown.Value == 0)
                CurColUpDown.Value = 1;
            else
                if (CurColUpDown.Value == used_columns + 1)
                    CurColUpDown.Value = used_columns;
                else
                    if (cur_col != (int)CurColUpDown.Value)
                    {
                        // Marks this as a direct jump rather than a Next/Previous step.
                        auto_next_column = false;
                        cur_col = (int)CurColUpDown.Value;
                        LoadColumn();
                    }

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("www.survey-reporting.example");
        }

        private void label11_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("www.survey-reporting.example");
        }
    }
}
