/*
 * Holds one translation entry read from a dictionary of decoded fields. A single class serves
 * several source shapes: besides name, the descriptions and the SEO texts, it reads value,
 * group_id and ovalue_id, and fills only the keys a given source contains. Text fields are copied
 * with ToString and integer fields with Convert.ToInt32. Absent keys leave strings null and
 * numbers 0.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;



namespace ShoperSklep
{
    /// <summary>
    /// Struktura obiektu Translations: w towarze (lub w translations = producent lub inny importowany typ).
    /// Każdy sklep E-commerce zawiera w tym obiekcie tłumaczenia w innej konwencji (nazewnictwo pól).
    /// Tu jest obiekt dla Shoper. 
    /// Jego struktura (cols) opisana jest w wiki.shoper.pl w Produkty/Struktury obiektów/Produkt
    /// </summary>
    public class Translations
    {
        /// <summary>
        /// These plain fields are set only when their keys are present. The text fields below use
        /// private backing fields behind properties named like the source keys.
        /// </summary>
        public int  ovalue_id        ;
        public string value           ;               
        public int group_id          ;
        public int active            ;
        public int order             ;
        public int main_page         ;//0 lub 1
        public int main_page_order   ;
        private string nameValue;
        private string shortDescriptionValue;
        private string descriptionValue;
        private string seoTitleValue;
        private string seoDescriptionValue;
        private string seoKeywordsValue;
        public string name               {get{return nameValue;} set{nameValue=value;}}
        public string short_description {get{return shortDescriptionValue;} set{shortDescriptionValue=value;}}
        public string description      {get{return descriptionValue;} set{descriptionValue=value;}}
        public string seo_title         {get{return seoTitleValue;} set{seoTitleValue=value;}}
        public string seo_description   {get{return seoDescriptionValue;} set{seoDescriptionValue=value;}}
        public string seo_keywords      {get{return seoKeywordsValue;} set{seoKeywordsValue=value;}}

        /// <summary>
        /// No key is checked for a null value. A present key holding null makes ToString throw for
        /// a text field, while Convert.ToInt32 turns it into 0 for an integer field.
        /// </summary>
        public Translations(Dictionary<string, Object> słownik)
        {
            // Strings are copied as given, without trimming, so whitespace around the name or
            // descriptions is kept.
            if (słownik.ContainsKey("name"))                name               =  słownik["name"].ToString();               
            if (słownik.ContainsKey("short_description"))   short_description  =  słownik["short_description"].ToString();  
            if (słownik.ContainsKey("description"))         description        =  słownik["description"].ToString();        
            if (słownik.ContainsKey("active"))              active             =  Convert.ToInt32(słownik["active"]);             
            if (słownik.ContainsKey("seo_title"))           seo_title          =  słownik["seo_title"].ToString();          
            if (słownik.ContainsKey("seo_description"))     seo_description    =  słownik["seo_description"].ToString();    
            if (słownik.ContainsKey("seo_keywords"))        seo_keywords       =  słownik["seo_keywords"].ToString();       
            if (słownik.ContainsKey("order"))               order              =  Convert.ToInt32(słownik["order"]);              
            // main_page is meant to be 0 or 1, but any integer is stored as read.
            if (słownik.ContainsKey("main_page"))           main_page          =  Convert.ToInt32(słownik["main_page"]);                   
            if (słownik.ContainsKey("main_page_order"))     main_page_order    =  Convert.ToInt32(słownik["main_page_order"]);             
            if (słownik.ContainsKey("group_id"))            group_id           =  Convert.ToInt32(słownik["group_id"]);           
            if (słownik.ContainsKey("value"))               value              =  słownik["value"].ToString();              
            if (słownik.ContainsKey("ovalue_id"))           ovalue_id          =  Convert.ToInt32(słownik["ovalue_id"]);          
        }
    }
}
