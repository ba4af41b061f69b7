/*
 * Turns a product from the accounting side into a request dictionary for the Shoper API, and keeps
 * shop categories in step with product group paths. Category paths are normalised to the form "A /
 * B / C". StworzNormalnaListeZKategoriami flattens the shop's category tree into a path-to-id
 * dictionary in that form. ZnajdźKategorie reads that dictionary, and DodajBrakujaceKategorie both
 * reads it and adds to it as it creates categories through ShoperAPI. Flags from the shared
 * Konfiguracja.Instancja steer the behaviour, and progress and differences are reported through
 * Log.
 */
using SynchronizatorECommerce2Ksiegowy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ShoperSklep
{
    public static class ShoperHelper
    {
        #region funkcje integracji z ShoperAPI
        /// <summary>
        /// Metoda konwertuje listę liczb całkowitych na listę wartości rozdzielanych przecinkiem 
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        public static string StringZListy(List<int> lista)
        {
            // A comma follows each number and the trailing commas are stripped, so [3, 7] gives
            // "3,7" and an empty list gives "".
            string input = "";
            foreach (int element in lista)
            {
                input += element.ToString() + ",";
            }
            return input.TrimEnd(',');
        }

        /// <summary>
        /// Metoda konwertuje listę wartości tekstowych na listę wartości rozdzielanych przecinkiem 
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        public static string StringZListy(List<string> lista)
        {
            // TrimEnd removes every trailing comma, so ["a", ""] gives "a" rather than "a,".
            string input = "";
            foreach (string element in lista)
            {
                input += element + ",";
            }
            return input.TrimEnd(',');
        }

        /// <summary>
        /// Maps option_id to ovalue_id for a product's variant attributes. The group is chosen by
        /// name: the product's custom field keys are sorted, deduplicated, joined as "|K1|K2|" and
        /// passed through Extensions.WygenerujKluczSHA, and the resulting string must equal a
        /// group's NazwaGrupy. Each field then picks the option whose Nazwa is the key and the
        /// value whose Nazwa is the field's value. Fields with no such option or value are left
        /// out, and if no group matches the result is empty.
        /// </summary>
        public static Dictionary<int, int> PobierzWariantyDlaTowaru(Towar towar, List<OptionGroupList> grupy)
        {
            Dictionary<int, int> wynik = new Dictionary<int, int>();
            // The leading "|" lets each key be tested as "|key|", so a key "Kol" is not taken as
            // already present inside "|Kolor|". Keys Rozmiar and Kolor give "|Kolor|Rozmiar|".
            string nazwagrupy = "|";
            foreach (KeyValuePair<string, string> item in towar.PolaWlasne.OrderBy(a => a.Key))
            {
                if (!nazwagrupy.Contains("|" + item.Key + "|"))
                    nazwagrupy += item.Key + "|";
            }
            nazwagrupy = Extensions.WygenerujKluczSHA(nazwagrupy).ToString();
            if (grupy.Any(a => a.NazwaGrupy == nazwagrupy))
            {
                OptionGroupList grupa = grupy.FirstOrDefault(a => a.NazwaGrupy == nazwagrupy);
                foreach (KeyValuePair<string, string> pola in towar.PolaWlasne)
                {
                    OptionGrouplistOptions cecha = grupa.options.FirstOrDefault(a => a.Nazwa == pola.Key);
                    if (cecha != null)
                    {
                        OptionValue wariant = cecha.values.FirstOrDefault(a => a.Nazwa == pola.Value);
                        if (wariant != null)
                        {
                            // The first field that resolves to a given option_id wins, and later
                            // ones are ignored, since Add would throw on a repeated key.
                            if (!wynik.Any(a => a.Key == cecha.option_id)) //dodanie tylko jeżeli nie da się dodać zduplikowanego wpisu
                                wynik.Add(cecha.option_id, wariant.ovalue_id);
                        }
                    }
                }
            }
            return wynik;
        }

        /// <summary>
        /// Tworzenie formatki dla towaru w obecnym formacie wspieranym przez Shoper.
        /// </summary>
        /// <param name="towarparam"></param>
        /// <param name="grupy"></param>
        /// <returns></returns>
        public static Dictionary<string, object> PrzygotujTowarDoAktualizacji(Towar towarparam, List<OptionGroupList> grupy, int? czasDostawy, int idProducenta, int jednostka, int StawkaVAT, int kategoria)
        {
            // Builds the body. translations.pl_PL holds the texts, stock holds price, stock level
            // and attributes, and the top level holds producer, unit, tax, category, code and the
            // optional ean.
            var description = new Dictionary<string, object>(100);
            var translation = new Dictionary<string, object>(100);
            var pl_PL = new Dictionary<string, object>(100);
            var stock = new Dictionary<string, object>(100);

            string name = towarparam.NazwaTowaru;
            string code = towarparam.Symbol;
            if (!string.IsNullOrEmpty(towarparam.Rodzina))
            {
                //Wspierane w API rodziny przedmiotu.
                //Format rodziny w shoperze to option id:option_value_id dla więc powiązanie atrybutu z wartościami wymaga posiadania dodatkowych danych.
                //Wykorzystywana jest tu App do prezentacji opcji na kartach produktów. 
                name = towarparam.Rodzina;

                //kod produktu
                Dictionary<int, int> warianty = PobierzWariantyDlaTowaru(towarparam, grupy);
                // A family product sends the family name as both its name and its code, so its
                // variants share these and differ only in the attributes map.
                stock.Add("attributes", warianty);
                code = name;
            }
            pl_PL.Add("name", name);
            // Uses the value of the first extra description, or an empty string when there are
            // none.
            string shortdescription = (towarparam.DodatkoweOpisy.Count > 0 ? towarparam.DodatkoweOpisy.First().Value : "");
            if (!Konfiguracja.Instancja.NieAktualizujOpisow)
            {
                pl_PL.Add("short_description", shortdescription);
                // With ŁączOpisyNaSklepie on, a short text "Ab" and an Opis of "X&nbsp;Y" give
                // "Ab<br/><br/>X Y". With it off, only "X Y" is sent.
                pl_PL.Add("description", (Konfiguracja.Instancja.ŁączOpisyNaSklepie ? shortdescription + "<br/><br/>" : "") + towarparam.Opis.Replace("&nbsp;", " "));
            }
            // The SEO title always uses the product's own name, even for a family product.
            pl_PL.Add("seo_title", towarparam.NazwaTowaru);
            pl_PL.Add("seo_description", "");
            pl_PL.Add("seo_keywords", "");
            pl_PL.Add("order", 0); //od 0 do 1000  
            // With DeaktywujProduktyZZerowymStanem set, a stock of 0 or below sends active 0.
            // Without it, every product is sent with active 1.
            pl_PL.Add("active", Konfiguracja.Instancja.DeaktywujProduktyZZerowymStanem ? (towarparam.StanDostepnyTowaru > 0 ? 1 : 0) : 1);

            translation.Add("pl_PL", pl_PL);
            description.Add("translations", translation);
            //end translation

            if (!Konfiguracja.Instancja.SynchronizujTylkoStany) stock.Add("price", towarparam.CenaBrutto);
            // The price is left out when SynchronizujTylkoStany is on, but the stock level is
            // always sent.
            stock.Add("stock", towarparam.StanDostepnyTowaru);
            stock.Add("warn_level", 0);
            // A weight of exactly zero is replaced with DomyślnaWaga. Any other value is sent
            // unchanged.
            stock.Add("weight", towarparam.Masa == 0 && towarparam.Masa != null ? Konfiguracja.Instancja.DomyślnaWaga : towarparam.Masa);
            stock.Add("gfx_id", null);
            stock.Add("delivery_id", czasDostawy);

            description.Add("stock", stock);

            description.Add("producer_id", idProducenta);
            description.Add("unit_id", jednostka);
            description.Add("tax_id", StawkaVAT);
            // The ean key is present only for a 13-character barcode.
            if (towarparam.PodstawowyKodKreskowy.Length == 13)
                description.Add("ean", towarparam.PodstawowyKodKreskowy.Length == 13 ? towarparam.PodstawowyKodKreskowy : "");

            description.Add("category_id", kategoria);
            description.Add("code", code);
            return description;
        }
        #endregion

        #region Funkcje porównujące i aktualizujące dane

        /// <summary>
        /// Na podstawie podanego pola wykrywa różnice w stringu. Jeżeli znajdzie przerywa dalsze szukanie.
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="towarerp"></param>
        /// <param name="towarsklep"></param>
        /// <returns></returns>
        public static bool ZnajdzRozniceWTypie(Type typ, object towarerp, object towarsklep)
        {
            // Compares the two objects over the public properties of typ, both read as text. It
            // stops at the first difference, which it logs, so both objects must be instances of
            // typ.
            var wlasciwosci = typ.GetProperties();
            foreach (var wlasciwosc in wlasciwosci)
            {
                if (wlasciwosc.CanRead)
                {
                    // With NieAktualizujZeZmienionymOpisem set, a property named "description" is
                    // skipped, so a changed description alone reports no difference.
                    if (Konfiguracja.Instancja.NieAktualizujZeZmienionymOpisem && wlasciwosc.Name == "description")
                        continue;

                    // TrimEnd with an empty array trims trailing white space, and only on the ERP
                    // side. So "abc " against "abc" counts as equal, while "abc" against "abc "
                    // does not.
                    string valueerp = wlasciwosc.GetValue(towarerp, null).ToString().TrimEnd(new char[] { }); //Opis ma ucięte znaki
                    string valueshoper = wlasciwosc.GetValue(towarsklep, null).ToString();
                    if (!valueerp.Equals(valueshoper))
                    {
                        Log.Tip($"Różnica na polu: {wlasciwosc.Name},{Environment.NewLine} wartość źródłowa: {valueerp},{Environment.NewLine} wartość docelowa: {valueshoper}");
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Funkcja zwraca id kategorii bazując na rozbitej linii kategorii na elemnty składowe. np:/Aktyw/Przyrząd/Termometr -> id kategorii termometr
        /// </summary>
        /// <param name="kategorie"></param>
        /// <returns></returns>
        public static int ZnajdźKategorie(List<KategorieDrzewo> drzewoKategorii, Dictionary<string, int> dodaneKategorie, string kategorie, out string nazwaKategorii)
        {
            string nazwaOstatniej = "";
            int aktualneIDkategorii = 0;
            // An empty or null path gives id 0 and an empty name.
            if (string.IsNullOrEmpty(kategorie))
            {
                nazwaKategorii = "";
                return 0;
            }

            //Nowa procedura szukania kategorii w buforze
            foreach (string temp in kategorie.Split(';'))
            {
                // The ';'-separated paths are tried in order, and the first hit returns.
                // Backslashes become slashes, and the segments are trimmed and joined with " / "
                // to match the keys of StworzNormalnaListeZKategoriami. For example, "Narzędzia\
                // Klucze" becomes "Narzędzia / Klucze".
                string kategoria = temp.Replace("\\", "/");
                string[] parts = kategoria.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                string finalfulltext = "";
                foreach (string part in parts)
                    finalfulltext += (string.IsNullOrEmpty(finalfulltext) ? part.Trim() : " / " + part.Trim());

                // On each miss the last segment is dropped so the nearest known ancestor is found.
                // For "A/B/C", the lookups are "A / B / C", then "A / B", then "A".
                foreach (string part in parts)
                {
                    if (dodaneKategorie.ContainsKey(finalfulltext))
                    {
                        // The name returned is the last segment of the matched key, so a hit on "A
                        // / B" gives "B".
                        nazwaKategorii = finalfulltext.Split(new char[] { '/' }).Last().Trim();
                        return dodaneKategorie[finalfulltext];
                    }
                    else
                    {

                        // On the last segment, Math.Max turns the -1 from LastIndexOf into
                        // Remove(0). Because the loop runs once per segment, the resulting empty
                        // string is never looked up.
                        finalfulltext = finalfulltext.Remove(Math.Max(0, finalfulltext.LastIndexOf(" / ")));
                    }
                }
            }

            //Stara procedura szukania kategorii
            try
            {
                // Fallback when no path is in the dictionary: only the last ';' path is used,
                // split on a backslash if it contains one and on '/' otherwise.
                char separator = kategorie.Contains("\\") ? '\\' : '/';
                string[] podzielonekategorie = kategorie.Split(new char[] { ';' }).Last().Split(new string[] { separator.ToString() }, StringSplitOptions.RemoveEmptyEntries);
                // The first segment must name a top-level node. If none does, zwrotna is null and
                // the exception is caught and logged, so the result is 0 with an empty name.
                KategorieDrzewo zwrotna = drzewoKategorii.FirstOrDefault(a => a.name == podzielonekategorie.First().Trim());
                aktualneIDkategorii = zwrotna.id;
                nazwaOstatniej = zwrotna.name; //nazwa ostatniej dodanej kategorii/podkategorii
                foreach (string kategoria in podzielonekategorie)
                {
                    // Only the children of that top-level node are searched, because zwrotna is
                    // never reassigned, and the last matching segment sets the id and name. A
                    // top-level id of 0 blocks every child match.
                    KategorieDrzewo temporary = zwrotna.children.FirstOrDefault(a => aktualneIDkategorii != 0 && a.name == kategoria.Trim());
                    if (temporary != null)
                    {
                        aktualneIDkategorii = temporary.id;
                        nazwaOstatniej = temporary.name;
                    }
                }

            }
            catch (Exception exc)
            {
                Log.Error("Wystąpił błąd przy szukaniu kategorii " + exc.Message, exc, true);
            }
            nazwaKategorii = nazwaOstatniej;
            return aktualneIDkategorii;
        }

        /// <summary>
        /// Funkcja sprawdza istnienie dodanych kategorii na podstawie listy slownikowej kategoria-id kategorii.See: StworzNormalnaListeZKategoriami
        /// </summary>
        /// <param name="dodaneKategorie"></param>
        /// <param name="drzewoKategorii"></param>
        /// <param name="kategorieTowaru"></param>
        /// <returns></returns>
        public static void DodajBrakujaceKategorieAtrybutów(Dictionary<string, int> dodaneKategorie, List<KategorieDrzewo> drzewoKategorii, List<Towar> kategorieTowaru, string kluczsesji)
        {
            // Builds one Atrybuty entry per category name found for the products' NazwaGrupy, each
            // listing every distinct id under that name, then sends the whole list in one
            // saveAttributeCategories call. Two paths ending in the same name share one entry.
            List<Atrybuty> lista = new List<Atrybuty>(1000);
            foreach (Towar t in kategorieTowaru)
            {
                string nazwaKategorii;
                int idKategorii = ShoperHelper.ZnajdźKategorie(drzewoKategorii, dodaneKategorie, t.NazwaGrupy, out nazwaKategorii);
                Atrybuty ishaveAlready = lista.FirstOrDefault(a => a.name == nazwaKategorii);
                if (ishaveAlready != null)
                {
                    if (!ishaveAlready.categories.Contains(idKategorii))
                        ishaveAlready.categories.Add(idKategorii);
                }
                else
                if (idKategorii > 0 && !string.IsNullOrEmpty(nazwaKategorii))
                {
                    // An entry is created only for a category that was found, meaning it has an id
                    // above 0 and a name.
                    Atrybuty a = new Atrybuty();
                    a.lang_id = 1;
                    a.name = nazwaKategorii;
                    a.categories.Add(idKategorii);
                    a.active = 1;
                    lista.Add(a);
                }
            }
            ShoperAPI.saveAttributeCategories(kluczsesji, lista);
        }
        /// <summary>
        /// Funkcja sprawdza poprzez rekurencyjne przejście wszystkich kategorii odwzorowaną listę ścieżek kategorii produktu.
        /// </summary>
        /// <param name="drzewo"></param>
        /// <returns></returns>
        public static Dictionary<string, int> StworzNormalnaListeZKategoriami(List<KategorieDrzewo> drzewo)
        {
            // Flattens every root into path-to-id pairs. When two nodes give the same path, the
            // first keeps its id. For example, a root "Narzędzia" (id 5) with a child "Klucze" (id
            // 9) gives "Narzędzia" → 5 and "Narzędzia / Klucze" → 9.
            var lista = new Dictionary<string, int>(10000);
            foreach (KategorieDrzewo item in drzewo)
            {
                Dictionary<string, int> sciezkakategorii = PobierzKategorieZDrzewa(item, "");
                foreach (KeyValuePair<string, int> kategoria in sciezkakategorii)
                {
                    if (!lista.ContainsKey(kategoria.Key))
                    {
                        lista.Add(kategoria.Key, kategoria.Value);
                    }
                }
            }
            return lista;
        }
        /// <summary>
        /// Generowanie listy wszystkich kategorii drzewiasto z poszczegolnymi kluczami. Linia kategoria, kategoria, kategoria
        /// </summary>
        /// <param name="drzewo"></param>
        /// <param name="nazwaPoprzednich"></param>
        /// <returns></returns>
        private static Dictionary<string, int> PobierzKategorieZDrzewa(KategorieDrzewo drzewo, string nazwaPoprzednich)
        {
            // The path is the parent path plus " / " and this node's name, or just the name at the
            // top level.
            string aktualnakategoria = (string.IsNullOrEmpty(nazwaPoprzednich) ? "" : nazwaPoprzednich + " / ") + drzewo.name;
            if (Konfiguracja.Instancja.Debug)
            {
                Log.Tip($"Budowanie drzewa. Kategoria nadrzędna: {drzewo.name}, ID: {drzewo.id}, dzieci: {(drzewo.children != null ? drzewo.children.Count : 0)}, ścieżka: {nazwaPoprzednich + " / " + drzewo.name}");
            }
            Dictionary<string, int> lista = new Dictionary<string, int>(10000);
            lista.Add(aktualnakategoria, drzewo.id);
            // Null or empty children end the recursion. Each child's pairs are merged in, keeping
            // the first id for a repeated path.
            if (drzewo.children != null && drzewo.children.Count > 0)
            {
                foreach (KategorieDrzewo item in drzewo.children)
                {
                    Dictionary<string, int> po = PobierzKategorieZDrzewa(item, aktualnakategoria);
                    foreach (var kategoria in po)
                    {
                        if (!lista.ContainsKey(kategoria.Key))
                            lista.Add(kategoria.Key, kategoria.Value);
                    }

                }
            }
            return lista;
        }
        /// <summary>
        /// Dodawanie obcych kategorii do sklepu.
        /// </summary>
        public static Dictionary<string, int> DodajBrakujaceKategorie(Dictionary<string, int> listaDodanychKategorii, List<KategorieDrzewo> drzewoKategorii, DictionaryExt<int, Towar> kategorieTowaru, string kluczsesji)
        {
            // Creates every level of each product's category paths that the dictionary lacks,
            // parent before child. Each new id is recorded in the same dictionary that is
            // returned, so later products and levels see it.
            Log.Tip("Synchronizowanie kategorii");
            //iterowanie po wszystkich kategoriach i podkategoriach

            int i = 0;
            Log.StatusMax(kategorieTowaru.Count);
            foreach (Towar item in kategorieTowaru.Values)
            {
                // Products with a zero gross and net price are skipped, but they still advance
                // progress.
                if (item.CenaBrutto == 0 && item.CenaNetto == 0)
                {
                    Log.StatusPerformStep(++i);
                    continue;
                }
                List<string> listakategoriitowaru = item.NazwaGrupy.Split(';').ToList();
                foreach (string tempkategoria in listakategoriitowaru)
                {
                    if (string.IsNullOrEmpty(tempkategoria)) continue;
                    // After this replace the path holds only '/', so separator is always '/' and
                    // levels join as " / ", the dictionary's key format.
                    string kategoria = tempkategoria.Replace("\\", "/");
                    string kategoriaFIN = "";
                    string kategoriaPREV = "";
                    var separator = kategoria.Contains("\\") ? '\\' : '/';
                    string[] partscat = kategoria.Split(separator);
                    for (int j = 0; j < partscat.Length; j++)
                    {
                        // Empty segments are skipped, but j still counts them, so in "/A/B" the
                        // segment "A" has j 1.
                        if (string.IsNullOrEmpty(partscat[j].Trim()))
                            continue;
                        kategoriaFIN += string.IsNullOrEmpty(kategoriaFIN) ? partscat[j].Trim() : " " + separator + " " + partscat[j].Trim();
                        // previdkategoria is the parent path's id, or 0 at the top level or when
                        // the parent is unknown.
                        int previdkategoria = 0;
                        if (listaDodanychKategorii.ContainsKey(kategoriaPREV))
                            previdkategoria = listaDodanychKategorii[kategoriaPREV];
                        // A level is created only at the top level, or when its parent is known
                        // and it is not. If a parent fails to be created, the deeper levels of
                        // that path are left out. Worked example: for "Narzędzia/Klucze" with only
                        // "Narzędzia" (id 5) known, j 0 finds "Narzędzia" and moves on, then j 1
                        // calls addCategory for "Klucze" under parent 5 and stores "Narzędzia /
                        // Klucze".
                        if (string.IsNullOrEmpty(kategoriaPREV) || (listaDodanychKategorii.ContainsKey(kategoriaPREV) && !listaDodanychKategorii.ContainsKey(kategoriaFIN)))
                        {
                            // kategoriaPREV must be set here as well, because continue skips the
                            // assignment at the loop's end.
                            if (listaDodanychKategorii.ContainsKey(kategoriaFIN))
                            {
                                kategoriaPREV = kategoriaFIN;
                                continue;
                            }
                            // Passes the trimmed segment name, the parent id and j, with the other
                            // arguments fixed.
                            int newadded = ShoperAPI.addCategory(kluczsesji, partscat[j].Trim(), "", 1, "", "", "", previdkategoria, j);
                            // A result below 0 is not stored, so that level stays unknown.
                            if (newadded > -1)
                            {
                                Log.Tip($"Dodano kagorię {partscat[j]} o id {newadded}", true, false);
                                if (Konfiguracja.Instancja.Debug)
                                {
                                    Log.Tip($"Dodawana kategoria: {partscat[j]}, Kategoria ze źródła: {tempkategoria}, Kategoria finalna: {kategoriaFIN}");
                                }
                                listaDodanychKategorii.Add(kategoriaFIN, newadded);
                            }
                        }
                        kategoriaPREV = kategoriaFIN;
                    }
                }
                Log.StatusPerformStep(++i);
            }
            return listaDodanychKategorii;

        }
        #endregion
    }
}
