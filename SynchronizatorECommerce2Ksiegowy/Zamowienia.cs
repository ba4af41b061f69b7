/*
 * Defines the order model (address, customer, order with lines) and reads it from the
 * zamowienia.xml written by the shop. Missing elements become empty strings or zero instead of
 * errors. It also keeps the numbers of orders that failed to import as a semicolon-separated
 * setting in Konfiguracja. The order import calls WczytajZamowienia once, then calls
 * OznaczBrakujace after each order, passing true when its import failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class Adres
    {
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
        public string Panstwo { get; set; }
        public string Email { get; set; }
        public string Telefon { get; set; }
    }

    public class Klient
    {
        public string Firma { get; set; }
        public string NIP { get; set; }
        public string ImieNazwisko { get; set; }
        /// <summary>
        /// Initialised so an address always exists even when the XML has none.
        /// </summary>
        public Adres Adres { get; set; } = new Adres();
    }

    /// <summary>
    /// Zamówienie ze sklepu w postaci, którą przyjmuje każdy system księgowy.
    /// </summary>
    public class ZamowienieGlobal
    {
        public string Numer { get; set; }
        public Klient Klient { get; set; } = new Klient();
        /// <summary>
        /// The lines are the products first, then an optional shipping line marked with Dostawa.
        /// </summary>
        public List<Towar> Towary { get; set; } = new List<Towar>();
        public string PlatnoscNazwa { get; set; }
        public string Uwagi { get; set; }
        /// <summary>Numer dokumentu, który system księgowy nadał zamówieniu.</summary>
        public string NowyDokument { get; set; }
    }

    /// <summary>
    /// Czyta plik zamowienia.xml zapisany przez sklep i pamięta zamówienia, których nie udało się zaimportować.
    /// </summary>
    public static class ObslugaZamowien
    {
        /// <summary>
        /// Setting name under which the failed order numbers are stored.
        /// </summary>
        const string KluczBrakujacych = "BrakujaceZamowienia";

        public static IEnumerable<int> ListaIDBrakujacychZamowienINT
        {
            get
            {
                // Empty entries are dropped, so an empty setting yields no ids. Parsing is lazy,
                // and a non-numeric entry throws only when the sequence is enumerated.
                return Konfiguracja.Instancja.PobierzUstawienie(KluczBrakujacych, "")
                    .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse);
            }
        }

        public static void OznaczBrakujace(int id, bool brakujace)
        {
            // Removes every occurrence of the id and then re-adds it once, so the list never holds
            // duplicates. For example, "3;7" with id 7 succeeding becomes "3", and with id 9
            // failing becomes "3;7;9".
            var lista = ListaIDBrakujacychZamowienINT.Where(a => a != id).ToList();
            if (brakujace) lista.Add(id);
            Konfiguracja.Instancja.ZapiszUstawienie(KluczBrakujacych, string.Join(";", lista));
        }

        public static List<ZamowienieGlobal> WczytajZamowienia(string plik)
        {
            // Only direct children named zamowienie of the root element are read. A missing or
            // malformed file throws out of this method.
            return XElement.Load(plik).Elements("zamowienie").Select(Zamowienie).ToList();
        }

        static string T(XElement e, string nazwa)
        {
            // Accepts a null parent, so a missing section such as klient simply yields empty
            // fields.
            var el = e == null ? null : e.Element(nazwa);
            return el == null ? "" : el.Value.Trim();
        }

        static decimal D(XElement e, string nazwa)
        {
            var tekst = T(e, nazwa);
            // Missing or blank values become 0. Otherwise the text goes to
            // Extensions.ParserPrzecinekKropka.
            return string.IsNullOrEmpty(tekst) ? 0 : Extensions.ParserPrzecinekKropka(tekst);
        }

        static Adres WczytajAdres(XElement e)
        {
            return new Adres
            {
                Ulica = T(e, "adres"),
                KodPocztowy = T(e, "kod_pocztowy"),
                Miasto = T(e, "miasto"),
                Panstwo = T(e, "panstwo"),
                Email = T(e, "email"),
                Telefon = T(e, "telefon")
            };
        }

        static ZamowienieGlobal Zamowienie(XElement z)
        {
            // May be null. T copes with that, so the customer fields become empty strings.
            var klient = z.Element("klient");
            var o = new ZamowienieGlobal
            {
                Numer = T(z, "numer"),
                Klient = new Klient { Firma = T(klient, "firma"), NIP = T(klient, "nip"), ImieNazwisko = T(klient, "imie_nazwisko"), Adres = WczytajAdres(klient) },
                PlatnoscNazwa = T(z, "platnosc_nazwa"),
                Uwagi = T(z, "uwagi")
            };
            // Collects the produkt children of every produkty element. With none present the order
            // has no product lines.
            foreach (var p in z.Elements("produkty").Elements("produkt"))
            {
                o.Towary.Add(new Towar
                {
                    Symbol = T(p, "indeks"),
                    NazwaTowaru = T(p, "nazwa"),
                    Ilosc = D(p, "ilosc"),
                    CenaNetto = D(p, "netto_jedn"),
                    CenaBrutto = D(p, "brutto_jedn"),
                    StawkaVAT = D(p, "vat"),
                    WartoscNetto = D(p, "netto"),
                    WartoscBrutto = D(p, "brutto")
                });
            }
            // A shipping line is added only when wysylka has a non-empty nazwa. It gets quantity
            // 1, so the unit price and line value are the same, and its VAT rate stays 0.
            var wysylka = z.Element("wysylka");
            if (wysylka != null && T(wysylka, "nazwa").Length > 0)
            {
                o.Towary.Add(new Towar
                {
                    Dostawa = true,
                    Symbol = T(wysylka, "nazwa"),
                    NazwaTowaru = T(wysylka, "nazwa"),
                    Ilosc = 1,
                    CenaNetto = D(wysylka, "netto"),
                    CenaBrutto = D(wysylka, "brutto"),
                    WartoscNetto = D(wysylka, "netto"),
                    WartoscBrutto = D(wysylka, "brutto")
                });
            }
            return o;
        }
    }
}
