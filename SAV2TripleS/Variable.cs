/*
 * Describes one output variable: name, display text (the name when text is empty), type string,
 * first column and, for single and multiple types, categories; a multiple variable also keeps its
 * source group.
 */
using System;
using System.Collections.Generic;

namespace SAV2TripleS
{
    class Variable
    {
        public int first_column;
        public string label;
        public string text;
        public string type;
        public MultipleVariable mvar;
        public List<Category> categories = null;
        public Variable(int c1, string l, string txt, string t)
        {
            this.first_column = c1;
            this.label = l.Trim();
            if (txt != null && txt.Length > 0) this.text = txt.Trim();
            else this.text = l.Trim();

            this.type = t;
            this.mvar = null;
        }

        public void AddCategory(string label, string value)
        {
            // Blank labels are dropped, so categories stays null until a non-blank one arrives.
            if (label != null && label.Trim().Length > 0)
            {
                if(categories == null)
                    this.categories = new List<Category>();

                Category cat = new Category(label, value);
                categories.Add(cat);
            }
        }
    }
}
