/*
 * Loads a supplier's category, producer and per-product price rules from the selected profile
 * directory into three shared static dictionaries. It then computes a product's new price from
 * them. Categories and subcategories come from an XML file, read recursively with keys built as "
 * / " paths. Producers come from another XML file, and per-symbol rules from a semicolon-separated
 * file. ObliczNowąCenę first picks the base price by price level. It then applies either the
 * product's own rule or the category and producer rules, chosen by
 * Konfiguracja.Instancja.SposóbLiczeniaCen. Finally it compares the result with the product's
 * current price. The Odczytaj methods must run before pricing, or the lookups find nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using SynchronizatorECommerce2Ksiegowy;
using Extensions = SynchronizatorECommerce2Ksiegowy.Extensions;

namespace HurtowniaProvider.Model
{
    /// <summary>
    /// Wiele statycznych metod do operacji na producentach, kategoriach i cenach
    /// </summary>
    public class KategorieModel
    {
     /// <summary>
     /// The key is the full path, such as "A / B", and the value is a flat entry. The read methods
     /// never clear these dictionaries, so entries from an earlier read stay unless the same key is
     /// read again.
     /// </summary>
     public static Dictionary<string, Kategorie> ListaKategorii = new Dictionary<string, Kategorie>(10000);
        public static Dictionary<string, Producenci> ListaProducentów = new Dictionary<string, Producenci>(10000);
        /// <summary>
        /// The key is the product symbol in lower case, as stored by OdczytajCeny.
        /// </summary>
        public static Dictionary<string, TowaryRabaty> ListaCen = new Dictionary<string, TowaryRabaty>(10000);
        /// <summary>
        /// The names of these values are only used in lower case, "procent" and "złotych", to
        /// normalise the opcje attribute.
        /// </summary>
        public enum RodzajZmianyCeny
        {
            Procent,
            Złotych
        }
        public enum PoziomZmianyCeny
        {
            Mojej,
            Sugerowanej,
            Detalicznej
        }
        /// <summary>
        /// Odczyt kategorii
        /// </summary>
        public static void OdczytajKategorie(string nazwaDostawcy)
        {
                // The path is the profile directory string joined directly to the supplier name.
                // If the file is absent nothing is read, and ListaKategorii keeps its content.
                if (File.Exists(Konfiguracja.Instancja.KatalogWybranegoProfilu + nazwaDostawcy + "_kategorie.xml"))
                {
                    XDocument xml_kategorie = XDocument.Load(Konfiguracja.Instancja.KatalogWybranegoProfilu + nazwaDostawcy + "_kategorie.xml");
                    int poziom;

                    // The nazwa element and the kategoriaNaSklepie, opcje, cena and zaokraglanie
                    // attributes are required. If one is missing, .Value on null throws and ends
                    // the read partway.
                    foreach (XElement kategoriaXML in xml_kategorie.Descendants("kategoria"))
                    {
                        poziom = 1;
                        var kat = new Model.Kategorie(kategoriaXML.Element("nazwa").Value, 0);
                        kat.KategoriaSklepu = kategoriaXML.Attribute("kategoriaNaSklepie").Value;
                        kat.PrzeliczanieCen.RodzajZmiany = kategoriaXML.Attribute("opcje").Value;
                        kat.PrzeliczanieCen.Oile = Extensions.ParserPrzecinekKropka(kategoriaXML.Attribute("cena").Value);
                        kat.PrzeliczanieCen.ZaokraglijDoPelnychZlotych = Convert.ToBoolean(kategoriaXML.Attribute("zaokraglanie").Value);

                        // poziomCeny is optional. When it is missing, PoziomCeny keeps its default
                        // "mojej".
                        try
                        {
                            kat.PrzeliczanieCen.PoziomCeny = kategoriaXML.Attribute("poziomCeny").Value;
                        }
                        catch
                        { }
                        // "Procent" or "ZŁOTYCH" in any case becomes lower case. Any other opcje,
                        // such as "sztywna", stays exactly as written, so it must already match
                        // the case Kategorie.ObliczNowąCenę expects.
                        var rodzaj = kategoriaXML.Attribute("opcje").Value.ToLower();

                        switch (rodzaj)
                        {
                            case "procent": kat.PrzeliczanieCen.RodzajZmiany = Model.KategorieModel.RodzajZmianyCeny.Procent.ToString().ToLower(); break;
                            case "złotych": kat.PrzeliczanieCen.RodzajZmiany = Model.KategorieModel.RodzajZmianyCeny.Złotych.ToString().ToLower(); break;
                        }
                     
                        string nazwaKategorii = kategoriaXML.Element("nazwa").Value;
                        // A repeated category name replaces the earlier entry.
                        if (!Model.KategorieModel.ListaKategorii.ContainsKey(nazwaKategorii))
                            Model.KategorieModel.ListaKategorii.Add(nazwaKategorii, kat);
                        else
                            Model.KategorieModel.ListaKategorii[nazwaKategorii] = kat;
                        // Subcategories start at level 1, that is elements named "podkategoria1".
                        DodajPodkategorie(kategoriaXML, poziom, nazwaKategorii);
                    }
                }
            
        }
        private static void DodajPodkategorie(XElement podkategoriaXML, int poziom, string nazwaNadrzednejKategorii)
        {
            // Descendants searches at any depth. A "podkategoriaN" element is therefore found
            // under its parent even when nested inside other elements.
            var podkategorie = podkategoriaXML.Descendants("podkategoria" + poziom);
            foreach (XElement podkategoriaXML2 in podkategorie)
            {
                var kat = new Model.Kategorie(podkategoriaXML2.Element("nazwa").Value, 0);
                kat.KategoriaSklepu = podkategoriaXML2.Attribute("kategoriaNaSklepie").Value;
                kat.PrzeliczanieCen.RodzajZmiany = podkategoriaXML2.Attribute("opcje").Value;
                kat.PrzeliczanieCen.Oile = Extensions.ParserPrzecinekKropka(podkategoriaXML2.Attribute("cena").Value);
                kat.PrzeliczanieCen.ZaokraglijDoPelnychZlotych = Convert.ToBoolean(podkategoriaXML2.Attribute("zaokraglanie").Value);
                var rodzaj = podkategoriaXML2.Attribute("opcje").Value.ToLower();

                switch (rodzaj)
                {
                    case "procent": kat.PrzeliczanieCen.RodzajZmiany = Model.KategorieModel.RodzajZmianyCeny.Procent.ToString().ToLower(); break;
                    case "złotych": kat.PrzeliczanieCen.RodzajZmiany = Model.KategorieModel.RodzajZmianyCeny.Złotych.ToString().ToLower(); break;
                }

                try
                {
                    kat.PrzeliczanieCen.PoziomCeny = podkategoriaXML2.Attribute("poziomCeny").Value;
                }
                catch
                { }

                // For example, "Elektronika" then "Telefony" gives the key "Elektronika /
                // Telefony". This is the same format Kategorie.Sciezka produces.
                string nazwaKategorii = nazwaNadrzednejKategorii + " / " + podkategoriaXML2.Element("nazwa").Value;
                if (!Model.KategorieModel.ListaKategorii.ContainsKey(nazwaKategorii))
                    Model.KategorieModel.ListaKategorii.Add(nazwaKategorii, kat);
                else
                    Model.KategorieModel.ListaKategorii[nazwaKategorii] = kat;
                // Each level recurses with the next element name. The entries are not linked
                // through Parent or Dzieci here, so the hierarchy exists only in the keys.
                DodajPodkategorie(podkategoriaXML2, poziom + 1, nazwaKategorii);
            }
        }
        /// <summary>
        /// Odczyt cen kategorii
        /// </summary>
        public static void OdczytajCeny(string nazwaDostawcy)
        {
            var plikCeny = Konfiguracja.Instancja.KatalogWybranegoProfilu + nazwaDostawcy + "_ceny.csv";

            if (File.Exists(plikCeny))
            {
                // Each line is symbol;client price;amount;price level;kind;rounding. A short line or
                // a bad boolean throws here and ends reading; of a repeated symbol the last line counts.
                using System.IO.StreamReader file = new System.IO.StreamReader(plikCeny);

                while (file.EndOfStream==false)
                {
                    var line = file.ReadLine();
                    string[] sLine = line.Split(';');
                    // Each product rule is a TowaryRabaty whose name is its symbol and whose ID is
                    // 1.
                    TowaryRabaty tr = new TowaryRabaty(sLine[0]);
                    tr.PrzeliczanieCen.CenyKlienta = sLine[1];
                    tr.PrzeliczanieCen.Oile = Extensions.ParserPrzecinekKropka(sLine[2]);
                    tr.PrzeliczanieCen.PoziomCeny = sLine[3];
                    // Unlike the XML readers, this leaves the kind as written. Only exact
                    // "złotych", "procent" or "sztywna" change the price.
                    tr.PrzeliczanieCen.RodzajZmiany = sLine[4];
                    tr.PrzeliczanieCen.ZaokraglijDoPelnychZlotych = Convert.ToBoolean(sLine[5]);
                    
                    
                    // Lower-casing the key means a symbol is found only when looked up in lower
                    // case.
                    KategorieModel.ListaCen[sLine[0].ToLower()] = tr;
                  
                }
                file.Close();

            }
        }
        /// <summary>
        /// Odczyt producentów
        /// </summary>
        public static void OdczytajProducentów(string nazwaDostawcy)
        {
            // The path is built the same way as for categories. A missing file leaves
            // ListaProducentów unchanged.
            if (File.Exists(Konfiguracja.Instancja.KatalogWybranegoProfilu + nazwaDostawcy + "_producenci.xml"))
            {
                XDocument xml_kategorie = XDocument.Load(Konfiguracja.Instancja.KatalogWybranegoProfilu + nazwaDostawcy + "_producenci.xml");

                foreach (XElement producentXML in xml_kategorie.Descendants("producent"))
                {
                    var producent = new Model.Producenci(producentXML.Element("nazwa").Value);
                    // nieEksportuj, cena, zaokraglanie, opcje and the nazwa element are required.
                    // A missing one throws and ends the read.
                    producent.NieEksportuj = Convert.ToBoolean(producentXML.Attribute("nieEksportuj").Value);
                    producent.PrzeliczanieCen.Oile = Extensions.ParserPrzecinekKropka(producentXML.Attribute("cena").Value);
                    producent.PrzeliczanieCen.ZaokraglijDoPelnychZlotych = Convert.ToBoolean(producentXML.Attribute("zaokraglanie").Value);

                    try
                    {
                        producent.PrzeliczanieCen.PoziomCeny = producentXML.Attribute("poziomCeny").Value;
                    }
                    catch { }
                    // Only "procent" and "złotych" set RodzajZmiany. Any other value leaves it
                    // null, which Kategorie.ObliczNowąCenę treats as "return the price unchanged".
                    var rodzaj = producentXML.Attribute("opcje").Value.ToLower();

                    switch (rodzaj)
                    {
                        case "procent": producent.PrzeliczanieCen.RodzajZmiany = Model.KategorieModel.RodzajZmianyCeny.Procent.ToString().ToLower(); break;
                        case "złotych": producent.PrzeliczanieCen.RodzajZmiany = Model.KategorieModel.RodzajZmianyCeny.Złotych.ToString().ToLower(); break;
                    }
              
                    // A repeated producer name replaces the earlier entry.
                    string nazwaProducenta = producentXML.Element("nazwa").Value;
                    if (!Model.KategorieModel.ListaProducentów.ContainsKey(nazwaProducenta))
                        Model.KategorieModel.ListaProducentów.Add(nazwaProducenta, producent);
                    else
                        Model.KategorieModel.ListaProducentów[nazwaProducenta] = producent;
                }
            }
        }
        /// <summary>
        /// Oblicza cenę bez znajomości nazwy kategorii i producentów
        /// </summary>
        public static decimal ObliczNowąCenę(decimal cenaHurtowni, decimal cenaKlienta, decimal cenaDetaliczna, string poziomceny, decimal cenaWejsciowaProduktu, string symbolTowaru, decimal? vat, Dictionary<string, TowaryRabaty> ListaCen)
        {
            // With category and producer null, the main overload takes its per-symbol path
            // whenever symbolTowaru is non-empty.
            return ObliczNowąCenę(null, null, cenaHurtowni, cenaKlienta, cenaDetaliczna, poziomceny, cenaWejsciowaProduktu, symbolTowaru, vat, ListaCen);
        }
        /// <summary>
        /// Oblicza cenę bez znajomości symbolu towaru
        /// </summary>
        public static decimal ObliczNowąCenę(string kategoria, string producent, decimal cenaHurtowni, decimal cenaKlienta, decimal cenaDetaliczna, string poziomceny, decimal cenaWejsciowaProduktu, Dictionary<string, TowaryRabaty> ListaCen)
        {
            // With symbolTowaru and vat null, the per-symbol path is skipped and only the category
            // and producer rules apply.
            return ObliczNowąCenę(kategoria, producent, cenaHurtowni, cenaKlienta, cenaDetaliczna, poziomceny, cenaWejsciowaProduktu,null,null, ListaCen);
        }
        /// <summary>
        /// Oblicz cenę produktu na podstawie podanych cen wejściowych
        /// </summary>
        public static decimal ObliczNowąCenę(string kategoria, string producent, decimal cenaHurtowni, decimal cenaKlienta, decimal cenaDetaliczna, string poziomceny, decimal cenaWejsciowaProduktu, string symbolTowaru,decimal? vat, Dictionary<string, TowaryRabaty> ListaCen)
        {
            decimal nowaCena = 0;
            decimal ostateczna_cena = 0;
            // The match is case-sensitive. "mojej" takes the client price and "detalicznej" the
            // retail price. Any other value, including null, takes the wholesale price.
            switch (poziomceny)
            {
                case "mojej":
                    nowaCena = cenaKlienta;
                    break;
                case "detalicznej":
                    nowaCena = cenaDetaliczna;
                    break;
                default:
                    nowaCena = cenaHurtowni;
                    break;
            }
            decimal nc1 = nowaCena;
            decimal nc2 = nowaCena;
            ostateczna_cena = nowaCena;

            // This path returns directly. It skips the comparison with cenaWejsciowaProduktu that
            // ends the method.
            if ((string.IsNullOrEmpty(kategoria) && string.IsNullOrEmpty(producent)) && !string.IsNullOrEmpty(symbolTowaru))
            {
                // The symbol is used as given. OdczytajCeny stores lower-case keys, so a symbol
                // absent from the passed dictionary throws KeyNotFoundException.
                decimal temp = ListaCen[symbolTowaru].ObliczNowąCenę(nowaCena);
                if (temp!=nowaCena)
                 ostateczna_cena = temp - (vat.HasValue?temp * vat.Value / 100:0);
                return Decimal.Round(ostateczna_cena, 2);
            }

                // The setting chooses how the category and producer rules combine. A missing or
                // empty name, or a name not in its dictionary, leaves the base price as the
                // result.
                switch (Konfiguracja.Instancja.SposóbLiczeniaCen)
                {
                    case 0:
                        // Mode 0 tries the category first. The producer is tried only when the
                        // category is empty or unknown, not when the category rule leaves the
                        // price unchanged.
                        if (!string.IsNullOrEmpty(kategoria) && Model.KategorieModel.ListaKategorii.ContainsKey(kategoria))
                        {
                            decimal temp = Model.KategorieModel.ListaKategorii[kategoria].ObliczNowąCenę(nowaCena);
                            if (temp != nowaCena)
                                ostateczna_cena = temp;
                        }
                        else if (!string.IsNullOrEmpty(producent) && Model.KategorieModel.ListaProducentów.ContainsKey(producent))
                        {
                            decimal temp = Model.KategorieModel.ListaProducentów[producent].ObliczNowąCenę(nowaCena);
                            if (temp != nowaCena)
                                ostateczna_cena = temp;
                        }
                        break;
                    case 1:
                        // Mode 1 is the reverse of mode 0. The producer comes first, and the
                        // category is tried only when the producer is empty or unknown.
                        if (!string.IsNullOrEmpty(producent) && Model.KategorieModel.ListaProducentów.ContainsKey(producent))
                        {
                            decimal temp = Model.KategorieModel.ListaProducentów[producent].ObliczNowąCenę(nowaCena);
                            if (temp != nowaCena)
                                ostateczna_cena = temp;
                        }
                        else if (!string.IsNullOrEmpty(kategoria) && Model.KategorieModel.ListaKategorii.ContainsKey(kategoria))
                        {
                            decimal temp = Model.KategorieModel.ListaKategorii[kategoria].ObliczNowąCenę(nowaCena);
                            if (temp != nowaCena)
                                ostateczna_cena = temp;
                        }
                        break;
                    case 2:
                        // Mode 2 needs both names known and keeps the lower of the two results.
                        // For example, producer 110 and category 105 give 105.
                        if ((!string.IsNullOrEmpty(producent) && Model.KategorieModel.ListaProducentów.ContainsKey(producent)) &&
        (!string.IsNullOrEmpty(kategoria) && Model.KategorieModel.ListaKategorii.ContainsKey(kategoria)))
                        {
                            nc1 = Model.KategorieModel.ListaProducentów[producent].ObliczNowąCenę(nowaCena);
                            nc2 = Model.KategorieModel.ListaKategorii[kategoria].ObliczNowąCenę(nowaCena);
                            if (nc2 < nc1)
                                ostateczna_cena = nc2;
                            else
                                ostateczna_cena = nc1;
                        }
                        break;
                    case 3:
                        // Mode 3 also needs both names known, but keeps the higher result. The
                        // same example gives 110.
                        if ((!string.IsNullOrEmpty(producent) && Model.KategorieModel.ListaProducentów.ContainsKey(producent)) &&
        (!string.IsNullOrEmpty(kategoria) && Model.KategorieModel.ListaKategorii.ContainsKey(kategoria)))
                        {
                            nc1 = Model.KategorieModel.ListaProducentów[producent].ObliczNowąCenę(nowaCena);
                            nc2 = Model.KategorieModel.ListaKategorii[kategoria].ObliczNowąCenę(nowaCena);
                            if (nc2 > nc1)
                                ostateczna_cena = nc2;
                            else
                                ostateczna_cena = nc1;
                        }
                        break;
                    default:
                        // Any other setting returns the base price without applying rules or
                        // comparing with the current price.
                        return nowaCena;
                }
           
            // The flag decides which price wins against the current product price. When it is set,
            // the higher price wins, so 120 against a current 100 gives 120. When it is not set,
            // the lower price wins, so the same pair gives 100.
            if (Konfiguracja.Instancja.SzukajNajwyższejCenyPrzyWieluKategoriach)
            {
                if (ostateczna_cena > cenaWejsciowaProduktu)
                    return ostateczna_cena;
            }
            else
            {
                if (ostateczna_cena < cenaWejsciowaProduktu)
                    return ostateczna_cena;
            }
            // A current price of 0 is treated as having no current price, and the computed price
            // is returned.
            if (cenaWejsciowaProduktu == 0)
                return ostateczna_cena;

            return cenaWejsciowaProduktu;
        }
    }
}
