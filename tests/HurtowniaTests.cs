/*
 * Runs the wholesaler plug-in end to end against XML feeds served from a local folder by
 * SerwerPlikow. Profiles are built from setting pairs, and Program.Main runs a full or small
 * export into a test shop whose tables are then checked. Other tests call the provider's
 * SaveFullXML directly, after writing the category, producer and per-product price-rule files into
 * the profile. The rest drive the configuration tab and the price-change form through their
 * WinForms controls. Price rules live in static KategorieModel lists, which the constructor
 * empties before each test.
 */
using System.Collections.Generic;
using System.IO;
using HurtowniaProvider.Model;
using System.Linq;
using SynchronizatorECommerce2Ksiegowy;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel. These tests share Program's
    /// providers and the static KategorieModel lists, so they must stay in this collection.
    /// </summary>
    [Collection("Program")]
    public class HurtowniaTests
    {
        public HurtowniaTests()
        {
            // Reguły cen są statyczne w wtyczce; każdy test zaczyna od plików swojego profilu.
            KategorieModel.ListaKategorii.Clear();
            KategorieModel.ListaProducentów.Clear();
            KategorieModel.ListaCen.Clear();
        }

        /// <summary>
        /// The base pairs select the plug-in, name the wholesaler, set a token, and point all four
        /// feed addresses at files under feed.Adres; the pairs in inne are appended after them.
        /// </summary>
        static (string, object)[] Hurtownia(SerwerPlikow feed, params (string, object)[] inne)
        {
            return new (string, object)[]
            {
                ("SystemKsiegowy", "Hurtownia"), ("Hurtownia_NazwaPodmiotu", "Hurtownia lokalna"), ("Hurtownia_BazaLogin", "token"),
                ("Hurtownia_AdresProdukty", feed.Adres + "produkty.xml"), ("Hurtownia_AdresStany", feed.Adres + "stany.xml"),
                ("Hurtownia_AdresCenKlienta", feed.Adres + "cenyklienta.xml"), ("Hurtownia_AdresCenDetalicznych", feed.Adres + "cenydetaliczne.xml")
            }.Concat(inne).ToArray();
        }

        [Fact]
        public void PelnaZHurtowniNaSklep()
        {
            using (var feed = new SerwerPlikow("hurtownia"))
            using (var sklep = Pomoc.Sklep())
            {
                var profil = Pomoc.ProfilZeSklepem(sklep, Hurtownia(feed));
                // The arguments are the profile folder and the export kind; 0 is the expected exit
                // code of a successful run.
                Assert.Equal(0, Program.Main(new[] { profil, "pelna" }));
                var produkty = sklep.Tabela("product");
                // Codes are sorted ordinally, so the expected order does not depend on the current
                // culture.
                Assert.Equal(new[] { "KUB-1", "LAMP-1", "TAL-1" }, produkty.Select(p => (string)p["code"]).OrderBy(c => c, System.StringComparer.Ordinal));
                var kubek = produkty.Single(p => (string)p["code"] == "KUB-1");
                // The feed gives KUB-1 a client price of 12,30 PLN and a stock of 12, the same
                // values the next test replaces.
                Assert.Equal((12.30m, 12m), ((decimal)kubek["stock"]["price"], (decimal)kubek["stock"]["stock"]));
                // Images are saved under the profile in hurtownia_zdjecia, named after the
                // lower-cased product code; only the mug has one, so the shop holds a single
                // image.
                Assert.True(File.Exists(Path.Combine(profil, "hurtownia_zdjecia", "kub-1.jpg")));
                Assert.Single(sklep.Tabela("image"));
                Assert.Equal(new[] { "Dom", "Kuchnia", "Oświetlenie" }, sklep.Tabela("category").Select(k => (string)k.SelectToken("translations.pl_PL.name")).OrderBy(n => n, System.StringComparer.Ordinal));

                // Lampa bez marki i talerz bez listy kategorii nie przerywają pobrania oferty.
                File.WriteAllText(Path.Combine(feed.Katalog, "produkty.xml"), File.ReadAllText(Path.Combine(feed.Katalog, "produkty.xml"))
                    .Replace("<marka>Acme</marka>\n    <vat>8</vat>", "<vat>8</vat>").Replace("<marka>Betax</marka>", "<marka>Acme</marka>")
                    .Replace("<kategorie>\n      <kategoria><nazwa>Kuchnia</nazwa><sciezka>Dom &gt; Kuchnia</sciezka></kategoria>\n    </kategorie>\n    <zdjecia />", "<zdjecia />"));
                var towary = new DictionaryExt<int, Towar>();
                // This call skips Main and reads the edited feed directly. The Replace calls above
                // match the fixture text exactly, newlines and indentation included, so if the
                // fixture changes they do nothing and this test stops covering the missing brand
                // and category.
                Program.Providerzy["Hurtownia"].SaveFullXML(ref towary);
                Assert.Equal(new[] { 101, 102, 103 }, towary.Keys.OrderBy(k => k));
                // Item 102 lost its category list and gets an empty group name; 103 lost its brand
                // and gets a null producer, and both are still in the offer.
                Assert.Equal(("", null), (towary[102].NazwaGrupy, towary[103].ProducentNazwa));
            }
        }
    
        [Fact]
        public void MalaZHurtowniZmieniaStanyICeny()
        {
            using (var feed = new SerwerPlikow("hurtownia"))
            using (var sklep = Pomoc.Sklep())
            {
                var profil = Pomoc.ProfilZeSklepem(sklep, Hurtownia(feed));
                Assert.Equal(0, Program.Main(new[] { profil, "pelna" }));
                // After the full run, the stock file changes 12 to 7 and the client price 12,30 to
                // 14,76; the small run must carry both into the shop.
                File.WriteAllText(Path.Combine(feed.Katalog, "stany.xml"), File.ReadAllText(Path.Combine(feed.Katalog, "stany.xml")).Replace("<ilosc>12</ilosc>", "<ilosc>7</ilosc>"));
                File.WriteAllText(Path.Combine(feed.Katalog, "cenyklienta.xml"), File.ReadAllText(Path.Combine(feed.Katalog, "cenyklienta.xml")).Replace("12,30 PLN", "14,76 PLN"));
                Assert.Equal(0, Program.Main(new[] { profil, "mala" }));
                var kubek = sklep.Tabela("product").Single(p => (string)p["code"] == "KUB-1");
                Assert.Equal((14.76m, 7m), ((decimal)kubek["stock"]["price"], (decimal)kubek["stock"]["stock"]));
            }
        }

        static DictionaryExt<int, Towar> Pelna(SerwerPlikow feed, params (string, object)[] ustawienia)
        {
            // No per-product rules file is written, and Dom gets no extra subcategory.
            return Pelna(feed, null, "", ustawienia);
        }

        /// <summary>Full export with the profile's price rules: per product (cenyTowarow), categories (Dom, Dom / Kuchnia and kategorieDodatkowe under Dom) and producers.</summary>
        static DictionaryExt<int, Towar> Pelna(SerwerPlikow feed, string cenyTowarow, string kategorieDodatkowe, params (string, object)[] ustawienia)
        {
            var profil = Pomoc.NowyProfil(Hurtownia(feed, ustawienia));
            // With null, no hurtownia_ceny.csv is written at all.
            if (cenyTowarow != null) File.WriteAllText(Path.Combine(profil, "hurtownia_ceny.csv"), cenyTowarow);
            // Dom and its Kuchnia subcategory both add 10% and map to the shop category "Sklep /
            // Naczynia"; kategorieDodatkowe is inserted as further subcategories of Dom.
            File.WriteAllText(Path.Combine(profil, "hurtownia_kategorie.xml"), @"<kategorie>
	<kategoria opcje=""procent"" cena=""10"" zaokraglanie=""False"" poziomCeny=""mojej"" kategoriaNaSklepie=""Sklep / Naczynia"">
		<nazwa><![CDATA[Dom]]></nazwa>
		<podkategoria1 opcje=""procent"" cena=""10"" zaokraglanie=""False"" poziomCeny=""mojej"" kategoriaNaSklepie=""Sklep / Naczynia"">
			<nazwa><![CDATA[Kuchnia]]></nazwa>
		</podkategoria1>" + kategorieDodatkowe + @"
	</kategoria>
</kategorie>");
            // Acme adds 5 zł. Betax changes nothing but is marked nieEksportuj, so its products
            // are dropped.
            File.WriteAllText(Path.Combine(profil, "hurtownia_producenci.xml"), @"<producenci>
	<producent opcje=""złotych"" cena=""5"" nieEksportuj=""False"" zaokraglanie=""False"" poziomCeny=""mojej""><nazwa><![CDATA[Acme]]></nazwa></producent>
	<producent opcje=""procent"" cena=""0"" nieEksportuj=""True"" zaokraglanie=""False"" poziomCeny=""mojej""><nazwa><![CDATA[Betax]]></nazwa></producent>
</producenci>");
            var towary = new DictionaryExt<int, Towar>();
            Program.Providerzy["Hurtownia"].SaveFullXML(ref towary);
            return towary;
        }

        [Fact]
        public void RegulyCenWgSposobuLiczenia()
        {
            using (var feed = new SerwerPlikow("hurtownia"))
            {
                // Kubek (Acme +5 zł, Dom / Kuchnia +10%), 12,30 brutto: kategoria 13,53 < producent 17,30.
                // Lampa (Acme, Dom / Oświetlenie +20%), 108,00 brutto: producent 113,00 < kategoria 129,60.
                const string oswietlenie = @"<podkategoria1 opcje=""procent"" cena=""20"" zaokraglanie=""False"" poziomCeny=""mojej"" kategoriaNaSklepie=""Sklep / Lampy""><nazwa><![CDATA[Oświetlenie]]></nazwa></podkategoria1>";
                // Keys are Hurtownia_SposóbLiczeniaCen values; values are the expected prices of
                // (101 mug, 103 lamp). Mug: category 12.30 × 1.10 = 13.53, producer 12.30 + 5 =
                // 17.30. Lamp: category 108 × 1.20 = 129.60, producer 108 + 5 = 113. Mode 0 takes
                // the category price, 1 the producer price, 2 the lower and 3 the higher.
                var oczekiwane = new Dictionary<int, (decimal, decimal)> { { 0, (13.53m, 129.60m) }, { 1, (17.30m, 113m) }, { 2, (13.53m, 113m) }, { 3, (17.30m, 129.60m) } };
                foreach (var sposob in oczekiwane)
                {
                    var towary = Pelna(feed, null, oswietlenie, ("Hurtownia_SposóbLiczeniaCen", sposob.Key), ("Hurtownia_KiedyWieleKategorii", "1"));
                    Assert.Equal(sposob.Value, (towary[101].CenaBrutto, towary[103].CenaBrutto));
                }
                // Obie reguły lampy dają tę samą cenę (+5 zł): tryby 2 i 3 biorą ją, nie cenę klienta.
                const string oswietlenieZlotych = @"<podkategoria1 opcje=""złotych"" cena=""5"" zaokraglanie=""False"" poziomCeny=""mojej"" kategoriaNaSklepie=""Sklep / Lampy""><nazwa><![CDATA[Oświetlenie]]></nazwa></podkategoria1>";
                foreach (var sposob in new[] { 2, 3 })
                    Assert.Equal(113m, Pelna(feed, null, oswietlenieZlotych, ("Hurtownia_SposóbLiczeniaCen", sposob), ("Hurtownia_KiedyWieleKategorii", "1"))[103].CenaBrutto);
                // Lampa bez kategorii w pliku reguł: cena zostaje ceną klienta.
                Assert.Equal(108m, Pelna(feed, ("Hurtownia_SposóbLiczeniaCen", 1))[103].CenaBrutto);
                // Reguła towaru wygrywa z regułami kategorii i producenta; z powtórzonego symbolu liczy się ostatni wiersz: +2 zł od ceny klienta.
                var kubek = Pelna(feed, "KUB-1;0;1;mojej;złotych;False\nKUB-1;0;2;mojej;złotych;False\n", "")[101];
                Assert.Equal((14.30m, 9.24m), (kubek.CenaBrutto, kubek.CenaNetto));
            }
        }

        [Fact]
        public void ZmianyCenyIZaokraglanie()
        {
            // 12.30 + 10% = 13.53. With rounding it becomes the whole 14. A change of -20 zł would
            // give -7.70, and the price is expected to stay 12.30. "sztywna" sets the price to
            // 9.99 whatever the input.
            var kategoria = new Kategorie("K", 1);
            kategoria.PrzeliczanieCen = new ZmianaCenyProduktu("procent", 10, false, "mojej");
            Assert.Equal(13.53m, kategoria.ObliczNowąCenę(12.30m));
            kategoria.PrzeliczanieCen = new ZmianaCenyProduktu("procent", 10, true, "mojej");
            Assert.Equal(14m, kategoria.ObliczNowąCenę(12.30m));
            kategoria.PrzeliczanieCen = new ZmianaCenyProduktu("złotych", -20, false, "mojej");
            Assert.Equal(12.30m, kategoria.ObliczNowąCenę(12.30m));
            kategoria.PrzeliczanieCen = new ZmianaCenyProduktu("sztywna", 9.99m, false, "mojej");
            Assert.Equal(9.99m, kategoria.ObliczNowąCenę(12.30m));
        }

        [Fact]
        public void FiltryTowarowHurtowni()
        {
            using (var feed = new SerwerPlikow("hurtownia"))
            {
                // Betax nie jest eksportowany; bez kategorii na sklepie odpada lampa (Oświetlenie nieprzypisane).
                var towary = Pelna(feed, ("Hurtownia_NieWysylajBezKategorii", true));
                // 102 is Betax, dropped by its producer rule. 103, the lamp, falls under
                // Oświetlenie, which has no shop category here.
                Assert.Equal(new[] { 101 }, towary.Keys);
                Assert.Equal("Sklep / Naczynia", towary[101].NazwaGrupy);
                Assert.Equal(new[] { 101, 103 }, Pelna(feed).Keys.OrderBy(k => k));
                // Only the mug has a picture in the feed, so requiring pictures leaves 101.
                Assert.Equal(new[] { 101 }, Pelna(feed, ("Hurtownia_NieWysylajBezZdjec", true)).Keys);
                // Only the mug carries a Kolor value of Biały; no product has Szary.
                Assert.Empty(Pelna(feed, ("Filtry", "Kolor:Szary")).Keys);
                Assert.Equal(new[] { 101 }, Pelna(feed, ("Filtry", "Kolor:Biały")).Keys);
            }
        }
    
        [Fact]
        public void PobranieOfertyWZakladceBudujeDrzewoKategorii()
        {
            using (var feed = new SerwerPlikow("hurtownia"))
            {
                var profil = Pomoc.NowyProfil(Hurtownia(feed));
                using (var okno = new OknoGlowne())
                {
                    okno.Show();
                    Pomoc.Kontrolki(okno).OfType<System.Windows.Forms.Button>().Single(b => b.Name == "button1").PerformClick();
                    // Saving writes hurtownia_kategorie.xml into the profile built just above,
                    // which the assertion below reads.
                    Pomoc.Przycisk(okno, "Zapisz").PerformClick();
                }
                // Ścieżki "Dom > Kuchnia" i "Dom > Oświetlenie": podkategorie zostają pod swoim rodzicem.
                var dom = System.Xml.Linq.XElement.Load(Path.Combine(profil, "hurtownia_kategorie.xml")).Elements("kategoria").Single();
                Assert.Equal(("Dom", "Kuchnia, Oświetlenie"), ((string)dom.Element("nazwa"), string.Join(", ", dom.Elements("podkategoria1").Select(k => (string)k.Element("nazwa")))));
            }
        }

        [Fact]
        public void EdycjaKategoriiWZakladce()
        {
            var profil = Pomoc.NowyProfil(("SystemKsiegowy", "Hurtownia"));
            File.WriteAllText(Path.Combine(profil, "hurtownia_kategorie.xml"), @"<kategorie>
	<kategoria opcje=""procent"" cena=""0"" zaokraglanie=""False"" kategoriaNaSklepie=""Sklep / Dom &amp; Ogród""><nazwa>Dom</nazwa>
		<podkategoria1 opcje=""procent"" cena=""0"" zaokraglanie=""False"" kategoriaNaSklepie=""Sklep / &quot;Kuchnia&quot;""><nazwa>Kuchnia</nazwa></podkategoria1></kategoria>
	<kategoria opcje=""procent"" cena=""0"" zaokraglanie=""False"" kategoriaNaSklepie=""""><nazwa>Ogród</nazwa></kategoria>
</kategorie>");
            using (var okno = new OknoGlowne())
            {
                okno.Show();
                var zakladka = Pomoc.Kontrolki(okno).OfType<HurtowniaProvider.TabKonfiguracja1>().Single();
                // Usunięcie zaznaczonej kategorii z menu drzewa, potem zapis: zostaje reszta, ze znakami & i " w kategorii sklepu.
                var drzewo = Pomoc.Kontrolki(zakladka).OfType<BrightIdeasSoftware.TreeListView>().Single(t => t.Name == "treeListView");
                drzewo.Items.Cast<System.Windows.Forms.ListViewItem>().Single(w => w.Text.EndsWith("Ogród")).Selected = true;
                drzewo.ContextMenuStrip.Items.Cast<System.Windows.Forms.ToolStripItem>().Single(m => m.Text == "Usuń").PerformClick();
                Pomoc.Przycisk(okno, "Zapisz").PerformClick();
            }
            var dom = System.Xml.Linq.XElement.Load(Path.Combine(profil, "hurtownia_kategorie.xml")).Elements("kategoria").Single();
            Assert.Equal(("Sklep / Dom & Ogród", "Sklep / \"Kuchnia\""), ((string)dom.Attribute("kategoriaNaSklepie"), (string)dom.Element("podkategoria1").Attribute("kategoriaNaSklepie")));

            // Zmiana ceny kategorii z pustym zapisanym poziomem ceny: zapis bez wybranego poziomu odmawia komunikatem, nie kończy się wyjątkiem.
            var zamykanie = new System.Windows.Forms.Timer { Interval = 1000, Enabled = true };
            zamykanie.Tick += (s, e) => { foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => !(f is HurtowniaProvider.ZmianaCeny)).ToList()) f.Close(); };
            using (var zmiana = new HurtowniaProvider.ZmianaCeny(new Kategorie("Dom", 1) { PrzeliczanieCen = new ZmianaCenyProduktu("procent", 10, false, "") }, true, true))
            {
                zmiana.Show();
                Pomoc.Kontrolki(zmiana).OfType<System.Windows.Forms.TextBox>().Single(t => t.Name == "textBoxKwota").Text = "10";
                Pomoc.Przycisk(zmiana, "Zapisz").PerformClick();
                // A null NowaCena means the form stored no new price.
                Assert.Null(zmiana.NowaCena);
            }
            zamykanie.Dispose();
        }

        [Fact]
        public void TestZakladkiHurtowniOdmawia()
        {
            // Each call adds the setting missing from the previous one, so the next check in order
            // is reached: wholesaler, token, then the product address.
            Assert.Contains("Musisz wybrać z listy jedną hurtownię!", Pomoc.TestZakladki(("SystemKsiegowy", "Hurtownia")).log);
            Assert.Contains("Musisz podać token do API!", Pomoc.TestZakladki(("SystemKsiegowy", "Hurtownia"), ("Hurtownia_NazwaPodmiotu", "Hurtownia lokalna")).log);
            Assert.Contains("Adres do pobierania produktów musi zawierać przedrostek http://", Pomoc.TestZakladki(("SystemKsiegowy", "Hurtownia"), ("Hurtownia_NazwaPodmiotu", "Hurtownia lokalna"),
                ("Hurtownia_BazaLogin", "token"), ("Hurtownia_NIP", "1234567890"), ("Hurtownia_AdresProdukty", "ftp://127.0.0.1/produkty.xml")).log);
            // Adres https przechodzi sprawdzenie przedrostka.
            Assert.DoesNotContain("przedrostek", Pomoc.TestZakladki(("SystemKsiegowy", "Hurtownia"), ("Hurtownia_NazwaPodmiotu", "Hurtownia lokalna"),
                ("Hurtownia_BazaLogin", "token"), ("Hurtownia_NIP", "1234567890"), ("Hurtownia_AdresProdukty", "https://127.0.0.1:1/produkty.xml")).log);
            // Tylko towary z przypisaną kategorią sklepu: wystarczy przypisanie podkategorii, bez żadnego przypisania test odmawia.
            using (var feed = new SerwerPlikow("hurtownia"))
                foreach (var (kategoriaSklepu, wynik) in new[] { ("Sklep / Naczynia", true), ("", false) })
                {
                    // The first pass maps only Kuchnia to a shop category and the tab test passes;
                    // the second maps nothing and it fails.
                    var profil = Pomoc.NowyProfil(Hurtownia(feed, ("Hurtownia_NIP", "1234567890"), ("Hurtownia_NieWysylajBezKategorii", true)));
                    File.WriteAllText(Path.Combine(profil, "hurtownia_kategorie.xml"), @"<kategorie><kategoria opcje=""procent"" cena=""0"" zaokraglanie=""False"" kategoriaNaSklepie=""""><nazwa>Dom</nazwa>
	<podkategoria1 opcje=""procent"" cena=""0"" zaokraglanie=""False"" kategoriaNaSklepie=""" + kategoriaSklepu + @"""><nazwa>Kuchnia</nazwa></podkategoria1></kategoria></kategorie>");
                    Assert.Equal(wynik, Pomoc.TestZakladkiBiezacegoProfilu().wynik);
                }
        }
    }
}
