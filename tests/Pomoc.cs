/*
 * Helpers that set up a profile the way the program does at start and drive the main window and
 * the settings tab. NowyProfil loads configuration from a new temp folder, saves each setting in
 * the given order and starts the program on it, so later calls to Program or
 * Konfiguracja.Instancja act on that profile. Kontrolki walks a window's controls and Przycisk
 * finds a button by its text. SerwerPlikow serves a copied test data folder over HTTP on a free
 * local port until it is disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ShoperApi;
using SynchronizatorECommerce2Ksiegowy;

namespace Tests
{
    /// <summary>Profil testowy i stand-in sklepu uruchomione tak, jak robi to program.</summary>
    static class Pomoc
    {
        /// <summary>
        /// Test data and the program's files are read from the folder the test assembly runs from.
        /// </summary>
        public static string Katalog { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        /// <summary>
        /// A new temp folder every call; settings are saved in array order, so a later repeated key
        /// is written last, and the program starts only after all are saved.
        /// </summary>
        public static string NowyProfil(params (string klucz, object wartosc)[] ustawienia)
        {
            var profil = Path.Combine(Path.GetTempPath(), "profil_" + Guid.NewGuid().ToString("N"));
            Konfiguracja.Wczytaj(profil);
            foreach (var u in ustawienia) Konfiguracja.Instancja.ZapiszUstawienie(u.klucz, u.wartosc);
            Program.Uruchom(profil);
            return profil;
        }

        /// <summary>
        /// Depth first, each control before its children, so nested panels and tabs are searched
        /// too.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Kontrolki(System.Windows.Forms.Control rodzic)
        {
            foreach (System.Windows.Forms.Control k in rodzic.Controls)
            {
                yield return k;
                foreach (var dziecko in Kontrolki(k)) yield return dziecko;
            }
        }

        /// <summary>
        /// Single throws unless exactly one button has this text.
        /// </summary>
        public static System.Windows.Forms.Button Przycisk(System.Windows.Forms.Control okno, string tekst)
        {
            return Kontrolki(okno).OfType<System.Windows.Forms.Button>().Single(b => b.Text == tekst);
        }

        /// <summary>Runs the program's start in a new process, as a user runs a command; returns its exit code.</summary>
        public static int Uruchom(string profil, string polecenie)
        {
            // The program path and the profile are quoted; the command is not, so it must contain
            // no spaces.
            var start = new System.Diagnostics.ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2}", Path.Combine(Katalog, "SynchronizatorECommerce2Ksiegowy.exe"), profil, polecenie)) { UseShellExecute = false };
            using (var proces = System.Diagnostics.Process.Start(start))
            {
                // Waits with no time limit for the process to end.
                proces.WaitForExit();
                return proces.ExitCode;
            }
        }

        /// <summary>Opens the main window on a new profile and runs the test of the accounting system's settings tab.</summary>
        public static (bool wynik, string log) TestZakladki(params (string klucz, object wartosc)[] ustawienia)
        {
            NowyProfil(ustawienia);
            return TestZakladkiBiezacegoProfilu();
        }

        public static (bool wynik, string log) TestZakladkiBiezacegoProfilu()
        {
            // The provider is reset before the window is built, so the tab loads its lists for the
            // new profile.
            Program.WybranyProvider().ZresetujProgram();
            using (var okno = new OknoGlowne())
            {
                // The window must hold exactly one settings tab with the test interface.
                var zakladka = Kontrolki(okno).OfType<ITabTest>().Single();
                var testowanie = new Testowanie();
                // The tab writes its messages into the Testowanie object, whose log is returned
                // with the result.
                return (zakladka.TestujCechyIPola(testowanie), testowanie.Log);
            }
        }

        public static SerwerSklepu Sklep()
        {
            return new SerwerSklepu(0, "api", "tajne", Path.Combine(Katalog, "dane", "sklep.json"));
        }

        public static string ProfilZeSklepem(SerwerSklepu sklep, params (string klucz, object wartosc)[] ustawienia)
        {
            // Shop address and credentials come first, then the caller's settings.
            return NowyProfil(new[] { ("AdresSklepu", (object)sklep.Adres), ("LoginFTP", "api"), ("HasloFTP", "tajne") }.Concat(ustawienia).ToArray());
        }
    }

    /// <summary>
    /// Plain HTTP file server on 127.0.0.1 for the wholesaler's feeds: serves a copy of a test data
    /// folder in which {ADRES} is replaced by its own address.
    /// </summary>
    sealed class SerwerPlikow : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public string Katalog { get; }
        public string Adres { get; }

        /// <summary>
        /// Binding a TcpListener to port 0 makes the system choose a free port, which is read and
        /// released so HttpListener can take it.
        /// </summary>
        public SerwerPlikow(string daneTestowe)
        {
            var wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            Adres = "http://127.0.0.1:" + ((IPEndPoint)wolny.LocalEndpoint).Port + "/";
            wolny.Stop();
            Katalog = Path.Combine(Path.GetTempPath(), "pliki_" + Guid.NewGuid().ToString("N"));
            // Files are copied keeping their paths relative to the data folder; only .xml files
            // get {ADRES} replaced by the server address.
            foreach (var plik in Directory.GetFiles(Path.Combine(Pomoc.Katalog, "dane", daneTestowe), "*", SearchOption.AllDirectories))
            {
                var cel = Path.Combine(Katalog, plik.Substring(Path.Combine(Pomoc.Katalog, "dane", daneTestowe).Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(cel));
                if (plik.EndsWith(".xml")) File.WriteAllText(cel, File.ReadAllText(plik).Replace("{ADRES}", Adres));
                else File.Copy(plik, cel);
            }
            listener.Prefixes.Add(Adres);
            listener.Start();
            // A background thread answers one request at a time and does not keep the test process
            // running.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext k;
                    // GetContext throws once the listener is closed, which ends the loop.
                    try { k = listener.GetContext(); } catch (Exception) { return; }
                    // The URL path, unescaped, names a file relative to the copied folder; a
                    // missing file gets 404.
                    var plik = Path.Combine(Katalog, Uri.UnescapeDataString(k.Request.Url.AbsolutePath.TrimStart('/')));
                    if (File.Exists(plik))
                    {
                        var bajty = File.ReadAllBytes(plik);
                        k.Response.OutputStream.Write(bajty, 0, bajty.Length);
                    }
                    else k.Response.StatusCode = 404;
                    // Closing the response sends it to the client.
                    k.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Closing the listener also stops the serving thread.
        /// </summary>
        public void Dispose()
        {
            listener.Close();
        }
    }
}
