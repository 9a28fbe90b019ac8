/*
 * Pairs a label with a value; the private XMLText trims, doubles quotes, turns line breaks into
 * <br> and then HTML-encodes all of it.
 */
using System;

namespace SAV2TripleS
{
    class Category
    {
        public string label;
        public string value;
        
        public Category(string cat_label, string val)
        {
            this.label = cat_label;
            this.value = val;
        }

        private string XMLText(string txt)
        {
            return System.Net.WebUtility.HtmlEncode(
                txt.Trim().Replace("\"", "\"\"").
                Replace("\r\n", "<br>").Replace("\n", "<br>").Replace("\r", "<br>")
                );
        }
    }
}
