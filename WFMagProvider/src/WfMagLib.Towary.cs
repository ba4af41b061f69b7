/*
 * Reads the articles of one warehouse for export with a single SQL query and maps each row to a
 * Towar. The query text is assembled from settings. The symbol and producer columns and the custom
 * fields are field expressions taken from PolaProduktu. The price comes either from the article's
 * promotional columns or from the CENA_ARTYKULU row of the chosen price id. Category paths are
 * looked up in DrzewoKategorii by each article's tree code, then trimmed or dropped by
 * SciezkaKategorii.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using SynchronizatorECommerce2Ksiegowy;

namespace WFMagProvider
{
    public partial class WfMagLib
    {
        /// <summary>Price setting value that exports the article's promotional price instead of a price from CENA.</summary>
        public const string CenaPromocji = "CENA_PROMOCJI";

        /// <summary>
        /// Articles of the chosen warehouse with the chosen price, stock, VAT, category path and the
        /// chosen fields. The symbol and producer columns are field expressions from PolaProduktu;
        /// custom fields are chosen by their names there.
        /// </summary>
        internal static List<Towar> GetTowary()
        {
            var pola = PolaProduktu();
            // An empty setting puts the SQL literal '' in the column. A key of PolaProduktu is
            // inserted into the query text as it stands. Any other value stops the export with an
            // exception.
            Func<string, string> pole = klucz => string.IsNullOrEmpty(klucz) ? "''" : pola.ContainsKey(klucz) ? klucz
                : throw new Exception("Nieznane pole artykułu: " + klucz);
            // Only the first warehouse of the setting is read, however many are chosen.
            var magazyn = Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.FirstOrDefault();
            if (string.IsNullOrEmpty(magazyn)) throw new Exception("Nie wybrano magazynu");
            var nazwaCeny = Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep;
            // Names are split on ',' with empty entries dropped, then matched against field names,
            // not keys. A name with no match yields a pair with a null Key and is left out. The
            // order kept here fixes the aliases POLE0, POLE1 and so on: for "Kolor,,Nieznane,Waga"
            // with only Kolor and Waga known, Kolor is POLE0 and Waga is POLE1.
            var polaWlasne = (Konfiguracja.Instancja.PolaWlasneRozszerzoneAtrybutyDoEksportu ?? "")
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(nazwa => pola.FirstOrDefault(p => p.Value == nazwa)).Where(p => p.Key != null).ToList();

            var cena = nazwaCeny == CenaPromocji
                ? "ARTYKUL.CENA_PROMOCJI_NETTO AS CENA_NETTO, ARTYKUL.CENA_PROMOCJI_BRUTTO AS CENA_BRUTTO"
                : "c.CENA_NETTO AS CENA_NETTO, c.CENA_BRUTTO AS CENA_BRUTTO";
            // The LEFT JOINs keep articles that have no category or no row for the chosen price;
            // the missing values come back as DBNull.
            var sql = "SELECT ARTYKUL.ID_ARTYKULU AS ID, " + pole(Konfiguracja.Instancja.PoleSymbolTowaru) + " AS SYMBOL, ARTYKUL.NAZWA AS NAZWA, "
                + cena + ", ARTYKUL.VAT_SPRZEDAZY AS VAT, ARTYKUL.STAN AS STAN, ARTYKUL.KOD_KRESKOWY AS KOD_KRESKOWY, "
                + "ARTYKUL.JEDNOSTKA AS JEDNOSTKA, ARTYKUL.WAGA AS WAGA, ARTYKUL.OPIS AS OPIS, "
                + pole(Konfiguracja.Instancja.NazwaProducenta) + " AS PRODUCENT, kt.KOD_TREE AS KOD_TREE"
                + string.Concat(polaWlasne.Select((p, i) => ", " + p.Key + " AS POLE" + i))
                + " FROM ARTYKUL"
                + " LEFT JOIN KATEGORIA_ARTYKULU k ON k.ID_KATEGORII = ARTYKUL.ID_KATEGORII"
                + " LEFT JOIN KATEGORIA_ARTYKULU_TREE kt ON kt.ID_KATEGORII_TREE = ARTYKUL.ID_KATEGORII_TREE"
                + " LEFT JOIN CENA_ARTYKULU c ON c.ID_ARTYKULU = ARTYKUL.ID_ARTYKULU AND c.ID_CENY = @cena"
                + " WHERE ARTYKUL.ID_MAGAZYNU = @magazyn";

            var drzewo = DrzewoKategorii(magazyn);
            var towary = new List<Towar>();
            using (var polaczenie = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(sql, polaczenie))
            {
                polaczenie.Open();
                decimal idCeny;
                // A price setting that is not a number, CenaPromocji included, sends id 0. With
                // CenaPromocji the price join still runs, but none of its columns are selected.
                cmd.Parameters.AddWithValue("@cena", decimal.TryParse(nazwaCeny, NumberStyles.Number, CultureInfo.InvariantCulture, out idCeny) ? idCeny : 0m);
                // The warehouse symbol must parse as an invariant-culture number; otherwise
                // decimal.Parse throws before the query runs.
                cmd.Parameters.AddWithValue("@magazyn", decimal.Parse(magazyn, CultureInfo.InvariantCulture));
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        // DBNull becomes null. Convert.ToString(object) turns null into an empty
                        // string, and Convert.ToInt32 and Convert.ToDecimal turn it into 0. Only
                        // weight is checked first, so a missing weight stays null.
                        Func<string, object> w = kolumna => r[kolumna] == DBNull.Value ? null : r[kolumna];
                        decimal stawka;
                        // A missing tree code becomes "". A code not found in the tree gives an
                        // empty path before SciezkaKategorii handles it.
                        var kodTree = Convert.ToString(w("KOD_TREE")) ?? "";
                        towary.Add(new Towar
                        {
                            ID = Convert.ToInt32(w("ID")),
                            Provider = Konfiguracja.Instancja.Prowajder,
                            Symbol = Convert.ToString(w("SYMBOL")),
                            NazwaTowaru = Convert.ToString(w("NAZWA")),
                            CenaNetto = Convert.ToDecimal(w("CENA_NETTO") ?? 0m),
                            CenaBrutto = Convert.ToDecimal(w("CENA_BRUTTO") ?? 0m),
                            StawkaVAT = decimal.TryParse(Convert.ToString(w("VAT")), NumberStyles.Number, CultureInfo.InvariantCulture, out stawka) ? stawka : 0m,
                            StanDostepnyTowaru = Convert.ToDecimal(w("STAN") ?? 0m),
                            PodstawowyKodKreskowy = Convert.ToString(w("KOD_KRESKOWY")) ?? "",
                            JednostkaMiary = Convert.ToString(w("JEDNOSTKA")),
                            Masa = w("WAGA") == null ? (decimal?)null : Convert.ToDecimal(w("WAGA")),
                            Opis = Convert.ToString(w("OPIS")) ?? "",
                            ProducentNazwa = Convert.ToString(w("PRODUCENT")),
                            NazwaGrupy = SciezkaKategorii(drzewo.ContainsKey(kodTree) ? drzewo[kodTree] : ""),
                            PolaWlasne = polaWlasne.Select((p, i) => new KeyValuePair<string, string>(p.Value, Convert.ToString(w("POLE" + i)))).ToList()
                        });
                    }
            }
            return towary;
        }

        /// <summary>
        /// With category starts set, only paths under one of them are exported, without that start;
        /// e.g. start "Sklep" turns "Sklep\Dom\Kuchnia" into "Dom\Kuchnia" and drops "Hurt\Inne".
        /// </summary>
        internal static string SciezkaKategorii(string sciezka)
        {
            var poczatki = Konfiguracja.Instancja.PoczatekKategoriiDoEksportu;
            // With no starts configured, every path is exported unchanged, empty ones included.
            if (poczatki.Count == 0) return sciezka;
            // The first start in list order wins, and it must be followed by a backslash. So a
            // path equal to a start, such as "Sklep" with start "Sklep", gives "" just like a path
            // outside all starts.
            var poczatek = poczatki.FirstOrDefault(p => sciezka.StartsWith(p + "\\"));
            return poczatek == null ? "" : sciezka.Substring(poczatek.Length + 1);
        }
    }
}
