/*
 * Reads goods, prices, stock, groups, attributes, images and lookup lists from the accounting
 * system's SQL Server database and shapes them into Towar records for export to a shop. All
 * queries go through one LINQ to SQL context shared as a static field; the context is built on
 * first use from a connection string, which is itself built from Konfiguracja.Instancja and
 * cached. GetTowary runs one query that returns a row per group membership and merges those rows
 * into one record per product, turning group code paths into name paths with
 * PobierzKategorieNazwyWgKodu. StartExportMaly and StartExportDuzy then copy those records into
 * the caller's dictionary, the larger one adding attributes, producer and image files. DBRefresh
 * and KilldbContext drop the shared context so the next access builds a fresh one.
 */
namespace OptimaProvider
{
    using SynchronizatorECommerce2Ksiegowy;
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public static class OptimaLib
    {
        /// <summary>
        /// Row shape for GenerujAtrybuty; ExecuteQuery fills these properties by matching them to
        /// the query's column aliases Nazwa and Wartosc.
        /// </summary>
        private class helperNameValue
        {
            public string Nazwa { get; set; }
            public string Wartosc { get; set; }
        }
        /// <summary>
        /// Shared context, null until DBContext is first read and set back to null by
        /// KilldbContext.
        /// </summary>
        private static OptimaDbDataContext db = null;
        /// <summary>
        /// Cached connection string; the getter rebuilds it while it is null or empty, and
        /// DBRefresh clears it so configuration changes take effect.
        /// </summary>
        private static string optimaConnectionString = null;
        /// <summary>
        /// Backing field for ListaKategorii, filled on first read and kept for the rest of the
        /// process.
        /// </summary>
        private static List<TwrGrupyView> _listKategorii = null;
        /// <summary>
        /// Characters that Windows does not allow in file names; PobierzZdjeciaTowaru replaces each
        /// of them in generated image names.
        /// </summary>
        private static string[] IllegalChars = new string[] { "/", "\\", ":", "*", "?", "|", "<", ">" };

        /// <summary>
        /// Loads the whole group view into memory once, so the per-segment lookups by Kod and
        /// Sciezka in PobierzKategorieNazwyWgKodu do not hit the database.
        /// </summary>
        private static List<TwrGrupyView> ListaKategorii
        {
            get
            {
                if (_listKategorii == null)
                    _listKategorii = DBContext.TwrGrupyViews.ToList();
                return _listKategorii;
            }
        }

        /// <summary>
        /// Names of images already on the shop, fetched at the start of StartExportDuzy only when
        /// image export is enabled and otherwise left null, then handed to
        /// Helpers.EksportPlikowDlaTowaru.
        /// </summary>
        private static List<string> FTPzdjecia = null;
        public static string OptimaOperator
        {
            get { return Konfiguracja.Instancja.UzytkownikSystemuKsiegowego; }
        }
        public static string OptimaOperatorHaslo
        {
            get { return Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego; }
        }

        public static string OptimaTowary_NumerCeny
        {
            get
            {
                return Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep;
            }
        }

        /// <summary>
        /// First() throws when no warehouse is configured, so callers need at least one entry in
        /// SymbolNazwaMagazynuSystemuKsiegowego.
        /// </summary>
        public static string OptimaTowary_NumerMagazynu
        {
            get
            {
                return Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First();
            }
        }

        public static string OptimaConnectionString
        {
            get
            {
                try
                {
                    // The database name gets a "CDN_" prefix unless it already has one, and
                    // hyphens become underscores; for example server "srv", name "Firma-1" and no
                    // login give "Data Source=srv;Initial Catalog=CDN_Firma_1;Integrated
                    // Security=SSPI".
                    if (String.IsNullOrEmpty(optimaConnectionString))
                    {
                        StringBuilder builder = new StringBuilder();
                        string nazwaBazy = Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych;
                        builder.AppendFormat("Data Source={0};Initial Catalog={1};", Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego, (!nazwaBazy.StartsWith("CDN_") ? "CDN_" : "") + nazwaBazy.Replace("-", "_"));
                        // An empty login selects Windows authentication; otherwise the configured
                        // SQL login and password are appended.
                        if (String.IsNullOrEmpty(Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego))
                            builder.Append("Integrated Security=SSPI");
                        else
                            builder.AppendFormat("User ID={0};Password={1}", Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego, Konfiguracja.Instancja.HasloDoBazyDanychSystemuKsiegowego);
                        optimaConnectionString = builder.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // A failure is only logged, so the getter then returns whatever value is
                    // cached, which can be null.
                    Log.Error(String.Format("Błąd przy tworzeniu connectionstringa: {0}", ex.Message), ex, true);
                }
                // Runs on every read, not only when the string is built; the regex masks the
                // password value before it reaches the log.
                if (Konfiguracja.Instancja.Debug)
                    Log.Tip(String.Format("Używany connectionstring: {0}", Regex.Replace(optimaConnectionString ?? "", "Password=[^;]*", "Password=*****")));
                return optimaConnectionString;
            }
            set
            {
                optimaConnectionString = value;
            }
        }

        public static OptimaDbDataContext DBContext
        {
            get
            {
                // Every caller gets the same context instance until KilldbContext discards it.
                if (db != null)
                    return db;
                db = new OptimaDbDataContext(OptimaConnectionString);
                return db;
            }
        }

        /// <summary>
        /// Disposes the shared context and clears the field, so the next DBContext read creates a
        /// new one from OptimaConnectionString.
        /// </summary>
        public static void KilldbContext()
        {
            if (db != null)
            {
                db.Dispose();
                db = null;
            }
        }

        /// <summary>
        /// Queries the view afresh on each call, ordered by Poziom, unlike the cached
        /// ListaKategorii.
        /// </summary>
        public static List<TwrGrupyView> GetGrupy()
        {
            return DBContext.TwrGrupyViews.OrderBy(g => g.Poziom).ToList();
        }

        /// <summary>
        /// Turns a group code path such as " \ A \ B" into a path of group names such as "Alfa \
        /// Beta", or returns "" when prefixes are configured and the path starts with none of them.
        /// </summary>
        public static string PobierzKategorieNazwyWgKodu(string path)
        {
            path = path.Trim();
            // A configured prefix without a leading backslash is matched as "\ " + prefix against
            // the trimmed path, while one that already starts with a backslash is matched
            // literally; for example prefix "A" matches "\ A \ B".
            if (Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.Count > 0 &&
                Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.FirstOrDefault(a => !a.StartsWith("\\") && path.StartsWith("\\ " + a) || a.StartsWith("\\") && path.StartsWith(a)) == null)
                return "";

            // "\ A \ B" splits into " A " and " B"; segments are trimmed where they are used.
            var sciezki = path.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            string kodKategorii = "";
            string kodKategoriiNazwa = "";
            // Each level adds " \ " so that the accumulated string matches the form of
            // TwrGrupyView.Sciezka, for example " \ A \ B".
            string sciezkaKody = "";

            foreach (string kat in sciezki)
            {
                // Rebuilds the code path up to this level so it can be compared with
                // TwrGrupyView.Sciezka.
                sciezkaKody = sciezkaKody + " \\ " + kat.Trim();

                // A segment that is itself a configured prefix is not added to the result; only
                // its group name is remembered so that name can be stripped later.
                if (Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.Count > 0 && Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.Contains(kat.Trim()))
                {
                    var kate = ListaKategorii.FirstOrDefault(a => a.Kod == kat.Trim());
                    if (kate != null && !String.IsNullOrEmpty(kate.Nazwa))
                        kodKategoriiNazwa = kate.Nazwa;
                }
                else
                {
                    // The same lookup runs up to three times and finds the same row; a level with
                    // no matching row or an empty name is skipped.
                    if (ListaKategorii.FirstOrDefault(a => a.Sciezka == sciezkaKody) != null)
                        if (!String.IsNullOrEmpty(ListaKategorii.FirstOrDefault(a => a.Sciezka == sciezkaKody).Nazwa))
                            kodKategorii += " \\ " + ListaKategorii.FirstOrDefault(a => a.Sciezka == sciezkaKody).Nazwa;
                }
            }

            if (!String.IsNullOrEmpty(kodKategoriiNazwa))
            {
                // This removes the levels named as the prefix group, leaving other names whole.
                kodKategorii = string.Concat(kodKategorii.Split(new string[] { " \\ " }, StringSplitOptions.RemoveEmptyEntries).Where(k => k != kodKategoriiNazwa).Select(k => " \\ " + k));
            }
            // Worked example without prefixes: " \ Alfa \ Beta" is trimmed to "\ Alfa \ Beta", the
            // leading backslash is removed, and the second trim gives "Alfa \ Beta".
            return kodKategorii.Trim().Replace("\\ ;", "").TrimStart(new char[] { '\\' }).Trim();
        }

        /// <summary>
        /// Looks up the first product ID with the given code, or null when no product has it; the
        /// configured warehouse is required but is not used in the query.
        /// </summary>
        public static int? PobierzIDTowaru(string symbol)
        {
            if (Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.Length == 0)
                throw new Exception("Nie wybrano magazynu, z którego należy pobrać towary. Proszę wybrać magazyn i spróbować ponownie.");

            string sql = @"select top 1 twr_TwrId from cdn.Towary  where twr_Kod = {0}";
            // ExecuteQuery turns {0} into an SQL parameter, so the symbol is not spliced into the
            // text.
            var towar = DBContext.ExecuteQuery<int?>(sql, symbol).FirstOrDefault();

            return towar;
        }

        /// <summary>
        /// Loads active products that have a positive value for the configured price and merges
        /// their per-group rows into one record each, with a dictionary of group ID to category
        /// path.
        /// </summary>
        public static List<OptimaTowary> GetTowary()
        {
            // Bound to {0}, which is compared with twc_twCNumer to choose the price row.
            String nazwaCeny = Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep;
            if (Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.Length == 0)
                throw new Exception("Nie wybrano magazynu, z którego należy pobrać towary. Proszę wybrać magazyn i spróbować ponownie.");

            // Only the first configured warehouse is used; it is bound to {1} and compared with
            // Mag_MagId.
            string magazyn = Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First();

            // For twc_typ 2 the stored value is taken as gross and net is derived (123 at rate 23
            // gives net 100.00), for twc_typ 1 it is taken as net and gross is derived. Quantity
            // is the latest twrIlosci row dated no later than now; when {2} is non-zero,
            // reservations are subtracted and the result is floored at 0 (5 on hand, 7 reserved
            // gives 0). A product with no stock row gets 0.
            string sql = @"select twr_TwrId as ID, 
twr_Nazwa as Name, 
twr_Kod as Code, 
twr_NumerKat as CatalogNo, 
round(CASE WHEN (twc_typ = 2) THEN (TwC_Wartosc / ( 1 + Twr_Stawka / 100)) ELSE TwC_Wartosc END, 2) as CenaNetto,
round(CASE WHEN (twc_typ = 1) THEN (TwC_Wartosc * ( 1 + Twr_Stawka / 100)) ELSE TwC_Wartosc END, 2) as CenaBrutto,
Twr_Stawka as StawkaVat, 
twr_gidNumer, 
ISNULL(twg_GrONumer, 0) as groNum, 
Twr_UdostepniajWCenniku as UdostepniajWCenniku, 
ISNULL((select Sciezka from cdn.TwrGrupyView gv where gv.GIDNumer = twg_GrONumer), '')  as KategoriaKod,
 Convert(decimal(8,2),  ISNULL((select top 1 
CASE WHEN ({2} = 0) THEN (TwI_Ilosc) ELSE
CASE WHEN ( TwI_Ilosc-TwI_Rezerwacje < 0) THEN 0 ELSE
 TwI_Ilosc-TwI_Rezerwacje END END from cdn.twrIlosci where twi_twrId = twr_twrId and twi_magId = (SELECT Mag_MagId FROM CDN.[Magazyny] WHERE  Mag_MagId = {1})  and twi_data <= getdate()  order by twi_data desc), 0) ) as Quantity,
 Convert(decimal(8,2),  ISNULL(Twr_IloscMin,0) ) as MinQuantity, Twr_TwGGIDNumer as rGroNum, Twr_EAN as Ean,  ISNULL(Twr_WagaKG,0) as Waga, Twr_Opis as Opis, Twr_JM as JednostkaMiary 
from cdn.Towary t 
inner join cdn.twrCeny c 
on t.twr_twrId = c.twc_twrId and c.twc_twCNumer = {0}
left join cdn.TwrGrupy g on t.twr_gidNumer = twg_gidNumer and twg_gidTyp = 16 where t.Twr_NieAktywny = 0 and TwC_Wartosc > 0 order by twr_TwrId, twg_GrONumer";

            // Columns are mapped onto OptimaTowary properties by their aliases; the reservation
            // flag is passed as 0 or 1 for {2}.
            List<OptimaTowary> listaTowarow = DBContext.ExecuteQuery<OptimaTowary>(sql, nazwaCeny, magazyn, Convert.ToInt32(Konfiguracja.Instancja.StanyTowarowZRezerwacja)).ToList();
            List<OptimaTowary> listaZgrupowanychTowarow = new List<OptimaTowary>(99999);
            OptimaTowary tempTowar = null;
            List<TwrGrupyView> listaGrup = GetGrupy();

            Log.Tip(String.Format("Znaleziono {0} towarow", listaTowarow.Count), true, false);
            Log.StatusMax(listaTowarow.Count);

            int liczbaZgrzanych = 0;

            foreach (var towar in listaTowarow)
            {
                // Rows are matched by Ean, Code and Name. A match is merged instead of added, so
                // the list never holds two records with the same triple and SingleOrDefault finds
                // at most one.
                tempTowar = listaZgrupowanychTowarow.SingleOrDefault(r => r.Ean == towar.Ean && r.Code == towar.Code && r.Name == towar.Name);
                if (tempTowar != null)
                {
                    // Dictionary.Add throws on a duplicate key, so a group already recorded for
                    // this product is skipped.
                    var wszedl = tempTowar.Categories.Count(c => c.Key == towar.groNum);
                    if (wszedl == 0)
                    {
                        // The translated name path is preferred; when it is empty, the raw code
                        // path is used only if no prefix is configured or the path contains the
                        // first configured prefix.
                        var kat = PobierzKategorieNazwyWgKodu(towar.KategoriaKod.Trim());

                        if (!String.IsNullOrEmpty(kat))
                            tempTowar.Categories.Add(towar.groNum, kat);
                        else if (!String.IsNullOrEmpty(towar.KategoriaKod) && (String.IsNullOrEmpty(Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.FirstOrDefault()) || towar.KategoriaKod.Contains(Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.FirstOrDefault())))
                            tempTowar.Categories.Add(towar.groNum, towar.KategoriaKod);

                        // UstawProducenta only fills an empty producer, so the first group path
                        // that yields a non-empty producer wins.
                        UstawProducenta(tempTowar , towar.KategoriaKod);
                    }
                    // Merged rows also advance this counter, but progress is reported only when a
                    // new record brings it to a multiple of 200.
                    liczbaZgrzanych++;
                }
                else
                {
                    // The query does not fill Categories, so each new record may need a fresh
                    // dictionary before groups are added.
                    if (towar.Categories == null)
                        towar.Categories = new Dictionary<int, string>();

                    var kat = PobierzKategorieNazwyWgKodu(towar.KategoriaKod.Trim());

                    if (!String.IsNullOrEmpty(kat))
                        towar.Categories.Add(towar.groNum, kat);
                    else if (!String.IsNullOrEmpty(towar.KategoriaKod) && (String.IsNullOrEmpty(Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.FirstOrDefault()) || towar.KategoriaKod.Contains(Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.FirstOrDefault())))
                        towar.Categories.Add(towar.groNum, towar.KategoriaKod);

                    UstawProducenta(towar,towar.KategoriaKod);
                    listaZgrupowanychTowarow.Add(towar);

                    if (++liczbaZgrzanych % 200 == 0)
                    {
                        Log.StatusPerformStep(liczbaZgrzanych);
                    }
                }
            }

            Log.StatusReset();
            return listaZgrupowanychTowarow.ToList();
        }

        /// <summary>
        /// Does nothing unless a producer regex is configured; an empty match still leaves
        /// ProducentNazwa empty, so a later group can fill it.
        /// </summary>
        private static void UstawProducenta(OptimaTowary towar, string kod)
        {
            if (!String.IsNullOrEmpty(Konfiguracja.Instancja.WyrazenieRegularneZGrup))
            {
                var producent = PobierzProducentaZKategorii(kod).Trim();
                if (String.IsNullOrEmpty(towar.ProducentNazwa))
                    towar.ProducentNazwa = producent;
            }
        }

        // regex dla producentów ekstrahujący ze ścieżki grupy nazwę producenta
        private static Regex regexDlaProducentow = new Regex(Konfiguracja.Instancja.WyrazenieRegularneZGrup, RegexOptions.Compiled);
        /// <summary>
        /// Returns the value of the regex group named "producent", or "" when the path does not
        /// match or the pattern has no such group; the pattern is read once, when the class is
        /// initialized.
        /// </summary>
        public static string PobierzProducentaZKategorii(string path)
        {
            path = path.Trim();
            string producent = regexDlaProducentow.Match(path).Groups["producent"].Value;
            return producent;
        }

        /// <summary>
        /// Always returns a new empty list.
        /// </summary>
        public static List<OptimaProducent> GetProducenci()
        {
            return new List<OptimaProducent>(0);
        }

        public static string GetNIP()
        {
            // Removes hyphens and spaces from the stored value, so "123-456-78 90" becomes
            // "1234567890".
            return DBContext.Firmas.SingleOrDefault(f => f.Fir_Numer == 1101).Fir_Wartosc.Replace("-", "").Replace(" ", "").Trim();
        }

        public static void DBRefresh()
        {
            DBContext.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues);
            // Discards the context and the cached connection string, so the next access builds
            // both again from the current configuration.
            KilldbContext();
            optimaConnectionString = null;
        }

        public static IDictionary<string, string> FormyPlatnosci()
        {
            // Without a configured server, no query is attempted and an empty dictionary is
            // returned.
            if (!string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego))
            {
                try
                {
                    var formyPlatnosci = DBContext.FormyPlatnoscis
                        .Where(p => p.FPl_NieAktywny == (byte)0)
                        .Select(p => new { p.FPl_FPlId, p.FPl_Nazwa });
                    // Only active payment forms are kept, and the name is used as both key and
                    // value; duplicate names make ToDictionary throw, which is logged and ends in
                    // an empty dictionary.
                    return formyPlatnosci.ToDictionary(p => p.FPl_Nazwa, p => p.FPl_Nazwa);
                }
                catch (Exception e)
                {
                    Log.Error("Nie udało się pobrać form płatności z powodu błędu: " + e.Message);
                }
            }

            return new Dictionary<string, string>();
        }

