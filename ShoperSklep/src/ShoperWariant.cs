/*
 * Builds one product variant from a dictionary of decoded fields. Identifiers and flags go through
 * Convert.ToInt32, and price, stock, warning level, sold count and weight are parsed from text by
 * Extensions.ParserPrzecinekKropka. The option selections become a map from option id to value id.
 * Absent keys leave fields at their defaults. The options value is accepted either as a dictionary
 * or as an object array of string pairs.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using Extensions = SynchronizatorECommerce2Ksiegowy.Extensions;



namespace ShoperSklep
{
	public class ShoperWariant
	{
        public int product_id   ;          
        public int stock_id     ;          
        public double price       ;          //może być 0.0000000
        public int price_type   ;          
        public int active       ;         
        public float stock        ;                
        public float warn_level   ;                
        public float sold         ;                
        public string code      ;          
        public string ean       ;                //może być null                      
        public float weight       ;          
        public int weight_type  ;          
        public int availability_id  ;   
        public int delivery_id  ;       
        public int gfx_id       ;          
        /// <summary>
        /// Maps option id to chosen value id. It stays null when the options key is missing, and it
        /// keeps the first value when an option id repeats.
        /// </summary>
        public Dictionary<int, int> warianty;
		
		public ShoperWariant(Dictionary<string, Object> o)
		{
            if (o.ContainsKey("product_id"))    product_id    =  Convert.ToInt32(o["product_id"]);
            if (o.ContainsKey("stock_id"))	    stock_id	  =  Convert.ToInt32(o["stock_id"]);
            if (o.ContainsKey("price"))			price		  =  (double)Extensions.ParserPrzecinekKropka(o["price"].ToString());
            if (o.ContainsKey("price_type"))    price_type     =  Convert.ToInt32(o["price_type"]);
            if (o.ContainsKey("active"))        active         =  Convert.ToInt32(o["active"]);
            if (o.ContainsKey("stock"))         stock         =  (float)Extensions.ParserPrzecinekKropka(o["stock"].ToString());
            // warn_level and ean are also checked for a null value, so a null there leaves the
            // default instead of failing on ToString.
            if (o.ContainsKey("warn_level")	&& o["warn_level"] != null)    warn_level        =  (float)Extensions.ParserPrzecinekKropka(o["warn_level"].ToString());
            if (o.ContainsKey("sold"))	        sold       =  (float)Extensions.ParserPrzecinekKropka(o["sold"].ToString());
            if (o.ContainsKey("code"))	        code	      =  o["code"].ToString();
            // Only ean is trimmed; code keeps any surrounding whitespace.
            if (o.ContainsKey("ean") && o["ean"] != null)	        ean        =  o["ean"].ToString().Trim();	        
            if (o.ContainsKey("weight"))	    weight         =  (float)Extensions.ParserPrzecinekKropka(o["weight"].ToString());
            if (o.ContainsKey("delivery_id"))   delivery_id    =  Convert.ToInt32(o["delivery_id"]);
            if (o.ContainsKey("weight_type"))   weight_type    =  Convert.ToInt32(o["weight_type"]);
            if (o.ContainsKey("availability_id"))availability_id =  Convert.ToInt32(o["availability_id"]);
            if (o.ContainsKey("gfx_id"))	    gfx_id      =  Convert.ToInt32(o["gfx_id"]);
            if (o.ContainsKey("options"))
            {
                warianty = new Dictionary<int, int>();

                int op_id, val_id;
                // In the dictionary form, each key is an option id and each value a value id, both
                // converted from text or numbers; for example {"5": 12} adds 5 -> 12.
                if (o["options"] is Dictionary<string, object>)
                {
                    foreach (KeyValuePair<string,object> kopt in o["options"] as Dictionary<string, object>) //lista opcji typu Dictionary<string,object> ale trzeba rzutować na Dictionary<string,object>
                    {
                        op_id = Convert.ToInt32(kopt.Key);
                        val_id = Convert.ToInt32(kopt.Value);
                        // Distinct keys can still convert to the same id, such as "5" and "05";
                        // the check keeps the first one and skips the rest instead of letting Add
                        // throw.
                        if (!warianty.ContainsKey(op_id)) warianty.Add(op_id,val_id);
                    }
                }
                else
                {
                    // Otherwise options is cast to an object array whose elements must be
                    // KeyValuePair<string, string>. A value that is not an array gives null, and
                    // the foreach then throws NullReferenceException. Any other element type
                    // throws InvalidCastException.
                    Object[] options = o["options"] as Object[];
                    foreach (KeyValuePair<string, string> kop in options)
                    {
                        op_id = Convert.ToInt32(kop.Key);
                        val_id = Convert.ToInt32(kop.Value);
                        if (!warianty.ContainsKey(op_id)) warianty.Add(op_id, val_id);
                    }
                }
            }
		}
		
		

        /// <summary>
        /// Returns producer_id and tax_id, both filled from towarparam.ProducentID.
        /// </summary>
        public Dictionary<String, Object> TowarDictionary(SynchronizatorECommerce2Ksiegowy.Towar towarparam)
        {
            Dictionary<String, Object> dictTowary = new Dictionary<String, Object>(100000)
                        {
                            {"producer_id"   , towarparam.ProducentID       },
                            {"tax_id"        , towarparam.ProducentID       }
                        };
            return dictTowary;
        }
	}
}
