/*
 * Holds one supplier category as a node with a name, shop category, parent, child list and
 * price-change rule, and turns a price into a new one by that rule. Sciezka walks up the Parent
 * chain to build the " / "-separated path. ObliczNowąCenę reads RodzajZmiany, Oile and
 * ZaokraglijDoPelnychZlotych from PrzeliczanieCen.
 */
using System;
using System.Collections.Generic;

namespace HurtowniaProvider.Model
{
    /// <summary>
    /// Kategorie towarów z hurtowni
    /// </summary>
    public class Kategorie
    {
        /// <summary>
        /// This constructor leaves PrzeliczanieCen null, so ObliczNowąCenę throws
        /// NullReferenceException until a rule is assigned.
        /// </summary>
        public Kategorie()
        {
            Dzieci = new List<Kategorie>(10000);
        }

        public Kategorie(string nazwa,int id)
        {
            Dzieci = new List<Kategorie>(10000);
            Nazwa = nazwa;
            ID = id;
            PrzeliczanieCen = new Model.ZmianaCenyProduktu();
        }
        private object parent;
        private string nazwa;
        private string kategoriaSklepu;
        private int id;
        private List<Kategorie> dzieci;
        /// <summary>
        /// Pobierz ścieżkę do rodzica
        /// </summary>
        public string Sciezka()
        {
            string sciezka = Nazwa;
            
            // The walk stops at the first Parent that is null or not a Kategorie, so a root "A"
            // with child "B" gives "A / B".
            for (Kategorie k = Parent as Kategorie; k != null; 
                k = k.Parent as Kategorie)
            {
                sciezka = k.Nazwa + " / " + sciezka;
            }

            return sciezka;
        }
        /// <summary>
        /// Sposób zmiany ceny
        /// </summary>
        private ZmianaCenyProduktu przeliczanieCen;
        /// <summary>
        /// Oblicz nową cenę produktu dla wszystkich marek
        /// </summary>
        public decimal ObliczNowąCenę(decimal cena)
        {
            // RodzajZmiany is matched case-sensitively. An unknown value returns the price
            // unchanged. "sztywna" returns Oile with no rounding or sign check. For example, 100
            // with "procent" and Oile 23 gives 123.00.
            decimal nowacena;
            var opcja = PrzeliczanieCen.RodzajZmiany;

            switch (opcja)
            {
                case "złotych":
                    // For example, 10.00 with Oile 2.49 gives 12.49. With rounding on, 12.49 + 0.5
                    // = 12.99, which the Int32 cast truncates to 12. A result of zero or below
                    // falls back to the input price.
                    nowacena = Decimal.Round(cena + PrzeliczanieCen.Oile, 2); if (PrzeliczanieCen.ZaokraglijDoPelnychZlotych)
                        nowacena = (Int32)(nowacena + 0.5M);
                    if (nowacena > 0) return nowacena; else return cena;
                case "procent":
                    nowacena = Decimal.Round(cena + cena  * (PrzeliczanieCen.Oile / 100M), 2);

                    if (PrzeliczanieCen.ZaokraglijDoPelnychZlotych)
                
                        nowacena = (Int32)(nowacena + 0.5M);
                    if (nowacena > 0) return nowacena; else return cena;
                case "sztywna":
                    return PrzeliczanieCen.Oile;
                default:
                    return cena;
            }
        }
        public string KategoriaSklepu 
        {
            get { return kategoriaSklepu; } set { kategoriaSklepu = value; } 
        }
        public List<Kategorie> Dzieci { get => dzieci; set => dzieci = value; }
        public object Parent { get => parent; set => parent = value; }
        public string Nazwa { get => nazwa; set => nazwa = value; }
        public ZmianaCenyProduktu PrzeliczanieCen { get => przeliczanieCen; set => przeliczanieCen = value; }
        public int ID { get => id; set => id = value; }

    }
}
