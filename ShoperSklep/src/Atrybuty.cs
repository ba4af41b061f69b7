/*
 * Builds an attribute set from a dictionary of decoded values: each known key is copied into the
 * matching field only when present, so absent keys leave defaults (zero, or null for name,
 * categories and attributes). Category entries are converted to integers, and each element of
 * attributes is handed to AtrybutyInfo, which builds one attribute from it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using SynchronizatorECommerce2Ksiegowy;
using Newtonsoft.Json;
using HtmlAgilityPack;

namespace ShoperSklep
{
    public class Atrybuty
    {

        public int pres_id;

        public string name;
        public int lang_id;
        public int active;
        public List<int> categories;

        public List<AtrybutyInfo> attributes;
        /// <summary>
        /// The parameterless form leaves attributes null; only categories starts as an empty list.
        /// </summary>
        public Atrybuty()
        {
            categories = new List<int>(1000);
        }
        public Atrybuty(Dictionary<string, object> słownik)
        {
            if (słownik.ContainsKey("pres_id")) this.pres_id = Convert.ToInt32(słownik["pres_id"]);

            if (słownik.ContainsKey("name")) name = słownik["name"].ToString();
            if (słownik.ContainsKey("lang_id")) this.lang_id = Convert.ToInt32(słownik["lang_id"]);
            if (słownik.ContainsKey("active")) this.active = Convert.ToInt32(słownik["active"]);

         
            if (słownik.ContainsKey("categories"))
            {
                categories = new List<int>(1000);
                var itemy = słownik["categories"];
                // A categories value that is null or not an object array leaves the list empty;
                // for example [3, 7] gives categories 3 and 7.
                if (itemy != null && itemy is object[])
                {
                    var tablica = itemy as object[];
                    for (int i = 0; i < tablica.Length; i++)
                    {
                        var obj = tablica[i];
                        categories.Add(Convert.ToInt32(obj));
                    }
                }
            }
            if (słownik.ContainsKey("attributes"))
            {
                // attributes must be an object array whose elements are all dictionaries,
                // otherwise these casts throw InvalidCastException.
                var attrs = (object[])słownik["attributes"];
                attributes = new List<AtrybutyInfo>(attrs.Length);
                foreach (Dictionary<string, object> item in attrs)
                {
                    attributes.Add(new AtrybutyInfo(item));
                }
            }




        }


    }

}
