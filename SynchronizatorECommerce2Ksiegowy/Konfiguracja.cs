/*
 * Keeps a profile's settings as a flat map of string keys to raw text, loaded from and saved back
 * to one XML file of ustawienie elements in the profile directory. Wczytaj builds a fresh instance
 * and swaps it into the static Instancja, which the rest of the program reads. Every write through
 * ZapiszUstawienie rewrites the whole file at once. Typed properties read the map on each access
 * through PobierzUstawienie, so they reflect the latest write. Provider-specific properties build
 * their key from the current Prowajder, which callers set before reading them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Ustawienia profilu: jeden plik konfiguracja.xml w katalogu profilu. Ustawienia dostawcy
    /// (systemu księgowego) mają klucz Prowajder + "_" + przyrostek, pozostałe - nazwę właściwości.
    /// </summary>
    public class Konfiguracja
    {
        public const string NazwaPliku = "konfiguracja.xml";
        /// <summary>
        /// Until Wczytaj runs, this instance has no profile directory, so writes stay in memory and
        /// are not saved to disk.
        /// </summary>
        public static Konfiguracja Instancja { get; private set; } = new Konfiguracja();

        /// <summary>
        /// Values are kept as text exactly as written to the file; conversion to a type happens
        /// only when a value is read.
        /// </summary>
        readonly Dictionary<string, string> ustawienia = new Dictionary<string, string>();

        /// <summary>
        /// Not stored in the file and not copied by Wczytaj, so a freshly loaded instance starts
        /// with null; with null, Dostawcy("BazaLogin") reads the key "_BazaLogin".
        /// </summary>
        public string Prowajder { get; set; }
        public string KatalogWybranegoProfilu { get; private set; } = "";

        public static void Wczytaj(string katalogProfilu)
        {
            var konfiguracja = new Konfiguracja();
            var katalog = Path.GetFullPath(katalogProfilu);
            // A trailing separator lets file paths be formed by plain concatenation, as here and
            // in Log.
            if (!katalog.EndsWith(Path.DirectorySeparatorChar.ToString())) katalog += Path.DirectorySeparatorChar;
            Directory.CreateDirectory(katalog);
            konfiguracja.KatalogWybranegoProfilu = katalog;
            var plik = katalog + NazwaPliku;
            if (File.Exists(plik))
                foreach (var u in XElement.Load(plik).Elements("ustawienie"))
                    konfiguracja.ustawienia[(string)u.Attribute("klucz")] = u.Value;
            // Swapped in only after the file was read, so a load that throws leaves the previous
            // instance in place.
            Instancja = konfiguracja;
        }

        void Zapisz()
        {
            if (string.IsNullOrEmpty(KatalogWybranegoProfilu)) return;
            // Keys are written in sorted order, so the file layout does not depend on the order in
            // which settings were changed.
            new XElement("ustawienia", ustawienia.OrderBy(u => u.Key).Select(u => new XElement("ustawienie", new XAttribute("klucz", u.Key), u.Value)))
                .Save(KatalogWybranegoProfilu + NazwaPliku);
        }

        /// <summary>
        /// Turns the stored text into T, falling back to domyslna when the key is missing or the
        /// text cannot be converted. Example: a bool saved through ZapiszUstawienie is stored as
        /// "True" and read back via Convert.ChangeType as true; "1" takes the shortcut below; "abc"
        /// read as int returns domyslna.
        /// </summary>
        public T PobierzUstawienie<T>(string klucz, T domyslna)
        {
            string wartosc;
            if (!ustawienia.TryGetValue(klucz, out wartosc) || wartosc == null) return domyslna;
            try
            {
                // For a Nullable target such as int?, the text is converted to the underlying int.
                var typ = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                // Strings are returned as stored, including an empty one, so for strings an empty
                // value does not fall back to the default.
                if (typ == typeof(string)) return (T)(object)wartosc;
                // For non-string types an empty stored value means not set.
                if (string.IsNullOrEmpty(wartosc)) return domyslna;
                if (typ == typeof(bool) && (wartosc == "0" || wartosc == "1")) return (T)(object)(wartosc == "1");
                return (T)Convert.ChangeType(wartosc, typ, CultureInfo.InvariantCulture);
            }
            catch (Exception) { return domyslna; }
        }

        public void ZapiszUstawienie(string klucz, object wartosc)
        {
            // Null becomes an empty string; values are formatted with the invariant culture, so
            // decimals use a dot and bools become True or False.
            ustawienia[klucz] = wartosc == null ? "" : Convert.ToString(wartosc, CultureInfo.InvariantCulture);
            // The file is rewritten on every single change.
            Zapisz();
        }

        /// <summary>
        /// Usuwa powiązania identyfikatorów towarów księgowych z towarami sklepu (dopasowanie po symbolu buduje je od nowa).
        /// </summary>
        public void ZresetujBazeID()
        {
            TabelaIdentyfikatorowHelpers.Wyczysc();
        }

        string Tekst(string klucz) { return PobierzUstawienie(klucz, ""); }
        /// <summary>
        /// Example: with Prowajder "ABC", Dostawcy("BazaSerwer") reads the key "ABC_BazaSerwer".
        /// </summary>
        string Dostawcy(string przyrostek) { return Tekst(Prowajder + "_" + przyrostek); }
        bool Flaga(string klucz) { return PobierzUstawienie(klucz, false); }

        // ustawienia dostawcy (systemu księgowego)
        public string SerwerBazyDanychSystemuKsiegowego { get { return Dostawcy("BazaSerwer"); } }
        public string LoginDoBazyDanychSystemuKsiegowego { get { return Dostawcy("BazaLogin"); } }
        public string HasloDoBazyDanychSystemuKsiegowego { get { return Dostawcy("BazaHaslo"); } }
        public string NazwaPodmiotuSystemuKsiegowegoBazyDanych { get { return Dostawcy("NazwaPodmiotu"); } }
        public string UzytkownikSystemuKsiegowego { get { return Dostawcy("Uzytkownik"); } }
        public string HasloUzytkownikaSystemuKsięgowego { get { return Dostawcy("Haslo"); } }
        public string NazwaFirmySystemuKsiegowegoBazyDanych { get { return Dostawcy("NazwaFirmy"); } }
        public string KatalogZzainstalowanymSystememKsięgowym { get { return Dostawcy("Katalog"); } }
        public string NazwaCenyDoEksportuNaSklep
        {
            get { return Dostawcy("NazwaCeny"); }
            set { ZapiszUstawienie(Prowajder + "_NazwaCeny", value); }
        }
        /// <summary>
        /// Semicolon-separated list with empty entries dropped: "M1;;M2;" gives two symbols, and an
        /// empty value gives none.
        /// </summary>
        public string[] SymbolNazwaMagazynuSystemuKsiegowego { get { return Dostawcy("NazwaMagazynu").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries); } }
        public List<string> PoczatekKategoriiDoEksportu { get { return Dostawcy("PoczatekKategoriiDoEksportu").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList(); } }
        public string NazwaProducenta { get { return Dostawcy("PoleProducent"); } }
        public string WyrazenieRegularneZGrup { get { return Dostawcy("WyrazenieRegularneZGrup"); } }
        public string PolaWlasneRozszerzoneAtrybutyDoEksportu { get { return Dostawcy("PolaWlasneIRozszerzone"); } }
        public string PoleZdjecia { get { return Dostawcy("PoleZdjecia"); } }
        /// <summary>
        /// Compared to the exact text "Tak", case-sensitively; the flags below compare to exactly
        /// "1" the same way, unlike Flaga, which also accepts "True".
        /// </summary>
        public bool StanyTowarowZRezerwacja { get { return Dostawcy("StanyTowarowZRezerwacja") == "Tak"; } }
        public string AutomatyczneTworzenieNowychTowarow { get { return Dostawcy("AutomatyczneTworzenieNowychProduktow"); } }
        public string TypDokumentuWstawianegoDoSystemuKsiegowego { get { return Dostawcy("TypDokumentuWstawianegoDoSystemu"); } }
        public string PoczatkowaWartoscNumeratoraKlientow { get { return Dostawcy("PoczatkowaWartoscNumeratoraKlientow"); } }
        public bool FormatujNIPZKreskami { get { return Dostawcy("FormatujNIP") == "1"; } }
        public string PrefixSymboluKontrahenta { get { return Dostawcy("PrefixSymboluKontrahenta"); } }
        public string StatusDokumentuZapisywanegoDoSystemuKsiegowego { get { return Dostawcy("StatusDokumentu"); } }
        public bool OptimaModulyPlus { get { return Dostawcy("WykupioneModuly") == "1"; } }
        /// <summary>
        /// Read as int with the invariant culture; a missing or non-numeric value gives 0.
        /// </summary>
        public int SposóbLiczeniaCen { get { return PobierzUstawienie(Prowajder + "_SposóbLiczeniaCen", 0); } }
        public bool SzukajNajwyższejCenyPrzyWieluKategoriach { get { return Dostawcy("KiedyWieleKategorii") == "1"; } }
        /// <summary>
        /// Goes through Flaga with a prefixed key, so "1" and "True" both count as set.
        /// </summary>
        public bool NieWysylajTowarowBezKategoriiNaSklepie { get { return Flaga(Prowajder + "_NieWysylajBezKategorii"); } }
        public bool NieWysylajTowarowBezZdjec { get { return Flaga(Prowajder + "_NieWysylajBezZdjec"); } }
        public string PoleSymbolTowaru { get { return Dostawcy("PoleSymbolTowaru"); } }
        public string ObliczanieCenyWg { get { return Dostawcy("ObliczanieCenyWg"); } }
        public string MiejsceWystawieniaDokumentu { get { return Dostawcy("MiejsceWystawieniaDokumentu"); } }
        public bool JesliBrakujacyTowarPrzerwijZamowienie { get { return Flaga(Prowajder + "_JesliBrakujacyTowarPrzerwijZamowienie"); } }

        // ustawienia sklepu
        public string AdresSklepu { get { return Tekst("AdresSklepu"); } }
        public string LoginFTP { get { return Tekst("LoginFTP"); } }
        public string HasloFTP { get { return Tekst("HasloFTP"); } }
        public string SerwerFTP { get { return Tekst("SerwerFTP"); } }
        public bool MatchowaniePoSymbolu
        {
            get { return Flaga("MatchowaniePoSymbolu"); }
            // The setter saves the file immediately.
            set { ZapiszUstawienie("MatchowaniePoSymbolu", value); }
        }
        public string DomyslnaJednostkaMiary { get { return Tekst("DomyslnaJednostkaMiary"); } }
        public string DomyslnyCzasDosatwy { get { return Tekst("DomyslnyCzasDosatwy"); } }
        /// <summary>
        /// A missing key is handed on as the text "0", while an empty stored value is handed on as
        /// an empty string.
        /// </summary>
        public decimal DomyślnaWaga { get { return Extensions.ParserPrzecinekKropka(PobierzUstawienie("DomyślnaWaga", "0")); } }
        public bool SynchronizujTylkoStany { get { return Flaga("SynchronizujTylkoStany"); } }
        public bool UsuwajBrakujaceZdjecia { get { return Flaga("UsuwajBrakujaceZdjecia"); } }
        public bool OdznaczanieNieaktywnychTowarowPoSymbolu { get { return Flaga("OdznaczanieNieaktywnychTowarowPoSymbolu"); } }
        public bool DeaktywujWariantyZZerowymStanem { get { return Flaga("DeaktywujWariantyZZerowymStanem"); } }
        public bool DeaktywujProduktyZZerowymStanem { get { return Flaga("DeaktywujProduktyZZerowymStanem"); } }
        public bool AktualizujCenyWariantow { get { return Flaga("AktualizujCenyWariantow"); } }
        public bool NieAktualizujZeZmienionymOpisem { get { return Flaga("NieAktualizujZeZmienionymOpisem"); } }
        public bool NieAktualizujOpisow { get { return Flaga("NieAktualizujOpisow"); } }
        public bool ŁączOpisyNaSklepie { get { return Flaga("ŁączOpisyNaSklepie"); } }
        public bool DomyslneProduktyNieaktywne { get { return Flaga("DomyslneProduktyNieaktywne"); } }

        // ustawienia programu
        public string SystemKsiegowy { get { return Tekst("SystemKsiegowy"); } }
        public bool Debug { get { return Flaga("Debug"); } }
        public string PrefixZamówienZeSklepu { get { return Tekst("PrefixZamówienZeSklepu"); } }
        public bool EksportowanieZdjecZSystemuKsiegowegoNaSklep { get { return Flaga("EksportowanieZdjecZSystemuKsiegowegoNaSklep"); } }
        public string SciezkaNaDyskuDoKataloguZeZdjeciami { get { return Tekst("SciezkaNaDyskuDoKataloguZeZdjeciami"); } }
        public string SciezkaNaDyskuDoKataloguZPlikami { get { return Tekst("SciezkaNaDyskuDoKataloguZPlikami"); } }
        /// <summary>
        /// An empty value is reported as null rather than as an empty string.
        /// </summary>
        public string DelimiterWNazwachZdjec { get { var znak = Tekst("DelimiterWNazwachZdjec"); return znak == "" ? null : znak; } }
        public string NazwaPolaRodzina { get { return Tekst("NazwaPolaRodzina"); } }
        public string Filtry { get { return Tekst("Filtry"); } }

        // stan pracy
        public int OstatnieZaimportowaneZamowienie
        {
            get { return PobierzUstawienie("OstatnieZaimportowaneZamowienie", 0); }
            set { ZapiszUstawienie("OstatnieZaimportowaneZamowienie", value); }
        }
    }
}
