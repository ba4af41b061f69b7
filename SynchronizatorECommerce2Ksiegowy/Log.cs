/*
 * Formats each entry as time, level and text. The entry goes to the NowyWpis subscribers, or to
 * the console when there are none, and is appended to log.txt once a profile is loaded. Progress
 * calls are forwarded as value and maximum through ZmianaPostepu.
 */
using System;
using System.IO;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Dziennik programu: wpisy trafiają do okna (gdy jest otwarte) albo na konsolę oraz do pliku log.txt w katalogu profilu.
    /// </summary>
    public static class Log
    {
        public static event Action<string> NowyWpis;
        public static event Action<int, int> ZmianaPostepu;
        static int maksimum;
        static readonly object blokada = new object();

        /// <summary>Liczba zapisanych błędów; polecenie, w czasie którego przybyło błędów, kończy się niepowodzeniem.</summary>
        public static int LiczbaBledow { get; private set; }

        public static void Tip(string tekst, bool doPliku = true, bool wyroznij = false)
        {
            Zapisz(wyroznij ? "!" : "-", tekst, doPliku);
        }

        public static void Error(string tekst, Exception ex = null, bool szczegoly = false)
        {
            if (szczegoly && ex != null) tekst += Environment.NewLine + ex;
            // Counted before the entry is written, so a caller comparing counts sees it as soon as
            // Error returns.
            LiczbaBledow++;
            Zapisz("BŁĄD", tekst, true);
        }

        public static void StatusMax(int max, bool odswiez = true)
        {
            maksimum = max;
            Postep(0);
        }

        public static void StatusPerformStep(int wartosc, bool odswiez = true)
        {
            // Clamped to the maximum: after StatusMax(10), a step of 15 reports 10.
            Postep(Math.Min(wartosc, maksimum));
        }

        public static void StatusReset(bool odswiez = true)
        {
            maksimum = 0;
            Postep(0);
        }

        static void Postep(int wartosc)
        {
            ZmianaPostepu?.Invoke(wartosc, maksimum);
        }

        static void Zapisz(string poziom, string tekst, bool doPliku)
        {
            string linia = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}", DateTime.Now, poziom, tekst);
            // The lock keeps handler calls and file appends from different threads in a single
            // order.
            lock (blokada)
            {
                if (NowyWpis != null) NowyWpis(linia);
                else Console.WriteLine(linia);
                // Before Wczytaj sets a profile directory, entries reach only the window or the
                // console.
                if (doPliku && !string.IsNullOrEmpty(Konfiguracja.Instancja.KatalogWybranegoProfilu))
                    File.AppendAllText(Konfiguracja.Instancja.KatalogWybranegoProfilu + "log.txt", linia + Environment.NewLine);
            }
        }
    }
}
