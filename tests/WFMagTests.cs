using System.IO;
using System.Linq;
using SqlServer;
using SynchronizatorECommerce2Ksiegowy;
using Xunit;

namespace Tests
{
    [Collection("Program")]
    public class WFMagTests
    {
        static SerwerSql Baza()
        {
            var serwer = new SerwerSql(0, "sa", "tajne", Path.Combine(Path.GetTempPath(), "bazy_" + System.Guid.NewGuid().ToString("N")));
            serwer.Wykonaj("WFMAG_TEST", File.ReadAllText(Path.Combine(Pomoc.Katalog, "dane", "wfmag.sql")));
            return serwer;
        }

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

        static DictionaryExt<int, Towar> Towary(SerwerSql baza, params (string, object)[] inne)
        {
            Pomoc.NowyProfil(WFMag(baza, inne));
            var towary = new DictionaryExt<int, Towar>();
            Program.WybranyProvider().SaveFullXML(ref towary);
            return towary;
        }

        [Fact]
        public void PelnaZWFMag()
        {
            using (var baza = Baza())
            {
                var towary = Towary(baza);
                var kubek = towary[10];
                Assert.Equal(("KUB-1", "Kubek", 40.65m, 50m, 23m, 12m), (kubek.Symbol, kubek.NazwaTowaru, kubek.CenaNetto, kubek.CenaBrutto, kubek.StawkaVAT, kubek.StanDostepnyTowaru));
                Assert.Equal(("Acme", "5901234123457", "Sklep\\Kuchnia"), (kubek.ProducentNazwa, kubek.PodstawowyKodKreskowy, kubek.NazwaGrupy));
                Assert.Equal("Biały", kubek.PolaWlasne.Single(p => p.Key == "Kolor").Value);
                Assert.Equal(2, towary.Count);
            }
        }
    }
}
