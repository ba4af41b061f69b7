/*
 * Builds one attribute from a dictionary of decoded values, copying each known key into its field
 * only when present. Numbers go through Convert.ToInt32 and text through ToString, so a key
 * present with a null value gives 0 for a number but throws for text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using SynchronizatorECommerce2Ksiegowy;
using Newtonsoft.Json;
using HtmlAgilityPack;

namespace ShoperSklep
{
    public class AtrybutyInfo
    {

        public int attribute_id;

        public string name;

        public string description;

        public int pres_id;

        public int order;

        public int type;

        public int active;

        public string default_;

        public List<object> options;

        public AtrybutyInfo(Dictionary<string, object> słownik)
        {
            // Convert.ToInt32 accepts both boxed numbers and numeric strings, so "5" and 5 both
            // give 5.
            if (słownik.ContainsKey("attribute_id")) this.attribute_id = Convert.ToInt32(słownik["attribute_id"]);
            if (słownik.ContainsKey("name")) name = słownik["name"].ToString();

            if (słownik.ContainsKey("description")) description = słownik["description"].ToString();

            if (słownik.ContainsKey("pres_id")) this.pres_id = Convert.ToInt32(słownik["pres_id"]);

            if (słownik.ContainsKey("order")) order = Convert.ToInt32(słownik["order"]);

            if (słownik.ContainsKey("type")) this.type = Convert.ToInt32(słownik["type"]);

            if (słownik.ContainsKey("active")) this.active = Convert.ToInt32(słownik["active"]);

            // The key default is stored in default_, since default is a C# keyword.
            if (słownik.ContainsKey("default")) this.default_ = słownik["default"].ToString();
            if (słownik.ContainsKey("options"))
            {
                var opcje = słownik["options"];
            }
        }

    }

}
