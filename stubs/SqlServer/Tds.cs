// Part of the SQL Server stand-in (see SerwerSql.cs): TDS packets and tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServer
{
    /// <summary>TDS packets and tokens: reading what the client sends, writing what the server answers.</summary>
    class Pakiety
    {
        readonly Stream strumien;
        public Pakiety(Stream strumien) { this.strumien = strumien; }

        /// <summary>Whole message (all packets up to EOM); null when the client closed.</summary>
        public byte[] Czytaj(out byte typ)
        {
            var wynik = new MemoryStream();
            typ = 0;
            while (true)
            {
                var naglowek = CzytajDokladnie(8);
                if (naglowek == null) return null;
                typ = naglowek[0];
                int dlugosc = (naglowek[2] << 8) | naglowek[3];
                var dane = CzytajDokladnie(dlugosc - 8);
                if (dane == null) return null;
                wynik.Write(dane, 0, dane.Length);
                if ((naglowek[1] & 1) != 0) return wynik.ToArray();
            }
        }

        byte[] CzytajDokladnie(int n)
        {
            var bufor = new byte[n];
            int przeczytane = 0;
            while (przeczytane < n)
            {
                int r = strumien.Read(bufor, przeczytane, n - przeczytane);
                if (r <= 0) return null;
                przeczytane += r;
            }
            return bufor;
        }

        public void Wyslij(byte typ, byte[] dane)
        {
            // Packets are always cut at 4096 bytes whatever size the client asked for in LOGIN7,
            // while SQL Server sends packets of the negotiated size.
            const int rozmiar = 4096 - 8;
            int pozycja = 0;
            byte numer = 1;
            do
            {
                int n = Math.Min(rozmiar, dane.Length - pozycja);
                bool ostatni = pozycja + n >= dane.Length;
                var pakiet = new byte[n + 8];
                pakiet[0] = typ;
                pakiet[1] = (byte)(ostatni ? 1 : 0);
                pakiet[2] = (byte)((n + 8) >> 8);
                pakiet[3] = (byte)(n + 8);
                pakiet[6] = numer++;
                Array.Copy(dane, pozycja, pakiet, 8, n);
                strumien.Write(pakiet, 0, pakiet.Length);
                pozycja += n;
            } while (pozycja < dane.Length);
            strumien.Flush();
        }
    }

    /// <summary>Little-endian token writer.</summary>
    class Tokeny
    {
        public readonly MemoryStream Strumien = new MemoryStream();
        readonly BinaryWriter w;
        public Tokeny() { w = new BinaryWriter(Strumien, Encoding.Unicode); }

        public void B(byte b) { w.Write(b); }
        public void U16(int v) { w.Write((ushort)v); }
        public void I32(int v) { w.Write(v); }
        public void I64(long v) { w.Write(v); }
        public void Bajty(byte[] b) { w.Write(b); }
        public void BVarchar(string s) { s = s ?? ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        public void UsVarchar(string s) { s = s ?? ""; w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        /// <summary>Token with a 2-byte length prefix.</summary>
        public void ZDlugoscia(byte token, Action<Tokeny> tresc)
        {
            var t = new Tokeny();
            tresc(t);
            var dane = t.Strumien.ToArray();
            B(token); U16(dane.Length); Bajty(dane);
        }

        public void Done(byte token, int status, long wiersze)
        {
            // The same fixed command code goes into every DONE, where SQL Server puts the code of
            // the statement that ran.
            B(token); U16(status); U16(0xC1); I64(wiersze);
        }

        public void Blad(int numer, string tresc)
        {
            ZDlugoscia(0xAA, t => { t.I32(numer); t.B(1); t.B(16); t.UsVarchar(tresc); t.BVarchar("SqlServerStandIn"); t.BVarchar(""); t.I32(1); });
        }

        public byte[] Dane() { return Strumien.ToArray(); }
    }

    /// <summary>Client-side reader of a message body.</summary>
    class Czytnik
    {
        readonly byte[] d;
        public int Pozycja;
        public Czytnik(byte[] dane, int start = 0) { d = dane; Pozycja = start; }
        public bool Koniec { get { return Pozycja >= d.Length; } }
        public byte B() { return d[Pozycja++]; }
        public int U16() { int v = d[Pozycja] | (d[Pozycja + 1] << 8); Pozycja += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(d, Pozycja); Pozycja += 4; return v; }
        public byte[] Bajty(int n) { var b = new byte[n]; Array.Copy(d, Pozycja, b, 0, n); Pozycja += n; return b; }
        public string Ucs2(int znaki) { var s = Encoding.Unicode.GetString(d, Pozycja, znaki * 2); Pozycja += znaki * 2; return s; }
        public string BVarchar() { return Ucs2(B()); }

        /// <summary>PLP (MAX) value: total length, then chunks until a zero-length one.</summary>
        public byte[] Plp()
        {
            long dlugosc = BitConverter.ToInt64(d, Pozycja); Pozycja += 8;
            if (dlugosc == -1) return null;
            var wynik = new MemoryStream();
            while (true)
            {
                int kawalek = I32();
                if (kawalek == 0) break;
                wynik.Write(d, Pozycja, kawalek);
                Pozycja += kawalek;
            }
            return wynik.ToArray();
        }
    }
}
