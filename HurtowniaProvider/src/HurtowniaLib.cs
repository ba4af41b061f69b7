/*
 * Builds the product list for the shop from a wholesaler's XML feeds. SaveFullXML and SaveMiniXML
 * both run PobierzIprzetworzTowary; the second sets malaPaczka, which leaves out photos,
 * descriptions, custom fields and filters. That method first pulls products, stock, client prices
 * and retail prices through the four Pobierz methods, then loads the category, producer and price
 * rules for "hurtownia". Each product is then filtered, priced and grouped into shop categories.
 * In the full pass it also gets photos. It is then added to the caller's dictionary under its ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SynchronizatorECommerce2Ksiegowy;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using System.Xml.XPath;
using HurtowniaProvider.Model;

namespace HurtowniaProvider
{
    public static class HurtowniaLib
    {
        internal static void SaveFullXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            PobierzIprzetworzTowary(ref listaTowarow);
        }

        /// <summary>
        /// Because this field is static, a run that does not refill it still sees the listing from
        /// an earlier run in the same process.
        /// </summary>
        private static List<string> FTPzdjecia;
        private static void PobierzIprzetworzTowary(ref DictionaryExt<int, Towar> listaTowarow, bool malaPaczka = false)
        {
            // Each fetch returns a whole feed as a list. The per-product lookups below search
            // these lists one by one for every product.
            var listaTowarowWHurtowni = PobierzProdukty();
            var stany = PobierzStany();
            var ceny = PobierzCenyKlienta();
            var pcena = PobierzCenyDetaliczne();

            #region przetwarzanie towarów

            Log.Tip(string.Format("Pobrano {0} towarów z hurtowni", listaTowarowWHurtowni.Count));
            // These loads fill the KategorieModel collections that the producer filter, price
            // rules and category mapping read below, so they must run before the loop.
            KategorieModel.OdczytajKategorie("hurtownia");
            KategorieModel.OdczytajProducentów("hurtownia");
            KategorieModel.OdczytajCeny("hurtownia");
            // The counter i is stepped on every path, skipped products included, so progress ends
            // at this maximum.
            Log.StatusMax(listaTowarowWHurtowni.Count);
            var i = 0;
            // FTPzdjecia is filled only under these settings. Later it is read whenever the shop
            // does not import photos itself; null there counts as an empty listing.
            if (SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.EksportowanieZdjecZSystemuKsiegowegoNaSklep || !string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZeZdjeciami) || !string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZPlikami))
            {
                FTPzdjecia = Program.ProviderSklepowy.PobierzListeZdjec();
            }
            // This is counted once here. The skip rule below uses it for products that have no
            // brand.
            var countNieEksportowanychProducentów = KategorieModel.ListaProducentów.Count(a => a.Value.NieEksportuj);
            Log.Tip("Przetwarzanie towarów");
            foreach (var item in listaTowarowWHurtowni)
            {
                var nowyTowar = new Towar
                {
                    ID = item.ProduktID,
                    Symbol = string.IsNullOrEmpty(item.Symbol) ? item.KodKreskowy.Trim() : item.Symbol.Trim(),
                    NazwaTowaru = item.Nazwa.Trim(),
                    CenaBrutto = 0,
                    CenaNetto = 0,
                    CenaPromocyjnaBrutto = 0,
                    CenaPromocyjnaNetto = 0,
                    ProducentNazwa = item.Marka,
                    PodstawowyKodKreskowy = item.KodKreskowy,
                    StawkaVAT = item.VAT,
                    Masa = item.Waga,
                    Provider = SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder
                };
                // A product is skipped when its brand is marked NieEksportuj. A product with no
                // brand is skipped when at least one producer is marked NieEksportuj.
                if (string.IsNullOrEmpty(nowyTowar.ProducentNazwa) && countNieEksportowanychProducentów > 0 || !string.IsNullOrEmpty(nowyTowar.ProducentNazwa) && KategorieModel.ListaProducentów.ContainsKey(nowyTowar.ProducentNazwa) && KategorieModel.ListaProducentów[nowyTowar.ProducentNazwa].NieEksportuj)
                {
                    Log.StatusPerformStep(++i);
                    continue;
                }
                // The brand may hold several names separated by ';'. A category whose name equals
                // one of them is removed from the product's categories, so it never becomes a shop
                // group. Example: brand "A;B" drops categories named "A" and "B".
                var splitedProducer = (nowyTowar.ProducentNazwa ?? "").Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var producent in splitedProducer)
                {
                    //usuwanie producenta i jego podrzędnych kategorii
                    var fr = item.Kategorie?.Kategorie?.FirstOrDefault(a => a.Nazwa == producent);
                    if (fr != null)
                    {
                        item.Kategorie.Kategorie.Remove(fr);
                    }
                }
                #region Dostępność

                //dostępność magazynu
                try
                {
                    var stan = stany.FirstOrDefault(a => a.ProduktID == nowyTowar.ID);
                    // With no stock row this is null, and the NullReferenceException caught below
                    // turns that into a stock of 0.
                    nowyTowar.StanDostepnyTowaru = stan.ilosc.ParserPrzecinekKropka();
                }
                catch (NullReferenceException)
                {
                    nowyTowar.StanDostepnyTowaru = 0;
                }

                #endregion

                #region Cena

                var netto = 0m;
                var brutto = 0m;

                try
                {
                    var cena = ceny.FirstOrDefault(a => a.ProduktID == nowyTowar.ID);
                    // Without a client price row both prices stay 0 and are still fed into the
                    // price rules below.
                    if (cena != null)
                    {
                        netto = cena.CenaNetto;
                        nowyTowar.CenaNetto = netto;
                        brutto = cena.CenaBrutto;
                        nowyTowar.CenaBrutto = brutto;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się pobrać cen klienta towaru " + nowyTowar.Symbol, ex, true);
                }

                
                decimal pnetto = 0;
                decimal pbrutto = 0;
                try
                {
                    var cena = pcena.FirstOrDefault(a => a.ProduktID == nowyTowar.ID);
                    if (cena != null)
                    {
                        // pbrutto keeps the retail value as read, and pnetto is that value raised
                        // by the VAT rate: 100 at VAT 23 gives 123. pnetto goes into the gross
                        // calculations and pbrutto into the net ones.
                        pbrutto = cena.CenaNetto;
                        pnetto = cena.CenaNetto * (1 + (nowyTowar.StawkaVAT / 100));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Nie udało się pobrać cen detalicznych towaru " + nowyTowar.Symbol, ex, true);
                }
                var cenaWgSymbolu = false;

                #region Ceny Plugin

                // A price rule keyed by the lower-case symbol wins over the category rules.
                // cenaWgSymbolu then stops the category loop from recalculating prices.
                if (KategorieModel.ListaCen.ContainsKey(nowyTowar.Symbol.ToLower()))
                {
                    // Only the net call gets the VAT rate; the gross call passes null in that
                    // place.
                    nowyTowar.CenaBrutto = KategorieModel.ObliczNowąCenę(brutto, brutto, pnetto,
                            KategorieModel.ListaCen[nowyTowar.Symbol.ToLower()].PrzeliczanieCen.PoziomCeny, brutto,
                            nowyTowar.Symbol.ToLower(),
                            null,
                            KategorieModel.ListaCen);
                    nowyTowar.CenaNetto = KategorieModel.ObliczNowąCenę(netto, netto, pbrutto, KategorieModel.ListaCen[nowyTowar.Symbol.ToLower()].PrzeliczanieCen.PoziomCeny, netto,
                            nowyTowar.Symbol.ToLower(),
                            nowyTowar.StawkaVAT,
                            KategorieModel.ListaCen);
                    cenaWgSymbolu = true;
                }

                var splitter = '/';
                // A product without categories keeps one empty entry, which the loop skips, so its
                // group name ends up empty.
                var kategorie = new[] { "" };
                if (item.Kategorie != null && item.Kategorie.Kategorie != null && item.Kategorie.Kategorie.Count > 0 )
                    kategorie = item.Kategorie.Kategorie.Select(a => a.Sciezka.Replace('>', splitter)).ToArray();
                #endregion

                var szukajNajwyższejCenyPrzyWieluKategoriach = SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SzukajNajwyższejCenyPrzyWieluKategoriach;
                nowyTowar.NazwaGrupy = "";

                foreach (var k in kategorie)
                {
                    if (string.IsNullOrEmpty(k))
                        continue;
                    // Path parts are trimmed and rejoined with " / ", so "Dom>Kuchnia" becomes the
                    // key "Dom / Kuchnia" looked up in ListaKategorii.
                    var kat = k.TrimEnd('>').Trim();
                    var kategoria = "";
                    foreach (var k2 in kat.Split(splitter))
                    {

                        kategoria += (!string.IsNullOrEmpty(kategoria) ? " " + splitter + " " : "") + k2.Trim();
                    }
                    // With this setting, a path that is not mapped, or is mapped to an empty shop
                    // category, adds no group and sets no price.
                    if (SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.NieWysylajTowarowBezKategoriiNaSklepie && ((KategorieModel.ListaKategorii.ContainsKey(kategoria) && string.IsNullOrEmpty(KategorieModel.ListaKategorii[kategoria].KategoriaSklepu)) || !KategorieModel.ListaKategorii.ContainsKey(kategoria)))
                        continue;

                    if (KategorieModel.ListaKategorii.ContainsKey(kategoria))
                    {
                        // The group name collects the shop category, or the product's own path
                        // when none is set, each ended by ';'.
                        nowyTowar.NazwaGrupy += (string.IsNullOrEmpty(KategorieModel.ListaKategorii[kategoria].KategoriaSklepu) ? kategoria : KategorieModel.ListaKategorii[kategoria].KategoriaSklepu) + ";";
                        if (!cenaWgSymbolu)
                        {
                            // Every mapped category runs the rules again and gets the price set so
                            // far as an argument.
                            nowyTowar.CenaBrutto = KategorieModel.ObliczNowąCenę(kategoria, item.Marka, brutto, brutto, pnetto,
                                KategorieModel.ListaKategorii[kategoria].PrzeliczanieCen.PoziomCeny, nowyTowar.CenaBrutto, KategorieModel.ListaCen);
                            nowyTowar.CenaNetto = KategorieModel.ObliczNowąCenę(kategoria, item.Marka, netto, netto, pbrutto,
                                KategorieModel.ListaKategorii[kategoria].PrzeliczanieCen.PoziomCeny, nowyTowar.CenaNetto, KategorieModel.ListaCen);
                        }
                    }
                    else
                        nowyTowar.NazwaGrupy += kategoria + ";";
                }
                // Newlines are dropped, the last ';' is cut and '&' becomes a space: "A & B;"
                // gives "A   B".
                nowyTowar.NazwaGrupy = (nowyTowar.NazwaGrupy.Replace("\n", "")).TrimEnd(';').Replace("&", " ");

                #endregion

                // This is reached when no category passed the mapping check above.
                if (string.IsNullOrEmpty(nowyTowar.NazwaGrupy) && SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.NieWysylajTowarowBezKategoriiNaSklepie)
                {
                    Log.StatusPerformStep(++i);
                    continue;
                }

                bool niebrany = false;
                #region MALA PACZKA && Import Filtrów

                // The small pass skips this whole block, so niebrany stays false there.
                if (!malaPaczka)
                {
                    #region ZDJĘCIA
                    nowyTowar.Zdjęcia = new List<string>(item.Zdjecia.ListaZdjec.Count());
                    nowyTowar.HttpZdjęcia = new Dictionary<string, string>(1000);

                    // Photos are saved in the selected profile's folder. The returned file name
                    // serves as the dictionary key, the FTP target name and the photo entry.
                    var sciezkaPobierania = SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.KatalogWybranegoProfilu + "hurtownia_zdjecia\\";
                    //ustalanie nazw plików. Pomijanie ścieżki ze zdjęciami
                    foreach (var item2 in item.Zdjecia.ListaZdjec)
                    {
                        var filename = "";
                        try
                        {
                            // A failed download logs an error and drops only that photo. When two
                            // photos give the same file name, the first link is kept.
                            filename = Helpers.Instancja.PobierzIZapiszPlikZSerwera(item2.LinkOryginal, sciezkaPobierania);
                            if (!nowyTowar.HttpZdjęcia.ContainsKey(filename))
                                nowyTowar.HttpZdjęcia.Add(filename, item2.LinkOryginal);
                        }
                        catch (Exception ex)
                        {
                            Log.Error(String.Format("Nie udało się pobrać zdjęcia {0} dla towaru {1}", item2.Nazwa, nowyTowar.Symbol), ex, true);
                            continue;
                        }
                        if (!Program.ProviderSklepowy.ImportZdjecPoStronieSklepu())
                        {
                            try
                            {
                                // A photo is uploaded only when it is not in the server listing
                                // and an FTP address is set. A false result is turned into an
                                // exception, so the catch logs it and leaves the photo out.
                                if ((FTPzdjecia == null || !FTPzdjecia.Contains(filename)) && !string.IsNullOrEmpty(Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow()))
                                    if (!FTP.UploadFTP(String.Format(sciezkaPobierania + "{0}", filename), Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow() + filename, false))
                                        throw new Exception("Błąd wewnętrzny");
                            }
                            catch (Exception exx)
                            {
                                Log.Error(string.Format("Nie udało się wysłać zdjęcia dla {0} z powodu błędu: {1}", nowyTowar.Symbol, exx), exx, true);
                                continue;
                            }
                        }
                        // An empty file name is not added.
                        if (!string.IsNullOrEmpty(filename))
                            nowyTowar.Zdjęcia.Add(filename);
                    }
                    // This counts only photos that were downloaded and, when needed, uploaded.
                    if (SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.NieWysylajTowarowBezZdjec && nowyTowar.Zdjęcia.Count == 0)
                    {
                        Log.StatusPerformStep(++i);
                        continue;
                    }

                    #endregion

                    nowyTowar.PolaWlasne = new List<KeyValuePair<string, string>>(100);
                    nowyTowar.Opis = item.Opis;
                    if (item.Cechy != null && item.Cechy.ListaCech != null)
                    {
                        foreach (var cecha in item.Cechy.ListaCech)
                        {
                            nowyTowar.PolaWlasne.Add(new KeyValuePair<string, string>(cecha.NazwaAtrybutu, cecha.NazwaCechy));
                        }
                    }
                    // Without a brand, a field named "producent" or "producer" in any letter case
                    // supplies it. A default pair has a null Key, which means no such field was
                    // found.
                    if (string.IsNullOrEmpty(nowyTowar.ProducentNazwa))
                    {
                        var producent = nowyTowar.PolaWlasne.FirstOrDefault(a => a.Key.ToLower() == "producent" || a.Key.ToLower() == "producer");
                        if (producent.Key != null)
                            nowyTowar.ProducentNazwa = producent.Value;
                    }
                    try
                    {
                        // This takes the first field whose name contains "rodzina", and with none
                        // Value is null. Any exception during the search leaves Rodzina unset.
                        var poleRodzina = nowyTowar.PolaWlasne.FirstOrDefault(a => a.Key.ToLower().Contains("rodzina"));
                        nowyTowar.Rodzina = poleRodzina.Value;
                    }
                    catch { 
                    }
                    if (!string.IsNullOrEmpty(nowyTowar.Rodzina))
                    {
                        // Only a field named exactly "rodzina", in any case, is removed. A field
                        // whose name merely contains it stays in PolaWlasne.
                        var cecha = nowyTowar.PolaWlasne.FirstOrDefault(a => a.Key.ToLower() == "rodzina");
                        if (cecha.Key != null)
                        {
                            nowyTowar.PolaWlasne.Remove(cecha);
                        }
                    }

                    #region Import filtrów
                    // Filtry holds "attribute:value" pairs separated by ';'. A product with any
                    // matching pair is marked niebrany. An entry without ':' matches nothing.
                    var filtry = SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Filtry.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var filtr in filtry)
                    {
                        var atrybutIWartosc = filtr.Split(new char[] { ':' });
                        // Both parts must match exactly and case-sensitively, and text after a
                        // second ':' is ignored. Example: "Kolor:Czerwony" matches only the pair
                        // (Kolor, Czerwony).
                        if (atrybutIWartosc.Length > 1 && nowyTowar.PolaWlasne.Contains(new KeyValuePair<string, string>(atrybutIWartosc[0], atrybutIWartosc[1])))
                            niebrany = true;
                    }
                    #endregion
                }
                #endregion
                // With Filtry set, only matching products are added; with Filtry empty, every
                // product that got this far is. In the small pass niebrany is never set, so a
                // non-empty Filtry adds nothing.
                if (niebrany && !string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Filtry) || !niebrany && string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Filtry))
                    listaTowarow.Add(nowyTowar.ID.Value, nowyTowar);

                Log.StatusPerformStep(++i);
            }
            Log.StatusReset();

            #endregion
        }

        internal static void SaveMiniXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            // This runs the same processing with malaPaczka true.
            PobierzIprzetworzTowary(ref listaTowarow, true);
        }

        public static List<Produkty> PobierzProdukty()
        {
            // This overload passes the accounting-database login as the session, while the other
            // fetches use SolexB2BApi.Sesja.
            return PobierzProdukty(Konfiguracja.LinkDoProduktow, SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego);
        }

        public static List<Produkty> PobierzProdukty(string link, string sesja)
        {
            // With no link there is no request, and an empty list is returned, so the caller has
            // no products to process.
            if (!String.IsNullOrEmpty(link))
            {
                Log.Tip("Pobieranie pliku xml z towarami");
                var xmltowary = SolexB2BApi.UniwersalneWywolanieAPI<ProduktyRoot>(link, null, "produkty.xml", sesja);
                return xmltowary.ListaProduktow;
            }
            return new List<Produkty>(0);
        }

        /// <summary>
        /// As with the other fetches, an empty link skips the request and returns an empty list.
        /// </summary>
        public static List<CenyDetaliczne> PobierzCenyDetaliczne()
        {
            if (!String.IsNullOrEmpty(Konfiguracja.LinkDoCenDetalicznych))
            {
                Log.Tip("Pobieranie pliku xml z cenami detalicznymi towarów");
                var xmlceny = SolexB2BApi.UniwersalneWywolanieAPI<CenyDetaliczneRoot>(Konfiguracja.LinkDoCenDetalicznych, null, "cenydetaliczne.xml", SolexB2BApi.Sesja);
                return xmlceny.ListaCen;
            }
            return new List<CenyDetaliczne>(0);
        }

        public static List<CenyKlienta> PobierzCenyKlienta()
        {
            if (!string.IsNullOrEmpty(Konfiguracja.LinkDoCenKlienta))
            {
                Log.Tip("Pobieranie pliku xml z cenami klienta");
                var xmlceny = SolexB2BApi.UniwersalneWywolanieAPI<CenyRoot>(Konfiguracja.LinkDoCenKlienta, null, "cenyklienta.xml", SolexB2BApi.Sesja);
                return xmlceny.ListaCen;
            }
            return new List<CenyKlienta>(0);
        }

        /// <summary>
        /// An empty link skips the request, so every product then falls back to a stock of 0.
        /// </summary>
        public static List<Stany> PobierzStany(){

            if (!string.IsNullOrEmpty(Konfiguracja.LinkDoStanow)) {
                Log.Tip("Pobieranie pliku xml ze stanami towarów");
                var xmlstany = SolexB2BApi.UniwersalneWywolanieAPI<StanyRoot>(Konfiguracja.LinkDoStanow, null, "stany.xml", SolexB2BApi.Sesja);
                return xmlstany.ListaStanow;
            }
            return new List<Stany>(0);
        }

    }
}
