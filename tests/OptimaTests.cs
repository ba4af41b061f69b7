/*
 * Runs the synchronizer against a prepared SQL database and an installation folder whose
 * optima.xml both seeds the accounting program's data and records what the program writes. Each
 * test builds its settings with Optima, saves them into a fresh profile through the Pomoc helpers,
 * and then runs Program.Main, the main window or the provider returned by Program.WybranyProvider.
 * The provider's session and database context are static, so OptimaApp.KillAll runs before each
 * test and again whenever a test switches profile. Results are checked in the log.txt of the
 * profile, in the rewritten optima.xml, and in the shop server's tables.
 */
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using SqlServer;
using SynchronizatorECommerce2Ksiegowy;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel, which matters because the
    /// program's configuration and provider state are static.
    /// </summary>
    [Collection("Program")]
    public class OptimaTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this constructor runs before each Fact.
        /// </summary>
        public OptimaTests()
        {
            // Sesja Optimy i kontekst bazy są statyczne we wtyczce; każdy test łączy się ze swoim serwerem.
            OptimaProvider.OptimaApp.KillAll();
        }

        /// <summary>
        /// Each call gets its own data folder under the temp path and runs the optima.sql script on
        /// CDN_TEST; callers dispose the server with using.
        /// </summary>
        static SerwerSql Baza()
        {
            // Login and password must match Optima_BazaLogin and Optima_BazaHaslo in Optima, or
            // the connection is refused.
            var serwer = new SerwerSql(0, "sa", "tajne", Path.Combine(Path.GetTempPath(), "bazy_" + System.Guid.NewGuid().ToString("N")));
            serwer.Wykonaj("CDN_TEST", File.ReadAllText(Path.Combine(Pomoc.Katalog, "dane", "optima.sql")));
            return serwer;
        }

        /// <summary>Install folder of the Optima stand-in: its interop DLL and its data file.</summary>
        static string Instalacja()
        {
            // A new folder on every call keeps the optima.xml written by one test apart from the
            // others.
            var katalog = Path.Combine(Path.GetTempPath(), "optima_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(katalog, "Interop"));
            File.Copy(Path.Combine(Pomoc.Katalog, "ICDNBase.dll"), Path.Combine(katalog, "Interop", "ICDNBase.dll"));
            // The operator code and password match Optima_Uzytkownik and Optima_Haslo, and the
            // payment form "Przelew" and the definition "FA" are what the order test expects to
            // find.
            new XElement("optima",
                new XElement("operator", new XAttribute("kod", "ADMIN"), new XAttribute("haslo", "op")),
                new XElement("formaPlatnosci", new XAttribute("id", 1), new XAttribute("nazwa", "Przelew")),
                new XElement("definicja", new XAttribute("id", 1), new XAttribute("symbol", "FA"))).Save(Path.Combine(katalog, "optima.xml"));
            return katalog;
        }

        /// <summary>
        /// Extra settings come after the defaults, so a repeated key such as Optima_BazaHaslo in
        /// the refusal test is saved after its default value.
        /// </summary>
        static (string, object)[] Optima(SerwerSql baza, string instalacja, params (string, object)[] inne)
        {
            return new (string, object)[]
            {
                ("SystemKsiegowy", "Optima"), ("Optima_BazaSerwer", baza.Adres), ("Optima_BazaLogin", "sa"), ("Optima_BazaHaslo", "tajne"),
                ("Optima_NazwaPodmiotu", "TEST"), ("Optima_NazwaFirmy", "TEST"), ("Optima_Uzytkownik", "ADMIN"), ("Optima_Haslo", "op"),
                ("Optima_Katalog", instalacja), ("Optima_NazwaCeny", "2"), ("Optima_NazwaMagazynu", "1"), ("Optima_StanyTowarowZRezerwacja", "Nie"),
                ("Optima_TypDokumentuWstawianegoDoSystemu", "FA:302"), ("Optima_FormatujNIP", "1"), ("Optima_AutomatyczneTworzenieNowychProduktow", "2")
            }.Concat(inne).ToArray();
        }

        /// <summary>
        /// Builds a profile on a fresh installation, drops the static session so the provider
        /// reconnects with this profile's settings, and returns the products that SaveFullXML fills
        /// in; tests read entries 1 and 2.
        /// </summary>
        static DictionaryExt<int, Towar> Towary(SerwerSql baza, params (string, object)[] inne)
        {
            Pomoc.NowyProfil(Optima(baza, Instalacja(), inne));
            OptimaProvider.OptimaApp.KillAll();
            var towary = new DictionaryExt<int, Towar>();
            Program.WybranyProvider().SaveFullXML(ref towary);
            return towary;
        }

        /// <summary>
        /// Imports shop orders after number 4 as documents, then checks refusal without a payment
        /// form and skipping of an unknown product.
        /// </summary>
        [Fact]
        public void ZamowieniaZeSklepuDoOptimy()
        {
            using (var baza = Baza())
            using (var sklep = Pomoc.Sklep())
            {
                var instalacja = Instalacja();
                // With the last imported order at 4, orders 5 and 6 are fetched; "WWW-" becomes
                // the document's foreign number and "S" the contractor code prefix.
                var profil = Pomoc.ProfilZeSklepem(sklep, Optima(baza, instalacja, ("OstatnieZaimportowaneZamowienie", 4), ("PrefixZamówienZeSklepu", "WWW-"), ("Optima_PrefixSymboluKontrahenta", "S")));
                // Płatność sklepu "Karta płatnicza" (wewnętrznie "karta") przypisana w zakładce płatności formie Optimy i zapisana przyciskiem okna.
                using (var okno = new OknoGlowne())
                {
                    okno.Show();
                    // The combo box name comes from Helpers.KluczPlatnosci for the shop's payment
                    // name; the window is disposed before Main runs.
                    Pomoc.Kontrolki(okno).OfType<Evrotec.CustomComboBox>().Single(k => k.Name == Helpers.KluczPlatnosci("Karta płatnicza")).SelectedItem = "Przelew";
                    Pomoc.Przycisk(okno, "Zapisz").PerformClick();
                }
                // Exit code 0 means every order was saved.
                Assert.Equal(0, Program.Main(new[] { profil, "zamowienia" }));
                Assert.Contains("Zamówienie 5 zapisano jako dokument FA 1/", File.ReadAllText(Path.Combine(profil, "log.txt")));
                var dane = XDocument.Load(Path.Combine(instalacja, "optima.xml")).Root;
                // Dwaj klienci o tej samej nazwie firmy: drugi dostaje kolejny wolny kod.
                Assert.Equal(new[] { "SFirma", "SFirma1" }, dane.Elements("kontrahent").Select(k => (string)k.Attribute("kod")));
                var kontrahent = dane.Elements("kontrahent").First();
                Assert.Equal(("123-456-78-90", "jan@example.com"), ((string)kontrahent.Attribute("nip"), (string)kontrahent.Attribute("email")));
                var dokument = dane.Elements("dokument").First();
                Assert.Equal(("WWW-5", "Przelew"), ((string)dokument.Attribute("numerObcy"), (string)dokument.Attribute("formaPlatnosci")));
                Assert.Equal(new[] { "1", "2", "3" }, dokument.Elements("element").Select(e => (string)e.Attribute("towar")));
                // Wartości pozycji netto: kubki 2 x 45,00 brutto z 23%, talerz 20,00 z 8%, wysyłka 12,30 brutto.
                Assert.Equal(new[] { "73.18", "18.52", "10" }, dokument.Elements("element").Select(e => (string)e.Attribute("wartosc")));
                // "FA:302": definicja FA, rodzaj 302000 i typ 302; status niewybrany w zakładce: bufor.
                Assert.Equal(("FA", "302000", "302", "1", "Proszę dzwonić"), ((string)dokument.Attribute("definicja"), (string)dokument.Attribute("rodzaj"), (string)dokument.Attribute("typ"), (string)dokument.Attribute("bufor"), (string)dokument.Attribute("uwagi")));

                // Bez formy płatności o tej nazwie zamówienia są odrzucone, wracają do pobrania, a polecenie kończy się błędem.
                dane.Elements("formaPlatnosci").Remove();
                // Saving the document without the payment form makes the next run fail to match
                // "Przelew".
                dane.Document.Save(Path.Combine(instalacja, "optima.xml"));
                // Resetting the counter makes the run fetch orders 5 and 6 again.
                Konfiguracja.Instancja.OstatnieZaimportowaneZamowienie = 4;
                Assert.Equal(1, Program.Main(new[] { profil, "zamowienia" }));
                Assert.Contains("Nie można odnaleźć płatności w Optimie o nazwie Przelew", File.ReadAllText(Path.Combine(profil, "log.txt")));
                // Still two documents: the failed run added none.
                Assert.Equal(2, XDocument.Load(Path.Combine(instalacja, "optima.xml")).Root.Elements("dokument").Count());
                // Both refused orders are listed for fetching again.
                Assert.Equal(new[] { 5, 6 }, ObslugaZamowien.ListaIDBrakujacychZamowienINT);

                // Towar spoza Optimy: pozycja pominięta z błędem, bez pustej pozycji na zapisanym dokumencie.
                var zPlatnoscia = XDocument.Load(Path.Combine(instalacja, "optima.xml"));
                // The payment form is restored so that this run can fail only on the unknown
                // product.
                zPlatnoscia.Root.Add(new XElement("formaPlatnosci", new XAttribute("id", 1), new XAttribute("nazwa", "Przelew")));
                zPlatnoscia.Save(Path.Combine(instalacja, "optima.xml"));
                var zamowienia = JObject.Parse(File.ReadAllText(Path.Combine(Pomoc.Katalog, "dane", "sklep.json")));
                ((JArray)zamowienia["orders"][2]["products"]).Add(new JObject { ["code"] = "BRAK-1", ["name"] = "Nieznany", ["price"] = "5.00", ["discount_perc"] = "0", ["tax_value"] = "23", ["quantity"] = 1 });
                var plik = Path.Combine(profil, "sklep.json");
                File.WriteAllText(plik, zamowienia.ToString());
                using (var sklepZBrakiem = new ShoperApi.SerwerSklepu(0, "api", "tajne", plik))
                {
                    // The profile's shop address is pointed at the new server before the run.
                    Konfiguracja.Instancja.ZapiszUstawienie("AdresSklepu", sklepZBrakiem.Adres);
                    // Exit code 1 although the document is saved: a skipped item still counts as
                    // an error.
                    Assert.Equal(1, Program.Main(new[] { profil, "zamowienia" }));
                }
                Assert.Contains("Towaru o symbolu BRAK-1 nie ma w optimie", File.ReadAllText(Path.Combine(profil, "log.txt")));
                // Last picks the newest document for order 6, the one made by this run; its items
                // hold only products 2 and 3.
                var ponowny = XDocument.Load(Path.Combine(instalacja, "optima.xml")).Root.Elements("dokument").Last(d => (string)d.Attribute("numerObcy") == "WWW-6");
                Assert.Equal(new[] { "2", "3" }, ponowny.Elements("element").Select(e => (string)e.Attribute("towar")));
            }
        }
    
        /// <summary>
        /// Sends the full product list to the shop, then the small update of prices and stock, then
        /// a full run in a new process with a different producer rule.
        /// </summary>
        [Fact]
        public void PelnaIMalaZOptimyNaSklep()
        {
            using (var baza = Baza())
            using (var sklep = Pomoc.Sklep())
            {
                // The producer, image and custom field settings name columns that the tests read
                // back as "Acme", the image file and the colour attribute.
                var profil = Pomoc.ProfilZeSklepem(sklep, Optima(baza, Instalacja(), ("Optima_PoleProducent", "PRODUCENT"), ("Optima_PoleZdjecia", "ZDJECIE"), ("Optima_PolaWlasneIRozszerzone", "KOLOR")));
                // Okno zapisuje też domyślne wyrażenie regularne z grup; liczy się ono tylko wtedy, gdy wybiera je pole producenta.
                using (var okno = new OknoGlowne())
                {
                    okno.Show();
                    Pomoc.Przycisk(okno, "Zapisz").PerformClick();
                }
                Assert.Equal(0, Program.Main(new[] { profil, "pelna" }));
                var produkty = sklep.Tabela("product");
                Assert.Equal(new[] { "KUB-1", "TAL-1" }, produkty.Select(p => (string)p["code"]));
                var kubek = produkty[0];
                // Price 50, stock 12 and tax_id 1 for the first product as read from the database.
                Assert.Equal((50m, 12m, 1), ((decimal)kubek["stock"]["price"], (decimal)kubek["stock"]["stock"], (int)kubek["tax_id"]));
                Assert.Equal(("Acme", "Biały"), (Producent(sklep, kubek), (string)((JObject)kubek["attributes"]).Properties().Single().Value));
                // Cena talerza zapisana netto (typ 1): 20,00 + 8%.
                Assert.Equal(21.60m, (decimal)produkty[1]["stock"]["price"]);
                // The image is saved under the profile in a folder named after the product code.
                Assert.True(File.Exists(Path.Combine(profil, "Optima_zdjecia", "KUB-1_3.jpg")));
                using (var polaczenie = new SqlConnection("Data Source=" + baza.Adres + ";Initial Catalog=CDN_TEST;User ID=sa;Password=tajne"))
                {
                    polaczenie.Open();
                    // Changes the database directly so the small run has new values to send: price
                    // 60 and quantity 7 for product 1.
                    new SqlCommand("UPDATE TwrCeny SET TwC_Wartosc = 60 WHERE TwC_TwrID = 1; UPDATE TwrIlosci SET TwI_Ilosc = 7 WHERE TwI_TwrId = 1", polaczenie).ExecuteNonQuery();
                }
                // The "mala" command sends prices and stock only.
                Assert.Equal(0, Program.Main(new[] { profil, "mala" }));
                Assert.Equal((60m, 7m), ((decimal)kubek["stock"]["price"], (decimal)kubek["stock"]["stock"]));

                // Pole producenta "Wyrażenie regularne z grup": program uruchomiony na nowo bierze producenta ze ścieżki grup PRODUCENCI.
                Konfiguracja.Instancja.ZapiszUstawienie("Optima_PoleProducent", "WyrazenieRegularneZGrup");
                // A new process reads the saved setting at start; Program.Main in this process
                // would keep the state already loaded.
                Assert.Equal(0, Pomoc.Uruchom(profil, "pelna"));
                Assert.Equal("LUMIX", Producent(sklep, kubek));
            }
        }

        /// <summary>
        /// Finds the shop's producer row whose id equals the product's producer_id; Single throws
        /// if there is no such row or more than one.
        /// </summary>
        static string Producent(ShoperApi.SerwerSklepu sklep, JObject produkt)
        {
            return (string)sklep.Tabela("producer").Single(p => (int)p["producer_id"] == (int)produkt["producer_id"])["name"];
        }

        /// <summary>
        /// Reads the dictionaries and the company NIP straight from the provider, without running a
        /// command.
        /// </summary>
        [Fact]
        public void SlownikiINipZOptimy()
        {
            using (var baza = Baza())
            {
                Pomoc.NowyProfil(Optima(baza, Instalacja()));
                var optima = Program.WybranyProvider();
                Assert.Equal("9876543210", optima.GetNIP());
                Assert.Equal(new[] { "Przelew" }, optima.FormyPlatnosci().Keys);
                Assert.Equal("2", optima.NazwyCen()["Detaliczna"]);
                Assert.Equal("Magazyn główny", optima.SymboleMagazynow()["1"]);
                Assert.Equal("Zatwierdzone", optima.StatusyDokumentow()["0"]);
                Assert.Equal("308", optima.FormyDokumentow()["RO"]);
                // A product code counts as an existing delivery item; "Poczta" is not in the
                // database.
                Assert.True(optima.CzyDostawaIstnieje("KUB-1"));
                Assert.False(optima.CzyDostawaIstnieje("Poczta"));
                // Both configuration tests pass by returning without throwing.
                optima.TestujKonfiguracjeBazaDanych();
                optima.TestujKonfiguracjeSystemKsiegowy();
            }
        }

        /// <summary>
        /// Each Towary call builds its own profile and installation, so every rule is read on a
        /// fresh provider.
        /// </summary>
        [Fact]
        public void RegulyKategoriiIKoduKlienta()
        {
            using (var baza = Baza())
            {
                // Ścieżki nazw grup każdego poziomu, rozdzielone średnikiem.
                Assert.Equal("Grupy \\ Kuchnia;Producenci \\ Lumix", Towary(baza)[1].NazwaGrupy);
                // Początek kategorii: ścieżka bez niego; towary spoza niego bez kategorii.
                Assert.Equal("Kuchnia", Towary(baza, ("Optima_PoczatekKategoriiDoEksportu", "GRUPY"))[1].NazwaGrupy);
                // A start that matches no group leaves the category empty instead of the whole
                // path.
                Assert.Equal("", Towary(baza, ("Optima_PoczatekKategoriiDoEksportu", "INNE"))[1].NazwaGrupy);
                // Stany z rezerwacją: ilość pomniejszona o rezerwacje (12 - 2), nigdy poniżej zera (1 - 3).
                var zRezerwacja = Towary(baza, ("Optima_StanyTowarowZRezerwacja", "Tak"));
                Assert.Equal((10m, 0m), (zRezerwacja[1].StanDostepnyTowaru, zRezerwacja[2].StanDostepnyTowaru));
            }
            // Kod klienta z numerem mieści się w 20 znakach: nazwa skrócona o tyle znaków, ile cyfr ma numer.
            Assert.Equal("Kowalski12345678901", OptimaProvider.OptimaApp.DopasujAkronimDo20Znakow("Kowalski1234567890123", 1));
        }
    
        /// <summary>
        /// Checks that the settings tab test and the database test reject a wrong password, a
        /// folder without the program, an empty warehouse and an unknown price.
        /// </summary>
        [Fact]
        public void TestZakladkiOptimyOdmawia()
        {
            using (var baza = Baza())
            {
                // Settings that the tab test would otherwise report, so each check below fails
                // only on the one value it changes.
                var gotowe = new (string, object)[] { ("Optima_StatusDokumentu", "1"), ("Optima_PoleProducent", "PRODUCENT"), ("Optima_PoleZdjecia", "ZDJECIE"), ("Optima_PolaWlasneIRozszerzone", "KOLOR"), ("Optima_WyrazenieRegularneZGrup", "x") };
                // Bez połączenia zakładka pokazuje okno z błędem listy, więc odmowę bazy sprawdza sam test połączenia, który wywołuje zakładka.
                Pomoc.NowyProfil(Optima(baza, Instalacja(), ("Optima_BazaHaslo", "złe")));
                OptimaProvider.OptimaApp.KillAll();
                // ThrowsAny also accepts exceptions derived from Exception; only the message is
                // checked.
                Assert.Contains("Problem z bazą danych", Assert.ThrowsAny<System.Exception>(() => Program.WybranyProvider().TestujKonfiguracjeBazaDanych()).Message);
                OptimaProvider.OptimaApp.KillAll();
                // The temp folder has no Interop DLL, so it is not accepted as an installation
                // folder.
                Assert.Contains("Nie znaleziono programu CDN Optima w podanym katalogu!", Pomoc.TestZakladki(Optima(baza, Path.GetTempPath())).log);
                OptimaProvider.OptimaApp.KillAll();
                Assert.Contains("Musisz wybrać jeden z dostępnych magazynów!", Pomoc.TestZakladki(Optima(baza, Instalacja(), gotowe.Concat(new (string, object)[] { ("Optima_NazwaMagazynu", "") }).ToArray())).log);
                OptimaProvider.OptimaApp.KillAll();
                // Cena spoza listy cen bazy nie jest wyborem.
                Assert.Contains("Cena główna: wybierz jedną z pozycji.", Pomoc.TestZakladki(Optima(baza, Instalacja(), gotowe.Concat(new (string, object)[] { ("Optima_NazwaCeny", "9") }).ToArray())).log);
                // Profil bez danych połączenia: wpisane w zakładce i zapisane wypełniają jej listę cen z bazy.
                OptimaProvider.OptimaApp.KillAll();
                // The profile names only the accounting system, so the tab opens with empty
                // connection fields.
                Pomoc.NowyProfil(("SystemKsiegowy", "Optima"));
                // Bez połączenia zakładka pokazuje okno z błędem ładowania list; test je zamyka.
                var zamykanie = new System.Windows.Forms.Timer { Interval = 3000, Enabled = true };
                zamykanie.Tick += (s, e) => { foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => !(f is OknoGlowne)).ToList()) f.Close(); };
                using (var okno = new OknoGlowne())
                {
                    okno.Show();
                    // ToDictionary throws if two text boxes share a name.
                    var pola = Pomoc.Kontrolki(okno).OfType<Evrotec.CustomTextBox>().ToDictionary(k => k.Name);
                    // Only settings that have a text box on the tab are typed in; the rest stay
                    // unset.
                    foreach (var (klucz, wartosc) in Optima(baza, Instalacja()).Where(u => pola.ContainsKey(u.Item1)))
                        pola[klucz].TextBox = (string)wartosc;
                    Pomoc.Przycisk(okno, "Zapisz").PerformClick();
                    // After saving, the price list is filled from the database the typed settings
                    // point to.
                    var ceny = Pomoc.Kontrolki(okno).Single(k => k.Name == "Optima_NazwaCeny").Controls.OfType<System.Windows.Forms.ComboBox>().Single();
                    Assert.Contains("Detaliczna", ceny.Items.Cast<object>().Select(w => w.ToString()));
                }
                // The timer is stopped here so it does not close windows in later tests.
                zamykanie.Dispose();
            }
        }
    }
}
