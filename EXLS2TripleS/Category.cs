/*
 * Holds one answer option of a variable: the sheet column it came from, its label, the trimmed
 * answer text for each data row, and how many cells held an answer.
 */
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;

namespace EXLS2TripleS
{
    class Category
    {
        public string label;
        public string value;
        public int column;
        public List<string> observations;
        public int count;
        public bool open_ended_numeric;

        public Category(int col, string cat_label, List<string> obs, int c, bool open_num)
        {
            column = col;
            label = cat_label;
            value = null;
            observations = obs;
            count = c;
            open_ended_numeric = open_num;
        }

        /// <summary>
        /// Sets only column, label and value, so observations stay null and count stays zero.
        /// </summary>
        public Category(int col, string cat_label, string val)
        {
            column = col;
            label = cat_label;
            value = val;
        }
    }
}
