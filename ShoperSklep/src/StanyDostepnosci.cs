/*
 * Converts one availability-status record, given as a string-keyed dictionary of loosely typed
 * values, into typed properties, and nests a StanyTlumaczenie built from its Polish translation
 * entry. Each key is optional, and a missing one leaves its property at its default.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ShoperSklep
{
    public class StanyDostepnosci
    {
        #region Key: availability_id.
        private int _availability_id;
        public int availability_id
        {
            get { return _availability_id; }
            set { _availability_id = value; }
        }
        #endregion

        #region Key: can_buy.
        private int _can_buy;
        public int can_buy
        {
            get { return _can_buy; }
            set { _can_buy = value; }
        }
        #endregion

        #region Key: photo.
        private string _photo;
        public string photo
        {
            get { return _photo; }
            set { _photo = value; }
        }
        #endregion

        #region Key: ranges.
        private int _ranges;
        public int ranges
        {
            get { return _ranges; }
            set { _ranges = value; }
        }
        #endregion
        #region Key: from.
        /// <summary>
        /// Nullable so that an absent "from" key stays null, but a key present with a null value
        /// still yields 0, because Convert.ToInt32 maps null to 0.
        /// </summary>
        private int? _from;
        public int? from
        {
            get { return _from; }
            set { _from = value; }
        }
        #endregion
        #region Key: translations.
        private Dictionary<string, StanyTlumaczenie> _translations;
        public Dictionary<string, StanyTlumaczenie> translations
        {
            get { return _translations; }
            set { _translations = value; }
        }
        #endregion

        #region Konstruktor.
        public StanyDostepnosci(Dictionary<String, Object> słownik)
        {
            // Convert.ToInt32 accepts boxed numbers and numeric strings alike, and a non-numeric
            // string throws FormatException.
            if (słownik.ContainsKey("availability_id")) availability_id = Convert.ToInt32(słownik["availability_id"]);
            if (słownik.ContainsKey("can_buy")) can_buy = Convert.ToInt32(słownik["can_buy"]);
            if (słownik.ContainsKey("photo")) photo = słownik["photo"].ToString();
            if (słownik.ContainsKey("ranges")) ranges = Convert.ToInt32(słownik["ranges"]);
            if (słownik.ContainsKey("from")) from = Convert.ToInt32(słownik["from"]);
            if (słownik.ContainsKey("translations"))
            {
                translations = new Dictionary<string, StanyTlumaczenie>(1);
                // The value must be a string-keyed dictionary holding "pl_PL", and other languages
                // are dropped. A missing "pl_PL" throws KeyNotFoundException, and any other value
                // type throws InvalidCastException.
                Dictionary<String, Object> s1 = (Dictionary<String, Object>)słownik["translations"];
                translations.Add("pl_PL", new StanyTlumaczenie((Dictionary<String, Object>)s1["pl_PL"]));
            }
            else { translations = new Dictionary<string, StanyTlumaczenie>(0); }
        }
        #endregion

    }
}
