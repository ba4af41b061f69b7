/*
 * Keeps links between product ids in an accounting module and product ids in a shop, stored in
 * identyfikatory.txt in the profile directory as one tab-separated line of four fields per link.
 * Every helper reads the whole file again, and adding a link rewrites the whole file. A link is
 * identified by module, shop name and accounting id. The shop name comes from the currently loaded
 * shop plug-in, except where a caller passes it explicitly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>Powiązanie towaru systemu księgowego z towarem sklepu.</summary>
    public class TabelaIdentyfikatorow
    {
        /// <summary>
        /// Instances are immutable. Replacing a link means removing a row and adding a new one.
        /// </summary>
        public TabelaIdentyfikatorow(string modulKsiegowy, string sklep, int idprodksiegowy, int idprodsklep)
        {
            ModulKsiegowy = modulKsiegowy;
            Sklep = sklep;
            IDprodksiegowy = idprodksiegowy;
            IDprodsklep = idprodsklep;
        }

        public string ModulKsiegowy { get; }
        public string Sklep { get; }
        public int IDprodksiegowy { get; }
        public int IDprodsklep { get; }
    }

    /// <summary>Tabela powiązań, zapisana w pliku identyfikatory.txt w katalogu profilu.</summary>
    public static class TabelaIdentyfikatorowHelpers
    {
        /// <summary>
        /// The profile directory is concatenated directly, so it must end with a path separator.
        /// </summary>
        static string Plik { get { return Konfiguracja.Instancja.KatalogWybranegoProfilu + "identyfikatory.txt"; } }

        /// <summary>
        /// Empty when no shop plug-in is loaded, so links written then carry an empty shop field.
        /// </summary>
        static string NazwaSklepu { get { return Program.ProviderSklepowy == null ? "" : Program.ProviderSklepowy.NazwaSklepu(); } }

        static List<TabelaIdentyfikatorow> Wczytaj()
        {
            if (!File.Exists(Plik)) return new List<TabelaIdentyfikatorow>();
            // Lines without exactly four fields are skipped. A non-numeric id field makes
            // int.Parse throw, which fails the whole read rather than just that line.
            return File.ReadAllLines(Plik).Select(l => l.Split('\t')).Where(p => p.Length == 4)
                .Select(p => new TabelaIdentyfikatorow(p[0], p[1], int.Parse(p[2]), int.Parse(p[3]))).ToList();
        }

        static void Zapisz(IEnumerable<TabelaIdentyfikatorow> tabela)
        {
            // Overwrites the file in list order. Rows read earlier keep their order, and a new
            // link ends up last.
            File.WriteAllLines(Plik, tabela.Select(t => string.Join("\t", t.ModulKsiegowy, t.Sklep, t.IDprodksiegowy, t.IDprodsklep)));
        }

        /// <summary>Identyfikator towaru w sklepie albo 0, gdy towar nie ma powiązania.</summary>
        public static int PobierzIdentyfikator(int idKsiegowy, string modulKsiegowy)
        {
            // Matches against the current shop name. A result of 0 means no link, so a real shop
            // id of 0 cannot be told apart from a missing link.
            var wpis = Wczytaj().FirstOrDefault(t => t.IDprodksiegowy == idKsiegowy && t.ModulKsiegowy == modulKsiegowy && t.Sklep == NazwaSklepu);
            return wpis == null ? 0 : wpis.IDprodsklep;
        }

        public static int DodajIdentyfikator(int idKsiegowy, int idSklepu, string modulKsiegowy)
        {
            // Stamps the link with the current shop name.
            return DodajIdentyfikator(new TabelaIdentyfikatorow(modulKsiegowy, NazwaSklepu, idKsiegowy, idSklepu));
        }

        /// <summary>Dodaje (albo zastępuje) powiązanie towaru księgowego; zwraca 1, gdy tabela się zmieniła.</summary>
        public static int DodajIdentyfikator(TabelaIdentyfikatorow wpis)
        {
            var tabela = Wczytaj();
            // An identical link already present returns 0 and does not touch the file.
            if (tabela.Any(t => t.ModulKsiegowy == wpis.ModulKsiegowy && t.Sklep == wpis.Sklep && t.IDprodksiegowy == wpis.IDprodksiegowy && t.IDprodsklep == wpis.IDprodsklep))
                return 0;
            // Drops any older shop id for the same module, shop and accounting id. For example,
            // adding (M, S, 5, 200) when (M, S, 5, 100) exists removes the old row, appends the
            // new one and returns 1.
            tabela.RemoveAll(t => t.ModulKsiegowy == wpis.ModulKsiegowy && t.Sklep == wpis.Sklep && t.IDprodksiegowy == wpis.IDprodksiegowy);
            tabela.Add(wpis);
            Zapisz(tabela);
            return 1;
        }

        public static TabelaIdentyfikatorow PobierzTowarPoIDSklepu(int idSklepu, string sklep)
        {
            // Ignores the module. If several modules link to the same shop id, the first row in
            // the file is returned.
            return Wczytaj().FirstOrDefault(t => t.IDprodsklep == idSklepu && t.Sklep == sklep);
        }

        /// <summary>Towary, które nie mają jeszcze powiązania z towarem sklepu.</summary>
        public static List<Towar> ListaIDKsiegowaBezPolaczenia(DictionaryExt<int, Towar> towary, string sklep)
        {
            var tabela = Wczytaj();
            // Items without an ID are left out, and Towar.Provider is compared as the module name.
            return towary.Values.Where(t => t.ID.HasValue && !tabela.Any(w => w.Sklep == sklep && w.ModulKsiegowy == t.Provider && w.IDprodksiegowy == t.ID.Value)).ToList();
        }

        public static void Wyczysc()
        {
            // After deletion, every lookup sees an empty table until a link is added again.
            if (File.Exists(Plik)) File.Delete(Plik);
        }
    }
}
