using System;
using System.Collections.Generic;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;

namespace EXLS2TripleS
{
    /// <summary>
    /// Groups consecutive answer columns under one label. categories stays null until a category
    /// with a non-blank label is added.
    /// </summary>
    class Variable
    {
        public int first_column;
        public int last_column;
        public string label;
        public string type;

        public List<Category> categories = null;

        public Variable(int c1, string l, string t)
        {
            first_column = c1;
            last_column = 0;
            label = l;
            type = t;
        }

        // Add category to variable
        public bool AddCategory(int col, string label, List<string> obs, int c, bool open_num)
        {
            bool quant = false; // If all values are numeric, column is a quant. variable

            // A blank or whitespace-only label adds no category and returns false.
            if (label != null && label.Trim().Length > 0)
            {
                if (categories == null)
                    categories = new List<Category>();

                // Create and catch category to categories
                Category cat = new Category(col, label, obs, c, open_num);
                categories.Add(cat);

                // If quantitative answear
                if (open_num)
                {
                    // Check if all values are numeric
                    quant = true;
                    // j counts non-blank answers. Checking stops after 31 of them, so only the
                    // leading answers decide whether the column is numeric.
                    int j = 0;
                    for (int i = 0; i < obs.Count; i++)
                    {
                        if (obs[i] != null && obs[i].Trim().Length > 0)
                        {
                            // This column has an answear
                            j++;

                            // Check value
                            float value;
                            // Parses with the current culture and NumberStyles.Any, so currency
                            // symbols, thousands separators and exponents still count as numeric.
                            if (!float.TryParse(
                                        obs[i], 
                                        System.Globalization.NumberStyles.Any, 
                                        System.Globalization.CultureInfo.CurrentCulture, 
                                        out value))
                            {
                                quant = false;
                                break;
                            }
                            else if (j > 30) break;
                        }
                    }
                }
            }

            return quant;
        }

        /// <summary>
        /// Check if categor with given text exists in variable
        /// </summary>
        /// <param name="cat_text">The category text</param>
        /// <returns>True or false</returns>
        public bool CatExists(string cat_text)
        {
            // categories is null until a category is added, which means none exists. The
            // comparison is ordinal and case-sensitive.
            for(int c = 0; categories != null && c < categories.Count; c++)
                if (categories[c].label.Equals(cat_text))
                    return true;
            return false;
        }
    }
}
