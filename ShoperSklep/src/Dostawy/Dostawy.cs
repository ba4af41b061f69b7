using System;
using System.Collections.Generic;
using System.Linq;
using SynchronizatorECommerce2Ksiegowy;
using Newtonsoft.Json;

namespace ShoperSklep.Dostawy
{
    /// <summary>
    /// Fields absent from the input keep their defaults: 0 for numbers, null for strings and for
    /// ranges.
    /// </summary>
    public class Dostawa
    {
        #region Konstruktory

        #endregion Konstruktory

        #region Właściwości
        public int shipping_id { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public string description { get; set; }
        public double cost { get; set; }
        public int lang_id { get; set; }
        public int depend_on_w { get; set; }
        public int tax_id { get; set; }
        public float max_weight { get; set; }
        public float free_shipping { get; set; }
        public int order { get; set; }
        public int is_default { get; set; }
        public string pkwiu { get; set; }
        public double max_cost { get; set; }
        public int active { get; set; }
        public Ranges ranges { get; set; }
        #endregion Właściwości

        public Dostawa(Dictionary<string, object> o)
        {
            if (o.ContainsKey("shipping_id")) shipping_id = Convert.ToInt32(o["shipping_id"]);
            if (o.ContainsKey("lang_id")) lang_id = Convert.ToInt32(o["lang_id"]);
            if (o.ContainsKey("depend_on_w")) depend_on_w = Convert.ToInt32(o["depend_on_w"]);
            if (o.ContainsKey("tax_id")) tax_id = Convert.ToInt32(o["tax_id"]);
            if (o.ContainsKey("order")) order = Convert.ToInt32(o["order"]);
            if (o.ContainsKey("is_default")) is_default = Convert.ToInt32(o["is_default"]);
            if (o.ContainsKey("active")) active = Convert.ToInt32(o["active"]);
            if (o.ContainsKey("name")) name = o["name"].ToString();
            if (o.ContainsKey("url")) url = o["url"].ToString();
            if (o.ContainsKey("description")) description = o["description"].ToString();
            if (o.ContainsKey("max_cost")) max_cost = Convert.ToDouble(o["max_cost"].ToString().ParserPrzecinekKropka());

            if (o.ContainsKey("cost")) cost = Convert.ToDouble(o["cost"].ToString().ParserPrzecinekKropka());

            if (o.ContainsKey("max_weight")) max_weight = Convert.ToSingle(o["max_weight"].ToString().ParserPrzecinekKropka());
            if (o.ContainsKey("free_shipping")) free_shipping = Convert.ToSingle(o["free_shipping"].ToString().ParserPrzecinekKropka());
            // Only one range object is kept. If ranges holds anything other than a dictionary, the
            // as cast yields null and the resulting Ranges stays all zeros.
            if (o.ContainsKey("ranges"))
            {
                this.ranges = new Ranges(o["ranges"] as Dictionary<string, object>);
            }
        }

    }

    public class Ranges
    {
        #region Właściwości
        public int weight_id { get; set; }
        public int shipping_id { get; set; }
        public double from { get; set; }
        public double to { get; set; }
        public double price { get; set; }
        #endregion Właściwości

        public Ranges(Dictionary<string, object> o)
        {
            // A null dictionary returns at once, leaving every property at zero, so a Dostawa
            // whose ranges could not be cast still gets a non-null Ranges.
            if(o == null)
                return;
            if (o.ContainsKey("weight_id")) weight_id = Convert.ToInt32(o["weight_id"]);
            if (o.ContainsKey("shipping_id")) shipping_id = Convert.ToInt32(o["shipping_id"]);
            if (o.ContainsKey("from")) from = Convert.ToDouble(o["from"].ToString().ParserPrzecinekKropka());
            if (o.ContainsKey("to")) to = Convert.ToDouble(o["to"].ToString().ParserPrzecinekKropka());
            if (o.ContainsKey("price")) price = Convert.ToDouble(o["price"].ToString().ParserPrzecinekKropka());

        }

    }
}