        public static string GetSerialNumber()
        {
            string nip = GetNIP();

            /* Numer seryjny to md5 hash z następujących składników:
             * 
             * - md5 hash nipu
             * - godzina systemowa
             * - dzień systemowy
             * 
             */
            string numerSeryjny = Helpers.Instancja.GenerujMD5(Helpers.Instancja.GenerujMD5(nip) + DateTime.Now.Hour + DateTime.Now.Day);
            return numerSeryjny;
        }

        /// <summary>
        /// Fills the caller's dictionary with only ID, code, stock, prices, provider and EAN for
        /// each merged record; the dictionary is filled in place, not replaced.
        /// </summary>
        public static void StartExportMaly(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Log.Tip("Pobieranie towarów", true, false);
            var listaRekordow = OptimaLib.GetTowary();
            Log.StatusReset(true);
            Log.StatusMax(listaRekordow.Count, true);
            int licznik = 0;

            foreach (var rekord in listaRekordow)
            {
                var towar = new Towar()
                {
                    ID = rekord.ID,
                    Symbol = rekord.Code,
                    StanDostepnyTowaru = rekord.Quantity,
                    CenaNetto = rekord.CenaNetto,
                    CenaBrutto = rekord.CenaBrutto,
                    Provider = Konfiguracja.Instancja.Prowajder,
                    PodstawowyKodKreskowy = rekord.Ean
                };
                // Towar.ID is nullable; .Value assumes the copied ID is set.
                listaTowarow.Add(towar.ID.Value, towar);
                Log.StatusPerformStep(++licznik, true);
            }
        }

