/*
 * Declares the plug-in contracts the main window works against: an accounting-system provider, a
 * shop provider, and ITabTest for settings tabs that either side may supply. The window turns
 * IProviderKsiegowy.PobierzTabyKonfiguracja and ISklep.PobierzListeUstawien into tab pages. For
 * each page that implements ITabTest, it drives loading, saving and testing through that
 * interface. Provider names, tab titles and payment lists all come through these members, so a
 * change to a signature here reaches the window's tab building and test run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Wtyczka systemu księgowego (lub hurtowni): eksport towarów do sklepu i zapis zamówień.
    /// </summary>
    public interface IProviderKsiegowy : IDisposable
    {
        string DomyślnaNazwa();
        /// <summary>
        /// The window uses this as the title of each provider tab, stores it in the page's Tag and
        /// puts it into Konfiguracja.Prowajder, the prefix of this provider's setting keys.
        /// </summary>
        string Nazwa();
        void Nazwa(string nazwa);
        string Wersja();
        void Wersja(string wersja);
        void SaveFullXML(ref DictionaryExt<int, Towar> listaTowarow);
        void SaveMiniXML(ref DictionaryExt<int, Towar> listaTowarow);
        string GetNIP();
        string GetSerialNumber();
        void ImportZamowienia(ZamowienieGlobal o);
        /// <summary>
        /// Called by the window before a provider tab refills its lists after a save that kept the
        /// same accounting system.
        /// </summary>
        void ZresetujProgram();
        /// <summary>
        /// The window uses only the values of this dictionary, each as both text and value of an
        /// entry in the payment-mapping lists.
        /// </summary>
        IDictionary<string, string> FormyPlatnosci();
        IDictionary<string, string> FormyDokumentow();
        IDictionary<string, string> FormyDostawy();
        IDictionary<string, string> NazwyCen();
        IDictionary<string, string> CechyKontrahentow();
        IDictionary<string, string> SymboleMagazynow();
        IDictionary<string, string> StatusyDokumentow();
        IDictionary<string, string> NazwyTowarów();
        IDictionary<string, string> NazwaPolaKategorii();
        IDictionary<string, string> Pola();
        List<string> DodatkoweJednostkiMiary();
        /// <summary>
        /// The test run logs as an error every shop delivery name for which this returns false.
        /// </summary>
        bool CzyDostawaIstnieje(string symbolDostawy);
        void TestujKonfiguracjeBazaDanych();
        void TestujKonfiguracjeSystemKsiegowy();
        /// <summary>
        /// Each control becomes its own tab page; controls that implement ITabTest also get the
        /// provider name, a reload and the extra-settings calls.
        /// </summary>
        List<UserControl> PobierzTabyKonfiguracja();
        void ZaimportujTowary(List<Towar> listaTowarow);
        bool ObslugujeImportTowarow();
        List<ZamowienieGlobal> PobierzZrealizowaneZamowienia();
        bool ObsługujeSynchronizacjęStatusówZamówień();
        bool ObsługujeZapisZamówień();
        /// <summary>
        /// True, together with a shop provider, adds the Płatności tab.
        /// </summary>
        bool ObsługujeUstawieniePlatnosci();
    }

    /// <summary>
    /// Wtyczka sklepu internetowego: przyjmuje paczki towarów i oddaje zamówienia (plik zamowienia.xml w profilu).
    /// </summary>
    public interface ISklep
    {
        bool ObslugujePobieranieZamowieniaWgID();
        Size? MaksymalnyRozmiarZdjecia();
        bool ObslugujeEksportTowarow();
        bool ObslugujeImportTowarow();
        string KluczSesji { get; }
        bool WymagaDużejPaczki();
        string AdresWywolaniaMalejPaczki();
        string AdresWywolaniaDuzejPaczki();
        string AdresWywolaniaPobieraniaZamowien();
        string AdresSprawdzanieLicencjiSklepu();
        string AdresFTPWrzuceniaMalejPaczki();
        string AdresFTPWrzuceniaDuzejPaczki();
        string AdresFTPWrzuceniaPlikow();
        string AdresFTPWrzuceniaCSV();
        string AdresFTPPobieraniaZamowien();
        string AdresPotwierdzeniaZamowienia(string id, string nrdok);
        string AdresSynchronizacji();
        /// <summary>
        /// Title of every tab page built from PobierzListeUstawien.
        /// </summary>
        string NazwaSklepu();
        string AdresWysylaniaBledow(string idzamowienia, string trescbledu);
        string AdresSklepuDoPrzyciskuOProgramie();
        string ITranslacjaDuzaPaczka();
        string ITranslacjaMalaPaczka();
        string Wersja();
        void Wersja(string wersja);
        string AdresSynchronizacjiProvidera(string provider);
        Dictionary<string, string> RodzajePlatnosci();
        /// <summary>
        /// Each returned control becomes a page with a null Tag, so Konfiguracja.Prowajder keeps
        /// whatever the previous page set.
        /// </summary>
        List<Control> PobierzListeUstawien();
        void PobierzZamowienia();
        Dictionary<string, List<Towar>> StworzSlownikRodzin(DictionaryExt<int, Towar> towaryXML);
        List<Towar> PobierzRodziny(string nazwaRodziny, Dictionary<string, List<Towar>> rodziny);
        void ZaimportujDużąPaczkęNaSklepie(string nazwaPliku, DictionaryExt<int, Towar> towaryXML);
        List<int> KategorieProduktu(Dictionary<int, List<int>> kategorielaczniki, int idProduktu);
        bool CzyDodawacKategorie(List<int> kategorieERP, List<int> kategorieSklep);
        List<string> PobierzListeZdjec();
        void ZaimportujMałąPaczkęNaSklepie(string nazwaPliku, DictionaryExt<int, Towar> towaryXML);
        bool ImportZdjecPoStronieSklepu();
        bool ObsługujePobieranieZamówień();
        bool AdresSklepuBezFormatowania();
        void ZmienStatusyZamowien(List<ZamowienieGlobal> listaZamowien);
        string AdresZmianyStatusuZamowienia(string id);
        bool ObsługujeSynchronizacjęStatusówZamówień();
        bool ObsługujePobieranieDostaw();
        List<string> PobierzDostawy();
        void UsunProducentow();
        void UsunKategorie();
        void UsunTowary();
        void UsunZdjecia();
        bool ObsługujePobieraniePlatnosci();
        /// <summary>
        /// Each name yields one combo box in the Płatności tab, whose setting key comes from
        /// Helpers.KluczPlatnosci.
        /// </summary>
        List<string> PobierzPlatnosci();
        bool ObsługujePobieranieKategorii();
        List<string> PobierzListeKateogrii();
        bool WymagaCechDlaMalejpaczki();
        List<Towar> PobierzTowary();
        List<Interfejsy.ISklepDodatki> ListaDodatkow();
        void DodajDodatek(Interfejsy.ISklepDodatki dodatek);
        void UsunPusteKategorie();
        bool CzyTowarNadajeSieDoAktualizacji(Towar towarERP, object towarSklep, List<object> parametry);
    }

    /// <summary>
    /// Zakładka ustawień wtyczki, którą okno programu wczytuje, zapisuje i testuje.
    /// </summary>
    public interface ITabTest
    {
        /// <summary>
        /// A tab passes only if this returns true, Testowanie reports no failure and no Log.Error
        /// was written during the call; text left in Testowanie.Log is printed under the result.
        /// </summary>
        bool TestujCechyIPola(Testowanie testowanie);
        void ZapiszDodatkoweUstawienia();
        void WczytajDodatkoweUstawienia();
        string NazwaProvidera();
        /// <summary>
        /// Receives the provider name before PrzeładujFormatke when the page belongs to an
        /// accounting provider.
        /// </summary>
        void NazwaProvidera(string nazwa);
        /// <summary>
        /// Refills the tab's lists; the window then loads saved values over them, so a default
        /// picked here loses to a stored one.
        /// </summary>
        void PrzeładujFormatke();
    }

    /// <summary>
    /// Holds only the nested ISklepDodatki, the element type of ISklep.ListaDodatkow and the
    /// argument of DodajDodatek.
    /// </summary>
    public static class Interfejsy
    {
        /// <summary>
        /// Dodatek sklepu; żadna wtyczka nie wnosi jeszcze własnych.
        /// </summary>
        public interface ISklepDodatki
        {
        }
    }
}
