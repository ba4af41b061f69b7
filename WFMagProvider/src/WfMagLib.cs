/*
 * Reads from and writes to an accounting and warehouse SQL Server database through two lazily
 * created shared objects: a raw SqlConnection (dbsql) and a LINQ to SQL context (WFdb). Both are
 * built from a connection string assembled from Konfiguracja settings, and KillWfMag resets them.
 * Most queries are scoped by GetFirmaID, the company named in configuration. The read side returns
 * lookup dictionaries, a category path map and product lists that fill a caller's dictionary. The
 * write side imports a shop order as an order or as an invoice with a warehouse document, calling
 * stored procedures in a fixed order on the open dbsql and deleting the created header rows when a
 * later step throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Linq;
using System.Linq.Expressions;
using SynchronizatorECommerce2Ksiegowy;
using System.Data.Linq;

namespace WFMagProvider
{
    public partial class WfMagLib
    {
        /// <summary>
        /// Chooses which document ImportujZamowienie creates; PobierzRodzajDokumentu parses the
        /// configured text into one of these values.
        /// </summary>
        public enum RodzajDokumentu
        {
            /// <summary>
            /// Value 0 routes the order to DodajFakture, which creates a commercial document and a
            /// linked warehouse document.
            /// </summary>
            Faktura = 0,
            /// <summary>
            /// Value 1 routes the order to DodajZamowienie, which is also the fallback when the
            /// configured text cannot be parsed.
            /// </summary>
            Zamowienie = 1
        }

        /// <summary>
        /// One connection is shared by every caller in the process. It is never opened here:
        /// DodajZamowienie and DodajFakture open it at their start and close it in their finally
        /// blocks, and the helpers that take a SqlConnection expect it to be open already.
        /// </summary>
        public static SqlConnection dbsql
        {
            get
            {
                // The connection is created once and kept until KillWfMag drops it, so the next
                // use after a reset connects with the current configuration.
                if (_dbsql == null)
                {
                    // Building the string also stores the configured agent name and password in
                    // WfMagUzytkownik and WfMagHaslo as a side effect.
                    if (string.IsNullOrEmpty(ConnectionString))
                    {
                        CreateConnectionString();
                    }

                    _dbsql = new SqlConnection(ConnectionString);
                }
                return _dbsql;
            }
        }
        private static SqlConnection _dbsql = null;

        /// <summary>
        /// Gives the LINQ to SQL context used by the query helpers and the customer insert. It is
        /// built from the same connection string as dbsql, but a DataContext created from a string
        /// manages its own connection, so its work does not run on dbsql.
        /// </summary>
        public static DbContextDataContext WFdb
        {
            get
            {
                // The cached context, with whatever entities it is tracking, stays in use until
                // KillWfMag sets db back to null.
                if (db == null)
                {
                    if (string.IsNullOrEmpty(ConnectionString))
                    {
                        CreateConnectionString();
                    }

                    db = new DbContextDataContext(ConnectionString);
                }
                return db;
            }
        }

        /// <summary>
        /// Agent name stored by CreateConnectionString; it is not part of the connection string
        /// itself.
        /// </summary>
        public static string WfMagUzytkownik = string.Empty;
        /// <summary>
        /// Agent password stored next to the name; like the name, it is kept apart from the
        /// connection string.
        /// </summary>
        public static string WfMagHaslo = string.Empty;
        /// <summary>
        /// An empty value means "not built yet": both getters test for it, and KillWfMag sets it
        /// back to empty so the next access rebuilds it from Konfiguracja.
        /// </summary>
        public static string ConnectionString = string.Empty;
        /// <summary>
        /// Backing field for WFdb; null until first use and after KillWfMag.
        /// </summary>
        private static DbContextDataContext db = null;
        
        /// <summary>
        /// Assembles an ADO.NET SQL Server connection string, saves it together with the agent
        /// credentials in the static fields, and returns it. Example: server "srv", database
        /// "firma_a" and no DB user give "Data Source=srv;Initial Catalog=firma_a;Integrated
        /// Security=SSPI", while user "sa" with password "x" ends in "User ID=sa;Password=x"
        /// instead.
        /// </summary>
        public static string CreateConnectionString(string agentName, string agentPassword, string DBuser, string DBpass, string server, string SubiektDB)
        {
            var connectionString = new StringBuilder();

            connectionString.AppendFormat("Data Source={0};Initial Catalog={1};", server, SubiektDB);

            // A null or empty database user selects Windows authentication, and DBpass is then
            // ignored.
            if (string.IsNullOrEmpty(DBuser))
            {
                connectionString.Append("Integrated Security=SSPI");
            }
            else
            {
                connectionString.AppendFormat("User ID={0};Password={1}", DBuser, DBpass);
            }

            WfMagUzytkownik = agentName;
            WfMagHaslo = agentPassword;
            // Once ConnectionString is set, the lazy getters stop rebuilding it. A dbsql or WFdb
            // object that already exists keeps the old string until KillWfMag clears it.
            ConnectionString = connectionString.ToString();
            return connectionString.ToString();
        }

        /// <summary>
        /// Reads all six values from Konfiguracja.Instancja. In the database name each hyphen
        /// becomes an underscore, so "moja-firma" is used as "moja_firma".
        /// </summary>
        public static string CreateConnectionString()
        {
            return CreateConnectionString(
                Konfiguracja.Instancja.UzytkownikSystemuKsiegowego, Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego,
                Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego, Konfiguracja.Instancja.HasloDoBazyDanychSystemuKsiegowego, 
                Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego, Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych.Replace("-", "_"));
            
        }

        /// <summary>
        /// Resolves the company ID that scopes most queries in this class, and throws when no
        /// company name is configured. The name goes in as parameter {0} of ExecuteQuery, so it is
        /// sent as a SQL parameter and not pasted into the text. With no matching row,
        /// FirstOrDefault yields decimal 0 and the method returns 0 without throwing.
        /// </summary>
        public static int GetFirmaID()
        {
            if (string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaFirmySystemuKsiegowegoBazyDanych))
            {
                throw new Exception("Brak firmy");
            }

            // A row qualifies only when MAG = 1, ID_FIRMY is above zero and the name matches.
            string sql = "SELECT ID_FIRMY FROM FIRMA WHERE MAG = 1 AND  ID_FIRMY > 0 AND NAZWA = {0}";
            int id = (int)WFdb.ExecuteQuery<decimal>(sql, Konfiguracja.Instancja.NazwaFirmySystemuKsiegowegoBazyDanych).FirstOrDefault();
            return id;
        }

        /// <summary>
        /// Pobiera nr nip firmy o nazwie "Konfiguracja.Instancja.NazwaFirmySystemuKsiegowegoBazyDanych"
        /// </summary>
        /// <returns></returns>
        public static string GetNIP()
        {
            // Uses the same filters as GetFirmaID but returns NIP with dashes and spaces removed,
            // so "123-456-78-90" becomes "1234567890". With no matching row, FirstOrDefault gives
            // null and the first Replace throws NullReferenceException.
            string sql = "SELECT NIP FROM FIRMA WHERE MAG = 1 AND  ID_FIRMY > 0 AND NAZWA ={0}";
            return WFdb.ExecuteQuery<string>(sql, Konfiguracja.Instancja.NazwaFirmySystemuKsiegowegoBazyDanych).FirstOrDefault().Replace("-","").Replace(" ","").Trim();

        }

        /// <summary>
        /// Zwraca Numer seryjny dla programu. Program aktywowany jest na godzinę.
        /// Aby wygenerować indywidualny numer trzeba połączyć się z bazą danych
        /// </summary>
        /// <returns></returns>
        internal static string GetSerialNumber()
        {
            // The serial is MD5 over the MD5 of the cleaned NIP followed by the current hour and
            // day of month, written as numbers with no separator. At hour 9 on day 15 the suffix
            // is "915", so the result changes every hour.
            string nip = GetNIP();
            string serial = Helpers.Instancja.GenerujMD5(Helpers.Instancja.GenerujMD5(nip) + DateTime.Now.Hour + DateTime.Now.Day);
            return serial;
        }

        public static IDictionary<string, string> FormyPlatnosci()
        {
            // Any exception, from the connection or from the query, is swallowed and returns an
            // empty dictionary, so callers cannot tell a failure from "no active payment forms".
            try
            {
                // The aliases Key and Value match the ObiektKeyValuePair property names, which is
                // how ExecuteQuery maps the columns. The decimal IDs are turned into strings for
                // the dictionary keys.
                string sql = @"select 'Key'=ID_FORMY, 'Value'=NAZWA FROM FORMA_PLATNOSCI WHERE AKTYWNA = 1";
                return WFdb.ExecuteQuery<ObiektKeyValuePair<decimal, String>>(sql)
                .ToDictionary(a => a.Key.ToString(), a => a.Value);
            }
            catch
            {
                return new Dictionary<string, string>(0);
            }
        }

        public static IDictionary<string, string> FormyDostawy()
        {
            try
            {
                // The company ID is formatted into the SQL text as an integer. If GetFirmaID
                // throws, for example because no company name is configured, the catch below
                // returns an empty dictionary.
                string sql = string.Format(@"select 'Key'=ID_FORMY_DOSTAWY, 'Value'=NAZWA FROM FORMA_DOSTAWY WHERE ID_FIRMY = {0}", GetFirmaID());
                // Here the key column is read as a string, unlike the decimal keys of the other
                // lookups.
                return WFdb.ExecuteQuery<ObiektKeyValuePair<string, String>>(sql)
                .ToDictionary(a => a.Key, a => a.Value);
            }
            catch
            {
                return new Dictionary<string, string>(0);
            }
        }

        public static IDictionary<string, string> NazwyCen()
        {
            // No try/catch here, so connection or query errors reach the caller.
            string sql = string.Format(@"select ID_CENY as [Key], NAZWA as Value from CENA WHERE ID_FIRMY = '{0}'", GetFirmaID());
            var nazwyCen = WFdb.ExecuteQuery<ObiektKeyValuePair<decimal, String>>(sql)
                .ToDictionary(a => a.Key.ToString(), a => a.Value);
            // Adds an extra entry under the CenaPromocji key next to the database price names.
            // Dictionary.Add throws ArgumentException if a price ID from the query has already
            // produced the same key text.
            nazwyCen.Add(CenaPromocji, "Cena promocyjna z artykułu");
            return nazwyCen;
        }

        internal static IDictionary<string, string> SymboleMagazynow()
        {
            // Maps each warehouse ID (as text) to its symbol, for the configured company only.
            string sql = string.Format(@"select ID_MAGAZYNU as [Key], SYMBOL as Value from MAGAZYN where ID_FIRMY = '{0}'", GetFirmaID());
            return WFdb.ExecuteQuery<ObiektKeyValuePair<decimal, String>>(sql)
                .ToDictionary(a => a.Key.ToString(), a => a.Value);
        }

        internal static IDictionary<string, string> NazwyCechKontrahentow()
        {
            // Maps each customer classification ID (as text) to its name, for the configured
            // company only.
            string sql = string.Format(@"select ID_KLASYFIKACJI as [Key], NAZWA as Value  from KLASYFIKACJA_KONTRAHENTA where ID_FIRMY = '{0}'", GetFirmaID());
            return WFdb.ExecuteQuery<ObiektKeyValuePair<decimal, String>>(sql)
                .ToDictionary(a => a.Key.ToString(), a => a.Value);
        }

        /// <summary>
        /// Pobiera nazwy pól. Klucz - Nazwa w tabeli artykul. Wartość - nazwa pola
        /// </summary>
        /// <returns></returns>
        internal static IDictionary<string, string> PolaProduktu()
        {
            // Keys are ready-made SQL select expressions and values are display names. ISNULL
            // makes the built-in fields come back as '' or 0 rather than NULL. The aliases k and
            // kt must be defined by the query that uses these keys.
            var polaProduktu = new Dictionary<string, string>(100);

           
            polaProduktu.Add("ISNULL(ARTYKUL.NAZWA,'')", @"Nazwa artykułu");
            
            polaProduktu.Add("ISNULL(ARTYKUL.NAZWA2,'')", @"Nazwa artykułu cd.");
            
            // Joins both name parts with a space. RTRIM drops the trailing space when NAZWA2 is
            // empty, so "Kubek" plus '' gives "Kubek".
            polaProduktu.Add("RTRIM( ISNULL(ARTYKUL.NAZWA,'') + ' ' + ISNULL(ARTYKUL.NAZWA2,'') )", @"Nazwa artykułu + Nazwa artykułu cd.");
            
            polaProduktu.Add("ISNULL(ARTYKUL.Indeks_katalogowy,'')", "Indeks katalogowy");
            
            polaProduktu.Add("ISNULL(ARTYKUL.Indeks_handlowy,'')", @"Indeks handlowy");
            
            polaProduktu.Add("ISNULL(k.NAZWA,'')", "Kategoria asortymentowa");
            
            polaProduktu.Add("ISNULL(kt.NAZWA,'')", "Kategoria wielopoziomowa");
            
            polaProduktu.Add("ISNULL(ARTYKUL.LOKALIZACJA,'')", @"Lokalizacja");
            
            polaProduktu.Add("ISNULL(ARTYKUL.NAZWA_ORYG,'')", @"Nazwa oryginalna");
           
            polaProduktu.Add("ISNULL(ARTYKUL.WYROZNIK,'')", @"Wyróżnik");
            
            polaProduktu.Add("ISNULL(ARTYKUL.PRODUCENT,'')", @"Producent");
            
            polaProduktu.Add("ISNULL(ARTYKUL.KRAJ_POCHODZENIA,'')", @"Producent kraj");
            
            polaProduktu.Add("ISNULL(ARTYKUL.NAZWA_INTRASTAT,'')", @"Opis towaru Intrastat");
            
            polaProduktu.Add("ISNULL(ARTYKUL.NAZWA_CERTYFIKATU,'')", @"Nazwa certyfikatu");
            
            polaProduktu.Add("ISNULL(ARTYKUL.STAN_MINIMALNY,0)", @"Stan minimalny");
            
            polaProduktu.Add("ISNULL(ARTYKUL.STAN,0)", @"Stan");
            
            polaProduktu.Add("ISNULL(ARTYKUL.STAN_MAKSYMALNY,0)", @"Stan maksymalny");
            
            polaProduktu.Add("ISNULL(ARTYKUL.KOD_KRESKOWY,'')", @"Kod kreskowy");
            
            polaProduktu.Add("ISNULL(ARTYKUL.UWAGI,'')", @"Uwagi");
            
            polaProduktu.Add("ISNULL(ARTYKUL.OSTRZEZENIE,'')", @"Tekst ostrzeżenia");
            
            polaProduktu.Add("ISNULL(ARTYKUL.OPIS,'')", @"Opis");
            
            polaProduktu.Add("ISNULL(ARTYKUL.WAGA,0)", @"Waga");
            
            polaProduktu.Add("ISNULL(ARTYKUL.WYMIAR_W,0)", @"Wysokość");
            
            polaProduktu.Add("ISNULL(ARTYKUL.WYMIAR_S,0)", @"Szerokość");
            
            polaProduktu.Add("ISNULL(ARTYKUL.WYMIAR_G,0)", @"Głębokość");
            
            polaProduktu.Add("ISNULL(ARTYKUL.DO_ODBIORCOW,0)", @"Odbiorcy odbiorą");
            
            polaProduktu.Add("ISNULL(ARTYKUL.PRG_ILOSC,0)", @"Ilość punktów programu lojalnościowego");

            // Active extra article fields are appended after the fixed ones.
            var polaTowaru = PolaTowaru();

            foreach (KLASYFIKATOR_POLE p in polaTowaru)
            {
                // These keys are "ARTYKUL." plus the mapped column name, without ISNULL, so their
                // values can be NULL. A mapped name that repeats an existing key makes Add throw
                // ArgumentException.
                polaProduktu.Add("ARTYKUL." + p.NAZWA_POLA_MAP, p.NAZWA_POLA);
            }

            return polaProduktu;
        }

        /// <summary>
        /// Spradza czy system działa
        /// </summary>
        /// <exception cref="Exception">Wyjątek w przypadku kiedy coś w WFMagu jest nie tak</exception>
        public static void SprawdzanieCzyDzialaBazaDanych()
        {
            // GetFirmaID serves as a connectivity probe; any failure is rethrown with a readable
            // message and the original exception as inner. A missing company row does not fail
            // here, because GetFirmaID then returns 0.
            try
            {
                GetFirmaID();
            }
            catch (Exception ex)
            {
                throw new Exception("Problem z bazą danych - sprawdź dane połączenia z bazą danych. Wyjątek: \r\n " + 
                    ex.Message, ex);
            }
        }

        public static void SprawdzenieProgramu()
        {
            
        }

        /// <summary>
        /// W celu odświeżenia danych
        /// </summary>
        public static void KillWfMag()
        {
            // The data context, the shared SqlConnection and the connection string are dropped, so
            // the next call connects with the current settings.
            db = null;
            _dbsql = null;
            ConnectionString = string.Empty;
        }

        /// <summary>
        /// Loads every product with GetTowary and adds each one keyed by its ID. t.ID.Value throws
        /// InvalidOperationException for a product without an ID. Progress is reported every tenth
        /// item: with 25 products, steps are reported at 10 and 20, and the last 5 are not
        /// reported.
        /// </summary>
        internal static void StartExportDuzy(ref DictionaryExt<int,Towar> listaTowarow)
        {
            
            List<Towar> towary;

            Log.Tip("Pobieranie towarów", true, false);
            
            

            towary = GetTowary();

            // The progress bar is reset and sized to the product count before the loop starts
            // stepping it.
            Log.StatusReset();
            Log.StatusMax(towary.Count);

            int count = 0;
            foreach (Towar t in towary)
            {
                listaTowarow.Add(t.ID.Value, t);
                if (++count % 10 == 0)
                {
                    Log.StatusPerformStep(count);
                }
            }
           
        }
        
        /// <summary>
        /// Same loading as StartExportDuzy, but progress is reported once, with the final count,
        /// after all products have been added.
        /// </summary>
        internal static void StartExportMaly(ref DictionaryExt<int, Towar> listaTowarow)
        {
            
            List<Towar> towary;
            Log.Tip("Pobieranie towarów", true, false);
            

            towary = GetTowary();

            Log.StatusReset();
            Log.StatusMax(towary.Count);

            int count = 0;
            foreach (Towar t in towary)
            {
                listaTowarow.Add(t.ID.Value, t);
                count++;
            }

            Log.StatusPerformStep(count);
        }
          /// <summary>
        /// Pobiera drzewko kategorii i buduje ścieżki
        /// 
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> DrzewoKategorii(string magId_Pierwszy)
        {
            // Builds a map from each category code (KOD_TREE) to its full path, with names joined
            // by backslashes. The code is read as three characters per level, so a category's
            // parent code is its own code without the last three characters.
            var drzewoKategorii = new Dictionary<string, string>();
            
          
            string kategoriaStartowa = Konfiguracja.Instancja.PoczatekKategoriiDoEksportu.FirstOrDefault();

            //Nasza firma
            int firmaID = GetFirmaID();

            // The placeholder {0} is filled with firmaID for both ID_FIRMY conditions. The
            // warehouse list in magId_Pierwszy is inserted into the IN clause as text, so it must
            // be a comma-separated list of numbers.
            string sql = string.Format(@"select ISNULL(KOD_TREE, '') as 'KOD_TREE',NAZWA, CAST(ID_KATEGORII_TREE as INT) as ID_KATEGORII_TREE from kategoria_artykulu_tree where ID_FIRMY={0} and ID_MAGAZYNU in (select ID_MAGAZYNU from magazyn m where m.ID_FIRMY={0} and m.ID_MAGAZYNU in (  " +
                magId_Pierwszy
                 + "))",
            firmaID);

            // Category rows are mapped by the column aliases KOD_TREE, NAZWA and
            // ID_KATEGORII_TREE; ISNULL turns a missing code into an empty string.
            var kategorie = WFdb.ExecuteQuery<Category>(sql).ToList();
             string key_subkategorii;
            int dlugosc_klucza;
            string value_nazwa;
            string path;
            foreach (Category kategoria in kategorie)
            {
                key_subkategorii = "";
                // Parent key length uses integer division: 9 characters give (3-1)*3 = 6, 6 give
                // 3, 3 give 0, and 7 give (2-1)*3 = 3. A code shorter than 3 characters gives -3,
                // which the next line clamps to 0.
                dlugosc_klucza = (kategoria.KOD_TREE.Length / 3 - 1) * 3;
                if (dlugosc_klucza < 0) dlugosc_klucza = 0;  
                key_subkategorii = kategoria.KOD_TREE.Substring(0, dlugosc_klucza);

                value_nazwa = kategoria.NAZWA;

                // A path is extended only when the parent code has already been added. Otherwise
                // the category keeps its bare name. Example: "001" maps to "Dom", then "001002"
                // maps to "Dom\Kuchnia".
                if (drzewoKategorii.ContainsKey(key_subkategorii))
                {
                    path = drzewoKategorii[key_subkategorii];
                    value_nazwa = path+ "\\" + value_nazwa;
                }
                // A repeated KOD_TREE, including a second empty code, makes Add throw
                // ArgumentException.
                drzewoKategorii.Add(kategoria.KOD_TREE, value_nazwa);
            }
            return drzewoKategorii;
        }

        /// <summary>
        /// Pobiera pola usługi
        /// </summary>
        /// <returns></returns>
        private static List<KLASYFIKATOR_POLE> PolaTowaru()
        {
            // Reads the active extra field definitions of the 'Artykul' group; the selected
            // columns map by name onto KLASYFIKATOR_POLE for PolaProduktu.
            string sql = "SELECT [ID_POLA], [NAZWA_POLA]  ,[NAZWA_POLA_MAP] ,[NUMER_POLA] FROM [KLASYFIKATOR_POLE] " +
            "WHERE KOD_KLAS_GRUPY = 'Artykul' AND CZY_AKTYWNE = 1";
            List<KLASYFIKATOR_POLE> rozszerzone = WFdb.ExecuteQuery<KLASYFIKATOR_POLE>(sql).ToList();
            return rozszerzone;
        }

        /// <summary>
        /// Returns the ID of the first customer whose e-mail matches exactly, and creates a
        /// customer when none matches. The new ID is the highest existing ID plus one and also
        /// serves as the payer ID, so the customer pays for itself. The insert goes through WFdb,
        /// not dbsql, so the new customer stays even if the document that follows is later deleted.
        /// </summary>
        private static int PobierzIDKlienta(Klient k, int idfirmy)
        {
            string sql = @"SELECT [ID_KONTRAHENTA] FROM [KONTRAHENT] WHERE [ADRES_EMAIL] ={0}";
            // The e-mail is sent as a SQL parameter through ExecuteQuery's {0} placeholder.
            List<decimal> id = WFdb.ExecuteQuery<decimal>(sql, k.Adres.Email).ToList();

            if (id.Any()) return (int)id.FirstOrDefault();

            decimal kontrahentID = WFdb.KONTRAHENTs.Max(a => a.ID_KONTRAHENTA);
            // KOD_KONTRAHENTA is nullable: a highest code of 41 gives 43, and when every code is
            // null the sum stays null.
            int? kodKontrahenta = WFdb.KONTRAHENTs.Max(a => a.KOD_KONTRAHENTA) + 2;
            // Example: if the highest customer ID is 120, the new customer gets 120 + 1 = 121 as
            // both ID_KONTRAHENTA and ID_PLATNIKA.
            kontrahentID++;
            KONTRAHENT kontrahent = new KONTRAHENT();

            kontrahent.ID_KONTRAHENTA = kontrahentID;
            kontrahent.ID_PLATNIKA = kontrahentID;
            kontrahent.KOD_KONTRAHENTA = kodKontrahenta;

            kontrahent.ADRES_EMAIL = k.Adres.Email;
            // NAZWA takes the company name when one is given and the person's name otherwise;
            // NAZWA_PELNA always holds the person's name.
            kontrahent.NAZWA = (!string.IsNullOrEmpty(k.Firma)) ? k.Firma : k.ImieNazwisko;
            kontrahent.NAZWA_PELNA = k.ImieNazwisko;
            kontrahent.ODBIORCA = (byte)1;
            kontrahent.DOSTAWCA = (byte)0;
            kontrahent.PLATNIK_VAT = (byte)1;
            kontrahent.NIP = k.NIP;
            kontrahent.UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM = 1;
            kontrahent.MIEJSCOWOSC = k.Adres.Miasto;
            kontrahent.ULICA_LOKAL = k.Adres.Ulica;
            kontrahent.KOD_POCZTOWY = k.Adres.KodPocztowy;
            kontrahent.NR_AKCYZOWY = string.Empty;
            kontrahent.ID_FIRMY = idfirmy;
            kontrahent.PLATNIK_VAT = (byte)1;
            kontrahent.LIMIT_KUPIECKI = 0;
            kontrahent.FORMA_PLATNOSCI = "gotówka";
            kontrahent.TERMIN_NALEZNOSCI = 0;
            kontrahent.TERMIN_ZOBOWIAZAN = 0;
            kontrahent.PRIORYTET = 2;
            kontrahent.FLAGA_STANU = 0;
            kontrahent.BLOKOWANIE = 0;
            kontrahent.Incydentalny = 0;
            kontrahent.ZABLOKOWANY = 0;
            kontrahent.AUTOFISKALIZACJA = 0;
            kontrahent.ZBIORCZE_PLATNOSCI = 0;
            kontrahent.LOJAL_PKT = 0;
            kontrahent.LOJAL_WARTOSC = 0M;
            kontrahent.MP = 0;
            kontrahent.PODLEGA_PROMOCJI = 1;
            kontrahent.WEWNETRZNY = 0;
            kontrahent.OPERATOR_PLATNOSCI = 0;
            kontrahent.ZGODA_NA_FAKTURY_ELEKTRONICZNE = 0;
            kontrahent.ID_ETYKIETY = default(decimal);
            kontrahent.AKCYZA_ZWOLNIONY = 0;
            kontrahent.VAT_CZYNNY = 0;
            kontrahent.PRG_LOJAL = 0;
            kontrahent.PRG_LOJAL_KWOTA = 0M;
            // DomyslnaGrupaCenowa throws when the company has no default price group. Nothing has
            // been inserted at that point, so no customer is created.
            kontrahent.ID_GRUPY = DomyslnaGrupaCenowa(idfirmy);
            kontrahent.DNI_PO_TERMINIE = 0;
            var klasyfikacja = DomyslnaKlasyfikacja(idfirmy);
            // A classification is set only when the company has a default one; otherwise the field
            // keeps its initial value.
            if (klasyfikacja.HasValue) kontrahent.ID_KLASYFIKACJI = klasyfikacja.Value;
            WFdb.KONTRAHENTs.InsertOnSubmit(kontrahent);
            // SubmitChanges sends the insert, along with any other pending changes tracked by the
            // shared context, and only then is the ID returned.
            WFdb.SubmitChanges();
            return (int)kontrahent.ID_KONTRAHENTA;
        }

        /// <summary>
        /// od tej daty Subiekt zlicza sobie dni :)
        /// </summary>
        /// <returns></returns>
        private static string GetDateBaseString()
        {
            // Base date as yyyyMMdd text; GetDateInt slices it at fixed positions, so it must stay
            // exactly eight digits in that order.
            string date_base = "18001228";
            return date_base;
        }

        /// <summary>
        /// Counts the days between the base date and startDate; the int cast drops any fraction, so
        /// 3.5 days gives 3. Callers pass DateTime.Now.Date, so the count is exact.
        /// </summary>
        private static Int32 GetDateInt(DateTime startDate, string dateBase)
        {
            return (Int32)(startDate - new DateTime(Int32.Parse(dateBase.Substring(0, 4)), Int32.Parse(dateBase.Substring(4, 2)), Int32.Parse(dateBase.Substring(6, 2)))).TotalDays;
        }

        /// <summary>
        /// Looks up the ID of the user whose IDENTYFIKATOR equals the configured agent name, on a
        /// connection that must already be open. With no match, ExecuteScalar returns null and the
        /// decimal cast throws NullReferenceException. The result is used as the operator, session
        /// and employee ID in the document procedures.
        /// </summary>
        private static decimal GetDocumentCreator(SqlConnection db)
        {
            decimal result = 0;
            string sql = @"SELECT ID_UZYTKOWNIKA  FROM  UZYTKOWNIK where IDENTYFIKATOR=@ident;";
            SqlCommand cmd = null;
            try
            {
                cmd = new SqlCommand(sql, db);
                cmd.Parameters.AddWithValue(@"@ident", Konfiguracja.Instancja.UzytkownikSystemuKsiegowego);
                result = (decimal)cmd.ExecuteScalar();
            }
            finally
            {
                // The finally block disposes the command even when the query or the cast throws.
                if (cmd!=null) cmd.Dispose();
            }
            

            return result;
        }

        private static string GetVatCode(Int32 p, SqlConnection db)
        {
            // Returns the sales VAT code of the article, or null when no row has that ID. The
            // connection passed in must already be open.
            var sql = @"select VAT_SPRZEDAZY from ARTYKUL where ID_ARTYKULU=@id";
            var command = new SqlCommand(sql, db);
            command.Parameters.AddWithValue("@id", p);
            var result = (string)command.ExecuteScalar();
            command.Dispose();
            return result;
        }

        /// <summary>
        /// Oblicza rabat narzut
        /// </summary>
        /// <param name="price">Cena</param>
        /// <param name="priceBeforeDiscount">Cena przed rabatem</param>
        /// <param name="discountSymbol">Symbol rabatu 0 rabat, 2 narzut</param>
        private static decimal CalculateDiscount(decimal price, decimal priceBeforeDiscount, out Int32 discountSymbol)
        {
            // Returns the difference between price and priceBeforeDiscount as a percentage of the
            // latter, always positive; the sign goes into discountSymbol, 0 for a discount and 2
            // for a markup. Price 80 against 100 gives 20 with 0, and price 120 against 100 gives
            // 20 with 2. A zero base falls back to price, then to 1, so price 0 gives 100 with 0.
            priceBeforeDiscount = (priceBeforeDiscount == 0M) ? price : priceBeforeDiscount;
            priceBeforeDiscount = (priceBeforeDiscount == 0M) ? 1M : priceBeforeDiscount;
            // Every caller passes the same value twice, so for any non-zero price this gives 100 -
            // 100 = 0 and symbol 0.
            var discount = 100M - (price / (priceBeforeDiscount) * 100M);
            discountSymbol = (discount < 0) ? 2 : 0;
            return Math.Abs(discount);
        }

        internal static void ImportujZamowienie(ZamowienieGlobal o)
        {
            // The enum has only two defined values, and each one leads to a method that finishes
            // by writing the new document number into o.NowyDokument.
            RodzajDokumentu r = PobierzRodzajDokumentu();
            switch (r)
            {
                case RodzajDokumentu.Faktura:
                    DodajFakture(o);
                    break;
                case RodzajDokumentu.Zamowienie:
                    DodajZamowienie(o);
                    break;
            }
        }

        public static RodzajDokumentu PobierzRodzajDokumentu()
        { 
            // Zamowienie is the starting value, so it also remains the result when reading the
            // configuration throws before TryParse runs.
            var result = RodzajDokumentu.Zamowienie;
            try
            {
                // Enum.TryParse ignores case and also accepts numeric text such as "1". On failure
                // the document type falls back to Zamowienie.
                if (!Enum.TryParse(Konfiguracja.Instancja.TypDokumentuWstawianegoDoSystemuKsiegowego, true, out result))
                    result = RodzajDokumentu.Zamowienie;
            }
            catch(Exception ex)
            {
                // The error is logged only in Debug mode; either way the method returns a document
                // type instead of throwing.
                if(Konfiguracja.Instancja.Debug)Log.Error("Nie udało się pobrać rodzaju dokumentu z powodu błędu: " + ex.Message, ex);
            }
            return result;
        }
                  
        /// <summary>
        /// Imports a shop order as an order document. It opens dbsql, finds or creates the
        /// customer, and creates the header with RM_DodajZamowienie. It then adds one line per
        /// product, fetches the numbering format of the 'zo' type, approves with
        /// RM_ZatwierdzZamowienie, and reads the number back. After the header exists, any failure
        /// deletes the header row and rethrows.
        /// </summary>
        private static void DodajZamowienie(ZamowienieGlobal o)
        {
            string sql = "";
            // The company ID is read through WFdb before dbsql is opened.
            Int32 firmaID = GetFirmaID();
            decimal zamowienieID = 0;
            decimal idMagazynu = 0;
            SqlCommand cmd = null;
            try
            {
                // dbsql must be closed on entry, since SqlConnection.Open throws
                // InvalidOperationException on a connection that is already open.
                dbsql.Open();

                Int32 klientId = PobierzIDKlienta(o.Klient, firmaID);
                // The first configured warehouse entry must be numeric text. A null entry or a
                // non-number throws before any document is created, so the cleanup below is not
                // reached.
                idMagazynu = decimal.Parse(Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.FirstOrDefault());
                // The same type constant goes to both the create call and the approve call.
                const int typ_dokumentu_zamowienia_od_klienta = 1;

                // The day number is used both as the order date and as the fulfilment date.
                Int32 data = GetDateInt(DateTime.Now.Date, GetDateBaseString());
                decimal id_operatora = GetDocumentCreator(dbsql);

                // Registration mode 0 is passed to every procedure call of this import.
                var trybRejestracji = 0;

                // The configured pricing basis is passed through unchanged as @brutto_netto.
                string brutto_netto = Konfiguracja.Instancja.ObliczanieCenyWg;

                sql = "RM_DodajZamowienie";
                cmd = new SqlCommand(sql, dbsql);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // 1200 seconds, matching the trailing note; every stored procedure call in this
                // class uses the same timeout.
                cmd.CommandTimeout = 1200;/*timeout 20min*/
                cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                cmd.Parameters.AddWithValue("@id_kontrahenta", klientId);
                cmd.Parameters.AddWithValue("@id_magazynu", idMagazynu);
                cmd.Parameters.AddWithValue("@typ", typ_dokumentu_zamowienia_od_klienta);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@semafor", id_operatora);
                cmd.Parameters.AddWithValue("@trybrejestracji", trybRejestracji);
                cmd.Parameters.AddWithValue("@brutto_netto", brutto_netto);

                // The procedure's scalar result is the new order ID. This line sits outside the
                // inner try, so if it fails, no delete is attempted.
                zamowienieID = (decimal)cmd.ExecuteScalar();
                cmd.Dispose();
                // Everything from here on runs after the header exists, so the matching catch can
                // remove the header by zamowienieID.
                try
                {
                    foreach (Towar p in o.Towary)
                    {
                        int idProduktu = 0;
                        try
                        {
                            // A missing product aborts the order when configured. Otherwise the
                            // line is skipped with a log entry.
                            idProduktu = PobierzIDProduktu(p.Symbol, (int)idMagazynu);
                        }
                        catch(Exception ex)
                        {
                            // When aborting is configured, the exception goes to the catch below,
                            // which deletes the header; otherwise the line is skipped and the loop
                            // continues.
                            if (Konfiguracja.Instancja.JesliBrakujacyTowarPrzerwijZamowienie) 
                                throw ex;
                            Log.Error(ex.Message);
                            continue;
                        }

                        // The VAT code comes from the article in the database, not from the shop
                        // line, and is read on the same open dbsql.
                        string vatKod = GetVatCode(idProduktu, dbsql);
                        int upustZnak = 0;
                        sql = "RM_DodajPozycjeZamowienia";
                        cmd = new SqlCommand(sql, dbsql);
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandTimeout = 1200;/*timeout 20min*/
                        
                        cmd.Parameters.AddWithValue("@id_pozycji_zamowienia", 0/*WFirma na podstawie artykułu*/);
                        cmd.Parameters.AddWithValue("@id_zamowienia", zamowienieID);
                        cmd.Parameters.AddWithValue("@id_artykulu", idProduktu);
                        cmd.Parameters.AddWithValue("@kod_vat", vatKod);
                        // The full ordered quantity is also sent as reserved and to reserve, with
                        // nothing fulfilled yet.
                        cmd.Parameters.AddWithValue("@zamowiono", p.Ilosc);
                        cmd.Parameters.AddWithValue("@zrealizowano", 0);
                        cmd.Parameters.AddWithValue("@zarezerwowano", p.Ilosc);
                        cmd.Parameters.AddWithValue("@do_rezerwacji", p.Ilosc);
                        /*cena za sztukę*/
                        cmd.Parameters.AddWithValue("@cena_netto", p.CenaNetto);
                        cmd.Parameters.AddWithValue("@cena_brutto", p.CenaBrutto);
                        cmd.Parameters.AddWithValue("@cena_netto_wal", 0);
                        cmd.Parameters.AddWithValue("@cena_brutto_wal", 0);
                        cmd.Parameters.AddWithValue("@przelicznik", 1);
                        cmd.Parameters.AddWithValue("@jednostka", p.JednostkaMiary);

                        // Both arguments are CenaNetto, so the markup is 0 with sign 0 for any
                        // non-zero price, and 100 for a zero price.
                        cmd.Parameters.AddWithValue("@narzut", CalculateDiscount(p.CenaNetto, p.CenaNetto, out upustZnak));
                        cmd.Parameters.AddWithValue("@opis", "");
                        cmd.Parameters.AddWithValue("@znak_narzutu", upustZnak);
                        cmd.Parameters.AddWithValue("@trybrejestracji", trybRejestracji);
                        cmd.Parameters.AddWithValue("@id_dostawy_rez", 0);
                        cmd.Parameters.AddWithValue("@id_wariantu_produktu", 0);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();

                    }//end foreach


                    // Looks up the order document type with signature 'zo' for the company. With
                    // no row, ExecuteScalar returns null, the ToString call throws, and the catch
                    // deletes the header.
                    sql = @"select id_typu from TYP_DOKUMENTU_MAGAZYNOWEGO where id_firmy=@id_firmy and sygnatura='zo'";
                    cmd = new SqlCommand(sql, dbsql);
                    cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                    int dokumentID = int.Parse(cmd.ExecuteScalar().ToString());

                    // Returns the numbering format, the numbering period and two flags as output
                    // parameters; the approve call forwards all four unchanged.
                    sql = "JL_PobierzFormatNumeracji_Server";
                    cmd = new SqlCommand(sql, dbsql);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 1200;/*timeout 20min*/
                    cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                    cmd.Parameters.AddWithValue("@dokument", (int)DodajDokumentFunkcje.ZAMOWIENIE_OD_KLIENTA);
                    cmd.Parameters.AddWithValue("@id_typu", dokumentID);
                    cmd.Parameters.AddWithValue("@id_zasobu", idMagazynu);

                    // The format output is limited to 30 characters.
                    SqlParameter p_format_num = new SqlParameter("@format_num", null);
                    p_format_num.Direction = System.Data.ParameterDirection.Output;
                    p_format_num.DbType = System.Data.DbType.String;
                    p_format_num.Size = 30;
                    cmd.Parameters.Add(p_format_num);
                    SqlParameter p_okresnumeracji = new SqlParameter("@okresnumeracji", null);
                    p_okresnumeracji.Direction = System.Data.ParameterDirection.Output;
                    p_okresnumeracji.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_okresnumeracji);
                    SqlParameter p_auto = new SqlParameter("@Parametr1", null);
                    p_auto.Direction = System.Data.ParameterDirection.Output;
                    p_auto.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_auto);
                    SqlParameter p_niezalezny = new SqlParameter("@Parametr2", null);
                    p_niezalezny.Direction = System.Data.ParameterDirection.Output;
                    p_niezalezny.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_niezalezny);

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // Output parameter values are populated only after the command has executed,
                    // which is why they are read here and not earlier.
                    string numer_dok_handl = p_format_num.Value.ToString();

                    sql = "RM_ZatwierdzZamowienie";

                    cmd = new SqlCommand(sql, dbsql);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 1200;/*timeout 20min*/
                    cmd.Parameters.AddWithValue("@id_Zamowienia", zamowienieID);
                    cmd.Parameters.AddWithValue("@id_kontrahenta", klientId);
                    cmd.Parameters.AddWithValue("@id_typu", dokumentID);
                    // The literal "<auto>" is sent as the number together with the fetched format;
                    // the stored number is read back afterwards by
                    // DodajNumerDokumentuDoZamowienia.
                    cmd.Parameters.AddWithValue("@numer", "<auto>");
                    cmd.Parameters.AddWithValue("@num_format", numer_dok_handl);
                    cmd.Parameters.AddWithValue("@num_okresnumeracji", p_okresnumeracji.Value);
                    cmd.Parameters.AddWithValue("@num_auto", p_auto.Value);
                    cmd.Parameters.AddWithValue("@num_niezalezny", p_niezalezny.Value);
                    cmd.Parameters.AddWithValue("@autonumer", 0);
                    cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                    cmd.Parameters.AddWithValue("@id_mag", idMagazynu);
                    cmd.Parameters.AddWithValue("@data", data);
                    cmd.Parameters.AddWithValue("@data_realizacji", data);
                    cmd.Parameters.AddWithValue("@zaliczka", 0);
                    cmd.Parameters.AddWithValue("@priorytet", 2);
                    cmd.Parameters.AddWithValue("@auto_rezerwacja", 1);
                    // The customer order number is the configured prefix, a space and the shop
                    // number, so prefix "SKLEP" and order 1024 give "SKLEP 1024".
                    cmd.Parameters.AddWithValue("@nr_zam_klienta", Konfiguracja.Instancja.PrefixZamówienZeSklepu + " " + o.Numer);
                    cmd.Parameters.AddWithValue("@typ", typ_dokumentu_zamowienia_od_klienta);
                    cmd.Parameters.AddWithValue("@id_pracownika", id_operatora);
                    cmd.Parameters.AddWithValue("@przelicznik_wal", 1);
                    cmd.Parameters.AddWithValue("@data_kurs_wal", 0);
                    cmd.Parameters.AddWithValue("@sym_wal", "");
                    cmd.Parameters.AddWithValue("@dok_wal", 0);
                    cmd.Parameters.AddWithValue("@flaga_stanu", 1);
                    cmd.Parameters.AddWithValue("@trybrejestracji", trybRejestracji);
                    cmd.Parameters.AddWithValue("@rabat_narzut", 0);
                    cmd.Parameters.AddWithValue("@znak_Rabatu", 0);
                    // The order path builds notes with false as the flag, while the invoice path
                    // passes true.
                    string uwagiParser = Helpers.Instancja.ParserUwagDoZamowienia(o, false);
                    cmd.Parameters.AddWithValue("@uwagi", uwagiParser);
                    cmd.Parameters.AddWithValue("@id_rachunku", 1);//konto bankowe.

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // Reads NUMER from ZAMOWIENIE by the new ID and stores it in o.NowyDokument;
                    // an empty result is logged, not thrown.
                    DodajNumerDokumentuDoZamowienia(o,(int) zamowienieID, RodzajDokumentu.Zamowienie);
                }
                catch (Exception e)
                {
                    // Cleanup runs only when a header ID was obtained. The statement targets the
                    // ZAMOWIENIE row by ID, company and warehouse, and runs on dbsql while it is
                    // still open.
                    if (zamowienieID > 0)
                    {
                        sql = "";
                        try
                        {
                            //usuwanie nieudanego dodania pozycji dokumentu handlowego
                            sql = string.Format("DELETE FROM [ZAMOWIENIE] WHERE [ID_ZAMOWIENIA] = {0} AND [ID_FIRMY] = {1} AND [ID_MAGAZYNU] = {2}", zamowienieID, GetFirmaID(), idMagazynu);
                            // The IDs are formatted into the delete text as numbers, and
                            // GetFirmaID is queried again through WFdb.
                            cmd = new SqlCommand(sql, dbsql);
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception bladUsuwania)
                        {
                            // A failed delete is logged and swallowed so that the original
                            // exception still reaches the caller.
                            Log.Error("Wystąpił błąd przy usuwaniu tymczasowego zamówienia: " + bladUsuwania.Message);
                            if (Konfiguracja.Instancja.Debug)
                            {
                                Log.Tip("Zapytanie: " + sql);
                            }
                        }
                    }

                    // The connection is closed before rethrowing; the finally block closes it
                    // again, and closing an already closed SqlConnection has no effect.
                    dbsql.Close();
                    throw e;
                }
            }
            finally
            {
                dbsql.Close();
            }
        }

        /// <summary>
        /// Returns the payer ID of the first customer with the order's e-mail, or 0 when none
        /// matches. Callers run PobierzIDKlienta first, which finds or inserts a row with that
        /// e-mail.
        /// </summary>
        private static int PobierzIDPlatnika(Klient k)
        {
            // akwizycja id_platnika
            //zakładam że klient jest kontrahentem
            string sql =
                @"SELECT ID_PLATNIKA FROM [KONTRAHENT] WHERE [ADRES_EMAIL] ={0}";
            IEnumerable<Decimal> id = WFdb.ExecuteQuery<Decimal>(sql, k.Adres.Email).ToList();
            return (int)id.FirstOrDefault();
        }

        private static int? PobierzTypDokumentuHandlowego(int firmaID)
        {
            // Finds the commercial document type with signature 'FV' for the company; ToList and
            // Select give null when there is no such type.
            string sql =
            string.Format(
               @"SELECT [ID_TYPU] FROM [TYP_DOKUMENTU_HANDLOWEGO] WHERE ID_FIRMY = {0} AND SYGNATURA = 'FV'",
               firmaID);
            // No FV type yields null.
            return WFdb.ExecuteQuery<Decimal>(sql).ToList().Select(t => (int?)t).FirstOrDefault();
        }

        private static int? PobierzTypDokumentuMagazynowego(int firmaID)
        {
            // Finds the warehouse document type with signature 'SU' for the company; the result is
            // null when there is no such type.
            string sql =
            string.Format(
               @"SELECT [ID_TYPU] FROM [TYP_DOKUMENTU_MAGAZYNOWEGO] WHERE ID_FIRMY = {0} AND SYGNATURA = 'SU'",
               firmaID);
            // No SU type yields null.
            return WFdb.ExecuteQuery<Decimal>(sql).ToList().Select(t => (int?)t).FirstOrDefault();
        }

        /// <summary>
        /// Imports a shop order as an invoice plus a linked warehouse issue document, in a fixed
        /// order. It creates the commercial header, creates the warehouse document, adds each line
        /// through JL_ZatwierdzPozycje_Server, approves and totals the warehouse document, then
        /// approves the commercial document with the computed totals. A failure after the headers
        /// exist deletes both header rows, logs the error and rethrows; the outer finally always
        /// closes dbsql.
        /// </summary>
        private static void DodajFakture(ZamowienieGlobal o)
        {
            var firmaID = GetFirmaID();
            // Zero means "not created yet"; the catch deletes a commercial header only when this
            // value is above zero.
            var dokumentHandID = 0;
            // Likewise zero until the warehouse document is created, which guards its delete in
            // the catch.
            var dokumentMagazynowyId = 0;
            // Declared outside the try blocks so the cleanup in the catch can pass the warehouse
            // ID to the delete statements.
            decimal magid = 0M;
            SqlCommand cmd = null;
            // The outer try exists only for the final Close. The inner try holds all the steps, so
            // that its catch can clean up.
            try
            {
            try
            {
                //typ dokumentu magazynowego to Sprzedaż krajowa
                //typ dokumentu handlowego faktura detaliczna
                Log.Tip("Pobieranie nr dokumentu handlowego", true, false);
                var dokHandId = PobierzTypDokumentuHandlowego(firmaID);
                Log.Tip("Pobieranie nr dokumentu magazynowego", true, false);
                var dokMagId = PobierzTypDokumentuMagazynowego(firmaID);
                // Missing document types stop the import before dbsql is opened and before
                // anything is written.
                if (!dokHandId.HasValue)
                    throw new Exception("Nie udało się pobrać id dokumentu handlowego!");
                if (!dokMagId.HasValue)
                    throw new Exception("Nie udało się pobrać id dokumentu magazynowego!");


                Log.Tip("Otwieranie połączenia z bazą danych", true, false);
                // As in DodajZamowienie, dbsql must be closed on entry.
                dbsql.Open();

                Log.Tip("Pobieranie id klienta", true, false);
                // The customer is found or inserted through WFdb, outside dbsql, so it stays even
                // if the invoice is later deleted.
                var klientId = PobierzIDKlienta(o.Klient, firmaID);

                Log.Tip("Pobieranie id płatnika", true, false);
                var platnikId = PobierzIDPlatnika(o.Klient);

                Log.Tip("Pobieranie ID magazynu", true, false);
                // The first configured warehouse entry is required. An empty value throws with a
                // message about the setting, and a non-numeric one throws FormatException in
                // decimal.Parse.
                var m_id = Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.FirstOrDefault();
                if (string.IsNullOrEmpty(m_id))
                    throw new Exception("Musisz wybrać magazyn w opcjach odczytu danych w zakładce WfMag!");

                magid = decimal.Parse(m_id);
                var data = GetDateInt(DateTime.Now.Date, GetDateBaseString());
                var id_operatora = GetDocumentCreator(dbsql);
                var trybRejestracji = 0;
                string brutto_netto = Konfiguracja.Instancja.ObliczanieCenyWg;

                // Creates the commercial document header and returns its new ID through the
                // @id_dok_handl output parameter.
                var sql = "JL_DodajParagonServer_Pre";

                cmd = new SqlCommand(sql, dbsql);

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;/*timeout 20min*/
                cmd.Parameters.AddWithValue("@id_sesji", id_operatora);
                cmd.Parameters.AddWithValue("@id_mag", magid);
                cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@id_kontrahenta", klientId);
                cmd.Parameters.AddWithValue("@id_typu", dokHandId.Value);
                cmd.Parameters.AddWithValue("@miejsce", Konfiguracja.Instancja.MiejsceWystawieniaDokumentu);
                var p = new SqlParameter("@id_dok_handl", null);
                p.Direction = System.Data.ParameterDirection.Output;
                p.DbType = System.Data.DbType.Int32;
                cmd.Parameters.Add(p);
                cmd.Parameters.AddWithValue("@trybrejestracji", trybRejestracji);
                cmd.ExecuteScalar();
                // From this point on, the catch can delete the commercial header by this ID.
                dokumentHandID = (Int32)p.Value; //id_dok_handl
                cmd.Dispose();

                sql = "JL_PobierzFormatNumeracji_Server";
                cmd = new SqlCommand(sql, dbsql);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;/*timeout 20min*/
                cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                // DOK_MAGAZYNOWY selects the warehouse document numbering for the SU type and
                // warehouse.
                cmd.Parameters.AddWithValue("@dokument", (int) DodajDokumentFunkcje.DOK_MAGAZYNOWY);
                cmd.Parameters.AddWithValue("@id_zasobu", magid);
                cmd.Parameters.AddWithValue("@id_typu", dokMagId.Value);
                SqlParameter p_format = new SqlParameter("@format_num", null);
                p_format.Direction = System.Data.ParameterDirection.Output;
                p_format.DbType = System.Data.DbType.String;
                p_format.Size = 50;
                cmd.Parameters.Add(p_format);
                SqlParameter p_okresnumeracji = new SqlParameter("@okresnumeracji", null);
                p_okresnumeracji.Direction = System.Data.ParameterDirection.Output;
                p_okresnumeracji.DbType = System.Data.DbType.Int16;
                cmd.Parameters.Add(p_okresnumeracji);
                SqlParameter p_autonumeracji = new SqlParameter("@parametr1 ", null);
                p_autonumeracji.Direction = System.Data.ParameterDirection.Output;
                p_autonumeracji.DbType = System.Data.DbType.Int16;
                cmd.Parameters.Add(p_autonumeracji);
                SqlParameter p_niezalezna_numeracja = new SqlParameter("@parametr2 ", null);
                p_niezalezna_numeracja.Direction = System.Data.ParameterDirection.Output;
                p_niezalezna_numeracja.DbType = System.Data.DbType.Int16;
                cmd.Parameters.Add(p_niezalezna_numeracja);
                cmd.ExecuteScalar();
                cmd.Dispose();

                // Creates the warehouse document linked to the commercial header, as an issue
                // (rozchod 1, przychod 0) of kind "WZ" with valuation 'S', and returns its ID
                // through an output parameter.
                sql = "AP_DodajWTleDokMag_Server";
                cmd = new SqlCommand(sql, dbsql);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;/*timeout 20min*/
                cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                cmd.Parameters.AddWithValue("@id_dok_handl", dokumentHandID);
                cmd.Parameters.AddWithValue("@id_mag", magid);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@id_typu", dokMagId.Value);
                cmd.Parameters.AddWithValue("@id_kontr", klientId);
                cmd.Parameters.AddWithValue("@przychod", 0);
                cmd.Parameters.AddWithValue("@rozchod", 1);
                cmd.Parameters.AddWithValue("@rodzaj", "WZ");
                cmd.Parameters.AddWithValue("@wycena", 'S');
                cmd.Parameters.AddWithValue("@brutto_netto", brutto_netto);
                cmd.Parameters.AddWithValue("@id_uzy", id_operatora);
                SqlParameter dokMagazID = new SqlParameter("@Id_dokumentu ", null);
                dokMagazID.Direction = System.Data.ParameterDirection.Output;
                dokMagazID.DbType = System.Data.DbType.Int32;
                cmd.Parameters.Add(dokMagazID);
                cmd.ExecuteScalar();
                cmd.Dispose();
                // Stored so that the catch can delete the warehouse document as well.
                dokumentMagazynowyId = (Int32)dokMagazID.Value; // id_dokumentu

                // Three accumulators: the lines actually added, the gross sum from the procedure's
                // outputs, and a net sum computed here.
                int liczbaPozycji = 0;
                decimal sumaWartoscPozycjiBrutto = 0M;
                decimal policzonaSumaWartoscPozycjiNetto = 0M;
                
                foreach (Towar wp in o.Towary)
                {
                    int idProduktu = 0;
                    try
                    {
                        // A product that is not found either aborts the invoice, when configured,
                        // or is skipped without being counted in liczbaPozycji.
                        idProduktu = PobierzIDProduktu(wp.Symbol, (int)magid);
                    }
                    catch (Exception ex)
                    {
                        //Kontyniuujemy jeśli nie chcemy aby błąd o nieznalezieniu towaru przerywał zamówienia

                        if (Konfiguracja.Instancja.JesliBrakujacyTowarPrzerwijZamowienie) 
                            throw ex;
                        
                        Log.Error(ex.Message);
                        Log.Error("Zapis dokumentu będzie kontynuowany");
                        continue;
                       
                    }

                    // Uses the same field and warehouse lookup as PobierzIDProduktu; only its
                    // first character is passed on below.
                    String rodzaj_artykulu = PobierzRodzajProduktu(wp.Symbol, (int)magid);
                    string vatKod = GetVatCode(idProduktu, dbsql);
                    int operacjaNaArtykule = 0;

                    sql = "JL_ZatwierdzPozycje_Server";
                    cmd = new SqlCommand(sql, dbsql);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 1200;/*timeout 20min*/
                    cmd.Parameters.AddWithValue("@id_dok_mag", dokMagazID.Value);
                    cmd.Parameters.AddWithValue("@id_dok_handl", dokumentHandID);
                    cmd.Parameters.AddWithValue("@id_art", idProduktu);
                    cmd.Parameters.AddWithValue("@rodzaj_poz", 'R');
                    cmd.Parameters.AddWithValue("@rodzaj_art", rodzaj_artykulu[0]);
                    cmd.Parameters.AddWithValue("@jednostka", wp.JednostkaMiary);
                    cmd.Parameters.AddWithValue("@przelicznik", 1);
                    cmd.Parameters.AddWithValue("@ilosc", wp.Ilosc);
                    cmd.Parameters.AddWithValue("@kodVat", vatKod);
                    cmd.Parameters.AddWithValue("@cena_netto", wp.CenaNetto);
                    cmd.Parameters.AddWithValue("@cena_brutto", wp.CenaBrutto);
                    cmd.Parameters.AddWithValue("@cena_netto_wal", 0);
                    cmd.Parameters.AddWithValue("@cena_brutto_wal", 0);
                    // Both arguments are CenaNetto, so the line discount is 0 with sign 0 for any
                    // non-zero price.
                    cmd.Parameters.AddWithValue("@rabat", CalculateDiscount(wp.CenaNetto, wp.CenaNetto, out operacjaNaArtykule));
                    cmd.Parameters.AddWithValue("@znak", operacjaNaArtykule);
                    cmd.Parameters.AddWithValue("@rabat2", 0);
                    cmd.Parameters.AddWithValue("@znak2", 0);
                    cmd.Parameters.AddWithValue("@fifo_lifo", "FIFO");
                    cmd.Parameters.AddWithValue("@ostrzegaj_stan_zero", 0);
                    cmd.Parameters.AddWithValue("@data", data);
                    cmd.Parameters.AddWithValue("@wycena", 'S');
                    // When the article kind starts with 'O', the issued quantity is 0; otherwise
                    // it is the full ordered quantity.
                    cmd.Parameters.AddWithValue("@op_wydano", (rodzaj_artykulu[0] == 'O') ? 0.0M : wp.Ilosc);
                    cmd.Parameters.AddWithValue("@op_przyjeto", 0);
                    cmd.Parameters.AddWithValue("@pozycja_drs", 0);
                    cmd.Parameters.AddWithValue("@nr_paczki", "");
                    // Asks the procedure to compute the line values, which it returns in the two
                    // decimal outputs with scale 2.
                    cmd.Parameters.AddWithValue("@Oblicz_wartosc_pozycji", 1);
                    cmd.Parameters.AddWithValue("@tryb_rejestracji", 0);
                    cmd.Parameters.AddWithValue("@id_poz_dostawy", 0);
                    cmd.Parameters.AddWithValue("@tryb_cichy", 0);
                    cmd.Parameters.AddWithValue("@zn_ceny", 'm');
                    cmd.Parameters.AddWithValue("@czb_marza", 0);
                    SqlParameter p_wan_pos_n = new SqlParameter("@wartosc_pozycji_netto", null);
                    p_wan_pos_n.Direction = System.Data.ParameterDirection.Output;
                    p_wan_pos_n.DbType = System.Data.DbType.Decimal;
                    p_wan_pos_n.Scale = 2;
                    cmd.Parameters.Add(p_wan_pos_n);
                    SqlParameter p_wan_pos_b = new SqlParameter("@wartosc_pozycji_brutto", null);
                    p_wan_pos_b.Direction = System.Data.ParameterDirection.Output;
                    p_wan_pos_b.DbType = System.Data.DbType.Decimal;
                    p_wan_pos_b.Scale = 2;
                    cmd.Parameters.Add(p_wan_pos_b);
                    SqlParameter p_wan_pozycja = new SqlParameter("@r_id_poz_dok ", null);
                    p_wan_pozycja.Direction = System.Data.ParameterDirection.Output;
                    p_wan_pozycja.DbType = System.Data.DbType.Decimal;
                    cmd.Parameters.Add(p_wan_pozycja);
                    SqlParameter p_wan_pozycja_brak = new SqlParameter("@err_cichy ", null);
                    p_wan_pozycja_brak.Direction = System.Data.ParameterDirection.Output;
                    p_wan_pozycja_brak.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_wan_pozycja_brak);
                    cmd.ExecuteNonQuery();
                    // The gross total always adds the procedure's line gross value, whatever the
                    // pricing basis.
                    sumaWartoscPozycjiBrutto += (decimal)p_wan_pos_b.Value;
                    // In Brutto mode (exact, case-sensitive match) the net total is computed here;
                    // in any other mode the procedure's net line value is added instead.
                    if (brutto_netto == "Brutto")
                    {
                        if (wp.Dostawa)
                        {
                            // Delivery lines add their CenaNetto as it is, without going through
                            // the VAT division used for the other lines.
                            policzonaSumaWartoscPozycjiNetto +=
                                 wp.CenaNetto;
                        }
                        else
                        {
                            // Net is derived from gross: a gross value of 123.00 with StawkaVAT 23
                            // gives 123.00 / 1.23 = 100.00.
                            var cenaBezPodatku = ((decimal)p_wan_pos_b.Value) / (1.0M + wp.StawkaVAT / 100.0M);
                            policzonaSumaWartoscPozycjiNetto +=
                                 cenaBezPodatku;
                        }
                    }
                    else policzonaSumaWartoscPozycjiNetto += (decimal)p_wan_pos_n.Value;
                    // Counts only lines that reached the procedure, which feeds the empty-invoice
                    // check below.
                    liczbaPozycji++;
                }
                
                //aktualizacja zmiennej po zakończeniu dodawania towarów do dokumentu
                    sql = "JL_PobierzFormatNumeracji_Server";
                    // The warehouse numbering format is fetched again after the lines; these
                    // outputs are the ones passed to the warehouse approval.
                    cmd = new SqlCommand(sql, dbsql);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 1200;/*timeout 20min*/
                    cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                    cmd.Parameters.AddWithValue("@dokument", (int) DodajDokumentFunkcje.DOK_MAGAZYNOWY);
                    cmd.Parameters.AddWithValue("@id_typu", dokMagId.Value);
                    cmd.Parameters.AddWithValue("@id_zasobu", magid);
                    SqlParameter p_ni_format = new SqlParameter("@format_num", null);
                    p_ni_format.Direction = System.Data.ParameterDirection.Output;
                    p_ni_format.DbType = System.Data.DbType.String;
                    p_ni_format.Size = 50;
                    cmd.Parameters.Add(p_ni_format);
                    SqlParameter p_ni_okres_numeracji = new SqlParameter("@okresnumeracji", null);
                    p_ni_okres_numeracji.Direction = System.Data.ParameterDirection.Output;
                    p_ni_okres_numeracji.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_ni_okres_numeracji);
                    SqlParameter p_ni_parametr_1 = new SqlParameter("@Parametr1", null);
                    p_ni_parametr_1.Direction = System.Data.ParameterDirection.Output;
                    p_ni_parametr_1.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_ni_parametr_1);
                    SqlParameter p_ni_parametr_2 = new SqlParameter("@Parametr2", null);
                    p_ni_parametr_2.Direction = System.Data.ParameterDirection.Output;
                    p_ni_parametr_2.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_ni_parametr_2);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    string string_format_num = p_ni_format.Value.ToString();


                    // Approves the warehouse document with zero sums and links it to the
                    // commercial header through p.Value, the same ID stored in dokumentHandID.
                    sql =
                        "JL_ZatwierdzDokumentMagazynowy";
                    cmd = new SqlCommand(sql, dbsql);

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 1200;/*timeout 20min*/
                    cmd.Parameters.AddWithValue("@id_dok_mag", dokMagazID.Value);
                    cmd.Parameters.AddWithValue("@id_typu", dokMagId.Value);
                    cmd.Parameters.AddWithValue("@rodzaj_dok", "SU");
                    cmd.Parameters.AddWithValue("@data", data);
                    cmd.Parameters.AddWithValue("@id_kontr", klientId);
                    cmd.Parameters.AddWithValue("@id_mag_doc", 0);
                    cmd.Parameters.AddWithValue("@przychod", 0);
                    cmd.Parameters.AddWithValue("@rozchod", 1);
                    cmd.Parameters.AddWithValue("@suma_netto", 0);
                    cmd.Parameters.AddWithValue("@suma_brutto", 0);
                    cmd.Parameters.AddWithValue("@id_dok_handl", p.Value);
                    cmd.Parameters.AddWithValue("@numer", "<auto>");
                    cmd.Parameters.AddWithValue("@num_format", string_format_num);
                    cmd.Parameters.AddWithValue("@num_okresnumeracji", p_ni_okres_numeracji.Value);
                    cmd.Parameters.AddWithValue("@num_auto", p_ni_parametr_1.Value);
                    cmd.Parameters.AddWithValue("@num_niezalezny", p_ni_parametr_2.Value);
                    cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                    cmd.Parameters.AddWithValue("@id_mag", magid);
                    cmd.Parameters.AddWithValue("@brutto_netto", brutto_netto);
                    cmd.Parameters.AddWithValue("@dh_suma_netto", 0);
                    cmd.Parameters.AddWithValue("@dh_suma_brutto", 0);
                    cmd.Parameters.AddWithValue("@przeliczaj_ceny", 0);
                    cmd.Parameters.AddWithValue("@dodaj_ceny_MM", 0);
                    cmd.Parameters.AddWithValue("@aktualizuj_ceny_sprz_MM", 0);
                    cmd.Parameters.AddWithValue("@id_kasy", 0);
                    cmd.Parameters.AddWithValue("@wplata_biezaca", 0);
                    cmd.Parameters.AddWithValue("@zaliczka", 0);
                    cmd.Parameters.AddWithValue("@id_uzytkownika", id_operatora);
                    cmd.Parameters.AddWithValue("@id_pracownika", 0);
                    // The same notes text, built with true as the flag, also goes to the
                    // commercial document below.
                    cmd.Parameters.AddWithValue("@uwagi", Helpers.Instancja.ParserUwagDoZamowienia(o, true));
                    cmd.Parameters.AddWithValue("@ro_id", 0);
                    cmd.Parameters.AddWithValue("@ro_forma", "");
                    cmd.Parameters.AddWithValue("@ro_termin", 0);

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    
                    // Totals the warehouse document and returns the net and gross sums as scale-2
                    // decimal outputs.
                    sql = "JL_SumujDokumentMagazynowy_Server";


                    cmd = new SqlCommand(sql, dbsql);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 1200;/*timeout 20min*/
                    cmd.Parameters.AddWithValue("@id_dok_mag", (int)dokMagazID.Value);
                    cmd.Parameters.AddWithValue("@rodzaj_dok", "SU");
                    cmd.Parameters.AddWithValue("@brutto_netto", brutto_netto);
                    cmd.Parameters.AddWithValue("@nr_filtra", 1);

                    SqlParameter psuma_netto = new SqlParameter("@suma_netto", null);
                    psuma_netto.Direction = System.Data.ParameterDirection.Output;
                    psuma_netto.Scale = 2;
                    psuma_netto.DbType = System.Data.DbType.Decimal;
                    cmd.Parameters.Add(psuma_netto);
                    SqlParameter psuma_brutto = new SqlParameter("@suma_brutto", null);
                    psuma_brutto.Direction = System.Data.ParameterDirection.Output;
                    psuma_brutto.DbType = System.Data.DbType.Decimal;
                    psuma_brutto.Scale = 2;
                    cmd.Parameters.Add(psuma_brutto);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    
                    decimal wartoscNetto;
                    // && binds tighter than ||, so the check fails when no line was added, or when
                    // exactly one line was added and the order has exactly one delivery item.
                    // Example: a delivery plus a product that was skipped as missing gives one
                    // counted line and aborts. A null net sum also fails the cast, and every case
                    // ends in the same "no positions" exception, which triggers cleanup.
                    try
                    {
                        //sprawdź czy dokument nie ma wyłącznie dostaw lub dostaw i dostaw rabatowych
                        if (o.Towary.Where(a => a.Dostawa).Count() == 1 && liczbaPozycji == 1 || liczbaPozycji == 0)
                            throw new Exception();
                        
                        wartoscNetto = (decimal)psuma_netto.Value;
                    }
                    catch
                    {
                        // Thrown inside the inner try, so the catch deletes both headers before
                        // the exception reaches the caller.
                        throw new Exception("Na fakturze nie ma żadnej pozycji! Zapis dokumentu będzie przerwany.");
                    }


                    sql = "JL_PobierzFormatNumeracji_Server";
                    cmd = new SqlCommand(sql, dbsql);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 1200;/*timeout 20min*/
                    cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                    // DOCHANDLPODSTAW selects the commercial document numbering for the FV type;
                    // these outputs feed the commercial approval.
                    cmd.Parameters.AddWithValue("@dokument", (int)DodajDokumentFunkcje.DOCHANDLPODSTAW);
                    cmd.Parameters.AddWithValue("@id_typu", dokHandId.Value);
                    cmd.Parameters.AddWithValue("@id_zasobu", magid);
                    SqlParameter pp_format = new SqlParameter("@format_num", null);
                    pp_format.Direction = System.Data.ParameterDirection.Output;
                    pp_format.DbType = System.Data.DbType.String;
                    pp_format.Size = 50;
                    cmd.Parameters.Add(pp_format);
                    SqlParameter p_dh_okresnumeracji = new SqlParameter("@okresnumeracji", null);
                    p_dh_okresnumeracji.Direction = System.Data.ParameterDirection.Output;
                    p_dh_okresnumeracji.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_dh_okresnumeracji);
                    SqlParameter p_parametr1 = new SqlParameter("@Parametr1", null);
                    p_parametr1.Direction = System.Data.ParameterDirection.Output;
                    p_parametr1.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_parametr1);
                    SqlParameter p_parametr2 = new SqlParameter("@Parametr2", null);
                    p_parametr2.Direction = System.Data.ParameterDirection.Output;
                    p_parametr2.DbType = System.Data.DbType.Int16;
                    cmd.Parameters.Add(p_parametr2);

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    string_format_num = pp_format.Value.ToString();

                    sql = "JL_ZatwierdzDokumentHandlowy_Server";

                    cmd = new SqlCommand(sql, dbsql);

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 1200;/*timeout 20min*/
                    cmd.Parameters.AddWithValue("@id_dok_handl", p.Value);
                    cmd.Parameters.AddWithValue("@id_typu", dokHandId.Value);
                    cmd.Parameters.AddWithValue("@numer", "<auto>");
                    cmd.Parameters.AddWithValue("@num_format", string_format_num);
                    cmd.Parameters.AddWithValue("@num_okresnumeracji", p_dh_okresnumeracji.Value);
                    cmd.Parameters.AddWithValue("@num_auto", p_parametr1.Value);
                    cmd.Parameters.AddWithValue("@num_niezalezna", p_parametr2.Value);
                    cmd.Parameters.AddWithValue("@id_firmy", firmaID);
                    cmd.Parameters.AddWithValue("@id_mag", magid);
                    // The payment form is taken from the order through Helpers with true as the
                    // flag.
                    cmd.Parameters.AddWithValue("@forma_platnosci", Helpers.Instancja.PobierzPlatnoscDoZamowienia(o, true));
                    cmd.Parameters.AddWithValue("@miejsce", Konfiguracja.Instancja.MiejsceWystawieniaDokumentu);
                    // The same day number is used for the receipt, issue and sale dates, and below
                    // also as the payment due date.
                    cmd.Parameters.AddWithValue("@data_wplywu", data);
                    cmd.Parameters.AddWithValue("@data_wystawienia", data);
                    cmd.Parameters.AddWithValue("@data_sprzedazy", data);
                    cmd.Parameters.AddWithValue("@id_kontrahenta", klientId);
                    cmd.Parameters.AddWithValue("@id_platnika", platnikId);
                    cmd.Parameters.AddWithValue("@odebral", "");
                    cmd.Parameters.AddWithValue("@uwagi", Helpers.Instancja.ParserUwagDoZamowienia(o, true));
                    Int32 upustZnak = 0;
                    // The net sum is passed as both price and base, so the document discount is 0
                    // with sign 0 unless the sum is zero.
                    cmd.Parameters.AddWithValue("@rabat", CalculateDiscount((decimal) psuma_netto.Value, (decimal) psuma_netto.Value, out upustZnak));
                    cmd.Parameters.AddWithValue("@znak", upustZnak);
                    cmd.Parameters.AddWithValue("@termin_plat", data);
                    cmd.Parameters.AddWithValue("@zaliczka", 0);
                    cmd.Parameters.AddWithValue("@wplata_biezaca", 0);
                    cmd.Parameters.AddWithValue("@wplata_biezaca_wal", 0);
                    // The net value is rounded by subtracting 0.005 and rounding away from zero to
                    // two places, then negated. Examples: 100.009 becomes 100.004, rounded to
                    // 100.00; 100.015 becomes 100.010, giving 100.01; 100.005 becomes 100.00. The
                    // procedure receives the negative value, such as -100.00.
                    var wartoscNettoDokumentu = -Math.Round(policzonaSumaWartoscPozycjiNetto - 0.005M, 2, MidpointRounding.AwayFromZero);
                    cmd.Parameters.AddWithValue("@wartosc_netto", wartoscNettoDokumentu);
                    cmd.Parameters.AddWithValue("@znak_wn", 0);
                    // In Brutto mode the negated gross sum of the lines is sent; in any other mode
                    // the positive gross total from JL_SumujDokumentMagazynowy_Server is sent
                    // instead.
                    var wartoscBruttoDokumentu = -sumaWartoscPozycjiBrutto;
                    cmd.Parameters.AddWithValue("@wartosc_brutto", brutto_netto == "Brutto" ? wartoscBruttoDokumentu : (decimal)psuma_brutto.Value);
                    cmd.Parameters.AddWithValue("@dok_wal", 0);
                    cmd.Parameters.AddWithValue("@sym_wal", "");
                    cmd.Parameters.AddWithValue("@przelicznik_wal", 1);
                    cmd.Parameters.AddWithValue("@data_kursu_wal", 0);
                    cmd.Parameters.AddWithValue("@wartosc_netto_wal", 0);
                    cmd.Parameters.AddWithValue("@wartosc_brutto_wal", 0);
                    cmd.Parameters.AddWithValue("@rodzaj_dok", 'S');
                    cmd.Parameters.AddWithValue("@brutto_netto", brutto_netto);
                    cmd.Parameters.AddWithValue("@fifo_lifo", "FIFO");
                    cmd.Parameters.AddWithValue("@przeliczaj_ceny", 0);
                    cmd.Parameters.AddWithValue("@id_dok_korygowanego ", 0);
                    cmd.Parameters.AddWithValue("@fiskalny_ok ", 0);
                    cmd.Parameters.AddWithValue("@id_kasy ", 0);
                    cmd.Parameters.AddWithValue("@id_uzytkownika", id_operatora);
                    cmd.Parameters.AddWithValue("@id_pracownika", id_operatora);
                    cmd.Parameters.AddWithValue("@tryb_rejestracji", 0);
                    cmd.Parameters.AddWithValue("@id_rachunku", 0);
                    cmd.Parameters.AddWithValue("@potwierdzony_ue", 1);
                    cmd.Parameters.AddWithValue("@trojstronny_ue", 1);
                    cmd.Parameters.AddWithValue("@id_fzal_org", 0);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    // Reads NUMER from DOKUMENT_HANDLOWY by the new ID and stores it on the order.
                    DodajNumerDokumentuDoZamowienia(o,dokumentHandID,RodzajDokumentu.Faktura);
                }
                catch (Exception e)
                {
                    //usuwanie nieudanych operacji
                    if (dokumentHandID > 0)
                        WykonajSQL(cmd, dokumentHandID, magid,
                            "DELETE FROM [DOKUMENT_HANDLOWY] WHERE [ID_DOKUMENTU_HANDLOWEGO] = {0} AND [ID_MAGAZYNU] = {1} AND [ID_FIRMY] = {2}");

                    //usuwanie nieudanych operacji
                    if (dokumentMagazynowyId > 0)
                        WykonajSQL(cmd, dokumentMagazynowyId, magid,
                            "DELETE FROM [DOKUMENT_MAGAZYNOWY] WHERE [ID_DOK_MAGAZYNOWEGO] = {0} AND [ID_MAGAZYNU] = {1}");


                    // Both cleanup deletes, the commercial header by ID, warehouse and company,
                    // and the warehouse document by ID and warehouse, have already run and
                    // swallowed their own errors; the original error is then logged with its stack
                    // trace, the connection is closed, and the exception is rethrown.
                    Log.Error(e.Message + e.StackTrace);
                    dbsql.Close();
                    throw e;
                }
            }
            finally { dbsql.Close(); }

        }

        /// <summary>
        /// Copies the saved document's number into o.NowyDokument and logs it. An empty number is
        /// logged as an error, leaves NowyDokument unchanged and does not throw.
        /// </summary>
        private static void DodajNumerDokumentuDoZamowienia(ZamowienieGlobal o,int orderID, RodzajDokumentu rodzaj)
        {
            string result = PobierzNumerDokumentu(orderID, rodzaj);
            if (!string.IsNullOrEmpty(result))
            {
                o.NowyDokument = result;
                Log.Tip("Dokument został zapisany z numerem " + result);
            }
            else Log.Error("Numer zapisanego dokumentu jest pusty!");
        }

        /// <summary>
        /// Picks the table by document type and formats the ID into the query as a number.
        /// </summary>
        private static string PobierzNumerDokumentu(int id, RodzajDokumentu rodzaj)
        {
            var sql = "";
            switch (rodzaj)
            {
                case RodzajDokumentu.Faktura:
                    sql = "SELECT NUMER FROM [DOKUMENT_HANDLOWY] WHERE ID_DOKUMENTU_HANDLOWEGO = {0}";
                    break;
                case RodzajDokumentu.Zamowienie:
                    sql = "SELECT NUMER FROM [ZAMOWIENIE] WHERE [ID_ZAMOWIENIA] = {0}";
                    break;
            }
            // First throws InvalidOperationException when no row has that ID; the query runs
            // through WFdb, not dbsql.
            return WFdb.ExecuteQuery<String>(string.Format(sql, id)).First();
        }

        /// <summary>
        /// Runs one cleanup delete built from a template: {0} is the document ID, {1} the warehouse
        /// ID and {2} the company ID from GetFirmaID, and a template may leave any of these out.
        /// Reassigning the cmd parameter does not touch the caller's variable. Errors are logged
        /// and swallowed, so a second cleanup still runs, and the query text is logged only in
        /// Debug mode.
        /// </summary>
        private static void WykonajSQL(SqlCommand cmd, int orderID, decimal magID, string zapytanie)
        {
            string sql = "";
            try
            {
                sql = string.Format(zapytanie, orderID, magID, GetFirmaID());
                // Runs on dbsql, which must still be open; the callers run this before closing it.
                cmd = new SqlCommand(sql, dbsql);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Log.Error("Wystąpił błąd przy usuwaniu tymczasowego dokumentu: " + e.Message);
                if (Konfiguracja.Instancja.Debug)
                {
                    Log.Tip("Zapytanie: " + sql);
                }
            }
        }

        /// <summary>
        /// Pobiera rodzaj produktu na podstawie symbolu
        /// Używane dla sprawdzenia czy należy pobierać stan
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private static String PobierzRodzajProduktu(string p, int idMagazynu)
        {
            // The configured column name is formatted into the SQL text, and {{0}} becomes {0},
            // which ExecuteQuery binds to the symbol as a parameter. Field "KOD_KRESKOWY" and
            // warehouse 3 give "... WHERE KOD_KRESKOWY = {0} AND [ID_MAGAZYNU] = 3". With no match
            // the method throws a message naming the field and value; with several matches the
            // first one is used.
            string pole = Konfiguracja.Instancja.PoleSymbolTowaru;
            string sql =
                string.Format(
                @"SELECT RODZAJ FROM ARTYKUL WHERE {0} = {{0}} AND [ID_MAGAZYNU] = {1}"
                ,pole,idMagazynu);
            var rodzajArtykulu = WFdb.ExecuteQuery<string>(sql, p).ToList();

            if (rodzajArtykulu == null || rodzajArtykulu.Count == 0)
            {
                throw new Exception(
                    string.Format("Nie znaleziono produktu z polem {0} i wartością {1}", pole,p)
                    );
            }
            return rodzajArtykulu.FirstOrDefault();

        }

        private static decimal DomyslnaGrupaCenowa(int idfirmy)
        {
            // The company ID is appended to the SQL text as a number.
            string sql =
                @"SELECT [ID_GRUPY] FROM [GRUPA_KONTRAHENTA] WHERE [DOMYSLNA] = 1 AND [ID_FIRMY]=" + idfirmy;
            var grupy = WFdb.ExecuteQuery<decimal>(sql).ToList();

            // A company without a default price group cannot get new customers: this throws before
            // PobierzIDKlienta submits its insert.
            if (grupy == null || grupy.Count == 0)
            {
                throw new Exception(
                    "Nie znaleziono domyślnej grupy cenowej dla klienta"
                    );
            }
            // With several default groups, the first row returned is used.
            return grupy.FirstOrDefault();

        }

        private static Decimal? DomyslnaKlasyfikacja(int idfirmy)
        {
            // Same pattern as DomyslnaGrupaCenowa, but for customer classification.
            string sql =
                @"SELECT [ID_KLASYFIKACJI] FROM [KLASYFIKACJA_KONTRAHENTA] WHERE [DOMYSLNA] = 1 AND [ID_FIRMY]=" + idfirmy;
            var klasyfikacje = WFdb.ExecuteQuery<decimal>(sql).ToList();

            if (klasyfikacje == null || klasyfikacje.Count == 0)
            {
                // No default classification is allowed: null tells PobierzIDKlienta to leave the
                // field unset.
                return null;
            }
            return klasyfikacje.FirstOrDefault();

        }

        public static int PobierzIDProduktu(string p, int idMagazynu)
        {
            // Builds the query the same way as PobierzRodzajProduktu: the configured column is
            // written into the SQL text, and the symbol is bound as parameter {0}.
            string pole = Konfiguracja.Instancja.PoleSymbolTowaru;
            string sql =
                string.Format(
                @"SELECT ID_ARTYKULU FROM ARTYKUL WHERE {0} = {{0}} AND [ID_MAGAZYNU] = {1}"
                ,pole,idMagazynu);
            var idArtykulu = WFdb.ExecuteQuery<decimal>(sql, p).ToList();

            if (idArtykulu == null || idArtykulu.Count == 0)
            {
                // The message names the field and value; both import methods catch it and either
                // abort or skip the line, depending on configuration.
                throw new Exception(
                    string.Format("Nie znaleziono produktu z polem {0} i wartością {1}", pole,p)
                    );
            }
            // With several matches in the warehouse, the first row is used, and its decimal ID is
            // truncated to int.
            return (int)idArtykulu.FirstOrDefault();
        }
    }
}