        /// <summary>
        /// Builds full Towar records with categories, attributes, producer and images. A failure on
        /// one product is logged and that product is left out, while GetTowary errors propagate to
        /// the caller.
        /// </summary>
        public static bool StartExportDuzy(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Log.Tip("Rozpoczynanie wyciągania danych z bazy", true, false);
            if (Konfiguracja.Instancja.EksportowanieZdjecZSystemuKsiegowegoNaSklep)
            {
                // pobranie listy zdjec
                Log.Tip("Pobieranie zdjęć obecnych już na sklepie", true, false);
                FTPzdjecia = Program.ProviderSklepowy.PobierzListeZdjec();
            }

            List<string> listaAtrybutówDoEksportu = new List<string>();
            if (!String.IsNullOrEmpty(Konfiguracja.Instancja.PolaWlasneRozszerzoneAtrybutyDoEksportu))
                listaAtrybutówDoEksportu = Konfiguracja.Instancja.PolaWlasneRozszerzoneAtrybutyDoEksportu.TrimEnd(new char[] { ',' }).Split(new char[] { ',' }).ToList();

            string defsAtrybutu = "";

            if (listaAtrybutówDoEksportu.Count > 0)
            {
                // Builds an SQL IN list with single quotes doubled, for example codes a and x'y
                // become ('a','x''y'); GenerujAtrybuty puts it into its query text.
                defsAtrybutu = "(";
                foreach (var attrs in listaAtrybutówDoEksportu)
                {
                    defsAtrybutu += String.Format("'{0}',", attrs.Replace("'", "''"));
                }
                defsAtrybutu = defsAtrybutu.Remove(defsAtrybutu.Length - 1) + ")";
            }

            var listaRekordow = OptimaLib.GetTowary();

            var listaProducentow = OptimaLib.GetProducenci();
            Log.StatusReset();
            Log.StatusMax(listaRekordow.Count, true);
            int suma = 0;
            foreach (var t in listaRekordow)
            {
                try
                {
                    var rodzina = "";
                    if (!string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaPolaRodzina))
                    {
                        rodzina = PobierzWartoscAtrybutu(t.ID, Konfiguracja.Instancja.NazwaPolaRodzina);
                    }

                    var cena = t.CenaNetto;

                    // If the net price is higher than the gross price, the two values are swapped.
                    if (t.CenaNetto > t.CenaBrutto)
                    {
                        t.CenaNetto = t.CenaBrutto;
                        t.CenaBrutto = cena;
                    }
                    var Categories = "";
                    // Joins the category paths with ";", for example "Alfa \ Beta;Gamma".
                    foreach (var k in t.Categories)
                    {
                        Categories += k.Value.Trim().TrimStart(new char[] { '\\' }).Trim() + ";";
                    }
                    // The trailing ";" is dropped.
                    if (Categories.Length > 0)
                        Categories = Categories.Remove(Categories.Length - 1);

                    var zdjecia = "";
                    if (!String.IsNullOrEmpty(Konfiguracja.Instancja.PoleZdjecia))
                    {
                        // PobierzZdjeciaTowaru writes image files to the profile folder and
                        // returns <zdjecie> elements holding their file names.
                        zdjecia += PobierzZdjeciaTowaru(t.ID, Konfiguracja.Instancja.PoleZdjecia);
                        if (!Program.ProviderSklepowy.ImportZdjecPoStronieSklepu() && !String.IsNullOrEmpty(Konfiguracja.Instancja.SerwerFTP))
                        {
                            var zdjeciaSciezka = Konfiguracja.Instancja.KatalogWybranegoProfilu + Program.Providerzy[Konfiguracja.Instancja.Prowajder].Nazwa() + "_zdjecia\\";
                            // The fragments have no common root, so they are wrapped before
                            // parsing; each element's value is a file name to upload from the
                            // local folder.
                            XElement xml = XElement.Parse("<zdjecia>" + zdjecia + "</zdjecia>");
                            var attrs = xml.Descendants();
                            foreach (var a in attrs)
                            {
                                var nazwaZdjecia = a.Value;
                                if (Konfiguracja.Instancja.Debug) Log.Tip("Przygotowanie do wysłania pliku " + zdjeciaSciezka + nazwaZdjecia);
                                FTP.UploadFTP(zdjeciaSciezka + nazwaZdjecia, Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow() + nazwaZdjecia, false);
                            }
                        }
                    }

                    List<string> listaZdjęć = new List<string>();
                    // listaZdjęć is filled by reference here and is what goes onto the Towar; it
                    // stays empty when no disk folder is configured.
                    if (!String.IsNullOrEmpty(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZeZdjeciami))
                        zdjecia = Helpers.Instancja.EksportPlikowDlaTowaru(t.Code, FTPzdjecia, ref listaZdjęć);

                    var nazwaProducenta = "";
                    var adresWWW = "";
                    var symbolUDostawcy = "";
                    int? producentId = null;
                    if (t.ProducentID != null)
                    {
                        // Producer details come from listaProducentow by the record's ProducentID.
                        var producent = listaProducentow.FirstOrDefault(p => p.Id == t.ProducentID);
                        nazwaProducenta = producent.Nazwa;
                        symbolUDostawcy = producent.Symbol;
                        adresWWW = producent.WWW;
                        producentId = producent.Id;
                    }
                    // When the producer field chooses the regex on the group path, the value already
                    // stored on the record wins over the attribute lookup.
                    if (!string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaProducenta))
                    {
                        // The literal value "WyrazenieRegularneZGrup" selects the regex result
                        // stored by GetTowary; any other value is treated as an attribute code.
                        if (Konfiguracja.Instancja.NazwaProducenta == "WyrazenieRegularneZGrup")
                        {
                            nazwaProducenta = t.ProducentNazwa;
                        }
                        else nazwaProducenta = PobierzWartoscAtrybutu(t.ID, Konfiguracja.Instancja.NazwaProducenta);
                    }

                    // When attributes are configured, PolaWlasne runs one extra query per product
                    // and materializes it at once.
                    var towar = new Towar()
                    {
                        ID = t.ID,
                        Symbol = t.Code,
                        NazwaTowaru = t.Name,
                        NazwaGrupy = Categories,
                        StanDostepnyTowaru = t.Quantity,
                        CenaNetto = t.CenaNetto,
                        CenaBrutto = t.CenaBrutto,
                        StawkaVAT = t.StawkaVat,
                        Opis = t.Opis,
                        Masa = t.Waga,
                        JednostkaMiary = t.JednostkaMiary,
                        Rodzina = rodzina,
                        ProducentNazwa = nazwaProducenta,
                        ProducentWWW = adresWWW,
                        SymbolUDostawcy = symbolUDostawcy,
                        PolaWlasne = !String.IsNullOrEmpty(defsAtrybutu) ? GenerujAtrybuty(t.ID, defsAtrybutu).ToList() : new List<KeyValuePair<string, string>>(),
                        PodstawowyKodKreskowy = t.Ean,
                        ProducentID = producentId,
                        Zdjęcia = listaZdjęć,
                        Provider = Konfiguracja.Instancja.Prowajder
                    };
                    listaTowarow.Add(towar.ID.Value, towar);
                }
                catch (Exception ex)
                {
                    Log.Error("Wystąpił błąd przy przetwarzaniu towaru " + t.Code, ex, true);
                }
                // A log line is written every 50 products, and the progress bar advances for each
                // product, including failed ones.
                if ((++suma % 50) == 0)
                {
                    Log.Tip(string.Format("Zapisano {0} towarów", suma), true, false);
                }
                Log.StatusPerformStep(suma, true);
            }
            return true;
        }

        /// <summary>
        /// First() throws when no warehouse has that name; the error is rethrown with a Polish
        /// message and the original as inner exception.
        /// </summary>
        public static int PobierzIDMagazynu(string nazwa)
        {
            string sql = "SELECT [Mag_MagId] FROM CDN.Magazyny WHERE [Mag_Nazwa] = {0}";
            try
            {
                return DBContext.ExecuteQuery<int>(sql, nazwa).First();
            }
            catch (Exception ex)
            {
                throw new Exception("Nie udało się pobrać id magazynu" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes each binary attribute with code kod_zdjecia of the product to
        /// "&lt;Twr_Kod&gt;_&lt;twa_twAid&gt;.jpg" in the profile's image folder and returns one
        /// CDATA &lt;zdjecie&gt; element per file. Errors are logged, and whatever was collected so
        /// far is returned.
        /// </summary>
        private static string PobierzZdjeciaTowaru(int towar_id, string kod_zdjecia)
        {
            String nameAttr = string.Empty;
            try
            {
                var zdjeciaCatalogPath = Konfiguracja.Instancja.KatalogWybranegoProfilu + Program.Providerzy[Konfiguracja.Instancja.Prowajder].Nazwa() + "_zdjecia\\";
                int id = 0;

                if (!String.IsNullOrEmpty(zdjeciaCatalogPath))
                {
                    // Creates the image folder on first use.
                    if (!System.IO.Directory.Exists(zdjeciaCatalogPath)) System.IO.Directory.CreateDirectory(zdjeciaCatalogPath);

                    using SqlConnection cnn = new SqlConnection(OptimaConnectionString);
                    cnn.Open();
                    // Column 4 is the binary content and column 5 the product code; the integer ID
                    // is formatted into the text, while the attribute code is a parameter.
                    SqlCommand cmd = new SqlCommand(string.Format("select a.twa_twAid,t.Twr_NumerKat,t.Twr_Kod,glowne=1,dane=DAB_Wartosc, t.Twr_Kod from cdn.TwrAtrybuty a join cdn.DefAtrybuty da on a.TwA_DeAId=da.DeA_DeAId join cdn.Towary t on a.TwA_TwrId=t.Twr_TwrId join cdn.danebinarne db on db.DAB_DABID=a.TwA_DABID where da.DeA_Kod=@symbol and t.Twr_TwrId={0} order by a.twa_twAid", towar_id), cnn);
                    cmd.Parameters.AddWithValue("@symbol", kod_zdjecia);
                    using SqlDataReader reader = cmd.ExecuteReader();

                    // file decoding
                    while (reader.Read())
                    {
                        try
                        {
                            id = reader.GetInt32(0);

                            // Example: code "AB/12" and attribute row 7 give "AB/12_7.jpg", which
                            // becomes "AB_12_7.jpg" after replacement when no delimiter is
                            // configured.
                            string filename = string.Format("{0}_{1}.jpg", reader[5], id);

                            String delimiter = Konfiguracja.Instancja.DelimiterWNazwachZdjec;


                            String defaultReplace = "_";

                            foreach (string character in IllegalChars)
                            {
                                filename = filename.Replace(character, delimiter ?? defaultReplace);
                            }

                            byte[] BlobData = (byte[])reader[4];
                            // A file that already exists under that name is kept as is and not
                            // rewritten.
                            if (!System.IO.File.Exists(zdjeciaCatalogPath + filename))
                            {
                                // Create file from blob data
                                System.IO.File.WriteAllBytes(zdjeciaCatalogPath + filename, BlobData);
                            }

                            nameAttr += string.Format("\n\t<zdjecie><![CDATA[{0}]]></zdjecie>", filename);

                            if (Konfiguracja.Instancja.Debug) Log.Tip("Dodano zdjęcie " + zdjeciaCatalogPath + filename);
                        }
                        catch (Exception ex)
                        {
                            // A bad row is logged and skipped, and the remaining rows are still
                            // read.
                            Log.Error("Pobieranie zdjęcia z optimy " + ex.Message, ex, true);
                        }
                    }

                    reader.Close();
                    reader.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Wystąpił błąd przy pobieraniu zdjęć z Optimy: " + ex.Message, ex, true);
            }
            return nameAttr;
        }

        /// <summary>
        /// Returns the text value of one attribute of one product; "top 1" has no order, so with
        /// several rows any one of them may be returned.
        /// </summary>
        private static string PobierzWartoscAtrybutu(int towar_id, string kod_atrybutu)
        {
            try
            {
                string sql = "Select top 1 TwA_WartoscTxt as Wartosc from CDN.TwrAtrybuty a left join CDN.DefAtrybuty d on a.TwA_DeAId = d.DeA_DeAId where TwA_TwrId = {0} and DeA_Kod = {1}";
                // An unknown attribute yields an empty string; a failure is logged and yields an
                // empty string too, not an exception.
                var wartosc = DBContext.ExecuteQuery<string>(sql, towar_id, kod_atrybutu).FirstOrDefault();
                if (wartosc != null)
                {
                    return wartosc;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się pobrać atrybutu " + kod_atrybutu + " towaru " + towar_id + ": " + ex.Message, ex, true);
            }
            return "";
        }

        /// <summary>
        /// Returns the distinct text values used for an attribute code; any error yields an empty
        /// list without logging.
        /// </summary>
        public static List<string> PobierzWartosciDlaAtrybutu(String kod_atrybutu)
        {
            try
            {
                string sql = "select TwA_WartoscTxt from CDN.TwrAtrybuty a left join CDN.DefAtrybuty d on a.TwA_DeAId = d.DeA_DeAId where DeA_Kod = {0} GROUP BY TwA_WartoscTxt";
                var wartosci = DBContext.ExecuteQuery<string>(sql, kod_atrybutu).ToList();
                if (wartosci != null)
                {
                    return wartosci;
                }
            }
            catch (Exception)
            { }
            return new List<string>(0);
        }

        /// <summary>
        /// Lists attribute codes with DeA_Typ 1 that are assigned to at least one product, because
        /// the query starts from TwrAtrybuty; errors yield an empty list.
        /// </summary>
        public static List<string> PobierzAtrybuty()
        {
            try
            {
                string sql = "Select d.DeA_Kod as Kod from CDN.TwrAtrybuty a left join CDN.DefAtrybuty d on a.TwA_DeAId = d.DeA_DeAId WHERE d.DeA_Typ = 1 GROUP BY d.DeA_Kod";
                var wartosci = DBContext.ExecuteQuery<string>(sql).ToList();
                if (wartosci != null)
                {
                    return wartosci;
                }
            }
            catch (Exception)
            { }
            return new List<string>(0);
        }

        /// <summary>
        /// An iterator, so the query only runs when the result is enumerated. listaAtrybutow is
        /// inserted into the SQL text as is and must be a parenthesized list like the one
        /// StartExportDuzy builds.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> GenerujAtrybuty(int towar_id, string listaAtrybutow)
        {

            // When an attribute has an empty display name, its code is returned as the name.
            string sql = String.Format("Select (CASE WHEN DeA_Nazwa = '' THEN DeA_Kod ELSE DeA_Nazwa END) as Nazwa, TwA_WartoscTxt as Wartosc from CDN.TwrAtrybuty a left join CDN.DefAtrybuty d on a.TwA_DeAId = d.DeA_DeAId where TwA_TwrId = '{0}' and DeA_Kod in {1}", towar_id, listaAtrybutow);

            var wartosci = DBContext.ExecuteQuery<helperNameValue>(sql);
            foreach (var item in wartosci)
            {
                yield return new KeyValuePair<string, string>(item.Nazwa, item.Wartosc);
            }
        }

        /// <summary>
        /// Maps each price name to its Lp as a string; for duplicate names the first one is kept.
        /// </summary>
        public static IDictionary<string, string> NazwyCen()
        {
            Dictionary<string, string> nazwyCen = new Dictionary<string, string>(1);
            try
            {
                var definicjeCen = DBContext.DefCenies.ToList();
                foreach (DefCeny definicjaCen in definicjeCen)
                {
                    if (!nazwyCen.ContainsKey(definicjaCen.DfC_Nazwa))
                        nazwyCen.Add(definicjaCen.DfC_Nazwa, definicjaCen.DfC_Lp.ToString());
                }
            }
            catch (Exception ex)
            {
                // The error is only logged when CzyMozePokazacLog allows it.
                if (CzyMozePokazacLog()) Log.Error("Nie udało się pobrać nazw cen z powodu błędu: " + ex.Message);
            }
            return nazwyCen;
        }

        /// <summary>
        /// True when a database name is set, or when no server is set but an accounting user is.
        /// </summary>
        private static bool CzyMozePokazacLog()
        {
            return !String.IsNullOrEmpty(Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych) || (String.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego) && !String.IsNullOrEmpty(Konfiguracja.Instancja.UzytkownikSystemuKsiegowego));
        }

        /// <summary>
        /// Keys are warehouse IDs as strings, the same kind of value GetTowary compares with
        /// Mag_MagId. On error, whatever was added before the failure is returned.
        /// </summary>
        public static IDictionary<string, string> SymboleMagazynow()
        {
            Dictionary<string, string> magazyny = new Dictionary<string, string>(10);
            try
            {
                var dane = DBContext.Magazynies.ToList();
                foreach (Magazyny daneRekordu in dane)
                {
                    magazyny.Add(daneRekordu.Mag_MagId.ToString(), daneRekordu.Mag_Nazwa);
                }
            }
            catch { }
            return magazyny;
        }

        public static IDictionary<string, string> TypyDokumentówWstawianychDoSystemu()
        {
            var typyDokumentów = DBContext.DokDefinicjes.OrderBy(a => a.DDf_Symbol).ToList();
            // Maps document symbols to their class; duplicate symbols make ToDictionary throw, and
            // nothing here catches it.
            return typyDokumentów.ToDictionary(a => a.DDf_Symbol, a => a.DDf_Klasa.ToString());
        }

    }
}
