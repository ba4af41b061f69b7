// Part of the SQL Server stand-in (see SerwerSql.cs): one client's SQL batches and RPC calls run over SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
    /// <summary>A parameter of an RPC call: its value (long, double, decimal, string, byte[], DateTime or null) and whether it is an output.</summary>
    class Parametr
    {
        public string Nazwa;
        public object Wartosc;
        public bool Wyjsciowy;
        public byte Typ;
    }

    /// <summary>One request of a connection: runs it on the catalog's SQLite database and writes the answer tokens.</summary>
    class Sesja
    {
        readonly SerwerSql serwer;
        readonly SqliteConnection baza;
        readonly Tokeny t = new Tokeny();
        byte tokenWyniku = 0xFD;
        string biezacySelect = "";

        public Sesja(SerwerSql serwer, SqliteConnection baza) { this.serwer = serwer; this.baza = baza; }

        static int PominNaglowki(byte[] dane)
        {
            // Only the total length of the ALL_HEADERS block is read, and the block is skipped. A
            // transaction descriptor in it therefore has no effect here, unlike SQL Server, which
            // runs the request in that transaction.
            return BitConverter.ToInt32(dane, 0);
        }

        public byte[] Batch(byte[] dane)
        {
            int start = PominNaglowki(dane);
            var sql = Encoding.Unicode.GetString(dane, start, dane.Length - start);
            // Any failure goes back as error 50000 with the SQLite or translation message, where
            // SQL Server sends each error's own number and severity.
            try { Wykonaj(sql, new List<Parametr>(), 0xFD); }
            catch (Exception ex) { t.Blad(50000, ex.Message); t.Done(0xFD, 2, 0); }
            return t.Dane();
        }

        public byte[] Rpc(byte[] dane)
        {
            var c = new Czytnik(dane, PominNaglowki(dane));
            int dlugoscNazwy = c.U16();
            // Of the procedures called by number, only sp_executesql (10) is known. Any other
            // number becomes "?" and fails in Procedury.Wykonaj, while SQL Server runs its other
            // numbered system procedures.
            string procedura = dlugoscNazwy == 0xFFFF ? (c.U16() == 10 ? "sp_executesql" : "?") : c.Ucs2(dlugoscNazwy);
            c.U16();
            var parametry = new List<Parametr>();
            while (!c.Koniec)
            {
                var p = new Parametr { Nazwa = c.BVarchar() };
                p.Wyjsciowy = (c.B() & 1) != 0;
                p.Wartosc = Typy.CzytajWartosc(c, out p.Typ);
                parametry.Add(p);
            }
            try
            {
                tokenWyniku = 0xFF;
                if (procedura == "sp_executesql")
                    Wykonaj((string)parametry[0].Wartosc, parametry.Skip(2).ToList(), 0xFF);
                else
                {
                    procedura = Regex.Replace(procedura, @"^(\[?dbo\]?\.)", "", RegexOptions.IgnoreCase);
                    var zwrot = Procedury.Wykonaj(procedura, baza, parametry, this);
                    t.B(0x79); t.I32(zwrot);
                    int numer = 0;
                    foreach (var p in parametry)
                    {
                        if (p.Wyjsciowy) ZwrocParametr(numer, p);
                        numer++;
                    }
                    t.Done(0xFE, 0, 0);
                }
            }
            catch (Exception ex)
            {
                t.Blad(50000, ex.Message);
                t.Done(0xFE, 2, 0);
            }
            return t.Dane();
        }

        void ZwrocParametr(int numer, Parametr p)
        {
            var kolumna = Kolumna.Z(p.Nazwa, p.Wartosc, p.Typ);
            t.B(0xAC); t.U16(numer); t.BVarchar(p.Nazwa); t.B(1); t.I32(0); t.U16(0);
            kolumna.PiszTyp(t);
            kolumna.PiszWartosc(t, p.Wartosc);
        }

        /// <summary>Runs T-SQL text (one or more statements) and writes each result set and the final DONE.</summary>
        public void Wykonaj(string sql, List<Parametr> parametry, byte tokenKonca)
        {
            var zapytanie = Tsql.Przetlumacz(sql);
            long razem = 0;
            if (!string.IsNullOrWhiteSpace(zapytanie))
                using (var polecenie = new SqliteCommand(zapytanie, baza))
                {
                    foreach (var p in parametry)
                        polecenie.Parameters.Add(new SqliteParameter(p.Nazwa, Tsql.DoSqlite(p.Wartosc)));
                    var selecty = zapytanie.Split(new[] { ";\n" }, StringSplitOptions.None).Where(i => Regex.IsMatch(i, @"^\s*SELECT\b", RegexOptions.IgnoreCase)).ToList();
                    int numer = 0;
                    using (var czytnik = polecenie.ExecuteReader())
                    {
                        do
                        {
                            if (czytnik.FieldCount == 0) continue;
                            biezacySelect = numer < selecty.Count ? selecty[numer++] : "";
                            var wiersze = new List<object[]>();
                            while (czytnik.Read())
                            {
                                var w = new object[czytnik.FieldCount];
                                czytnik.GetValues(w);
                                wiersze.Add(w);
                            }
                            Wynik(czytnik, wiersze);
                        } while (czytnik.NextResult());
                        razem = Math.Max(czytnik.RecordsAffected, 0);
                    }
                }
            // The whole text gets one DONE carrying the rows affected by all its statements
            // together, where SQL Server sends a DONE for each statement.
            t.Done(tokenKonca == 0xFF ? (byte)0xFF : (byte)0xFD, 0x10, razem);
            if (tokenKonca == 0xFF) t.Done(0xFE, 0, 0);
        }

        void Wynik(SqliteDataReader czytnik, List<object[]> wiersze)
        {
            var kolumny = new List<Kolumna>();
            for (int i = 0; i < czytnik.FieldCount; i++)
            {
                string typ = "";
                try { typ = czytnik.GetDataTypeName(i); } catch (Exception) { }
                if (string.IsNullOrEmpty(typ)) typ = Tsql.TypWyrazenia(biezacySelect, i, baza);
                var przyklad = wiersze.Select(w => w[i]).FirstOrDefault(v => v != null && v != DBNull.Value);
                var kolumna = Kolumna.ZSchematu(czytnik.GetName(i), typ, przyklad);
                if (string.IsNullOrEmpty(typ) && kolumna.Rodzaj == Rodzaj.Decimal)
                    kolumna.Skala = wiersze.Select(w => w[i]).Where(v => v != null && v != DBNull.Value)
                        .Select(v => (decimal.GetBits(Convert.ToDecimal(v, CultureInfo.InvariantCulture))[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
                kolumny.Add(kolumna);
            }
            WynikKolumn(kolumny, wiersze);
        }

        public void WynikKolumn(List<Kolumna> kolumny, List<object[]> wiersze)
        {
            t.B(0x81); t.U16(kolumny.Count);
            foreach (var k in kolumny)
            {
                t.I32(0); t.U16(0x09);
                k.PiszTyp(t);
                t.BVarchar(k.Nazwa);
            }
            foreach (var w in wiersze)
            {
                t.B(0xD1);
                for (int i = 0; i < kolumny.Count; i++) kolumny[i].PiszWartosc(t, w[i]);
            }
            t.Done(tokenWyniku, 0x11, wiersze.Count);
        }
    }
}
