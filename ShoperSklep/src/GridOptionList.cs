/*
 * Turns decoded option-group and category dictionaries into typed objects. OptionGroupList builds
 * its OptionGrouplistOptions, and each of those builds its OptionValue entries, so one call on the
 * group parses the whole nested tree. Each level keeps only the pl_PL translation, stored under
 * that key, and names are read lazily from the first translation and cached. Kategorie holds flat
 * category records with KategorieTranslations, and KategorieDrzewo walks a nested id/children
 * tree, looking up each node's name in a list of Kategorie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using SynchronizatorECommerce2Ksiegowy;
using Newtonsoft.Json;
using HtmlAgilityPack;

namespace ShoperSklep
{
    public class OptionGroupList
    {
        /// <summary>
        /// Cache for NazwaGrupy; because it is public, a value set here from outside is returned
        /// instead of the translation name.
        /// </summary>
        public string _nazwa;
        /// <summary>
        /// Cache for ListaWartosci, built on first read.
        /// </summary>
        private Dictionary<string, List<string>> _listawartosci = null;

        public int group_id { get; set; }

        public int filters { get; set; }

        public Dictionary<string, Translations> translations { get; set; }

        public List<OptionGrouplistOptions> options { get; set; }


        public OptionGroupList(Dictionary<string, object> słownik)
        {
            if (słownik.ContainsKey("group_id")) group_id = Convert.ToInt32(słownik["group_id"]);
            if (słownik.ContainsKey("filters")) filters = Convert.ToInt32(słownik["filters"]);
            if (słownik.ContainsKey("translations"))
            {
                // Only the pl_PL entry is read: a translations dictionary without it throws
                // KeyNotFoundException, and other languages are dropped.
                this.translations = new Dictionary<string, Translations>(1);
                Dictionary<string, object> zlozony_translation = (Dictionary<string, object>)słownik["translations"];
                this.translations.Add("pl_PL", new Translations((Dictionary<string, object>)zlozony_translation["pl_PL"]));
            }
            if(słownik.ContainsKey("options"))
            {
                this.options = new List<OptionGrouplistOptions>();
                // options must be an object array whose elements are all dictionaries, otherwise
                // the casts throw InvalidCastException.
                var opcje = (object[])słownik["options"];
                foreach (Dictionary<string, object> opcja in opcje)
                {
                    options.Add(new OptionGrouplistOptions(opcja));
                }

            }
        }

        /// <summary>
        /// Zwraca pierwszą wartość która powianna być wartością w polskim
        /// </summary>
        public string NazwaGrupy
        {
            get
            {
                // Checks null only, so the first read fixes the name. It throws
                // NullReferenceException if translations is null and InvalidOperationException if
                // it is empty.
                if (_nazwa == null)
                {
                    _nazwa = this.translations.First().Value.name;
                }
                return _nazwa;
            }
        }

        private Dictionary<string, List<string>> ListaWartosci
        {
            get
            {
                // Built once and then reused, so changes to options after the first read are not
                // reflected. Example: an option named Rozmiar with values S and M gives the entry
                // Rozmiar mapped to [S, M]. Two options with the same name make Dictionary.Add
                // throw ArgumentException, and null options or values throw
                // NullReferenceException.
                if (_listawartosci == null)
                {
                    _listawartosci = new Dictionary<string, List<string>>();
                    foreach (OptionGrouplistOptions option in options)
                    {
                        var lista = new List<string>();
                        foreach (OptionValue value in option.values)
                        {
                            lista.Add(value.translations.First().Value.value);
                        }
                        _listawartosci.Add(option.translations.First().Value.name, lista);
                    }
                    
                }
                return _listawartosci;
            }
        }
    }

    public class OptionGrouplistOptions
    {
        private string _Nazwa;

        public int option_id { get; set; }

        public int group_id { get; set; }

        public int order { get; set; }

        public Dictionary<string, Translations> translations { get; set; }

        public List<OptionValue> values { get; set; }

        public string Nazwa
        {
            get
            {
                // Unlike NazwaGrupy, this checks IsNullOrEmpty, so an empty translated name is
                // looked up again on every read.
                if (string.IsNullOrEmpty(_Nazwa))
                {
                    _Nazwa = this.translations.First().Value.name;
                }
                return _Nazwa;
            }
        }

        public OptionGrouplistOptions(Dictionary<string, object> słownik)
        {
            if (słownik.ContainsKey("option_id")) this.option_id = Convert.ToInt32(słownik["option_id"]);
            if (słownik.ContainsKey("group_id")) this.group_id = Convert.ToInt32(słownik["group_id"]);
            if (słownik.ContainsKey("order")) order = Convert.ToInt32(słownik["order"]);
            if (słownik.ContainsKey("translations"))
            {
                this.translations = new Dictionary<string, Translations>(1);
                Dictionary<string, object> zlozony_translation = (Dictionary<string, object>)słownik["translations"];
                this.translations.Add("pl_PL", new Translations((Dictionary<string, object>)zlozony_translation["pl_PL"]));
            }
            if(słownik.ContainsKey("values"))
            {
                // values stays null when the key is absent, so iterating it in ListaWartosci would
                // throw NullReferenceException for such an option.
                this.values = new List<OptionValue>();
                var opcje = (object[])słownik["values"];
                foreach (Dictionary<string, object> opcja in opcje)
                {
                    values.Add(new OptionValue(opcja));
                }
            }
        }
    }

    public class OptionValue
    {
        private string _Nazwa;

        public int ovalue_id { get; set; }

        public int option_id { get; set; }

        public int order { get; set; }

        public Dictionary<string, Translations> translations { get; set; }

        public string Nazwa
        {
            get
            {
                if (string.IsNullOrEmpty(_Nazwa))
                {
                    // Takes the value field of the first translation, where group and option names
                    // take name.
                    _Nazwa = this.translations.First().Value.value;
                }
                return _Nazwa;
            }
        }


        public OptionValue(Dictionary<string, object> słownik)
        {
            if (słownik.ContainsKey("ovalue_id")) ovalue_id = Convert.ToInt32(słownik["ovalue_id"]);
            if (słownik.ContainsKey("option_id")) option_id = Convert.ToInt32(słownik["option_id"]);
            if (słownik.ContainsKey("order")) order = Convert.ToInt32(słownik["order"]);
            if (słownik.ContainsKey("translations"))
            {
                this.translations = new Dictionary<string, Translations>(1);
                Dictionary<string, object> zlozony_translation = (Dictionary<string, object>)słownik["translations"];
                this.translations.Add("pl_PL", new Translations((Dictionary<string, object>)zlozony_translation["pl_PL"]));
            }
        }
    }


    /// <summary>
    /// A flat category record. translations is never left null, because an absent key gives an
    /// empty dictionary.
    /// </summary>
    public class Kategorie
    {
        public int category_id;
        public int root;
        public int order;
        public Dictionary<string, KategorieTranslations> translations;

        public Kategorie(Dictionary<string, object> słownik)
        {
            if (słownik.ContainsKey("category_id")) category_id = Convert.ToInt32(słownik["category_id"]);
            if (słownik.ContainsKey("root")) root = Convert.ToInt32(słownik["root"]);
            if (słownik.ContainsKey("order")) order = Convert.ToInt32(słownik["order"]);
            if (słownik.ContainsKey("translations"))
            {
                this.translations = new Dictionary<string, KategorieTranslations>(1);
                Dictionary<string, object> zlozony_translation = (Dictionary<string, object>)słownik["translations"];
                // Only pl_PL is kept, so the dictionary holds at most one entry.
                this.translations.Add("pl_PL", new KategorieTranslations((Dictionary<string, object>)zlozony_translation["pl_PL"]));
            }
            else
                translations = new Dictionary<string, KategorieTranslations>(0);
        }
    }

    public class KategorieTranslations
    {
        public int translation_id;
        public int category_id;
        public string name;
        public string description;
        public string seo_title;

        public string seo_description;
        public string seo_keywords;
        public int active;
        public int isdefaults;
        /// <summary>
        /// Nullable, yet a key present with a null value still gives 0, because
        /// Convert.ToInt32(null) returns 0; it stays null only when the key is absent.
        /// </summary>
        public int? pres_id;
        public int lang_id;
        public int items;

        public KategorieTranslations(Dictionary<string, object> słownik)
        {
            if (słownik.ContainsKey("translation_id")) translation_id = Convert.ToInt32(słownik["translation_id"]);
            if (słownik.ContainsKey("category_id")) category_id = Convert.ToInt32(słownik["category_id"]);
            if (słownik.ContainsKey("name")) name = słownik["name"].ToString();
            if (słownik.ContainsKey("description")) description = słownik["description"].ToString();
            if (słownik.ContainsKey("seo_description")) seo_description = słownik["seo_description"].ToString();
            if (słownik.ContainsKey("seo_keywords")) seo_keywords = słownik["seo_keywords"].ToString();
            if (słownik.ContainsKey("seo_title")) seo_title = słownik["seo_title"].ToString();
            if (słownik.ContainsKey("active")) active = Convert.ToInt32(słownik["active"]);
            if (słownik.ContainsKey("isdefaults")) isdefaults = Convert.ToInt32(słownik["isdefaults"]);
            if (słownik.ContainsKey("pres_id")) pres_id = Convert.ToInt32(słownik["pres_id"]);
            if (słownik.ContainsKey("lang_id")) lang_id = Convert.ToInt32(słownik["lang_id"]);
            if (słownik.ContainsKey("items")) items = Convert.ToInt32(słownik["items"]);
        }

        /// <summary>
        /// Empty record with an empty name, all numbers zero and pres_id null.
        /// </summary>
        public KategorieTranslations()
        {
            name = "";
        }

    }
    public class KategorieDrzewo
    {
        public int id;
        public string name;
        public List<KategorieDrzewo> children;

        /// <summary>
        /// Requires id and children keys, and children must be an object array of dictionaries.
        /// Each child is built recursively with the same list, so the recursion depth follows the
        /// input tree; the ref list is never reassigned here.
        /// </summary>
        public KategorieDrzewo(Dictionary<string, object> słownik, ref List<Kategorie> listaKategorii)
        {

            id = Convert.ToInt32(słownik["id"]);
            try
            {
                // If no category matches (FirstOrDefault gives null) or the match has no
                // translations, this throws, and the empty catch leaves name null instead of
                // failing the whole tree.
                name = (listaKategorii.FirstOrDefault(a => a.category_id == id)).translations.First().Value.name;
            }
            catch { }
            this.children = new List<KategorieDrzewo>(1000);
            // This local shadows the field, which is why the field is written through
            // this.children.
            object[] children = (object[])słownik["children"];
            foreach (Dictionary<string, object> child in children)
            {
                this.children.Add(new KategorieDrzewo(child, ref listaKategorii));
            }
        }

        /// <summary>
        /// Empty node: id 0, name null, no children.
        /// </summary>
        public KategorieDrzewo()
        {
            children = new List<KategorieDrzewo>();
        }
    }
}
