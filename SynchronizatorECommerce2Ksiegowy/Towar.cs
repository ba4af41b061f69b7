/*
 * Carries one product from the accounting system to the shop, and also serves as an order line,
 * where Ilosc, the Wartosc values and Dostawa are filled by the order reader. DictionaryExt is the
 * collection type that providers fill and shops import.
 */
using System.Collections.Generic;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Towar przekazywany z systemu księgowego (lub hurtowni) do sklepu; także pozycja zamówienia.
    /// </summary>
    public class Towar
    {
        /// <summary>
        /// Nullable. Items without an ID are never reported as unlinked by
        /// ListaIDKsiegowaBezPolaczenia.
        /// </summary>
        public int? ID { get; set; }
        public int IDSklepu { get; set; }
        /// <summary>
        /// Compared as the module name in the identifier table.
        /// </summary>
        public string Provider { get; set; }
        public string Symbol { get; set; }
        public string NazwaTowaru { get; set; }
        public string NazwaGrupy { get; set; }
        public decimal StanDostepnyTowaru { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaBrutto { get; set; }
        public decimal CenaPromocyjnaNetto { get; set; }
        public decimal CenaPromocyjnaBrutto { get; set; }
        public decimal StawkaVAT { get; set; }
        public string Opis { get; set; }
        public Dictionary<string, string> DodatkoweOpisy { get; set; } = new Dictionary<string, string>();
        public decimal? Masa { get; set; }
        public string JednostkaMiary { get; set; }
        public string Rodzina { get; set; }
        public string ProducentNazwa { get; set; }
        public string ProducentWWW { get; set; }
        public int? ProducentID { get; set; }
        public string SymbolUDostawcy { get; set; }
        public string PodstawowyKodKreskowy { get; set; }
        /// <summary>
        /// Unlike the other collections here it starts as null, so readers must check it.
        /// </summary>
        public List<KeyValuePair<string, string>> PolaWlasne { get; set; }
        public List<string> Zdjęcia { get; set; } = new List<string>();
        /// <summary>Nazwa pobranego pliku zdjęcia -> adres, spod którego pochodzi.</summary>
        public Dictionary<string, string> HttpZdjęcia { get; set; } = new Dictionary<string, string>();

        // pozycja zamówienia
        public decimal Ilosc { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        /// <summary>
        /// Set only on the shipping line that the order reader appends after the product lines.
        /// </summary>
        public bool Dostawa { get; set; }
    }

    /// <summary>
    /// Adds no members and behaves exactly like Dictionary.
    /// </summary>
    public class DictionaryExt<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
