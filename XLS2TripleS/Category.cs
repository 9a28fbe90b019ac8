namespace XLS2TripleS
{
    /// <summary>
    /// One category of a column: its text and its code in the data file. Without a value the
    /// category is coded by its position in the list.
    /// </summary>
    class Category
    {
        public string label;
        public string value;

        public Category(string text) : this(text, null) { }

        public Category(string text, string val)
        {
            label = text;
            value = val;
        }

        // Shown in the category list
        public override string ToString()
        {
            return label;
        }
    }
}
