/*
 * Holds one image record of a product, filled from a dictionary of decoded fields; each field is
 * set only when its key is present, so missing keys leave the numbers at 0 and the strings at
 * null.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;



namespace ShoperSklep
{
    /// <summary>
    /// Strutkura obiektu Images w towarze
    /// </summary>
    public class Images
    {
        public int gfx_id   ;
        public int product_id;
        public int main     ; //0 lub 1
        public int order    ;
        public string name;
        public string unic_name;

        /// <summary>
        /// Convert.ToInt32 accepts numbers or numeric text, and a null value becomes 0, but a
        /// present key holding null makes ToString throw for name or unic_name.
        /// </summary>
        public Images(Dictionary<string,Object> słownik)
        {
            if (słownik.ContainsKey("gfx_id"))      gfx_id    =  Convert.ToInt32(słownik["gfx_id"]);
            if (słownik.ContainsKey("product_id"))  product_id =  Convert.ToInt32(słownik["product_id"]);
            if (słownik.ContainsKey("main"))        main       =  Convert.ToInt32(słownik["main"]);//0 lub 1
            if (słownik.ContainsKey("order"))       order      =  Convert.ToInt32(słownik["order"]);
            if (słownik.ContainsKey("name"))        name       =  słownik["name"].ToString();
            if (słownik.ContainsKey("unic_name"))   unic_name  =  słownik["unic_name"].ToString();
        }
    }
}
