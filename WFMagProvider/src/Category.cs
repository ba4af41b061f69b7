/*
 * A plain data holder whose code setter trims surrounding whitespace before storing it.
 */
using System;

namespace WFMagProvider
{
    public class Category
    {
        private string _kod;

        public string KOD_TREE
        {
            get { return _kod; }
            // Assigning null throws, because Trim is called on the value.
            set { _kod = value.Trim(); }
        }

        public int ID_KATEGORII_TREE { get; set; }
        public string NAZWA { get; set; }

        public Category() {
        }
    }
}
