/*
 * Holds one translated name of an availability status, filled from a string-keyed dictionary;
 * StanyDostepnosci builds it from its "pl_PL" entry. Each key is optional, and a missing one
 * leaves its property at 0 or null.
 */
using System;
using System.Collections.Generic;

namespace ShoperSklep
{
    public class StanyTlumaczenie
    {
        #region Key: translation_id.
        private int _translation_id;
        public int translation_id
        {
            get { return _translation_id; }
            set { _translation_id = value; }
        }
        #endregion

        #region Key: availability_id.
        private int _availability_id;
        public int availability_id
        {
            get { return _availability_id; }
            set { _availability_id = value; }
        }
        #endregion

        #region Key: name.
        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        #endregion

        #region Key: lang_id.
        private int _lang_id;
        public int lang_id
        {
            get { return _lang_id; }
            set { _lang_id = value; }
        }
        #endregion

        #region Konstruktor.
        public StanyTlumaczenie(Dictionary<String, Object> słownik)
        {
            // A key present with a null value gives 0 through Convert.ToInt32, so 0 cannot tell an
            // absent id from a null one.
            if (słownik.ContainsKey("translation_id")) translation_id = Convert.ToInt32(słownik["translation_id"]);
            if (słownik.ContainsKey("availability_id")) availability_id = Convert.ToInt32(słownik["availability_id"]);
            // Unlike the numeric keys, a null value here throws, since ToString is called on it.
            if (słownik.ContainsKey("name")) name = słownik["name"].ToString();
            if (słownik.ContainsKey("lang_id")) lang_id = Convert.ToInt32(słownik["lang_id"]);
        }
        #endregion
    }
}
