/*
 * Holds the single stock block of a product, read from a nested dictionary, and can be flattened
 * into an object array. The constructor parses decimal values with
 * Extensions.ParserPrzecinekKropka and ids with Convert.ToInt32. It skips most keys whose value is
 * null, so a null leaves the default: 0, or null for gfx_id. The implicit conversion to object[]
 * emits the fields in a fixed order that consumers of the array index by.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using Extensions = SynchronizatorECommerce2Ksiegowy.Extensions;



namespace ShoperSklep
{
    /// <summary>
    /// stock w towarze (obiekt pojedynczy a nie lista jak w warianty).
    /// Struktura obiektu stock: w towarze
    /// Struktura: "stock": {
    /// 	"price": 2999,             double      (może być null)
    /// 	"stock": 4,                float       (może być null)
    /// 	"stock_relative": 0,       float       (>=0)
    /// 	"warn_level": 0,           float       (może być null)
    /// 	"sold": 6,                 float       (może być null)
    /// 	"sold_relative": 0,        float       (może być null)
    /// 	"weight": 0.2,             float       (może być null)
    /// 	"availability_id": 1005,   int         (>0)
    /// 	"delivery_id": 1004,       int         (>=0)   
    /// 	"gfx_id": null             int         (może być null)
    /// 	},
    /// </summary>
    public class Stock
    {
        /// <summary>
        /// Backing fields for the properties below. The properties add no checks, so the ranges
        /// noted beside them are not enforced here.
        /// </summary>
        private double priceValue;
        private float stockValue;
        private float stockRelativeValue;
        private float weightValue;
        private int availabilityIdValue;
        private int deliveryIdValue;
        public double price              {get{return priceValue;} set{priceValue=value;}} //(może być null)
        public float stock               {get{return stockValue;} set{stockValue=value;}} //(może być null)
        public float stock_relative      {get{return stockRelativeValue;} set{stockRelativeValue=value;}} //(>=0)
        public float warn_level          ; //(może być null)
        public float sold                ; //(może być null)
        public float sold_relative       ; //(może być null)
        public float weight              {get{return weightValue;} set{weightValue=value;}} //(może być null)
        public int availability_id       {get{return availabilityIdValue;} set{availabilityIdValue=value;}} //(>0)
        public int delivery_id           {get{return deliveryIdValue;} set{deliveryIdValue=value;}} //(>=0)   
        /// <summary>
        /// Nullable so that an absent or null gfx_id stays distinct from a real id; the other
        /// numeric fields cannot tell a null from 0.
        /// </summary>
        public int? gfx_id               ; //(może być null)

        public Stock(Dictionary<string,Object> słownik)
        {
            if (słownik.ContainsKey("price") && słownik["price"] != null)               price               =  (double)Extensions.ParserPrzecinekKropka(słownik["price"].ToString());               
            if (słownik.ContainsKey("stock") && słownik["stock"] != null)               stock               =  (float)Extensions.ParserPrzecinekKropka(słownik["stock"].ToString());               
            // stock_relative is the one decimal key read without a null check, so a present null
            // value makes ToString throw.
            if (słownik.ContainsKey("stock_relative"))      stock_relative       =  (float)Extensions.ParserPrzecinekKropka(słownik["stock_relative"].ToString());      
            if (słownik.ContainsKey("warn_level") && słownik["warn_level"] != null)     warn_level           =  (float)Extensions.ParserPrzecinekKropka(słownik["warn_level"].ToString());          
            if (słownik.ContainsKey("sold") && słownik["sold"] != null)                 sold                 =  (float)Extensions.ParserPrzecinekKropka(słownik["sold"].ToString());                
            if (słownik.ContainsKey("sold_relative") && słownik["sold_relative"] != null)      sold_relative        =  (float)Extensions.ParserPrzecinekKropka(słownik["sold_relative"].ToString());       
            if (słownik.ContainsKey("weight") && słownik["weight"] != null)             weight              =  (float)Extensions.ParserPrzecinekKropka(słownik["weight"].ToString());              
            if (słownik.ContainsKey("availability_id") && słownik["availability_id"] != null)  availability_id  =  Convert.ToInt32(słownik["availability_id"]);  
            if (słownik.ContainsKey("delivery_id") && słownik["delivery_id"] != null)      delivery_id         =  Convert.ToInt32(słownik["delivery_id"]);           
            // Without the null check, Convert.ToInt32 would turn a null into 0, and gfx_id would
            // no longer stay null.
            if (słownik.ContainsKey("gfx_id") && słownik["gfx_id"] != null)             gfx_id              =  Convert.ToInt32(słownik["gfx_id"]);                
        }

        /// <summary>
        /// The array order is price, stock, stock_relative, warn_level, sold, sold_relative,
        /// weight, availability_id, delivery_id, gfx_id. Numbers are boxed, and a gfx_id without a
        /// value becomes null in the array. Reordering shifts every index a reader relies on, and
        /// converting a null Stock throws NullReferenceException.
        /// </summary>
        public static implicit operator object[] (Stock stock)
        {
            return new object[] { 
                                  stock.price        ,   
                                  stock.stock        ,   
                                  stock.stock_relative,   
                                  stock.warn_level    ,   
                                  stock.sold          ,   
                                  stock.sold_relative , 
                                  stock.weight        ,   
                                  stock.availability_id ,   
                                  stock.delivery_id   ,
                                  stock.gfx_id 
                                };
        }
    }
}
