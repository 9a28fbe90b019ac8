using System.Collections.Generic;
using System.ComponentModel;

namespace XLS2TripleS
{
    /// <summary>
    /// One spreadsheet column. cur_categories is the list shown and edited in the form; the saved,
    /// proposed and original sets can be loaded into it.
    /// </summary>
    class Variable
    {
        public string label;
        public string var_text;
        public string type;

        public BindingList<Category> cur_categories = new BindingList<Category>();
        public List<Category> saved_categories = null;
        public List<Category> proposed_categories = null;
        public List<Category> original_categories;

        public Variable(string l, string t, List<Category> original)
        {
            label = l;
            var_text = l;
            type = t;
            original_categories = original;
        }

        /// <summary>
        /// Index of the category with this text, skipping index skip; -1 if there is none.
        /// </summary>
        public int FindCat(string text, int skip)
        {
            for (int i = 0; i < cur_categories.Count; i++)
                if (i != skip && cur_categories[i].label.Equals(text))
                    return i;
            return -1;
        }

        public void SaveCategories()
        {
            saved_categories = new List<Category>(cur_categories);
        }

        public void LoadCategories(List<Category> categories)
        {
            cur_categories.Clear();
            foreach (Category c in categories)
                cur_categories.Add(c);
        }
    }
}
