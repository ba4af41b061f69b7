/*
 * Runs the shop provider against the in-process shop server from Pomoc.Sklep, whose tables are
 * read back after each call. Each test first builds a profile with Pomoc.ProfilZeSklepem. It then
 * goes through Program.ProviderSklepowy or Program.WykonajPolecenie, either importing a batch of
 * Towar objects or downloading orders into zamowienia.xml. The tests share the static Program and
 * Konfiguracja.Instancja state, so a setting changed mid-test affects the next call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SynchronizatorECommerce2Ksiegowy;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The shared "Program" collection keeps xUnit from running these tests in parallel with others
    /// that touch the same static configuration and provider.
    /// </summary>
    [Collection("Program")]
    public class ShoperTests
    {
        /// <summary>
        /// Netto is derived from brutto at 23% and rounded to two places, e.g. 50 / 1.23 = 40.65.
        /// NazwaGrupy holds backslash paths separated by semicolons. Each (name, value) pair
        /// becomes a custom field.
        /// </summary>
        static Towar Towar(int id, string symbol, decimal brutto, decimal stan, string grupa, string rodzina = null, params (string, string)[] pola)
        {
            return new Towar
            {
                ID = id, Provider = "Test", Symbol = symbol, NazwaTowaru = "Towar " + symbol, NazwaGrupy = grupa, Rodzina = rodzina,
                CenaBrutto = brutto, CenaNetto = decimal.Round(brutto / 1.23m, 2), StawkaVAT = 23.00m, StanDostepnyTowaru = stan,
                ProducentNazwa = "Acme", PodstawowyKodKreskowy = "5901234123457", Opis = "Opis " + symbol, Masa = 1,
                PolaWlasne = pola.Select(p => new KeyValuePair<string, string>(p.Item1, p.Item2)).ToList()
            };
        }

        /// <summary>
        /// Keys come from ID.Value, so a Towar whose ID is null must be added by hand, as the first
        /// test does.
        /// </summary>
        static DictionaryExt<int, Towar> Paczka(params Towar[] towary)
        {
            var paczka = new DictionaryExt<int, Towar>();
            foreach (var t in towary) paczka.Add(t.ID.Value, t);
            return paczka;
        }

        [Fact]
        public void PelnaPaczkaZakladaTowaryKategorieIWarianty_DrugaAktualizuje()
        {
            using (var sklep = Pomoc.Sklep())
            {
                // The default unit "1" set here is what the later unit_id assertion checks.
                var profil = Pomoc.ProfilZeSklepem(sklep, ("DomyslnaJednostkaMiary", "1"));
                // KUB-1.jpg, listed in Zdjęcia below, is written under the profile; the single
                // image row asserted later comes from it.
                Directory.CreateDirectory(Path.Combine(profil, "Test_zdjecia"));
                File.WriteAllBytes(Path.Combine(profil, "Test_zdjecia", "KUB-1.jpg"), new byte[] { 1, 2, 3 });
                // The mug is in two groups, so its paths yield the categories Dom, Kuchnia, Odzież
                // and Koszule.
                var kubek = Towar(1, "KUB-1", 50m, 10, "Dom\\Kuchnia;Odzież\\Koszule;", null, ("Kolor", "Biały"));
                kubek.Zdjęcia.Add("KUB-1.jpg");
                // Both shirts share Rodzina "Koszula", so they become one product with two
                // variants. The L size has stock 0 and still gets a variant.
                var paczka = Paczka(kubek,
                    Towar(2, "KOSZ-M", 80m, 3, "Odzież\\Koszule;", "Koszula", ("Rozmiar", "M")),
                    Towar(3, "KOSZ-L", 80m, 0, "Odzież\\Koszule;", "Koszula", ("Rozmiar", "L")),
                    Towar(4, "TALERZ", 20m, 5, "Dom\\Kuchnia;"));
                // Towar bez identyfikatora księgowego, rozpoznawany po symbolu.
                var bezId = Towar(5, "MISKA", 15m, 2, "Dom\\Kuchnia;");
                // The ID is cleared after the object is built, and the entry goes in under key 5
                // directly, because Paczka would fail on ID.Value.
                bezId.ID = null;
                paczka.Add(5, bezId);
                var sklepowy = Program.ProviderSklepowy;
                sklepowy.ZaimportujDużąPaczkęNaSklepie(sklepowy.ITranslacjaDuzaPaczka(), paczka);

                var produkty = sklep.Tabela("product");
                // Five items give four products because the shirt family collapses into one. Its
                // code only has to start with "Koszula", so it is normalised before ordinal
                // sorting.
                Assert.Equal(new[] { "KUB-1", "Koszula", "MISKA", "TALERZ" }, produkty.Select(p => (string)p["code"]).Select(c => c.StartsWith("Koszula") ? "Koszula" : c).OrderBy(c => c, System.StringComparer.Ordinal));
                var nazwyKategorii = sklep.Tabela("category").Select(k => (string)k.SelectToken("translations.pl_PL.name")).ToList();
                // Kuchnia appears in two groups but is created once, so four categories result.
                Assert.Equal(new[] { "Dom", "Koszule", "Kuchnia", "Odzież" }, nazwyKategorii.OrderBy(n => n, System.StringComparer.Ordinal));
                var kubekSklep = produkty.Single(p => (string)p["code"] == "KUB-1");
                // Queries the table on each call, so the IDs match the shop's current rows.
                int IdKategorii(string nazwa) => (int)sklep.Tabela("category").Single(k => (string)k.SelectToken("translations.pl_PL.name") == nazwa)["category_id"];
                // Nowy towar dostaje obie swoje kategorie.
                Assert.Equal(new[] { IdKategorii("Koszule"), IdKategorii("Kuchnia") }.OrderBy(k => k), kubekSklep["categories"].Values<int>().OrderBy(k => k));
                Assert.Equal(1, (int)kubekSklep["tax_id"]);
                Assert.Equal(1, (int)kubekSklep["unit_id"]);
                Assert.Equal("Acme", (string)sklep.Tabela("producer").Single()["name"]);
                Assert.Single(sklep.Tabela("image"));
                Assert.Equal(new[] { "KOSZ-L", "KOSZ-M" }, sklep.Tabela("variant").Select(w => (string)w["code"]).OrderBy(c => c, System.StringComparer.Ordinal));
                // The custom field Kolor is the mug's only attribute.
                Assert.Equal("Biały", ((JObject)kubekSklep["attributes"]).Properties().Single().Value);

                var talerz = produkty.Single(p => (string)p["code"] == "TALERZ");
                // The TALERZ row is a live server object. This marker survives only if the
                // unchanged product is not rewritten by the second import.
                talerz["edit_date"] = "bez zmian";
                paczka[1].CenaBrutto = 55m;
                // 55 / 1.23 = 44.715, rounded to 44.72.
                paczka[1].CenaNetto = 44.72m;
                // Kubek już tylko w kuchni: kategoria Koszule zostaje od niego odpięta.
                paczka[1].NazwaGrupy = "Dom\\Kuchnia;";
                // The same batch is imported again. The counts below show existing products,
                // categories, images and variants being updated in place, not duplicated.
                sklepowy.ZaimportujDużąPaczkęNaSklepie(sklepowy.ITranslacjaDuzaPaczka(), paczka);
                // kubekSklep is the server's own object, so it shows the categories after the
                // second import.
                Assert.Equal(new[] { IdKategorii("Kuchnia") }, kubekSklep["categories"].Values<int>());
                Assert.Equal(4, produkty.Count);
                Assert.Equal("bez zmian", (string)talerz["edit_date"]);
                Assert.Equal(4, sklep.Tabela("category").Count);
                Assert.Single(sklep.Tabela("image"));
                Assert.Equal(2, sklep.Tabela("variant").Count);
                Assert.Equal(55m, (decimal)kubekSklep["stock"]["price"]);
            }
        }
    
        [Fact]
        public void ZamowieniaNoweOdOstatniegoTrafiajaDoPliku_BezSymboluPominiete()
        {
            using (var sklep = Pomoc.Sklep())
            {
                // Orders numbered above 3 are fetched. Order 4 has a product without a symbol and
                // is skipped with a log entry, leaving 5 and 6.
                var profil = Pomoc.ProfilZeSklepem(sklep, ("OstatnieZaimportowaneZamowienie", 3));
                Program.ProviderSklepowy.PobierzZamowienia();
                var zamowienia = ObslugaZamowien.WczytajZamowienia(Path.Combine(profil, "zamowienia.xml"));
                Assert.Equal(new[] { "5", "6" }, zamowienia.Select(z => z.Numer));
                var o = zamowienia[0];
                Assert.Equal(("Firma", "1234567890", "Karta płatnicza", "Proszę dzwonić"), (o.Klient.Firma, o.Klient.NIP, o.PlatnoscNazwa, o.Uwagi));
                var kubek = o.Towary[0];
                // Netto per unit: 45 / 1.23 = 36.585, rounded to 36.59.
                Assert.Equal(("KUB-1", 2m, 45m, 36.59m, 23m), (kubek.Symbol, kubek.Ilosc, kubek.CenaBrutto, kubek.CenaNetto, kubek.StawkaVAT));
                // Shipping is the third item, flagged Dostawa: 12.30 brutto, 10.00 netto.
                Assert.Equal(("Kurier", true, 12.30m, 10m), (o.Towary[2].Symbol, o.Towary[2].Dostawa, o.Towary[2].CenaBrutto, o.Towary[2].CenaNetto));
                Assert.Contains("Zamówienie o ID 4 zawiera produkt, który nie ma symbolu", File.ReadAllText(Path.Combine(profil, "log.txt")));
                // Kwota netto: 2 x 36,59 + 18,52 i wysyłka 10,00 netto.
                Assert.Equal("101,70", (string)System.Xml.Linq.XElement.Load(Path.Combine(profil, "zamowienia.xml")).Element("zamowienie").Element("kwota_netto"));

                // With nothing newer than 6, the file is rewritten with an empty list, not
                // appended to.
                Konfiguracja.Instancja.OstatnieZaimportowaneZamowienie = 6;
                Program.ProviderSklepowy.PobierzZamowienia();
                Assert.Empty(ObslugaZamowien.WczytajZamowienia(Path.Combine(profil, "zamowienia.xml")));
            }

            // Zamówienie z wysyłką i płatnością spoza list sklepu: pobrane bez nazwy wysyłki, inne zamówienia też.
            var dane = JObject.Parse(File.ReadAllText(Path.Combine(Pomoc.Katalog, "dane", "sklep.json")));
            dane["orders"][2]["shipping_id"] = 9;
            dane["orders"][2]["payment_id"] = 9;
            // A unique temporary copy keeps the change away from the shared fixture data.
            var plik = Path.Combine(Path.GetTempPath(), "sklep_" + System.Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(plik, dane.ToString());
            using (var sklep = new ShoperApi.SerwerSklepu(0, "api", "tajne", plik))
            {
                // Starting after 4 makes both orders 5 and 6 candidates again.
                var profil = Pomoc.ProfilZeSklepem(sklep, ("OstatnieZaimportowaneZamowienie", 4));
                Program.ProviderSklepowy.PobierzZamowienia();
                var zamowienia = ObslugaZamowien.WczytajZamowienia(Path.Combine(profil, "zamowienia.xml"));
                Assert.Equal(new[] { "5", "6" }, zamowienia.Select(z => z.Numer));
                // The second downloaded order has no delivery item.
                Assert.DoesNotContain(zamowienia[1].Towary, t => t.Dostawa);
            }

            // Sklep nieosiągalny: błąd łączności, nie puste dane.
            Pomoc.NowyProfil(("AdresSklepu", "http://127.0.0.1:1/"), ("LoginFTP", "api"), ("HasloFTP", "tajne"));
            // Port 1 on loopback refuses the connection. The call must throw a connectivity error,
            // not return an empty order list.
            Assert.Contains("łącznością ze sklepem", Assert.ThrowsAny<System.Exception>(() => Program.ProviderSklepowy.PobierzZamowienia()).Message);
        }

        [Fact]
        public void KategoriaZNajblizszegoZnanegoPrzodka()
        {
            // Pełnej ścieżki nie ma wśród kategorii sklepu: liczy się najbliższy znany przodek.
            var kategorie = new Dictionary<string, int> { { "Dom", 1 }, { "Dom / Kuchnia", 2 } };
            string nazwa;
            // "Dom\Kuchnia\Kubki" is not a key, but its parent "Dom / Kuchnia" is. The result is
            // 2, and nazwa is that ancestor's last segment.
            Assert.Equal(2, ShoperSklep.ShoperHelper.ZnajdźKategorie(new List<ShoperSklep.KategorieDrzewo>(), kategorie, "Dom\\Kuchnia\\Kubki", out nazwa));
            Assert.Equal("Kuchnia", nazwa);
        }

        [Fact]
        public void PoleceniaUsunOprozniajaSklep()
        {
            using (var sklep = Pomoc.Sklep())
            {
                var profil = Pomoc.ProfilZeSklepem(sklep);
                Directory.CreateDirectory(Path.Combine(profil, "Test_zdjecia"));
                File.WriteAllBytes(Path.Combine(profil, "Test_zdjecia", "KUB-1.jpg"), new byte[] { 1 });
                var kubek = Towar(1, "KUB-1", 50m, 10, "Dom\\Kuchnia;");
                kubek.Zdjęcia.Add("KUB-1.jpg");
                // An empty string is passed as the first argument instead of
                // ITranslacjaDuzaPaczka().
                Program.ProviderSklepowy.ZaimportujDużąPaczkęNaSklepie("", Paczka(kubek));
                Assert.Single(sklep.Tabela("image"));
                // Images are removed first, while the product still exists.
                Program.WykonajPolecenie("usun-zdjecia");
                Assert.Empty(sklep.Tabela("image"));
                // Each table is checked as non-empty before its command, so an empty table
                // afterwards is caused by that command. The order is products, then categories,
                // then producers.
                foreach (var (polecenie, tabela) in new[] { ("usun-towary", "product"), ("usun-kategorie", "category"), ("usun-producentow", "producer") })
                {
                    Assert.NotEmpty(sklep.Tabela(tabela));
                    Program.WykonajPolecenie(polecenie);
                    Assert.Empty(sklep.Tabela(tabela));
                }
            }
        }
    }
}
