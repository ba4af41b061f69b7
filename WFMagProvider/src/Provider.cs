/*
 * Adapts the WfMag back end to the accounting-provider interface by forwarding calls to WfMagLib.
 * Nearly every method first writes the provider name into the shared
 * Konfiguracja.Instancja.Prowajder and only then calls WfMagLib. Lookup methods return an empty
 * dictionary without touching WfMagLib when no accounting database server is configured. Features
 * the back end lacks either throw NotSupportedException or are reported through fixed boolean
 * capability flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace WFMagProvider
{
    public class Provider : SynchronizatorECommerce2Ksiegowy.IProviderKsiegowy
    {
        /// <summary>
        /// Fixed name returned by DomyślnaNazwa. It is not changed when Nazwa(string) renames the
        /// provider.
        /// </summary>
        private string domyślnanazwa = "WFMag";
        private string nazwa = "WFMag";

        /// <summary>
        /// Besides returning the name, this call writes it into the shared configuration. Many
        /// methods call Nazwa() just for that side effect.
        /// </summary>
        public string Nazwa()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = nazwa;
            return nazwa;
        }


        /// <summary>
        /// Prowajder receives the name held before this call, because Nazwa() runs before the field
        /// is replaced. The new name reaches the configuration only on a later call that writes it.
        /// </summary>
        public void Nazwa(string nazwa)
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            this.nazwa = nazwa;
        }


        public string DomyślnaNazwa()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            return domyślnanazwa;
        }


        /// <summary>
        /// Stays empty until Wersja(string) stores a value. Nothing in this class derives it.
        /// </summary>
        private string _wersja = string.Empty;

        public string Wersja()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            return _wersja;
        }


        public void Wersja(string wersja)
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            _wersja = wersja;
        }


        public void SaveFullXML(ref SynchronizatorECommerce2Ksiegowy.DictionaryExt<int, SynchronizatorECommerce2Ksiegowy.Towar> listaTowarow)
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = nazwa;
            WfMagLib.StartExportDuzy(ref listaTowarow);
        }


        public void SaveMiniXML(ref SynchronizatorECommerce2Ksiegowy.DictionaryExt<int, SynchronizatorECommerce2Ksiegowy.Towar> listaTowarow)
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = nazwa;
            WfMagLib.StartExportMaly(ref listaTowarow);
        }


        public string GetNIP()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            // With no database server configured, this returns an empty string without calling
            // WfMagLib, so no connection is attempted.
            if (!string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)) return WfMagLib.GetNIP(); else return string.Empty;
        }


        public string GetSerialNumber()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = nazwa;
            if (!string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)) return WfMagLib.GetSerialNumber(); else return string.Empty;
        }


        public void ImportZamowienia(SynchronizatorECommerce2Ksiegowy.ZamowienieGlobal o)
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = nazwa;
            WfMagLib.ImportujZamowienie(o);
        }


        public void ZresetujProgram()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            WfMagLib.KillWfMag();
        }


        public IDictionary<string, string> FormyPlatnosci()
        {
            // The document kind is read before Prowajder is set. When it is Zamowienie, the method
            // returns the empty dictionary without reaching the configuration write below.
            var rodzajDokumentu = WfMagLib.PobierzRodzajDokumentu();
            var slownik = new Dictionary<string, string>(0);
            if (rodzajDokumentu == WfMagLib.RodzajDokumentu.Zamowienie) return slownik;
            else
            {
                SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = nazwa;
                if (!string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)) return WfMagLib.FormyPlatnosci(); else return slownik;
            }
        }


        public IDictionary<string, string> FormyDokumentow()
        {
            // Document forms are not offered by this provider, and any caller gets an exception.
            throw new NotSupportedException();
        }


        public IDictionary<string, string> FormyDostawy()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = nazwa;
            if (!string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)) return WfMagLib.FormyDostawy(); else return new Dictionary<string, string>(0);
        }


        public IDictionary<string, string> NazwyCen()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            if (!string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)) return WfMagLib.NazwyCen(); else return new Dictionary<string, string>(0);
        }


        public IDictionary<string, string> CechyKontrahentow()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            if (!string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)) return WfMagLib.NazwyCechKontrahentow(); else return new Dictionary<string, string>(0);
        }


        public IDictionary<string, string> SymboleMagazynow()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            if (!string.IsNullOrEmpty(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)) return WfMagLib.SymboleMagazynow(); else return new Dictionary<string, string>(0);
        }


        public IDictionary<string, string> StatusyDokumentow()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            // Always an empty dictionary; ObsługujeSynchronizacjęStatusówZamówień also reports
            // false.
            return new Dictionary<string, string>();
        }


        public IDictionary<string, string> NazwyTowarów()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            // NazwyTowarów, NazwaPolaKategorii and Pola all return the same WfMagLib.PolaProduktu
            // result. None of them checks whether a database server is configured.
            return WfMagLib.PolaProduktu();
        }


        public IDictionary<string, string> NazwaPolaKategorii()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            return WfMagLib.PolaProduktu();
        }


        public IDictionary<string, string> Pola()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            return WfMagLib.PolaProduktu();
        }


        public List<string> DodatkoweJednostkiMiary()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            return new List<string>(0);
        }


        /// <summary>
        /// Existence is judged only by whether the lookup throws, and the returned ID is discarded.
        /// Any failure yields false, including an empty or null warehouse list, a non-numeric first
        /// entry or an unknown symbol. This method does not set Prowajder.
        /// </summary>
        public bool CzyDostawaIstnieje(string symbolDostawy)
        {
            try
            {
                // Only the first configured warehouse entry is used. It must parse as a number and
                // is truncated to int, so "3" becomes 3 and "3.7" becomes 3 when the current
                // culture reads the dot as a decimal separator.
                var idMagazynu = decimal.Parse(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.FirstOrDefault());
                WfMagLib.PobierzIDProduktu(symbolDostawy, (int)idMagazynu);
                return true;
            }
            catch { return false; }
        }


        public void TestujKonfiguracjeBazaDanych()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            WfMagLib.SprawdzanieCzyDzialaBazaDanych();
        }


        public void TestujKonfiguracjeSystemKsiegowy()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            WfMagLib.SprawdzenieProgramu();
        }


        public List<System.Windows.Forms.UserControl> PobierzTabyKonfiguracja()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            var lista = new List<System.Windows.Forms.UserControl>();
            // The provider contributes exactly one configuration tab.
            lista.Add(new TabKonfiguracja1());
            return lista;
        }


        public void ZaimportujTowary(List<SynchronizatorECommerce2Ksiegowy.Towar> listaTowarow)
        {
            // Product import is unsupported, in line with ObslugujeImportTowarow returning false.
            throw new NotSupportedException();
        }


        public bool ObslugujeImportTowarow()
        {
            return false;
        }


        public void Dispose()
        {
            // Disposal stops the WfMag program in the same way ZresetujProgram does, but without
            // writing Prowajder first.
            WfMagLib.KillWfMag();
        }


        public List<SynchronizatorECommerce2Ksiegowy.ZamowienieGlobal> PobierzZrealizowaneZamowienia()
        {
            SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder = Nazwa();
            // Completed orders are never read back from WfMag, so callers always get an empty
            // list.
            return new List<SynchronizatorECommerce2Ksiegowy.ZamowienieGlobal>(0);
        }

        public bool ObsługujeSynchronizacjęStatusówZamówień()
        {
            return false;
        }

        public bool ObsługujeZapisZamówień()
        {
            return true;
        }


        /// <summary>
        /// The wymus flag is ignored; the call behaves exactly like the one-argument SaveFullXML.
        /// </summary>
        public void SaveFullXML(ref SynchronizatorECommerce2Ksiegowy.DictionaryExt<int, SynchronizatorECommerce2Ksiegowy.Towar> listaTowarow, bool wymus)
        {
            SaveFullXML(ref listaTowarow);
        }


        public bool ObsługujeUstawieniePlatnosci()
        {
            return false;
        }
    }
}
