using System;
using System.IO;
using System.Linq;
using SynchronizatorECommerce2Ksiegowy;
using Xunit;

namespace Tests
{
    [Collection("Program")]
    public class ProgramTests
    {
        static string NowyProfil()
        {
            var katalog = Path.Combine(Path.GetTempPath(), "profil_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            return katalog;
        }

        [Fact]
        public void UstawieniaProfiluWracajaPodKluczamiZPlanu()
        {
            var profil = NowyProfil();
            Konfiguracja.Wczytaj(profil);
            var k = Konfiguracja.Instancja;
            k.ZapiszUstawienie("SystemKsiegowy", "Optima");
            k.ZapiszUstawienie("Optima_BazaSerwer", "127.0.0.1,1433");
            k.ZapiszUstawienie("Optima_NazwaMagazynu", "MAG;SKLEP");
            k.ZapiszUstawienie("Optima_PoczatekKategoriiDoEksportu", "Sklep;Hurt");
            k.ZapiszUstawienie("Optima_StanyTowarowZRezerwacja", "Tak");
            k.ZapiszUstawienie("Optima_FormatujNIP", "1");
            k.ZapiszUstawienie("Optima_SposóbLiczeniaCen", 2);
            k.ZapiszUstawienie("Optima_NieWysylajBezKategorii", true);
            k.ZapiszUstawienie("Debug", true);

            Konfiguracja.Wczytaj(profil);
            k = Konfiguracja.Instancja;
            Assert.Equal(profil + Path.DirectorySeparatorChar, k.KatalogWybranegoProfilu);
            Assert.Equal("Optima", k.SystemKsiegowy);
            Assert.True(k.Debug);
            k.Prowajder = "Optima";
            Assert.Equal("127.0.0.1,1433", k.SerwerBazyDanychSystemuKsiegowego);
            Assert.Equal(new[] { "MAG", "SKLEP" }, k.SymbolNazwaMagazynuSystemuKsiegowego);
            Assert.Equal(new[] { "Sklep", "Hurt" }, k.PoczatekKategoriiDoEksportu);
            Assert.True(k.StanyTowarowZRezerwacja);
            Assert.True(k.FormatujNIPZKreskami);
            Assert.Equal(2, k.SposóbLiczeniaCen);
            Assert.True(k.NieWysylajTowarowBezKategoriiNaSklepie);
            k.Prowajder = "WFMag";
            Assert.Equal("", k.SerwerBazyDanychSystemuKsiegowego);
            Assert.Empty(k.SymbolNazwaMagazynuSystemuKsiegowego);
        }

        [Fact]
        public void PolecenieBezSystemuKsiegowegoKonczySieBledem()
        {
            var profil = NowyProfil();
            Assert.NotEqual(0, Program.Main(new[] { profil, "pelna" }));
            Assert.Contains("Nie wybrano systemu księgowego", File.ReadAllText(Path.Combine(profil, "log.txt")));
            Assert.NotEqual(0, Program.Main(new[] { profil, "usun-towary" }));
            Assert.NotEqual(0, Program.Main(new[] { profil, "nieznane" }));
        }

        [Fact]
        public void WyborZapisanyWOknieWracaPoPonownymOtwarciu()
        {
            Pomoc.NowyProfil(("SystemKsiegowy", "Hurtownia"));
            // Zakładka hurtowni ustawia po wypełnieniu list domyślne pozycje (0 i 1); zapisany wybór ma pierwszeństwo.
            foreach (var (sposob, kiedyWiele) in new[] { ("3", "0"), ((string)null, (string)null) })
                using (var okno = new OknoGlowne())
                {
                    okno.Show();
                    var listy = Pomoc.Kontrolki(okno).OfType<Evrotec.CustomComboBox>().ToList();
                    var sposobLiczenia = listy.Single(k => k.Name == "Hurtownia_SposóbLiczeniaCen");
                    var wieleKategorii = listy.Single(k => k.Name == "Hurtownia_KiedyWieleKategorii");
                    if (sposob != null) (sposobLiczenia.SelectedItem, wieleKategorii.SelectedItem) = (sposob, kiedyWiele);
                    else Assert.Equal(("3", "0"), (sposobLiczenia.SelectedItem, wieleKategorii.SelectedItem));
                    Pomoc.Przycisk(okno, "Zapisz").PerformClick();
                }
            Assert.Equal(("3", "0"), (Konfiguracja.Instancja.PobierzUstawienie("Hurtownia_SposóbLiczeniaCen", ""), Konfiguracja.Instancja.PobierzUstawienie("Hurtownia_KiedyWieleKategorii", "")));
        }

        [Fact]
        public void LiczbyZPrzecinkiemIKropka()
        {
            Assert.Equal(12.5m, Extensions.ParserPrzecinekKropka("12,5"));
            Assert.Equal(12.5m, Extensions.ParserPrzecinekKropka(" 12.50 "));
            Assert.Equal(-3m, Extensions.ParserPrzecinekKropka("-3"));
            Assert.ThrowsAny<FormatException>(() => Extensions.ParserPrzecinekKropka("abc"));
        }

        [Fact]
        public void NipZKreskami()
        {
            Assert.Equal("123-456-78-90", Helpers.Instancja.formatNip("1234567890"));
            Assert.Equal("123-456-78-90", Helpers.Instancja.formatNip("123 456 78 90"));
            Assert.Equal("PL12345", Helpers.Instancja.formatNip("PL12345"));
        }

        [Fact]
        public void PlikZamowienWczytanyDoZamowien()
        {
            var profil = NowyProfil();
            Konfiguracja.Wczytaj(profil);
            var plik = Path.Combine(profil, "zamowienia.xml");
            File.WriteAllText(plik, @"<?xml version=""1.0"" encoding=""UTF-8""?>
<zamowienia>
		<zamowienie>
				<numer>17</numer>
				<magazyn_docelowy></magazyn_docelowy>
				<kwota_brutto>135.30</kwota_brutto>
				<kwota_netto>135.30</kwota_netto>
				<klient>
					<firma><![CDATA[Firma & Syn]]></firma>
					<nip>1234567890</nip>
					<imie_nazwisko><![CDATA[Jan Kowalski]]></imie_nazwisko>
					<adres><![CDATA[Polna 1 ]]></adres>
					<kod_pocztowy><![CDATA[00-001]]></kod_pocztowy>
					<miasto><![CDATA[Warszawa]]></miasto>
					<panstwo><![CDATA[Polska]]></panstwo>
					<email><![CDATA[jan@example.com]]></email>
					<telefon><![CDATA[500600700]]></telefon>
				</klient>
				<adres_dostawy>
<nazwa><![CDATA[ Anna Nowak]]></nazwa>
<ulica><![CDATA[Leśna 2 ]]></ulica>
<kod_pocztowy><![CDATA[30-001]]></kod_pocztowy>
<miasto><![CDATA[Kraków]]></miasto>
<panstwo><![CDATA[Polska]]></panstwo>
<email><![CDATA[]]></email>
<telefon>600</telefon>
</adres_dostawy>
				<produkty> 
                    <produkt>
						<id></id>
						<indeks><![CDATA[SYM-1]]></indeks>
						<nazwa><![CDATA[Kubek]]></nazwa>
						<ilosc>2</ilosc>
						<netto_jedn>40,65</netto_jedn>
						<brutto_jedn>50,00</brutto_jedn>
						<netto>81,30</netto>
						<brutto>100,00</brutto>
						
					</produkt></produkty>
				<wysylka>
					<netto></netto>
					<brutto>15.30</brutto>
					<nazwa><![CDATA[Kurier]]></nazwa>
				</wysylka>
				<platnosc_nazwa>Przelew</platnosc_nazwa>
				<uwagi><![CDATA[Proszę
dzwonić]]></uwagi>
				<typ_dokumentu><![CDATA[]]></typ_dokumentu>
	</zamowienie></zamowienia>");

            var o = ObslugaZamowien.WczytajZamowienia(plik).Single();
            Assert.Equal("17", o.Numer);
            Assert.Equal("Firma & Syn", o.Klient.Firma);
            Assert.Equal("1234567890", o.Klient.NIP);
            Assert.Equal("jan@example.com", o.Klient.Adres.Email);
            Assert.Equal("Polna 1", o.Klient.Adres.Ulica);
            var towar = o.Towary[0];
            Assert.Equal(("SYM-1", 2m, 40.65m, 50m, false), (towar.Symbol, towar.Ilosc, towar.CenaNetto, towar.CenaBrutto, towar.Dostawa));
            var dostawa = o.Towary[1];
            Assert.Equal(("Kurier", 1m, 15.30m, true), (dostawa.Symbol, dostawa.Ilosc, dostawa.CenaBrutto, dostawa.Dostawa));
            Assert.Equal("Przelew", Helpers.Instancja.PobierzPlatnoscDoZamowienia(o, true));
            Konfiguracja.Instancja.ZapiszUstawienie(Helpers.KluczPlatnosci("Przelew"), "Przelew bankowy");
            Assert.Equal("Przelew bankowy", Helpers.Instancja.PobierzPlatnoscDoZamowienia(o, true));
            Assert.Equal("Proszę dzwonić", Helpers.Instancja.ParserUwagDoZamowienia(o, true));

            ObslugaZamowien.OznaczBrakujace(17, true);
            ObslugaZamowien.OznaczBrakujace(18, true);
            ObslugaZamowien.OznaczBrakujace(17, false);
            Assert.Equal(new[] { 18 }, ObslugaZamowien.ListaIDBrakujacychZamowienINT);
        }
    }
}
