/*
 * Loads a profile and the plug-in DLLs next to the program, then either opens the main window or
 * runs one named command without a window and returns an exit code. Uruchom must run first: it
 * sets the Polish culture, loads Konfiguracja and fills Providerzy and ProviderSklepowy, which
 * every command reads. WykonajPolecenie dispatches the command. "pelna" and "mala" have the
 * selected accounting provider build goods and hand them to the shop, "zamowienia" pulls orders
 * from the shop and imports each one, and the "usun-*" commands call shop deletion methods.
 * Konfiguracja.Instancja.Prowajder is shared state and is reset to the provider's name before
 * provider and shop calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Start programu: SynchronizatorECommerce2Ksiegowy.exe KATALOG_PROFILU [POLECENIE].
    /// Bez polecenia otwiera okno główne, z poleceniem wykonuje je bez okna.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Keyed by each provider's own Nazwa(). If two DLLs expose the same name, the one from the
        /// later file in sorted order replaces the earlier one.
        /// </summary>
        public static Dictionary<string, IProviderKsiegowy> Providerzy { get; } = new Dictionary<string, IProviderKsiegowy>();
        /// <summary>
        /// Only one shop is kept. If several shop classes are found, the last one created wins.
        /// </summary>
        public static ISklep ProviderSklepowy { get; set; }

        /// <summary>
        /// Used in the usage text and in the unknown-command error, so it must list the same
        /// strings as the switch in WykonajPolecenie.
        /// </summary>
        public static readonly string[] Polecenia = { "pelna", "mala", "zamowienia", "usun-towary", "usun-kategorie", "usun-producentow", "usun-zdjecia" };

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the window path.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // Zero arguments or more than two give exit code 2 before anything is loaded.
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("Użycie: SynchronizatorECommerce2Ksiegowy.exe KATALOG_PROFILU [" + string.Join("|", Polecenia) + "]");
                return 2;
            }
            // The profile and plug-ins are loaded for both the window path and the command path.
            Uruchom(args[0]);
            if (args.Length == 1)
            {
                // With only a profile argument the program runs the window and returns 0 after it
                // closes. The finally block below is not reached on this path.
                Application.EnableVisualStyles();
                Application.Run(new OknoGlowne());
                return 0;
            }
            try
            {
                // The exit code depends on errors logged during this command, not on an exception
                // being thrown. For example, a count of 3 before and 4 after gives 1, so a failed
                // order that is caught and logged still makes the run return 1.
                var bledy = Log.LiczbaBledow;
                WykonajPolecenie(args[1]);
                return Log.LiczbaBledow > bledy ? 1 : 0;
            }
            catch (Exception ex)
            {
                // Any exception that escapes the command is logged and turns into exit code 1.
                Log.Error(ex.Message, ex, Konfiguracja.Instancja.Debug);
                return 1;
            }
            finally
            {
                // Providers are disposed on both success and failure of the command.
                foreach (var provider in Providerzy.Values) provider.Dispose();
            }
        }

        /// <summary>Wczytuje profil i wtyczki leżące obok programu.</summary>
        public static void Uruchom(string katalogProfilu)
        {
            // Program i wtyczki liczą na polskie ustawienia regionalne (przecinek dziesiętny).
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("pl-PL");
            // Configuration is loaded before the plug-ins are scanned.
            Konfiguracja.Wczytaj(katalogProfilu);
            // Scans the program's own base directory, so plug-ins must sit next to the executable.
            WczytajWtyczki(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>Rejestruje dostawców i sklep z bibliotek DLL leżących w katalogu programu.</summary>
        public static void WczytajWtyczki(string katalog)
        {
            // Reset first, so a repeated call rebuilds the registry from only the DLLs that are
            // present now.
            Providerzy.Clear();
            ProviderSklepowy = null;
            // Sorting the paths makes the load order, and so which duplicate wins, repeatable
            // between runs.
            foreach (var plik in Directory.GetFiles(katalog, "*.dll").OrderBy(p => p))
            {
                Type[] typy;
                // If some types fail to load, the ones that did load are still used. Any other
                // failure, such as a file that is not a .NET assembly, skips that file.
                try { typy = Assembly.LoadFrom(plik).GetTypes(); }
                catch (ReflectionTypeLoadException ex) { typy = ex.Types.Where(t => t != null).ToArray(); }
                catch (Exception) { continue; }
                // Only public, concrete classes are considered, and Activator.CreateInstance needs
                // a parameterless constructor. A class implementing both interfaces is registered
                // only as an accounting provider because of the else.
                foreach (var typ in typy.Where(t => t.IsClass && !t.IsAbstract && t.IsPublic))
                {
                    if (typeof(IProviderKsiegowy).IsAssignableFrom(typ))
                    {
                        var provider = (IProviderKsiegowy)Activator.CreateInstance(typ);
                        Providerzy[provider.Nazwa()] = provider;
                    }
                    else if (typeof(ISklep).IsAssignableFrom(typ))
                        ProviderSklepowy = (ISklep)Activator.CreateInstance(typ);
                }
            }
        }

        /// <summary>Dostawca wybrany w ustawieniu SystemKsiegowy; jego nazwa staje się bieżącym Prowajderem.</summary>
        public static IProviderKsiegowy WybranyProvider()
        {
            IProviderKsiegowy provider;
            // SystemKsiegowy must match a registered name exactly under the dictionary's default
            // comparer. The error lists the available names, or "brak" when none are loaded.
            if (!Providerzy.TryGetValue(Konfiguracja.Instancja.SystemKsiegowy, out provider))
                throw new Exception(string.Format("Nie wybrano systemu księgowego (ustawienie SystemKsiegowy: \"{0}\", dostępne: {1}).",
                    Konfiguracja.Instancja.SystemKsiegowy, Providerzy.Count == 0 ? "brak" : string.Join(", ", Providerzy.Keys)));
            // Has a side effect: selecting the provider also sets the shared Prowajder.
            Konfiguracja.Instancja.Prowajder = provider.Nazwa();
            return provider;
        }

        static ISklep Sklep()
        {
            // Every shop command fails here with a clear message when no shop plug-in was found.
            if (ProviderSklepowy == null) throw new Exception("Brak wtyczki sklepu.");
            return ProviderSklepowy;
        }

        public static void WykonajPolecenie(string polecenie)
        {
            Log.Tip("Polecenie: " + polecenie);
            switch (polecenie)
            {
                case "pelna":
                case "mala":
                    {
                        // The accounting provider is resolved before the shop, so a missing
                        // SystemKsiegowy setting is reported first.
                        var provider = WybranyProvider();
                        var sklep = Sklep();
                        var towary = new DictionaryExt<int, Towar>();
                        // Passed by ref, so the provider may fill this dictionary or replace it
                        // with another. The count and import below use whatever it leaves.
                        if (polecenie == "pelna") provider.SaveFullXML(ref towary); else provider.SaveMiniXML(ref towary);
                        Log.Tip(string.Format("Towarów do wysłania: {0}", towary.Count));
                        // Prowajder is set again right before the shop import, so the shop side
                        // sees this provider's name.
                        Konfiguracja.Instancja.Prowajder = provider.Nazwa();
                        // The full and small packages each use their own translation object from
                        // the shop.
                        if (polecenie == "pelna") sklep.ZaimportujDużąPaczkęNaSklepie(sklep.ITranslacjaDuzaPaczka(), towary);
                        else sklep.ZaimportujMałąPaczkęNaSklepie(sklep.ITranslacjaMalaPaczka(), towary);
                        break;
                    }
                case "zamowienia":
                    // The arguments are evaluated left to right, so the provider is resolved
                    // before the shop is checked.
                    ImportujZamowienia(WybranyProvider(), Sklep());
                    break;
                case "usun-towary": Sklep().UsunTowary(); break;
                case "usun-kategorie": Sklep().UsunKategorie(); break;
                case "usun-producentow": Sklep().UsunProducentow(); break;
                case "usun-zdjecia": Sklep().UsunZdjecia(); break;
                default:
                    throw new Exception("Nieznane polecenie: " + polecenie + ". Dostępne: " + string.Join(", ", Polecenia));
            }
            Log.Tip("Zakończono: " + polecenie);
        }

        static void ImportujZamowienia(IProviderKsiegowy provider, ISklep sklep)
        {
            // The shop is expected to write zamowienia.xml into the profile directory, and that
            // file is then read. The directory string is joined directly, so it must end with a
            // separator.
            sklep.PobierzZamowienia();
            var zamowienia = ObslugaZamowien.WczytajZamowienia(Konfiguracja.Instancja.KatalogWybranegoProfilu + "zamowienia.xml");
            Log.Tip(string.Format("Pobrano zamówień: {0}", zamowienia.Count));
            foreach (var o in zamowienia)
            {
                int id;
                // A Numer that is not an integer leaves id at 0, and 0 is what gets recorded as
                // missing or cleared.
                int.TryParse(o.Numer, out id);
                try
                {
                    Konfiguracja.Instancja.Prowajder = provider.Nazwa();
                    provider.ImportZamowienia(o);
                    Log.Tip(string.Format("Zamówienie {0} zapisano jako dokument {1}", o.Numer, o.NowyDokument));
                    // A successful import removes the id from the missing list, and a failure adds
                    // it, so retried orders drop off once they succeed.
                    ObslugaZamowien.OznaczBrakujace(id, false);
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("Nie udało się zaimportować zamówienia {0}: {1}", o.Numer, ex.Message), ex, Konfiguracja.Instancja.Debug);
                    ObslugaZamowien.OznaczBrakujace(id, true);
                }
                // The high-water mark advances whether or not the import succeeded. For example,
                // orders 10 and 12 with 12 failing leave 12 stored here and 12 in the missing
                // list.
                if (id > Konfiguracja.Instancja.OstatnieZaimportowaneZamowienie)
                    Konfiguracja.Instancja.OstatnieZaimportowaneZamowienie = id;
            }
        }
    }
}
