/*
 * Plugs the wholesaler into the program as an accounting-side provider whose only real work is
 * product export. SaveFullXML and SaveMiniXML pass the shared product dictionary to HurtowniaLib.
 * The mapping, order and test members return empty collections, false or nothing. ZaimportujTowary
 * and ImportZamowienia throw NotSupportedException. The only state is the name pair and the
 * version string. The name is also the prefix of this provider's settings keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;

namespace HurtowniaProvider
{
    /// <summary>
    /// Wholesaler as an accounting provider: it only exports products from the wholesaler's feeds
    /// and takes no orders. Like the other providers, members first write this provider's name into
    /// Konfiguracja.Instancja.Prowajder, so the settings read next belong to it.
    /// </summary>
    public class Provider : IProviderKsiegowy
    {
        /// <summary>
        /// Fixed name returned by DomyślnaNazwa; no member changes it, unlike nazwa.
        /// </summary>
        string domyślnanazwa = "Hurtownia";
        /// <summary>
        /// Current name, written into Prowajder and used as the settings-key prefix. After
        /// Nazwa("H2"), GetNIP reads the key "H2_NIP" instead of "Hurtownia_NIP".
        /// </summary>
        string nazwa = "Hurtownia";
        string _wersja = string.Empty;

        public string DomyślnaNazwa()
        {
            return domyślnanazwa;
        }

        public string Nazwa()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            return nazwa;
        }

        public void Nazwa(string nazwa)
        {
            // Prowajder is switched before the field changes, so later setting reads already go to
            // the new name.
            Konfiguracja.Instancja.Prowajder = nazwa;
            this.nazwa = nazwa;
        }

        public string Wersja()
        {
            return _wersja;
        }

        public void Wersja(string wersja)
        {
            _wersja = wersja;
        }

        /// <summary>
        /// The dictionary is passed on by ref, so HurtowniaLib can replace the instance the caller
        /// holds.
        /// </summary>
        public void SaveFullXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            HurtowniaLib.SaveFullXML(ref listaTowarow);
        }

        public void SaveMiniXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            HurtowniaLib.SaveMiniXML(ref listaTowarow);
        }

        /// <summary>The NIP typed into the wholesaler tab.</summary>
        public string GetNIP()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            return Konfiguracja.Instancja.PobierzUstawienie(nazwa + "_NIP", "");
        }

        public string GetSerialNumber()
        {
            var nip = GetNIP();
            // Takes the MD5 hex of the NIP, appends the current hour and day as plain digits, and
            // hashes that again. At 14:00 on the 5th the appended text is "145", so the value
            // changes every hour even when the NIP does not.
            return Helpers.Instancja.GenerujMD5(Helpers.Instancja.GenerujMD5(nip) + DateTime.Now.Hour + DateTime.Now.Day);
        }

        public void ImportZamowienia(ZamowienieGlobal o)
        {
            // Throws rather than silently dropping the order, so any call that reaches here
            // surfaces as an exception.
            throw new NotSupportedException("Hurtownia nie przyjmuje zamówień.");
        }

        public void ZresetujProgram()
        {
            // Only re-points Prowajder; this provider has no other state to reset.
            Konfiguracja.Instancja.Prowajder = nazwa;
        }

        /// <summary>
        /// Each mapping method returns a new, empty dictionary, so the configuration screens find
        /// nothing to map for this provider.
        /// </summary>
        public IDictionary<string, string> FormyPlatnosci() { return new Dictionary<string, string>(0); }
        public IDictionary<string, string> FormyDokumentow() { return new Dictionary<string, string>(0); }
        public IDictionary<string, string> FormyDostawy() { return new Dictionary<string, string>(0); }
        public IDictionary<string, string> NazwyCen() { return new Dictionary<string, string>(0); }
        public IDictionary<string, string> CechyKontrahentow() { return new Dictionary<string, string>(0); }
        public IDictionary<string, string> SymboleMagazynow() { return new Dictionary<string, string>(0); }
        public IDictionary<string, string> StatusyDokumentow() { return new Dictionary<string, string>(0); }
        public IDictionary<string, string> NazwyTowarów() { return new Dictionary<string, string>(0); }
        public IDictionary<string, string> NazwaPolaKategorii() { return new Dictionary<string, string>(0); }
        public IDictionary<string, string> Pola() { return new Dictionary<string, string>(0); }
        public List<string> DodatkoweJednostkiMiary() { return new List<string>(0); }
        /// <summary>
        /// Reports every delivery symbol as unknown.
        /// </summary>
        public bool CzyDostawaIstnieje(string symbolDostawy) { return false; }

        /// <summary>
        /// Both tests are empty, so they never report a configuration error.
        /// </summary>
        public void TestujKonfiguracjeBazaDanych() { }
        public void TestujKonfiguracjeSystemKsiegowy() { }

        public List<UserControl> PobierzTabyKonfiguracja()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            // A new tab instance is built on every call, and it reads its settings under this
            // provider's name.
            return new List<UserControl> { new TabKonfiguracja1() };
        }

        public void ZaimportujTowary(List<Towar> listaTowarow)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns false, matching ZaimportujTowary, which throws.
        /// </summary>
        public bool ObslugujeImportTowarow() { return false; }

        public List<ZamowienieGlobal> PobierzZrealizowaneZamowienia() { return new List<ZamowienieGlobal>(0); }

        /// <summary>These flags tell the program what the wholesaler does not support: orders and payment mapping.</summary>
        public bool ObsługujeSynchronizacjęStatusówZamówień() { return false; }
        public bool ObsługujeZapisZamówień() { return false; }
        public bool ObsługujeUstawieniePlatnosci() { return false; }

        /// <summary>
        /// Nothing is held that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
