// Stand-in for SQL Server, which can't run here: a TDS server on 127.0.0.1 over SQLite, so that the
// accounting plug-ins' System.Data.SqlClient and LINQ to SQL code runs unchanged. It answers
// PRELOGIN (no encryption), LOGIN7 (checking the login and password it was started with), SQL
// batches and RPC calls (sp_executesql and the stored procedures in Procedury.cs), turning the
// T-SQL the code sends into SQLite (Tsql.cs). One SQLite file per Initial Catalog in the given
// folder; a catalog exists when it is already there or was made at the start from its schema
// script in schematy/ (optima.sql for CDN_*, wfmag.sql for the rest) and the data script given;
// a login to any other catalog is refused, as SQL Server refuses it.
// By hand: mono bin/SqlServer.exe PORT LOGIN PASSWORD DB_FOLDER [DATA_SCRIPT.sql CATALOG]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class SerwerSql : IDisposable
    {
        readonly TcpListener listener;
        readonly string login, haslo;
        public string KatalogBaz { get; }
        public int Port { get; }
        /// <summary>Server address as the plug-ins' BazaSerwer setting takes it.</summary>
        public string Adres { get { return "127.0.0.1," + Port; } }

        public SerwerSql(int port, string login, string haslo, string katalogBaz)
        {
            this.login = login;
            this.haslo = haslo;
            KatalogBaz = Path.GetFullPath(katalogBaz);
            Directory.CreateDirectory(KatalogBaz);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Nasluchuj) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            var serwer = new SerwerSql(int.Parse(args[0]), args[1], args[2], args[3]);
            if (args.Length > 5) serwer.Wykonaj(args[5], File.ReadAllText(args[4]));
            Console.WriteLine("SQL Server (stand-in) na " + serwer.Adres + " (Ctrl+C kończy)");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            listener.Stop();
        }

        string Plik(string katalog)
        {
            return Path.Combine(KatalogBaz, (string.IsNullOrEmpty(katalog) ? "master" : katalog) + ".db");
        }

        /// <summary>Opens (creating from the schema scripts when new) the SQLite database of a catalog.</summary>
        public SqliteConnection Otworz(string katalog)
        {
            var plik = Plik(katalog);
            bool nowa = !File.Exists(plik);
            var polaczenie = new SqliteConnection("Data Source=" + plik);
            polaczenie.Open();
            if (nowa)
            {
                // Optima's company databases are named CDN_<firma>; every other catalog is WF-Mag's.
                var schemat = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schematy",
                    (katalog ?? "").StartsWith("CDN_", StringComparison.OrdinalIgnoreCase) ? "optima.sql" : "wfmag.sql");
                using (var polecenie = new SqliteCommand(File.ReadAllText(schemat), polaczenie)) polecenie.ExecuteNonQuery();
            }
            return polaczenie;
        }

        /// <summary>Runs a T-SQL script in a catalog, making it when new (for data put in at the start or by a test).</summary>
        public void Wykonaj(string katalog, string skrypt)
        {
            using (var polaczenie = Otworz(katalog))
            using (var polecenie = new SqliteCommand(Tsql.Przetlumacz(skrypt), polaczenie))
                polecenie.ExecuteNonQuery();
        }

        void Nasluchuj()
        {
            while (true)
            {
                TcpClient klient;
                try { klient = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Obsluz(klient)) { IsBackground = true }.Start();
            }
        }

        void Obsluz(TcpClient klient)
        {
            SqliteConnection baza = null;
            try
            {
                using (klient)
                {
                    var pakiety = new Pakiety(klient.GetStream());
                    while (true)
                    {
                        byte typ;
                        var dane = pakiety.Czytaj(out typ);
                        if (dane == null) return;
                        switch (typ)
                        {
                            case 0x12: pakiety.Wyslij(4, PreLogin()); break;
                            case 0x10:
                                string blad;
                                var odpowiedz = Login(dane, out baza, out blad);
                                pakiety.Wyslij(4, odpowiedz);
                                if (blad != null) return;
                                break;
                            case 0x01: pakiety.Wyslij(4, new Sesja(this, baza).Batch(dane)); break;
                            case 0x03: pakiety.Wyslij(4, new Sesja(this, baza).Rpc(dane)); break;
                            case 0x06: { var t = new Tokeny(); t.Done(0xFD, 0x20, 0); pakiety.Wyslij(4, t.Dane()); break; }
                            case 0x0E: { var t = new Tokeny(); t.Done(0xFD, 0, 0); pakiety.Wyslij(4, t.Dane()); break; }
                            default: return;
                        }
                    }
                }
            }
            catch (IOException) { }
            finally { if (baza != null) baza.Dispose(); }
        }

        static byte[] PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator.
            var opcje = new List<KeyValuePair<byte, byte[]>>
            {
                new KeyValuePair<byte, byte[]>(0, new byte[] { 14, 0, 0x0F, 0xA0, 0, 0 }),
                new KeyValuePair<byte, byte[]>(1, new byte[] { 2 }),
                new KeyValuePair<byte, byte[]>(2, new byte[] { 0 }),
                new KeyValuePair<byte, byte[]>(3, new byte[] { 0, 0, 0, 0 }),
                new KeyValuePair<byte, byte[]>(4, new byte[] { 0 })
            };
            var wynik = new MemoryStream();
            int przesuniecie = opcje.Count * 5 + 1;
            foreach (var o in opcje)
            {
                wynik.WriteByte(o.Key);
                wynik.WriteByte((byte)(przesuniecie >> 8)); wynik.WriteByte((byte)przesuniecie);
                wynik.WriteByte((byte)(o.Value.Length >> 8)); wynik.WriteByte((byte)o.Value.Length);
                przesuniecie += o.Value.Length;
            }
            wynik.WriteByte(0xFF);
            foreach (var o in opcje) wynik.Write(o.Value, 0, o.Value.Length);
            return wynik.ToArray();
        }

        byte[] Login(byte[] dane, out SqliteConnection baza, out string blad)
        {
            var c = new Czytnik(dane);
            Func<int, string> pole = offset =>
            {
                var pozycja = new Czytnik(dane, offset);
                int ib = pozycja.U16(), cch = pozycja.U16();
                return Encoding.Unicode.GetString(dane, ib, cch * 2);
            };
            var uzytkownik = pole(40);
            var bajtyHasla = new Czytnik(dane, 44);
            int ibHasla = bajtyHasla.U16(), cchHasla = bajtyHasla.U16();
            var zakodowane = new byte[cchHasla * 2];
            // LOGIN7 carries the password with each byte's nibbles swapped and XORed with 0xA5.
            for (int i = 0; i < zakodowane.Length; i++)
            {
                var b = dane[ibHasla + i] ^ 0xA5;
                zakodowane[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            var podaneHaslo = Encoding.Unicode.GetString(zakodowane);
            var katalog = pole(68);
            var t = new Tokeny();
            baza = null;
            blad = null;
            if (uzytkownik != login || podaneHaslo != haslo)
            {
                blad = "Login failed for user '" + uzytkownik + "'.";
                t.Blad(18456, blad);
                t.Done(0xFD, 2, 0);
                return t.Dane();
            }
            if (!string.IsNullOrEmpty(katalog) && !File.Exists(Plik(katalog)))
            {
                blad = "Cannot open database \"" + katalog + "\" requested by the login. The login failed.";
                t.Blad(4060, blad);
                t.Done(0xFD, 2, 0);
                return t.Dane();
            }
            baza = Otworz(katalog);
            t.ZDlugoscia(0xE3, x => { x.B(1); x.BVarchar(string.IsNullOrEmpty(katalog) ? "master" : katalog); x.BVarchar("master"); });
            t.ZDlugoscia(0xE3, x => { x.B(7); x.B(5); x.Bajty(Typy.Kolacja); x.B(0); });
            t.ZDlugoscia(0xE3, x => { x.B(4); x.BVarchar("4096"); x.BVarchar("4096"); });
            t.ZDlugoscia(0xAD, x => { x.B(1); x.Bajty(new byte[] { 0x74, 0, 0, 4 }); x.BVarchar("Microsoft SQL Server"); x.Bajty(new byte[] { 14, 0, 0x0F, 0xA0 }); });
            t.Done(0xFD, 0, 0);
            return t.Dane();
        }
    }
}
