/*
 * Turns the first worksheet of an Excel workbook into a comma-separated data file and a definition
 * written through ToTripleS.ToTripleS. LoadVariables must run first: it opens the workbook through
 * Excel interop, walks the used columns left to right and groups them into Variable objects whose
 * Category entries hold each column's answers, filling used_rows and VarList as it goes. Convert
 * then reads that shared state. It writes one CSV line per data row with one field per variable,
 * and afterwards declares every variable and its option codes in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Globalization;
using Excel = Microsoft.Office.Interop.Excel;

namespace EXLS2TripleS
{
    /// <summary>
    /// Convert a Microsoft Excel Spreadsheet into a SPSS Data and Syntax File
    /// </summary>
    class SpssConverter
    {
        private string filename;

        /// <summary>
        /// These Excel objects live only during LoadVariables; its finally block closes and
        /// releases them.
        /// </summary>
        private Excel.Application ExcelApp = null;
        private Excel.Workbook ExcelWb = null;
        private Excel.Worksheet ExcelSheet = null;
        /// <summary>
        /// Row count of the used range with both header rows included, so data rows number two
        /// fewer; for example, 52 used rows give 50 data rows and 50 observations per category.
        /// </summary>
        private int used_rows = 1;
        private int used_columns = 1;

        private List<Variable> VarList = new List<Variable>();
        /// <summary>
        /// The variable that columns with an empty row 1 are attached to, which lets one question
        /// span several columns.
        /// </summary>
        private Variable CurVariable = null;

        /// <summary>
        /// Converter constructor 
        /// </summary>
        /// <param name="fname">Name of the file</param>
        public SpssConverter(string fname)
        {
            filename = fname;
        }

        /// <summary>
        /// Check if a string is "empty"
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool HasValue(string val)
        {
            // Treats null, whitespace-only text and the one-character string "\0" as empty; for
            // example, "0" still counts as a value.
            return (val != null && val.Trim().Length > 0 && !val.Equals("\0"));
        }

        /// <summary>
        /// Check if an object has a value
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool HasValue(Object val)
        {
            // Cells read through Value2 arrive as objects, so they are judged by their ToString
            // text.
            if (val != null)
                return HasValue(val.ToString());
            return false;
        }

        /// <summary>
        /// Make the conversion
        /// </summary>
        /// <param name="p">ProgressBar</param>
        /// <param name="use_ui">Show user interface</param>
        public void Convert(ProgressBar p, bool use_ui)
        {
            try
            {
                // Export Data to CSV
                string observation;
                DateTime tmp_date;
                // Without UI the file goes to the temp folder under the workbook's base name, so
                // C:\in\book.xlsx gives <temp>\book.csv. With UI it sits beside the workbook.
                // Either way, filename keeps this .csv path for the definition step below.
                if (!use_ui)
                {
                    int pos = filename.LastIndexOf('\\') + 1;
                    string out_name;
                    // With no backslash, pos is 0, so the whole name up to the last dot is used.
                    if (pos <= 0) out_name = filename.Substring(0, filename.LastIndexOf('.'));
                    else out_name = filename.Substring(pos, filename.LastIndexOf('.') - pos);
                    filename = System.IO.Path.GetTempPath() + out_name + ".csv";
                }
                else filename = filename.Substring(0, filename.LastIndexOf('.')) + ".csv";

                FileStream sfs = new FileStream(filename.Substring(0, filename.LastIndexOf('.')) + ".csv", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // Text is written as ISO-8859-1, so characters outside Latin-1 go through the
                // encoder's replacement fallback.
                StreamWriter swout = new StreamWriter(sfs, System.Text.Encoding.GetEncoding("ISO-8859-1"));

                // r indexes the observation lists, so r = 0 is sheet row 3.
                for (int r = 0; r < used_rows - 2; r++)
                {
                    for (int v = 0; v < VarList.Count; v++)
                    {
                        // A variable without categories contributes only its separating comma.
                        if (VarList[v].categories != null)
                        {
                            Category open_cat = null;
                            for (int k = 0; k < VarList[v].categories.Count; k++)
                            {
                                // open_cat is set before the observation is read, so an open
                                // category is already usable in its own iteration.
                                if (VarList[v].categories[k].open_ended_numeric) open_cat = VarList[v].categories[k];
                                // Get observation
                                observation = VarList[v].categories[k].observations[r];

                                // A cell counts as answered when its text is non-empty and does
                                // not start with a NUL character.
                                if (observation.Length > 0 && System.Convert.ToInt32(observation[0]) != 0)
                                {
                                    if (VarList[v].type.Equals("single"))
                                    {
                                        // Writes the 0-based index of the first answered option,
                                        // which is the same code the definition step gives that
                                        // category; for example, an answer in the third option
                                        // writes 2.
                                        swout.Write(k.ToString());
                                        break;
                                    }
                                    else if (VarList[v].type.Equals("multiple"))
                                    {
                                        // Multiple variables write one digit per option with no
                                        // separator, so options answered, blank, answered give
                                        // 101.
                                        swout.Write("1");
                                        continue;
                                    }
                                    else if (VarList[v].type.Equals("date"))
                                    {
                                        // Dates that parse in the current culture are written as
                                        // yyyyMMdd; other text leaves the field empty.
                                        if (DateTime.TryParse(observation, CultureInfo.CurrentCulture, DateTimeStyles.None, out tmp_date))
                                            swout.Write(tmp_date.ToString("yyyyMMdd"));
                                    }
                                    else // Other types
                                    {
                                        // Quantity and character variables take the text of the
                                        // open category for this row.
                                        if (open_cat != null && open_cat.observations[r] != null)
                                            swout.Write(open_cat.observations[r]);
                                    }

                                    // For every type except multiple, only the first answered
                                    // option is used.
                                    break;
                                }
                                else
                                    if (VarList[v].type.Equals("multiple"))
                                        swout.Write("0");
                            }
                        }

                        // Every variable ends with a comma, including the last, so each line ends
                        // with one.
                        swout.Write(",");
                    }

                    swout.WriteLine("");
                }
                swout.Flush();
                swout.Close();
            }
            catch (Exception ex)
            {
                // A failure here is only reported, and the definition step below still runs.
                MessageBox.Show("Error creating Data file : " + ex.Message + "\n\n" + ex.StackTrace);
            }

            try
            {
                // filename now holds the .csv path built above.
                ToTripleS.ToTripleS.Initialize(filename);

                for (int c = 0; c < VarList.Count; c++)
                {
                    // The label is passed twice, and c + 1 is the variable's 1-based place,
                    // matching the order in which its fields were written.
                    ToTripleS.ToTripleS.Variable(VarList[c].label, VarList[c].label, VarList[c].type, c + 1);

                    // If single or multiple, create categories
                    if (VarList[c].type.Equals("single") || VarList[c].type.Equals("multiple"))
                    {
                        // Codes are the 0-based option positions, matching the indexes written for
                        // single variables.
                        for (int v = 0; v < VarList[c].categories.Count; v++)
                            ToTripleS.ToTripleS.Category(VarList[c].categories[v].label, v.ToString());
                    }
                }

                // Called last, after every variable and category has been declared.
                ToTripleS.ToTripleS.Finalize();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error creating Definition file : " + ex.Message + "\n\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Load the variables: row 1 holds the question texts, row 2 the answer options, answers
        /// start in row 3
        /// </summary>
        /// <param name="p">ProgressBar</param>
        /// <param name="no_ui">Run without user interface: errors are not shown</param>
        /// <returns>False when the file cannot be loaded</returns>
        public bool LoadVariables(ProgressBar p, bool no_ui)
        {
            try
            {
                ExcelApp = new Excel.Application();
                ExcelWb = ExcelApp.Workbooks.Open(filename);
                ExcelSheet = (Excel.Worksheet)ExcelWb.Worksheets[1];
                // Counts come from the used range, and the Value2 arrays below are indexed from
                // its top-left cell with 1-based (row, 1) indices.
                used_rows = ExcelSheet.UsedRange.Rows.Count;
                used_columns = ExcelSheet.UsedRange.Columns.Count;
                // The progress bar advances one step per column.
                p.Maximum = used_columns;

                string question = null;
                for (int c = 1; c <= used_columns; c++)
                {
                    p.Value = c;
                    // Value2 of one column yields a 2D array: (1,1) is row 1, (2,1) is row 2, and
                    // answers start at (3,1).
                    Array values = (Array)((Excel.Range)ExcelSheet.UsedRange.Columns[c]).Value2;
                    string cat = HasValue(values.GetValue(2, 1)) ? values.GetValue(2, 1).ToString().Trim() : null;
                    // An empty row 2 means the column holds the answers themselves rather than one
                    // tickable option.
                    bool answers_only = cat == null;
                    if (HasValue(values.GetValue(1, 1)))
                    {
                        // Text in row 1 starts a new variable; without an answer option in row 2
                        // the column holds the answers themselves.
                        question = values.GetValue(1, 1).ToString().Trim();
                        CurVariable = new Variable(c, question, "single");
                        VarList.Add(CurVariable);
                        if (answers_only) cat = question;
                    }
                    // Skips columns before the first question and columns with neither row 1 nor
                    // row 2 text.
                    if (CurVariable == null || cat == null) continue;

                    int count = 0;
                    // open_num starts true so answer-only columns count as open answers; the
                    // longer GetObservations overload resets it.
                    bool matrix = false, open_num = true;
                    List<string> obs;
                    if (answers_only) obs = GetObservations(values, ref count);
                    else
                    {
                        string option = cat;
                        // May replace cat with the first answer and set matrix or open_num.
                        obs = GetObservations(values, ref count, ref cat, ref matrix, ref open_num);
                        if (matrix)
                        {
                            // Row 2 names the matrix row and its answer: each row becomes a
                            // variable, which ends when an answer repeats.
                            string row_label = question + " - " + option.Substring(0, option.IndexOf(cat)).Trim(' ', '-');
                            // For example, question Q, option "Price - Good" and first answer
                            // "Good" give cat "Good" and row_label "Q - Price". The first category
                            // relabels the current variable, and a repeated answer such as a
                            // second "Good" starts the next row's variable.
                            if (CurVariable.categories == null) CurVariable.label = row_label;
                            else if (CurVariable.CatExists(cat))
                            {
                                CurVariable = new Variable(c, row_label, "single");
                                VarList.Add(CurVariable);
                            }
                        }
                    }

                    // quant is true only for an open category whose first answers all parse as
                    // numbers.
                    bool quant = CurVariable.AddCategory(c, cat, obs, count, open_num);
                    CurVariable.last_column = c;
                    // A lone open category makes a free-answer variable: quantity when quant is
                    // true, otherwise typed from its cells by GetVariableType.
                    if (open_num && CurVariable.categories.Count == 1)
                        CurVariable.type = quant ? "quantity" : GetVariableType(values);
                    else
                    {
                        // Answer options: multiple when a respondent has ticked several
                        CurVariable.type = "single";
                        // Any data row where more than one option holds a value makes the variable
                        // multiple. The type is recomputed each time a column is added.
                        for (int r = 0; r < used_rows - 2; r++)
                            if (CurVariable.categories.Count(k => HasValue(k.observations[r])) > 1)
                                CurVariable.type = "multiple";
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Errors are shown only when running with a UI.
                if (!no_ui)
                    MessageBox.Show("Error loading the Excel file : " + e.Message);
                return false;
            }
            finally
            {
                // Runs on both success and failure: closes the workbook without saving, quits the
                // Excel instance started above and drops the references.
                if (ExcelWb != null) ExcelWb.Close(false);
                if (ExcelApp != null) ExcelApp.Quit();
                ExcelSheet = null;
                ExcelWb = null;
                ExcelApp = null;
            }
        }

        /// <summary>
        /// Find the var. type for a variable
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private string GetVariableType(Array values)
        {
            string type = "";
            string value = "";
            bool not_date = false;
            bool not_quantity = false;
            int count = 0;

            DateTime tmp_date;
            float tmp_float;

            // Only rows from 3 on are checked. The loop stops at the 30th non-empty cell before
            // testing it, so at most 29 answers are tested.
            for (int r = 3; r <= used_rows; r++)
            {
                if (values.GetValue(r, 1) != null)
                {
                    try
                    {
                        value = values.GetValue(r, 1).ToString();
                        if (value != null && value.Trim().Length > 0)
                        {
                            // This column has an answear
                            count++;
                            if (count >= 30)
                                break;

                            // Check if date
                            if (!not_date)
                            {
                                // One failed parse rules a type out for good, and date is
                                // preferred over quantity when both fit.
                                if (!DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out tmp_date))
                                    not_date = true;
                            }

                            // Check if float
                            if (!not_quantity)
                            {
                                if (!float.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out tmp_float))
                                    not_quantity = true;
                            }
                        }
                    }
                    catch { }
                }
            }

            // A column with no answers keeps both flags false and so returns date.
            if (!not_date)
            {
                type = "date";
            }
            else if (!not_quantity)
            {
                type = "quantity";
            }
            else
            {
                type = "character";
            }

            return type;
        }

        /// <summary>
        /// Find the observations for the given column
        /// </summary>
        /// <param name="values"></param>
        /// <param name="count"></param>
        /// <param name="m_cat"></param>
        /// <param name="matrix"></param>
        /// <param name="open_ended_numeric"></param>
        /// <returns></returns>
        private List<string> GetObservations(Array values, ref int count, ref string m_cat, ref bool matrix, ref bool open_ended_numeric)
        {
            // Returns one trimmed entry per row from 3 to used_rows, with "" for empty cells, so
            // every list has used_rows - 2 entries; count receives the number of non-empty
            // answers.
            string value = "";
            List<string> observations = new List<string>();

            bool first = true;
            open_ended_numeric = false;
            count = 0;

            for (int r = 3; r <= used_rows; r++)
            {
                if (values.GetValue(r, 1) != null)
                {
                    value = values.GetValue(r, 1).ToString().Trim();
                    if (value.Length > 0) // Some value read
                    {
                        count++;

                        // Check if question matrix:
                        if (first)
                        {
                            first = false;

                            // Only the first non-empty answer decides. If it equals the option
                            // text, the column is a plain tickable option. If the option contains
                            // it after position 0, the column is a matrix cell and cat becomes the
                            // answer. Anything else, including an answer that begins the option
                            // text, marks an open answer.
                            if (!value.Equals(m_cat))
                            {
                                if (m_cat.IndexOf(value) > 0)
                                {
                                    m_cat = value;
                                    matrix = true;
                                }
                                else
                                    open_ended_numeric = true;
                            }
                        }
                    }
                }
                else value = "";

                observations.Add(value);
            }
            return observations;
        }
        /// <summary>
        /// In this answer-only overload, count includes every non-null cell even when its text
        /// trims to empty, and the content is never inspected.
        /// </summary>
        private List<string> GetObservations(Array values, ref int count)
        {
            string value = "";
            List<string> observations = new List<string>();
            count = 0;

            for (int r = 3; r <= used_rows; r++)
            {
                if (values.GetValue(r, 1) != null)
                {
                    value = values.GetValue(r, 1).ToString().Trim();
                    count++;
                }
                else value = "";

                observations.Add(value);
            }
            return observations;
        }

        private string FormatMultiple(int value, int places)
        {
            return value.ToString();
        }

        private string XMLText(string txt)
        {
            // Quotes are doubled before HTML encoding, e.g. a"b becomes a&quot;&quot;b.
            return WebUtility.HtmlEncode(txt.Replace("\"", "\"\""));
        }
    }
}
