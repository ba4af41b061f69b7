/*
 * Implements the accounting-provider interface for Optima by passing each operation to OptimaLib
 * or OptimaApp, or by returning fixed dictionaries and lists. Most methods first write this
 * provider's name into the shared Konfiguracja.Instancja.Prowajder, so the static helpers they
 * call run with that setting already chosen. The name starts equal to the default and changes only
 * through Nazwa(string). Dispose logs out of Optima, and the two configuration tests dispose and
 * reset before running their checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using ICDNBase;
using ICDNHeal;
using ICDNHlmn;

namespace OptimaProvider
{
    public class Provider : SynchronizatorECommerce2Ksiegowy.IProviderKsiegowy
    {
        /// <summary>
        /// The default name is only read; nazwa starts with the same value and is the one
        /// republished by later calls.
        /// </summary>
        string domyślnanazwa = "Optima";
        string nazwa = "Optima";
        public string DomyślnaNazwa()
        {
            return domyślnanazwa;
        }
        /// <summary>
        /// Stores the name both in the shared setting and on this instance, so every later call
        /// writes this instance's name back even if another provider changed the shared value
        /// meanwhile.
        /// </summary>
        public void Nazwa(string nazwa)
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            this.nazwa = nazwa;
        }
        /// <summary>
        /// This getter also writes the shared setting, so calling it, as GetNIP and
        /// TestujKonfiguracjeSystemKsiegowy do, selects this provider as a side effect.
        /// </summary>
        public string Nazwa()
        {            
            Konfiguracja.Instancja.Prowajder = nazwa;
            return nazwa;
        }
        public  void SaveFullXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            OptimaLib.StartExportDuzy(ref listaTowarow);            
        }
        /// <summary>
        /// OptimaLib.KilldbContext and OptimaApp.KillAll are called before the small export;
        /// SaveFullXML goes straight to its export without them.
        /// </summary>
        public  void SaveMiniXML(ref DictionaryExt<int, Towar> listaTowarow)
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            OptimaLib.KilldbContext();
            OptimaApp.KillAll();

            OptimaLib.StartExportMaly(ref listaTowarow);
        }
        public string GetNIP()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa();
            return OptimaLib.GetNIP();
        }
        public string GetSerialNumber()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            return OptimaLib.GetSerialNumber();
        }
        public  void ImportZamowienia(ZamowienieGlobal o)
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            OptimaApp.DodanieRO(o);
        }
        public void ZresetujProgram()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            OptimaLib.DBRefresh();
        }
        /// <summary>
        /// An exception from Wylogowanie is logged and swallowed, so Dispose does not pass logout
        /// errors on to its callers.
        /// </summary>
        public void Dispose()
        {
            try
            {
                OptimaApp.Wylogowanie();
            }
            catch (Exception ex) { Log.Error("Wystąpił błąd: " + ex.Message); }
        }
        public System.Collections.Generic.IDictionary<string, string> FormyPlatnosci()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            return OptimaLib.FormyPlatnosci();
        }
        /// <summary>
        /// Failures in Dispose and the reset are ignored so the database check still runs; only
        /// SprawdzanieKonfiguracji.BazaDanych can throw to the caller.
        /// </summary>
        public void TestujKonfiguracjeBazaDanych()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            try
            {
                Dispose();
                ZresetujProgram();
            }
            catch{}
            SprawdzanieKonfiguracji.BazaDanych();
        }
        /// <summary>
        /// Unlike the database test, a failure in the reset or the Optima check is logged with the
        /// exception and a true flag instead of being thrown on.
        /// </summary>
        public void TestujKonfiguracjeSystemKsiegowy()
        {
            Konfiguracja.Instancja.Prowajder = Nazwa();
            try { Dispose(); }
            catch { }
            try
            {
                ZresetujProgram();
                SprawdzanieKonfiguracji.Optima();
            }
            catch (Exception ex) { Log.Error("Wystąpił błąd przy testowaniu połączenia do Optimy: " + ex.Message,ex, true); }
        }
        public void TestujCechyIPola()
        {
            throw new Exception("Jeszcze nie zaimplementowane");
        }        
        /// <summary>
        /// A fixed single-entry map; nothing is read from the database.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, string> FormyDokumentow()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            return new Dictionary<string, string>() { { "RO", "308" } };
        }
        public System.Collections.Generic.IDictionary<string, string> NazwyCen()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
                        
            return OptimaLib.NazwyCen();
        }
        public System.Collections.Generic.IDictionary<string, string> SymboleMagazynow()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            return OptimaLib.SymboleMagazynow();
        }
        public System.Collections.Generic.IDictionary<string, string> StatusyDokumentow()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            // Keys are the strings "0" and "1", so callers must look statuses up by those strings,
            // not by numbers.
            return new Dictionary<string, string>() { { "0", "Zatwierdzone" }, { "1", "Bufor" } };
        }
        public System.Collections.Generic.IDictionary<string, string> NazwyTowarów()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;

            return new Dictionary<string, string>() { 
                {    "Pole nazwa w produkcie",            "0"           }
            };
        }
        public List<UserControl> PobierzTabyKonfiguracja()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            return new List<UserControl> { new TabKonfiguracja1() };
        }
        public System.Collections.Generic.IDictionary<string, string> CechyKontrahentow()
        {
            Konfiguracja.Instancja.Prowajder = nazwa;
            return new Dictionary<string, string>() { };
        }
        /// <summary>
        /// GroupBy collapses duplicate attribute names, because ToDictionary would throw on a
        /// repeated key; each name maps to itself. Unlike most methods here, this one does not set
        /// the shared provider name.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, string> Pola()
        {
            return OptimaLib.PobierzAtrybuty().GroupBy(a => a).ToDictionary(a => a.Key, a => a.Key);
        }
        public System.Collections.Generic.IDictionary<string, string> NazwaPolaKategorii()
        {
            return new Dictionary<string, string>() { };
        }

        /// <summary>
        /// Starts empty and is kept per instance; it changes only through Wersja(string).
        /// </summary>
        string _wersja = string.Empty;
        public string Wersja()
        {
            return _wersja;
        }
        public void Wersja(string wersja)
        {
            _wersja = wersja;
        }        
        public System.Collections.Generic.IDictionary<string, string> FormyDostawy()
        {
            return new Dictionary<string, string>() { };
        }
        public System.Collections.Generic.List<string> DodatkoweJednostkiMiary()
        {
            return new List<string>(0);
        }        
        /// <summary>
        /// A delivery symbol counts as existing when PobierzIDTowaru returns a non-null result for
        /// it, so deliveries are looked up the same way as articles.
        /// </summary>
        public bool CzyDostawaIstnieje(string symbolDostawy)
        {
            return OptimaLib.PobierzIDTowaru(symbolDostawy) != null;
        }        
        public List<ZamowienieGlobal> PobierzZrealizowaneZamowienia()
        {
            return new List<ZamowienieGlobal>(0);
        }        
        /// <summary>
        /// Capability flags: saving orders and setting payments are reported as supported, while
        /// status sync and article import are not.
        /// </summary>
        public bool ObsługujeSynchronizacjęStatusówZamówień() { return false; }
        public bool ObsługujeZapisZamówień() { return true; }

        
        public void ZaimportujTowary(List<SynchronizatorECommerce2Ksiegowy.Towar> listaTowarow) { }
        public bool ObslugujeImportTowarow() {return false; }
        public bool ObsługujeUstawieniePlatnosci() { return true; }
    }
}
