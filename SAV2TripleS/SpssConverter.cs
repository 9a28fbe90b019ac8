/*
 * Reads an SPSS data file through the Spss library and writes its cases to a CSV data file plus a
 * definition file built through ToTripleS. LoadVariables must run first: it opens the document,
 * builds multiple-response groups from the file's definitions and from runs of 0/1 dummy
 * variables, then turns each SPSS variable into a Variable typed quantity, date, character, single
 * or multiple. Convert then walks every case, writing comma-terminated fields per Variable, passes
 * the same variable list to ToTripleS and closes the document. Group members collapse into one
 * multiple variable placed at the first member's position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace SAV2TripleS
{
    class SpssConverter
    {
        /// <summary>
        /// Output variables in column order; a multiple-response group takes one entry, created at
        /// its first member.
        /// </summary>
        List<Variable> VarList = new List<Variable>();
        /// <summary>
        /// Groups from the definitions come first and dummy-run groups after, so a variable in both
        /// resolves to its definition group.
        /// </summary>
        List<MultipleVariable> mvars = new List<MultipleVariable>();
        Variable CurVariable = null;
        /// <summary>
        /// Opened by LoadVariables and closed at the end of Convert, which relies on it being open.
        /// </summary>
        Spss.SpssDataDocument doc = null;
        /// <summary>
        /// Starts as the SPSS file path; Convert replaces it with the path of the CSV it writes,
        /// which ToTripleS.Initialize then receives.
        /// </summary>
        string filename = null;
        public SpssConverter(string fname)
        {
            filename = fname;
        }
        public void LoadVariables(ProgressBar p)
        {
            String mvarlabel = null;
            String[] tokens;
            string varlabels;
            int label_chars_left;
            int itercount;
            int i_append;
            List<string> dummyvars = new List<string>();
            MultipleVariable StarMVar = null;

            doc = Spss.SpssDataDocument.Open(filename, Spss.SpssFileAccess.Read);

            //load list of multiple response variables
            try
            {
                // An exception anywhere in this loop, such as a bad length token or an unknown
                // member name, jumps to the catch below and ends processing of the remaining
                // lines; groups already added to mvars stay.
                string[] mvars_raw = doc.GetMultipleResponseDefinitions().Split('\n');
                for (int j = 0; j < mvars_raw.Length; j++)
                {
                    string line = mvars_raw[j];
                    bool firstcat = true;
                    itercount = 0;
                    varlabels = "";

                    // Lines without '=' after the first character, including the empty piece after
                    // a trailing newline, are skipped.
                    if (line.IndexOf('=') > 0)
                    {
                        // The group name is the text between the first character and '='.
                        mvarlabel = line.Substring(1, line.IndexOf('=') - 1);
                        tokens = (line.Substring(line.IndexOf('=') + 1)).Split(' ');

                        // With first token "C" the label length sits at token 1 and the label
                        // starts at token 2; otherwise they are tokens 2 and 3.
                        int label_start = tokens[0].Equals("C") ? 2 : 3;
                        // The token before the label words is the label length in characters. Example:
                        // length 10 with tokens "my mcgroup": "my" leaves 7, "mcgroup" leaves -1, and
                        // every later token is read as a member variable name.
                        label_chars_left = Int32.Parse(tokens[label_start - 1]);
                        for (int i = label_start; i < tokens.Length; i++)
                        {
                            if (label_chars_left >= 0)
                            {
                                varlabels += tokens[i] + ' ';
                                label_chars_left -= (tokens[i].Length + 1);
                            }
                            else
                            {
                                // The group is created once per line, at its first member token,
                                // with the label words gathered so far as its text.
                                if (firstcat)
                                {
                                    StarMVar = new MultipleVariable(line.Substring(1, line.IndexOf('=') - 1), varlabels);
                                    firstcat = false;
                                }

                                i_append = 0;
                                // A member is kept only with at most one value label keyed between
                                // 0 and 1. A second label, a key outside that range or a
                                // non-numeric key rejects it.
                                foreach (KeyValuePair<string, string> pair in doc.Variables[tokens[i]].GetValueLabels())
                                {
                                    i_append++;
                                    if (i_append <= 2 && Double.TryParse(pair.Key, out double key) && !(key < 0) && !(key > 1))
                                        continue;
                                    else
                                    {
                                        i_append = 999;
                                        break;
                                    }
                                }

                                if (i_append < 2)
                                {
                                    // The category label is the member's variable name and its
                                    // value is the member's variable label, which Convert later
                                    // searches by.
                                    StarMVar.AddCategory(tokens[i], doc.Variables[tokens[i]].Label);
                                    itercount++;
                                }
                            }
                        }
                        // A line whose members were all rejected adds nothing.
                        if (itercount > 0) mvars.Add(StarMVar);
                    }
                }
            }
            catch
            {
                //something went wrong, no big deal
            }

            //automatically generate set dummy variables
            string dum_lab = "";
            string var_lab = "";
            string curdum_var = "";
            bool dum_active = false;

            // Finds runs of 0/1 dummies. Variable i-1 joins a run when its name has a '_' after
            // position 0, it has one or two value labels keyed 0 or 1, and variable i has the same
            // label and a name starting with i-1's part before the last '_'. Example: Q5_1 and
            // Q5_2, both labelled alike, share prefix "Q5". A non-numeric key, such as a string
            // variable's, keeps the variable out of a run.
            for (int i = 1; i < doc.Variables.Count; i++)
            {
                dum_lab = doc.Variables[i - 1].Label;
                var_lab = doc.Variables[i - 1].Name;
                int lastdum_index = doc.Variables[i - 1].Name.LastIndexOf('_');

                itercount = 0;

                // itercount stays 0 for names without '_' after position 0, which makes the check
                // below fail; this is also what guarantees var_lab holds a '_' before Substring is
                // called on it.
                if (lastdum_index > 0)
                {
                    foreach (KeyValuePair<string, string> pair in doc.Variables[i - 1].GetValueLabels())
                    {
                        itercount++;
                        double key;
                        if (!Double.TryParse(pair.Key, out key)) key = -1;

                        // The text of the label keyed 1 becomes this member's category text.
                        if (key == 1)
                            curdum_var = pair.Value;
                        else if (key != 0)
                        {
                            itercount = 999;
                            break;
                        }

                        // A third value label stops the scan with itercount 3, which rules the
                        // variable out.
                        if (itercount > 2)
                            break;
                    }
                }
                lastdum_index = doc.Variables[i].Name.LastIndexOf('_');

                if (lastdum_index > 0 && itercount <= 2 && itercount > 0 && doc.Variables[i].Label.Equals(dum_lab)
                    && doc.Variables[i].Name.StartsWith(var_lab.Substring(0, var_lab.LastIndexOf('_')))) //this is a dummy variable
                {
                    // A run opens at its first matching pair, named after the shared prefix with
                    // variable i-1's label as text.
                    if (!dum_active)
                    {
                        StarMVar = new MultipleVariable(var_lab.Substring(0, var_lab.LastIndexOf('_')), dum_lab);
                        dum_active = true;
                    }
                    // Each step adds variable i-1 only, so a run's last member is added by the
                    // else branch when the next pair fails: for Q5_1, Q5_2, Q6, step 1 opens the
                    // run with Q5_1 and step 2 adds Q5_2 and closes it.
                    StarMVar.AddCategory(var_lab, curdum_var);
                }
                else
                {
                    if (dum_active)
                    {
                        StarMVar.AddCategory(var_lab, curdum_var);
                        dum_active = false;
                        mvars.Add(StarMVar);// add the new star mvar to the list of mvars
                    }
                }
            }

            if (dum_active)
            {
                // The run reaches the last variable, which is its last member.
                var last = doc.Variables[doc.Variables.Count - 1];
                foreach (KeyValuePair<string, string> pair in last.GetValueLabels())
                    if (Double.TryParse(pair.Key, out double key) && key == 1) curdum_var = pair.Value;
                StarMVar.AddCategory(last.Name, curdum_var);
                dum_active = false;
                mvars.Add(StarMVar);
            }

            //generate the list of variables from spss variables
            for (int i = 0; i < doc.Variables.Count; i++)
            {
                // String variables are typed by sampling their values instead of by value labels.
                if (doc.Variables[i] is Spss.SpssStringVariable)
                {
                    int check_limit = 0;
                    bool test_date = true;
                    bool test_num = true;
                    foreach (Spss.SpssCase cur_case in doc.Cases)
                    {
                        check_limit++;
                        string curvalue = cur_case[doc.Variables[i].Name].ToString();
                        // Empty values count toward the sample but are never tested.
                        if (curvalue.Length > 0)
                        {
                            DateTime parseddate;
                            float parsedfloat;
                            if (test_date && !(DateTime.TryParse(curvalue, CultureInfo.CurrentCulture, DateTimeStyles.None, out parseddate)))
                            {
                                test_date = false;
                            }

                            if (test_num && !Single.TryParse((cur_case[doc.Variables[i].Name]).ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out parsedfloat))
                            {
                                test_num = false;
                            }
                            // Sampling stops after more than 50 cases once a test still holds at a
                            // non-empty value; when both tests have failed the loop runs to the
                            // last case.
                            if ((test_num || test_date) && check_limit > 50) break;
                        }
                    }
                    // Number wins over date, so values that parse as both give quantity; a column
                    // with no non-empty value keeps both tests true and also becomes quantity.
                    if (test_num) CurVariable = new Variable(i + 1, doc.Variables[i].Name.Trim(), doc.Variables[i].Label.Trim(), "quantity");
                    else
                    {
                        if (test_date) CurVariable = new Variable(i + 1, doc.Variables[i].Name.Trim(), doc.Variables[i].Label.Trim(), "date");
                        else CurVariable = new Variable(i + 1, doc.Variables[i].Name.Trim(), doc.Variables[i].Label.Trim(), "character");
                    }
                }
                else
                {
                    // Non-string variables in a group collapse into one multiple variable.
                    MultipleVariable mgroup = VarInMultipleGroup(doc.Variables[i].Name);
                    if (mgroup != null)
                    {
                        bool MVarCreated = false;
                        // The Variable is looked up by group label; later members find it and are
                        // skipped by continue, so they get no VarList entry.
                        for (int j = 0; j < VarList.Count; j++)
                        {
                            if (VarList[j].label.Equals(mgroup.label))
                            {
                                MVarCreated = true;
                                break;
                            }
                        }
                        if (!MVarCreated)
                        {
                            // first_column is the first member's 1-based position in the SPSS
                            // file.
                            CurVariable = new Variable(i + 1, mgroup.label.Trim(), mgroup.text.Trim(), "multiple");
                            CurVariable.mvar = mgroup;
                            for (int j = 0; j < mgroup.categories.Count; j++)
                            {
                                // Categories get codes 1, 2, 3 in group order, labelled with each
                                // member's text; Variable.AddCategory drops a member whose text is
                                // blank, but the numbering still counts it.
                                CurVariable.AddCategory(mgroup.categories[j].value, (j + 1).ToString());
                            }
                        }
                        else continue;
                    }
                    else
                    {
                        // A numeric variable without value labels is a quantity; with labels it is
                        // single, each label text becoming a category whose value is its code.
                        if (!doc.Variables[i].GetValueLabels().Any()) CurVariable = new Variable(i + 1, doc.Variables[i].Name.Trim(), doc.Variables[i].Label.Trim(), "quantity");
                        else
                        {
                            CurVariable = new Variable(i + 1, doc.Variables[i].Name.Trim(), doc.Variables[i].Label.Trim(), "single");
                            foreach (KeyValuePair<string, string> pair in doc.Variables[i].GetValueLabels())
                            {
                                CurVariable.AddCategory(pair.Value, pair.Key);
                            }
                        }
                    }
                }
                // Every path reaching here has set CurVariable in this iteration.
                VarList.Add(CurVariable);
            }
        }
        
        /// <summary>
        /// Needs LoadVariables first for doc and VarList. Data and definition steps have separate
        /// catches, so a failure while writing the CSV is reported and the definition file is still
        /// attempted.
        /// </summary>
        public void Convert(ProgressBar p, bool use_ui)
        {
            string out_name;
            StreamWriter CSVWriter = null;

            try
            {
                // Without UI the CSV goes to the temp folder under the input's base name, so a
                // path ending in \survey.sav gives survey.csv there; with UI it sits beside the
                // input. A path without '.' makes Substring throw, which the catch below reports.
                if (!use_ui)
                {
                    int i = this.filename.LastIndexOf('\\') + 1;
                    if (i > 0) out_name = this.filename.Substring(i, this.filename.LastIndexOf('.') - i);
                    else out_name = this.filename.Substring(0, this.filename.LastIndexOf('.'));

                    this.filename = Path.GetTempPath() + out_name + ".csv";
                }
                else
                    this.filename = this.filename.Substring(0, this.filename.LastIndexOf('.')) + ".csv";

                // this.filename already ends in .csv here, so this recomputes the same path;
                // FileMode.Create overwrites an existing file.
                FileStream CSVFile = new FileStream(this.filename.Substring(0,
                this.filename.LastIndexOf('.')) + ".csv", FileMode.Create, FileAccess.Write);
                CSVWriter = new StreamWriter(CSVFile, System.Text.Encoding.GetEncoding("ISO-8859-1"));

                int num_done = 0;
                // The bar advances by one per case and reaches Maximum at the last case.
                p.Maximum = doc.Cases.Count;

                foreach (Spss.SpssCase cur_case in doc.Cases)
                {
                    num_done++;
                    p.Value = num_done;
                    for (int i = 0; i < VarList.Count; i++)
                    {
                        // A multiple variable writes one 0/1 digit per category with no separator,
                        // then a single comma: three categories with only the second set give
                        // 010,.
                        if (VarList[i].type.Equals("multiple"))
                        {
                            for (int j = 0; j < VarList[i].categories.Count; j++)
                            {
                                try
                                {
                                    // GetMultVarLabel maps the category's text back to the first
                                    // member variable with that text; its case value must be
                                    // exactly 1 to write 1, and any exception, such as a null or
                                    // non-Double value, writes 0.
                                    if ((Double)(cur_case[VarList[i].mvar.GetMultVarLabel(VarList[i].categories[j].label)]) == 1)
                                    {
                                        CSVWriter.Write("1");
                                    }
                                    else CSVWriter.Write("0");
                                }
                                catch
                                {
                                    CSVWriter.Write("0");
                                }
                            }
                        }
                        else
                        {
                            // A null case value leaves the field empty, so only its comma is
                            // written.
                            if (cur_case[VarList[i].label] != null)
                            {

                                if (VarList[i].type.Equals("single"))
                                {
                                    CSVWriter.Write(((cur_case[VarList[i].label]).ToString()).Trim());
                                }
                                else if (VarList[i].type.Equals("quantity"))
                                {
                                    Single d;
                                    // Parsed with the current culture and written in invariant
                                    // form, so 3,5 read under a comma-decimal culture is written
                                    // as 3.5; unparseable values leave the field empty.
                                    if (Single.TryParse((cur_case[VarList[i].label]).ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out d))
                                        CSVWriter.Write(d.ToString("G", CultureInfo.InvariantCulture));
                                }
                                else if (VarList[i].type.Equals("date"))
                                {
                                    DateTime date;
                                    // Written as eight digits, year then month then day;
                                    // unparseable values leave the field empty.
                                    if (DateTime.TryParse((cur_case[VarList[i].label]).ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                                        CSVWriter.Write(date.ToString("yyyyMMdd"));
                                }
                                else
                                {
                                    CSVWriter.Write(CSVText((cur_case[VarList[i].label]).ToString()));
                                }
                            }
                        }
                        // Every field, the last included, is followed by a comma, so each row ends
                        // with one.
                        CSVWriter.Write(",");
                    }
                    CSVWriter.WriteLine("");
                }
                CSVWriter.Flush();
                CSVWriter.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error creating Data file : " + e.ToString());
                if (CSVWriter != null) CSVWriter.Close();

            }

            try
            {
                // The definition step receives the CSV path and the variables in VarList order;
                // the position passed is the VarList index plus one, not first_column.
                ToTripleS.ToTripleS.Initialize(this.filename);

                for (int i = 0; i < VarList.Count; i++)
                {
                    ToTripleS.ToTripleS.Variable(VarList[i].label, VarList[i].text,
                        VarList[i].type, (i + 1));
                    // Only single and multiple variables carry categories; a list left null
                    // because every label was blank is skipped.
                    if ((VarList[i].type.Equals("single") || VarList[i].type.Equals("multiple")) &&
                        VarList[i].categories != null)
                    {
                        for (int j = 0; j < VarList[i].categories.Count; j++)
                        {
                            ToTripleS.ToTripleS.Category(VarList[i].categories[j].label, VarList[i].categories[j].value);
                        }
                    }
                }

                ToTripleS.ToTripleS.Finalize();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error creating Definition file : " + ex.ToString());
            }

            // The document is closed after both steps, whether or not they failed.
            doc.Close();
        }

        /// <summary>
        /// Returns the first group holding a member with this variable name, or null.
        /// </summary>
        private MultipleVariable VarInMultipleGroup(string label)
        {
            foreach (MultipleVariable group in mvars)
            {
                if (group.Find(label)) return group;
            }
            return null;
        }
        /// <summary>
        /// A value already wrapped in quotes loses that outer pair; it is then trimmed, inner
        /// quotes are doubled, each line break style becomes &lt;br&gt; and the result is wrapped
        /// in quotes. "abc" gives "abc", say "hi" gives "say ""hi""", and a lone quote is not
        /// stripped and gives four quotes.
        /// </summary>
        private string CSVText(string txt)
        {
            if (txt.IndexOf('"') == 0)
            {
                // The last quote must be the last non-blank character and not also the first.
                if (txt.LastIndexOf('"') > 0 && txt.LastIndexOf('"') == txt.Trim().Length - 1)
                    txt = txt.Substring(1, txt.Trim().Length - 2);
                return '"' + txt.Trim().Replace("\"", "\"\"").
                Replace("\r\n", "<br>").Replace("\n", "<br>").Replace("\r", "<br>") + '"';
            }
            else return '"' + txt.Trim().Replace("\"", "\"\"").
            Replace("\r\n", "<br>").Replace("\n", "<br>").Replace("\r", "<br>") + '"';
        }

        /// <summary>
        /// HTML-encodes the trimmed text.
        /// </summary>
        private string XMLText(string txt)
        {
            return System.Net.WebUtility.HtmlEncode(txt.Trim());
        }
    }
}
