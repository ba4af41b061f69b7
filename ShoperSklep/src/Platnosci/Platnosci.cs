/*
 * Maps a decoded payment-method dictionary onto Płatności and its Polish translation onto
 * Translations, copying each known key only when present; absent keys leave 0 or null.
 */
using System;
using System.Collections.Generic;
using System.Web;
using SynchronizatorECommerce2Ksiegowy;

namespace ShoperSklep.Platnosci
{
    public class Płatności
    {
        #region Konstruktory

        #endregion Konstruktory

        #region Właściwości
        public int payment_id { get; set; }
        public int install { get; set; }
        public int order { get; set; }
        public string name { get; set; }
        public Dictionary<string, Translations> translations { get; set; }
        
        #endregion Właściwości

        public Płatności(Dictionary<string, object> o)
        {
            if (o.ContainsKey("payment_id")) payment_id = Convert.ToInt32(o["payment_id"]);
            if (o.ContainsKey("install")) install = Convert.ToInt32(o["install"]);
            if (o.ContainsKey("order")) order = Convert.ToInt32(o["order"]);
            if (o.ContainsKey("name")) name = o["name"].ToString();
            if (o.ContainsKey("translations"))
            {
                // Capacity 1000 is reserved, though at most one entry, pl_PL, is ever added.
                translations = new Dictionary<string, Translations>(1000);
                // The as cast gives null instead of throwing, so a non-dictionary translations
                // value makes the next indexing throw NullReferenceException, and a missing pl_PL
                // throws KeyNotFoundException.
                Dictionary<string, object> zlozony_translation = o["translations"] as Dictionary<string, object>;
                translations.Add("pl_PL", new Translations(zlozony_translation["pl_PL"] as Dictionary<string, object>));
            }
        }
    }

    public class Translations
    {
        public int translation_id { get; set; }
        public int payment_id { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string notify { get; set; }
        public string notify_mail { get; set; }
        public int active { get; set; }
        public int lang_id { get; set; }

        /// <summary>
        /// Requires a non-null dictionary: a pl_PL value that is not a dictionary arrives here as
        /// null and the first ContainsKey throws NullReferenceException. Text fields use ToString,
        /// so a key present with a null value throws, while Convert.ToInt32 turns null into 0.
        /// </summary>
        public Translations(Dictionary<string, object> o)
        {
            if (o.ContainsKey("translation_id")) translation_id = Convert.ToInt32(o["translation_id"]);
            if (o.ContainsKey("payment_id")) payment_id = Convert.ToInt32(o["payment_id"]);
            if (o.ContainsKey("title")) title = o["title"].ToString();
            if (o.ContainsKey("description")) description = o["description"].ToString();
            if (o.ContainsKey("title")) this.title = o["title"].ToString();
            if (o.ContainsKey("notify")) notify = o["notify"].ToString();
            if (o.ContainsKey("notify_mail")) notify_mail = o["notify_mail"].ToString();
            if (o.ContainsKey("active")) active = Convert.ToInt32(o["active"]);
            if (o.ContainsKey("lang_id")) lang_id = Convert.ToInt32(o["lang_id"]);
        }
    }

}
