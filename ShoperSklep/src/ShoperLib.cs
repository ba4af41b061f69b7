/*
 * Synchronizes the custom fields (PolaWlasne) of goods with the shop through ShoperAPI. Goods with
 * an empty Rodzina feed attribute groups, and goods with a Rodzina feed variant option groups.
 * synchronizeAttributes first gathers each item's field names and distinct values, skipping names
 * that start with "opis", into buckets keyed by StworzSklejoneAtrybuty. It then creates or extends
 * the matching shop groups and options, and appends new attribute groups to the caller's list. The
 * remaining helpers encode URLs and bulk-delete photos, producers and products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using SynchronizatorECommerce2Ksiegowy;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ShoperSklep
{
    public static class ShoperLib
    {
        /// <summary>
        /// Builds two maps of group key to field name to distinct values. Example: two goods
        /// without Rodzina, with kolor=red and kolor=blue, give wszystkieAtrybuty["Sync"]["kolor"]
        /// = [red, blue].
        /// </summary>
        public static void synchronizeAttributes(string session, DictionaryExt<int, Towar> towary, ref List<int> kategorie, List<OptionGroupList> grupy, List<Atrybuty> atrybuty)
        {
            var wszystkieGrupy = new Dictionary<string, Dictionary<string, List<string>>>();
            var wszystkieAtrybuty = new Dictionary<string, Dictionary<string, List<string>>>();

            foreach (var t in towary)
            {
                var sklejkaProdukty = "|";
                var sklejkaWarianty = "|";
                StworzSklejoneAtrybuty(t.Value, ref sklejkaProdukty, ref sklejkaWarianty);



                if (string.IsNullOrEmpty(t.Value.Rodzina))
                {
                    // After StworzSklejoneAtrybuty, sklejkaProdukty is always "Sync", so every
                    // item without Rodzina lands in one shared bucket.
                    if (sklejkaProdukty != "|" && !wszystkieAtrybuty.ContainsKey(sklejkaProdukty))
                        wszystkieAtrybuty.Add(sklejkaProdukty, new Dictionary<string, List<string>>());

                    DodajAtrybuty(sklejkaProdukty, wszystkieAtrybuty, t.Value);
                }
                else
                {
                    // DodajAtrybuty fills only buckets that already exist, so an item whose key
                    // equals "|" adds nothing.
                    if (sklejkaWarianty != "|" && !wszystkieGrupy.ContainsKey(sklejkaWarianty))
                        wszystkieGrupy.Add(sklejkaWarianty, new Dictionary<string, List<string>>());

                    DodajAtrybuty(sklejkaWarianty, wszystkieGrupy, t.Value);
                }
            }

            //dodaj grupy opcji wariantow


            foreach (var item in wszystkieGrupy)
            {

                // Groups are matched by NazwaGrupy against the key. An unmatched group is created
                // whole, while a matched one receives only its missing options and values.
                if (!grupy.Any(a => a.NazwaGrupy == item.Key))
                {
                   ShoperAPI.addOptionGroup(session, item.Key, item.Value,ref kategorie);
                }
                else
                {
                    updateOptionGroup(session, item.Key, item.Value,grupy,ref kategorie);
                }

            }

            //dodaj atrybuty

            foreach (var item in wszystkieAtrybuty)
            {



                // The new group's id is stored in a fresh Atrybuty appended to atrybuty, so the
                // First lookup by name in updateAttributeGroup finds it. Because its attributes
                // list is empty, every field is then created as a new attribute.
                if (!atrybuty.Any(a => a.name == item.Key))
                {
                    var idatrybutu = ShoperAPI.addAttributeGroup(session, item.Key, item.Value, ref kategorie);
                    var newatribute = new Atrybuty();
                    newatribute.pres_id = idatrybutu;
                    newatribute.name = item.Key;
                    newatribute.attributes = new List<AtrybutyInfo>();
                   
                    atrybuty.Add(newatribute);
                    updateAttributeGroup(session, item.Key, item.Value, atrybuty, ref kategorie);
                }
                else
                {
                    updateAttributeGroup(session, item.Key, item.Value, atrybuty, ref kategorie);
                }
            }
        }

        /// <summary>
        /// Fields are sorted by key, so the same set of fields yields the same key whatever their
        /// order. Example: fields rozmiar and kolor, with Rodzina set, join to "|kolor|rozmiar|",
        /// which is then passed through WygenerujKluczSHA. Repeated names are appended only once.
        /// </summary>
        private static void StworzSklejoneAtrybuty(Towar t, ref string sklejkaProdukty, ref string sklejkaWarianty)
        {
            foreach (var pp in t.PolaWlasne.OrderBy(a => a.Key))
            {
                if (!pp.Key.StartsWith("opis"))
                    if (string.IsNullOrEmpty(t.Rodzina))
                    {
                        if (!sklejkaProdukty.Contains("|" + pp.Key + "|")) sklejkaProdukty += pp.Key + "|";
                    }
                    else
                    {
                        if (!sklejkaWarianty.Contains("|" + pp.Key + "|")) sklejkaWarianty += pp.Key + "|";
                    }

            }
            sklejkaWarianty = SynchronizatorECommerce2Ksiegowy.Extensions.WygenerujKluczSHA(sklejkaWarianty);
            sklejkaProdukty = "Sync";
        }

        /// <summary>
        /// Resolves the product's attribute group with the same key, then maps each field to that
        /// group's attribute_id. When two fields share an id, the first value is kept. If no group
        /// matches, an empty map is still sent to saveProductAttribute.
        /// </summary>
        public static void DodajAtrybutyDoProduktu(string session, Towar towar, int idProduktuSklepowe,List<Atrybuty> listaAtrybutow)
        {
            Dictionary<int, string> listaAtrybutowIDvalue = new Dictionary<int, string>();
            var sklejkaProdukty = "|";
            var temp = "|";

            StworzSklejoneAtrybuty(towar, ref sklejkaProdukty, ref temp);
            var jednaGrupa = listaAtrybutow.FirstOrDefault(a =>a.name==sklejkaProdukty);

            if (jednaGrupa != null)
            {
                foreach (var pp in towar.PolaWlasne)
                {
                    var atrybutalt = jednaGrupa.attributes.FirstOrDefault(a => a.name == pp.Key);
                    if (atrybutalt != null)
                    {

                        if (!listaAtrybutowIDvalue.ContainsKey(atrybutalt.attribute_id))
                        {
                            listaAtrybutowIDvalue.Add(atrybutalt.attribute_id, pp.Value);
                        }
                    }
                }
                
            }

            ShoperAPI.saveProductAttribute(session, idProduktuSklepowe, listaAtrybutowIDvalue);


        }

        /// <summary>
        /// Values are deduplicated per field name, so many goods with the same value add it once.
        /// </summary>
        private static void DodajAtrybuty(string sklejka, Dictionary<string, Dictionary<string, List<string>>> wszystkieGrupy, Towar t)
        {
            if (wszystkieGrupy.ContainsKey(sklejka))
            {
                var atrybuty = wszystkieGrupy[sklejka];
                foreach (var ppp in t.PolaWlasne)
                {
                    if (!ppp.Key.StartsWith("opis"))
                    {
                        if (!atrybuty.ContainsKey(ppp.Key))
                        {
                            atrybuty.Add(ppp.Key, new List<string>());
                        }
                        if (!atrybuty[ppp.Key].Contains(ppp.Value)) atrybuty[ppp.Key].Add(ppp.Value);
                    }
                }
            }
        }

        /// <summary>
        /// The group is looked up with First, which throws if no group has this name;
        /// synchronizeAttributes calls this only after Any has found one. Missing options are
        /// created with all their values, and existing options receive only the values not yet
        /// present by Nazwa.
        /// </summary>
        public static void updateOptionGroup(string session, string group, Dictionary<string,List<string>> options, List<OptionGroupList> opt,ref List<int> kategorie)
        {
            OptionGroupList grupa;


           

            foreach (var o in options)
            {
               
            grupa = opt.First(a => a.NazwaGrupy == group);
            if(!grupa.options.Any(a=>a.Nazwa==o.Key))
            {
            KeyValuePair<string, List<string>> jednaOpcja=synchronizacjaCechWarianty(session, grupa.group_id, o);
            }
            else
            {
                var cechaVar = grupa.options.First(a => a.Nazwa == o.Key);
                foreach (var value in o.Value)
                {
                    if (!cechaVar.values.Any(a => a.Nazwa == value))
                    {
                        ShoperAPI.addOptionValue(session, cechaVar.option_id, value);
                    }
                }
                
            }
            
            }

        }
        /// <summary>
        /// Missing attributes are created with the whole value list. Existing ones get the list
        /// sent to updateAttribute under their attribute_id.
        /// </summary>
        public static void updateAttributeGroup(string session, string group, Dictionary<string, List<string>> options, List<Atrybuty> opt, ref List<int> kategorie)
        {


            Atrybuty grupa;

            foreach (var o in options)
            {

                grupa = opt.First(a => a.name == group);
                var istnieje = grupa.attributes.FirstOrDefault(a => a.name == o.Key);
                if (istnieje==null)
                {
                    synchronizacjaCechProdukty(session, grupa.pres_id, o);
                }
                else
                {
                    //atrybut istnieje. Aktualizujemy wartosci atrybutu
                    AktualizacjaCechProdukty(session, istnieje.attribute_id, o);
                    
                }

            }


        }


        public static KeyValuePair<string, List<string>> synchronizacjaCechWarianty(string session, int idgrupy, KeyValuePair<string, List<string>> o)
        {

            // Values are added only when addOption returns a positive id. Otherwise the option is
            // left without values, and the input pair comes back unchanged either way.
            int opcja = ShoperAPI.addOption(session, idgrupy, o.Key);
            if (opcja > 0)
            {
                foreach (string s in o.Value)
                    ShoperAPI.addOptionValue(session, opcja, s);
            }
            return o;
        }

        private static KeyValuePair<string, List<string>> synchronizacjaCechProdukty(string session, int idgrupy, KeyValuePair<string, List<string>> o)
        {
           
            int wynik;
            // The returned id is not used further; the pair is passed back as given.
            wynik = ShoperAPI.addAttribute(session, idgrupy, o.Key,o.Value);
           
            return o;
        }

        private static KeyValuePair<string, List<string>> AktualizacjaCechProdukty(string session, int idgrupy, KeyValuePair<string, List<string>> o)
        {
            
            int wynik;
            wynik = ShoperAPI.updateAttribute(session, idgrupy, o.Key, o.Value);
            
            return o;
        }

        public static string zakodujURL(string url, string host)
        {

                // UrlEncode leaves parentheses as they are, so they are replaced explicitly, and
                // the host is prepended without encoding. Example: "a (1).jpg" becomes host +
                // "a+%281%29.jpg".
                string url1 = HttpUtility.UrlEncode(url).Replace("(","%28").Replace(")","%29");
                return host + url1;
        }

        public static void deleteProductPhoto(string session, int productid,int photoid)
        {
            ShoperAPI.deletePhoto(session, productid, photoid);

        }
        /// <summary>
        /// Visits every product id and deletes each of its photos, reporting progress against the
        /// number of products.
        /// </summary>
        public static void deleteAllPhotos(string session)
        {
            var list = ShoperAPI.getProductsIds(session);
            Log.Tip("Usuwanie zdjęć ze sklepu...");
            Log.StatusReset();
            Log.StatusMax(list.Count);
            var progres = 0;
            foreach (var product in list)
            {
                // The Value of each entry from getProductPhoto is used as the photo id for
                // deletePhoto.
                var deleteIDs = ShoperAPI.getProductPhoto(session, product).Select(a => a.Value).ToList();
                var deleteIDs2 = ShoperAPI.getProductPhoto(session, product).ToList();

                foreach (var ph in deleteIDs)
                {
                    ShoperAPI.deletePhoto(session, product,ph);
                }
                 progres++;
                 // Progress is reported every tenth product with the running count, so 25 products
                 // report at 10 and 20.
                 if(progres%10==0)
                {
                        Log.StatusPerformStep(progres);
                    }
            }
           
        }

        public static int deleteProducers(string session)
        {
            
            // Fetches all producer ids and deletes them in one call, returning that call's result.
            var list = ShoperAPI.getProducersIdsOnlyID(session);

            return ShoperAPI.deleteProducers(session,list);
        }

        public static int deleteProducts(string session)
        {

            // The body returns on its first pass, so a single fetch of product ids is deleted and
            // deleteProductList's result is returned.
            while (true)
            {
                var list = ShoperAPI.getProductsIds(session);
                return ShoperAPI.deleteProductList(list, session);
            }
           
        }
    }
}
