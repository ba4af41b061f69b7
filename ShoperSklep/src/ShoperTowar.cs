/*
 * Builds a product record from a dictionary of decoded fields and keeps it together with its
 * stock, its pl_PL translation and its image list. The constructor reads the scalar fields first.
 * It then passes the nested stock dictionary to Stock, the pl_PL entry of the translations
 * dictionary to Translations, and each element of the images array to Images. Absent keys leave
 * fields at their defaults, so stock, translations and images stay null when their keys are
 * missing. AddStock can replace the stock afterwards, and TowarDictionary turns the record back
 * into a small field dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using Extensions = SynchronizatorECommerce2Ksiegowy.Extensions;



namespace ShoperSklep
{
    public class ShoperTowar
    {
        public int producer_id
        {
            get { return producerId;}
            set { producerId=value;}
        }

        public int tax_id
        {
            get { return taxId;}
            set { taxId=value;}
        }

        public int category_id
        {
            get { return categoryId;}
            set { categoryId=value;}
        }

        public int unit_id
        {
            get { return unitId;}
            set { unitId=value;}
        }

        public double other_price
        {
            get { return otherPrice;}
            set { otherPrice=value;}
        }

        public string code
        {
            get { return codeValue;}
            set { codeValue=value;}
        }

        /// <summary>
        /// product_id is the only identifier kept as a plain public field; the others sit in
        /// private backing fields behind properties named like the source keys.
        /// </summary>
        public int product_id;
        private int     producerId   ;
        private int     taxId        ;
        private int     categoryId   ;
        private int     unitId       ;
        public string   add_date     ;
        public string   edit_date    ;
        private double  otherPrice   ;
        private string  codeValue    ;
        public  string  pkwiu        ;
        public Stock    stock        ;
        public Dictionary<string, Translations> translations ;
        public List<Images> images ;
        

        

        /// <summary>
        /// Overwrites any stock read by the constructor; passing null clears it.
        /// </summary>
        public void AddStock(Stock s)
        {
            this.stock = s;
        }

        public ShoperTowar(Dictionary<string, Object> o)
        {
            if (o.ContainsKey("product_id"))    product_id   =  Convert.ToInt32(o["product_id"]);
            if (o.ContainsKey("producer_id"))   producer_id         =  Convert.ToInt32(o["producer_id"]);//int
            if (o.ContainsKey("tax_id"))        tax_id                 =  Convert.ToInt32(o["tax_id"]);//int
            if (o.ContainsKey("category_id"))   category_id         =  Convert.ToInt32(o["category_id"]);//int
            if (o.ContainsKey("unit_id"))       unit_id             =  Convert.ToInt32(o["unit_id"]);//int
            if (o.ContainsKey("add_date"))      add_date            =  o["add_date"].ToString();//string
            if (o.ContainsKey("edit_date"))     edit_date           =  o["edit_date"].ToString();//string
            // other_price is parsed from its text form by Extensions.ParserPrzecinekKropka, and
            // the result is cast to double.
            if (o.ContainsKey("other_price"))   other_price         =  (double)Extensions.ParserPrzecinekKropka(o["other_price"].ToString());//double
            // The code is trimmed of surrounding whitespace, unlike the other strings read here.
            if (o.ContainsKey("code"))          code            =  o["code"].ToString().Trim();//string
            if (o.ContainsKey("pkwiu"))         pkwiu           =  o["pkwiu"].ToString();//string
            // The stock value must already be a Dictionary<string, Object>; any other type makes
            // the cast throw InvalidCastException.
            if (o.ContainsKey("stock"))         stock           =  new Stock((Dictionary<string, Object>)o["stock"]);//obiekt Stock
            if (o.ContainsKey("translations"))
            {
                // Only the pl_PL entry is read and other languages are ignored; if pl_PL is
                // missing, the indexer throws KeyNotFoundException.
                translations = new Dictionary<string, Translations>(1); //zawsze jest 1 tłumaczenie pl_PL
                Dictionary<string, Object> p = (Dictionary<string, Object>)o["translations"];
                translations.Add("pl_PL", new Translations((Dictionary<string, Object>)p["pl_PL"]));
            }
            if (o.ContainsKey("images"))
            {
                // The initial capacity is the key count of the whole product dictionary, not the
                // image count; the list still grows as needed.
                images = new List<Images>(o.Count);
                Object[] p = (Object[])o["images"];
                // The foreach casts each array element to a dictionary, so an element of any other
                // type throws InvalidCastException.
                foreach (Dictionary<string, Object> obj in p)
                {
                    images.Add(new Images(obj));
                }
            }
        }

        /// <summary>
        /// Returns just two entries: producer_id taken from the passed Towar, and tax_id taken from
        /// this record.
        /// </summary>
        public Dictionary<String, Object> TowarDictionary(SynchronizatorECommerce2Ksiegowy.Towar towarparam)
        {
            Dictionary<String, Object> dictTowary = new Dictionary<String, Object>(100000)
                        {
                            {"producer_id"   , towarparam.ProducentID       },
                            {"tax_id"        , tax_id       }
                        };
            return dictTowary;
        }
    }
}
