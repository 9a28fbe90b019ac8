using System;
using System.Collections.Generic;

namespace SAV2TripleS
{
    /// <summary>
    /// A group of source variables reported as one multiple-choice question. Each category's label
    /// is a member variable's name and its value is that member's label text.
    /// </summary>
    class MultipleVariable
    {
        public string label;
        public string text;
        public List<Category> categories;

        public MultipleVariable(string l, string t)
        {
            this.label = l;
            if (t != null && t.Length > 0) this.text = t.Trim();
            else this.text = l.Trim();
            this.categories = new List<Category>();
        }

        public void AddCategory(string l, string c)
        {
            Category cat = new Category(l, c);
            this.categories.Add(cat);
        }

        /// <summary>
        /// Matches on label, i.e. the member's variable name.
        /// </summary>
        public bool Find(string cat_text)//returns true if a category with a certain label is within this multiple variable
        {
            for (int i = 0; i < this.categories.Count; i++)
            {
                if (this.categories[i].label.Equals(cat_text)) return true;
            }

            return false;
        }
        
        /// <summary>
        /// The reverse of Find: matches on value and returns the label. When several categories
        /// share a value, the first wins. Null if none match.
        /// </summary>
        public string GetMultVarLabel(string cat_text)//returns the variable label of a category with a certain label,within this multiple variable
        {
            for (int i = 0; i < this.categories.Count; i++)
            {
                if (this.categories[i].value.Equals(cat_text)) return this.categories[i].label;
            }
            
            return null;
        }

    }
}
