/*
 * Runs the WF-Mag accounting provider against a fresh SQL database built from wfmag.sql, often
 * together with the shop fixture. Baza creates the database and WFMag builds the profile settings
 * for it. Tests then either call Program.Main with a profile and a command ("zamowienia", "pelna",
 * "mala") or use the provider directly through Program.WybranyProvider. Results are checked
 * through the exit code, log.txt, scalar SQL queries by Zapytanie and the shop tables. The
 * constructor resets the plugin's static connection before every test, so each one connects to its
 * own server.
 */
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using SqlServer;
using SynchronizatorECommerce2Ksiegowy;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Same serial collection as the shop tests, since all of them change Konfiguracja.Instancja
    /// and Program state.
    /// </summary>
    [Collection("Program")]
    public class WFMagTests
    {
        /// <summary>
        /// Each call gets its own server folder under the temp path and runs the schema script on
        /// WFMAG_TEST. The caller disposes the server.
        /// </summary>
        static SerwerSql Baza()
        {
            var serwer = new SerwerSql(0, "sa", "tajne", Path.Combine(Path.GetTempPath(), "bazy_" + System.Guid.NewGuid().ToString("N")));
            serwer.Wykonaj("WFMAG_TEST", File.ReadAllText(Path.Combine(Pomoc.Katalog, "dane", "wfmag.sql")));
            return serwer;
        }

        /// <summary>
        /// Extra settings are appended after the defaults. The tests rely on an appended key taking
        /// effect over the default, e.g. WFMag_NazwaPodmiotu "WFMAG_TSET" makes the login fail.
        /// </summary>
        static (string, object)[] WFMag(SerwerSql baza, params (string, object)[] inne)
        {
            return new (string, object)[]
            {
                ("SystemKsiegowy", "WFMag"), ("WFMag_BazaSerwer", baza.Adres), ("WFMag_BazaLogin", "sa"), ("WFMag_BazaHaslo", "tajne"),
                ("WFMag_NazwaPodmiotu", "WFMAG_TEST"), ("WFMag_NazwaFirmy", "Firma"), ("WFMag_Uzytkownik", "ADMIN"), ("WFMag_NazwaMagazynu", "1"),
                ("WFMag_NazwaCeny", "1"), ("WFMag_PoleSymbolTowaru", "ISNULL(ARTYKUL.Indeks_katalogowy,'')"), ("WFMag_PoleProducent", "ISNULL(ARTYKUL.PRODUCENT,'')"),
                ("WFMag_PolaWlasneIRozszerzone", "Kolor"), ("WFMag_TypDokumentuWstawianegoDoSystemu", "Faktura"), ("WFMag_ObliczanieCenyWg", "Brutto")
            }.Concat(inne).ToArray();
        }

        public WFMagTests()
        {
            // Połączenie WF-Mag jest statyczne we wtyczce; każdy test łączy się ze swoim serwerem.
            new WFMagProvider.Provider().ZresetujProgram();
        }

        /// <summary>
        /// Replaces the profile, then SaveFullXML fills the dictionary by ref. Entries are keyed by
        /// article ID, e.g. 10 for KUB-1.
        /// </summary>
        static DictionaryExt<int, Towar> Towary(SerwerSql baza, params (string, object)[] inne)
        {
            Pomoc.NowyProfil(WFMag(baza, inne));
            var towary = new DictionaryExt<int, Towar>();
            Program.WybranyProvider().SaveFullXML(ref towary);
            return towary;
        }

        /// <summary>
        /// Opens a new connection per statement. ExecuteScalar returns the first column of the
        /// first row, and UPDATE and DELETE statements are run through it only for their effect.
        /// </summary>
        static object Zapytanie(SerwerSql baza, string sql)
        {
            using (var polaczenie = new SqlConnection("Data Source=" + baza.Adres + ";Initial Catalog=WFMAG_TEST;User ID=sa;Password=tajne"))
            {
                polaczenie.Open();
                return new SqlCommand(sql, polaczenie).ExecuteScalar();
            }
        }

        [Fact]
        public void ZamowieniaZeSklepuJakoFakturaWWFMag()
        {
            using (var baza = Baza())
            using (var sklep = Pomoc.Sklep())
            {
                // Orders after 4 are imported, with "WWW" as the order prefix.
                var profil = Pomoc.ProfilZeSklepem(sklep, WFMag(baza, ("OstatnieZaimportowaneZamowienie", 4), ("PrefixZamówienZeSklepu", "WWW")));
                // Main returns 0 when the command succeeds.
                Assert.Equal(0, Program.Main(new[] { profil, "zamowienia" }));
                var log = File.ReadAllText(Path.Combine(profil, "log.txt"));
                Assert.Contains("Zamówienie 5 zapisano jako dokument FV 1/", log);
                // Drugi klient tej samej firmy, z polskimi literami zapisanymi bez zmian.
                Assert.Equal(("Róża Zielińska", "Łódź", "Żółta 5"), ((string)Zapytanie(baza, "SELECT NAZWA_PELNA FROM KONTRAHENT WHERE ADRES_EMAIL = 'roza@example.com'"),
                    (string)Zapytanie(baza, "SELECT MIEJSCOWOSC FROM KONTRAHENT WHERE ADRES_EMAIL = 'roza@example.com'"), (string)Zapytanie(baza, "SELECT ULICA_LOKAL FROM KONTRAHENT WHERE ADRES_EMAIL = 'roza@example.com'")));
                // Netto w trybie brutto: 90,00 brutto przy 23%, 20,00 przy 8% i wysyłka 12,30 brutto (10,00 netto).
                Assert.Equal((101.68m, 122.30m, "Karta płatnicza"), ((decimal)Zapytanie(baza, "SELECT WARTOSC_NETTO FROM DOKUMENT_HANDLOWY WHERE ID_DOKUMENTU_HANDLOWEGO = 1"),
                    (decimal)Zapytanie(baza, "SELECT WARTOSC_BRUTTO FROM DOKUMENT_HANDLOWY WHERE ID_DOKUMENTU_HANDLOWEGO = 1"), Zapytanie(baza, "SELECT FORMA_PLATNOSCI FROM DOKUMENT_HANDLOWY WHERE ID_DOKUMENTU_HANDLOWEGO = 1")));
                // 40,00 brutto przy 8% i wysyłka 16,90 brutto (13,74 netto).
                Assert.Equal(50.77m, Zapytanie(baza, "SELECT WARTOSC_NETTO FROM DOKUMENT_HANDLOWY WHERE ID_DOKUMENTU_HANDLOWEGO = 2"));
                // After success the last imported number moves to the newest order, 6, and no
                // order is left for retry.
                Assert.Equal(6, Konfiguracja.Instancja.OstatnieZaimportowaneZamowienie);
                Assert.Empty(ObslugaZamowien.ListaIDBrakujacychZamowienINT);
            }
        }
    
        [Fact]
        public void ZamowienieOdKlientaIBrakujacyTowar()
        {
            using (var baza = Baza())
            using (var sklep = Pomoc.Sklep())
            {
                // Bez wybranego rodzaju dokumentu zamówienie ze sklepu staje się zamówieniem od klienta.
                var profil = Pomoc.ProfilZeSklepem(sklep, WFMag(baza, ("OstatnieZaimportowaneZamowienie", 4), ("WFMag_TypDokumentuWstawianegoDoSystemu", "")));
                Assert.Equal(0, Program.Main(new[] { profil, "zamowienia" }));
                // The approved order number carries the current year, so the expected value is
                // built at run time.
                Assert.Equal("ZO 1/" + System.DateTime.Now.Year, Zapytanie(baza, "SELECT NUMER FROM ZAMOWIENIE WHERE ZATWIERDZONE = 1"));
                // Orders 5 and 6 together give five order lines.
                Assert.Equal(5L, System.Convert.ToInt64(Zapytanie(baza, "SELECT COUNT(*) FROM POZYCJA_ZAMOWIENIA")));

                // Faktura z towarem, którego nie ma w WF-Mag, przy ustawieniu "przerwij": nic nie zostaje, zamówienie wraca do pobrania.
                Zapytanie(baza, "DELETE FROM ARTYKUL WHERE ID_ARTYKULU = 12");
                Konfiguracja.Instancja.ZapiszUstawienie("WFMag_TypDokumentuWstawianegoDoSystemu", "Faktura");
                Konfiguracja.Instancja.ZapiszUstawienie("WFMag_JesliBrakujacyTowarPrzerwijZamowienie", true);
                // Resetting to 4 makes both orders candidates again under the changed settings.
                Konfiguracja.Instancja.OstatnieZaimportowaneZamowienie = 4;
                // Exit code 1 reports the failed import.
                Assert.Equal(1, Program.Main(new[] { profil, "zamowienia" }));
                Assert.Equal(0L, System.Convert.ToInt64(Zapytanie(baza, "SELECT COUNT(*) FROM DOKUMENT_HANDLOWY")));
                // Both orders are queued for download again, not only the one with the missing
                // article.
                Assert.Equal(new[] { 5, 6 }, ObslugaZamowien.ListaIDBrakujacychZamowienINT);
            }
        }
    
        [Fact]
        public void PelnaIMalaZWFMagNaSklep()
        {
            using (var baza = Baza())
            using (var sklep = Pomoc.Sklep())
            {
                var profil = Pomoc.ProfilZeSklepem(sklep, WFMag(baza));
                // Usługa dostawy (Kurier) nie ma producenta ani kategorii: sklep jej nie przyjmuje, więc polecenie kończy się błędem.
                Assert.Equal(1, Program.Main(new[] { profil, "pelna" }));
                // Despite the error, the two real goods reach the shop.
                var produkty = sklep.Tabela("product");
                Assert.Equal(new[] { "KUB-1", "TAL-1" }, produkty.Select(p => (string)p["code"]).OrderBy(c => c, System.StringComparer.Ordinal));
                var kubek = produkty.Single(p => (string)p["code"] == "KUB-1");
                // Price, stock, tax and barcode of article 10 come straight from the database
                // rows.
                Assert.Equal((50m, 12m, 1, "5901234123457"), ((decimal)kubek["stock"]["price"], (decimal)kubek["stock"]["stock"], (int)kubek["tax_id"], (string)kubek["ean"]));
                Assert.Equal(("Acme", "Biały"), ((string)sklep.Tabela("producer").Single(p => (int)p["producer_id"] == (int)kubek["producer_id"])["name"], (string)((Newtonsoft.Json.Linq.JObject)kubek["attributes"]).Properties().Single().Value));
                Assert.Equal(new[] { "Hurt", "Kuchnia", "Sklep" }, sklep.Tabela("category").Select(k => (string)k.SelectToken("translations.pl_PL.name")).OrderBy(n => n, System.StringComparer.Ordinal));
                // Stock and brutto price of article 10 are changed so that the small sync has
                // something to send.
                Zapytanie(baza, "UPDATE ARTYKUL SET STAN = 4 WHERE ID_ARTYKULU = 10");
                Zapytanie(baza, "UPDATE CENA_ARTYKULU SET CENA_BRUTTO = 55 WHERE ID_ARTYKULU = 10 AND ID_CENY = 1");
                Assert.Equal(0, Program.Main(new[] { profil, "mala" }));
                // The same kubek object now shows the new price and stock.
                Assert.Equal((55m, 4m), ((decimal)kubek["stock"]["price"], (decimal)kubek["stock"]["stock"]));
            }
        }

        [Fact]
        public void RegulyOdczytuWFMag()
        {
            using (var baza = Baza())
            {
                // Początek kategorii: tylko ścieżki pod nim, bez niego.
                var towary = Towary(baza, ("WFMag_PoczatekKategoriiDoEksportu", "Sklep"));
                // Article 10's group loses the "Sklep" prefix. Article 11, outside it, gets an
                // empty group.
                Assert.Equal(("Kuchnia", ""), (towary[10].NazwaGrupy, towary[11].NazwaGrupy));
                // Cena promocyjna artykułu zamiast ceny z listy cen.
                var kubek = Towary(baza, ("WFMag_NazwaCeny", "CENA_PROMOCJI"))[10];
                // The promotion price 10 brutto gives 10 / 1.23 = 8.13 netto.
                Assert.Equal((8.13m, 10m), (kubek.CenaNetto, kubek.CenaBrutto));
            }
            // Rodzaj dokumentu: wielkość liter bez znaczenia.
            Pomoc.NowyProfil(("SystemKsiegowy", "WFMag"), ("WFMag_TypDokumentuWstawianegoDoSystemu", "faktura"));
            // The document type is read from the configuration alone; this profile has no database
            // settings.
            Assert.Equal(WFMagProvider.WfMagLib.RodzajDokumentu.Faktura, WFMagProvider.WfMagLib.PobierzRodzajDokumentu());
            Konfiguracja.Instancja.ZapiszUstawienie("WFMag_TypDokumentuWstawianegoDoSystemu", "ZAMOWIENIE");
            Assert.Equal(WFMagProvider.WfMagLib.RodzajDokumentu.Zamowienie, WFMagProvider.WfMagLib.PobierzRodzajDokumentu());
        }
    
        [Fact]
        public void TestZakladkiWFMag()
        {
            using (var baza = Baza())
            {
                // Baza o błędnej nazwie: serwer odmawia logowania.
                var (wynik, log) = Pomoc.TestZakladki(WFMag(baza, ("WFMag_NazwaPodmiotu", "WFMAG_TSET")));
                Assert.False(wynik);
                Assert.Contains("Cannot open database \"WFMAG_TSET\" requested by the login. The login failed.", log);
                (wynik, log) = Pomoc.TestZakladki(WFMag(baza));
                // The log is passed as the failure message, so a failed check shows why.
                Assert.True(wynik, log);
            }
        }
    
        [Fact]
        public void TestujWskazujeDostawySklepuBrakujaceWWFMag()
        {
            using (var baza = Baza())
            using (var sklep = Pomoc.Sklep())
            {
                var profil = Pomoc.ProfilZeSklepem(sklep, WFMag(baza));
                using (var okno = new OknoGlowne())
                {
                    okno.Show();
                    // The button is clicked while the window is shown, and the window is disposed
                    // when the block ends.
                    Pomoc.Przycisk(okno, "Testuj").PerformClick();
                }
                var log = File.ReadAllText(Path.Combine(profil, "log.txt"));
                Assert.Contains("Test zakładki WFMag: OK", log);
                // The trailing newline proves Paczkomat is the last name in the list of shop
                // deliveries missing from WF-Mag.
                Assert.Contains("Dostaw sklepu nie ma w systemie księgowym (zamówienia z nimi nie zostaną zaimportowane): Paczkomat" + System.Environment.NewLine, log);
            }
        }

        [Fact]
        public void SlownikiINipZWFMag()
        {
            using (var baza = Baza())
            {
                Pomoc.NowyProfil(WFMag(baza));
                var wfmag = Program.WybranyProvider();
                // Each dictionary is keyed by its WF-Mag code, e.g. "1" for Przelew.
                Assert.Equal("1234567890", wfmag.GetNIP());
                Assert.Equal("Przelew", wfmag.FormyPlatnosci()["1"]);
                Assert.Equal("Kurier", wfmag.FormyDostawy()["K"]);
                Assert.Equal("MAG", wfmag.SymboleMagazynow()["1"]);
                Assert.Contains("Kolor", wfmag.Pola().Values);
                Assert.Empty(wfmag.CechyKontrahentow());
                Assert.True(wfmag.CzyDostawaIstnieje("Kurier"));
                Assert.False(wfmag.CzyDostawaIstnieje("Poczta"));
                Konfiguracja.Instancja.ZapiszUstawienie("WFMag_TypDokumentuWstawianegoDoSystemu", "Zamowienie");
                // The same provider instance returns no payment forms once the document type
                // becomes Zamowienie, so the list depends on the current setting.
                Assert.Empty(wfmag.FormyPlatnosci());
            }
        }
    }
}
