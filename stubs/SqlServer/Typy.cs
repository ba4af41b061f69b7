// Part of the SQL Server stand-in (see SerwerSql.cs): TDS column and parameter types and values.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    enum Rodzaj { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Float, NVarChar, DateTime, VarBinary }

    /// <summary>A result column: its TDS type (from the SQLite schema's declared type, else from a value) and how its values are written.</summary>
    class Kolumna
    {
        public string Nazwa;
        public Rodzaj Rodzaj;
        public int Skala;

        public static Kolumna ZSchematu(string nazwa, string zadeklarowany, object przyklad)
        {
            var typ = (zadeklarowany ?? "").ToUpperInvariant();
            var k = new Kolumna { Nazwa = nazwa };
            if (typ.Contains("BIGINT")) k.Rodzaj = Rodzaj.BigInt;
            else if (typ.Contains("SMALLINT")) k.Rodzaj = Rodzaj.SmallInt;
            else if (typ.Contains("TINYINT")) k.Rodzaj = Rodzaj.TinyInt;
            else if (typ == "BIT") k.Rodzaj = Rodzaj.Bit;
            else if (typ.StartsWith("INT")) k.Rodzaj = Rodzaj.Int;
            else if (typ.StartsWith("DECIMAL") || typ.StartsWith("NUMERIC") || typ.Contains("MONEY"))
            {
                k.Rodzaj = Rodzaj.Decimal;
                var m = Regex.Match(typ, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
                k.Skala = m.Success ? int.Parse(m.Groups[1].Value) : (typ.Contains("MONEY") ? 4 : 0);
            }
            else if (typ.StartsWith("FLOAT") || typ.StartsWith("REAL") || typ.StartsWith("DOUBLE")) k.Rodzaj = Rodzaj.Float;
            else if (typ.StartsWith("DATE")) k.Rodzaj = Rodzaj.DateTime;
            else if (typ.Contains("BINARY") || typ.Contains("BLOB") || typ.Contains("IMAGE")) k.Rodzaj = Rodzaj.VarBinary;
            else if (typ.Contains("CHAR") || typ.Contains("TEXT")) k.Rodzaj = Rodzaj.NVarChar;
            else k.Rodzaj = ZWartosci(przyklad);
            return k;
        }

        static Rodzaj ZWartosci(object v)
        {
            if (v is long || v is int || v is short || v is byte || v is bool)
                return Convert.ToInt64(v) > int.MaxValue || Convert.ToInt64(v) < int.MinValue ? Rodzaj.BigInt : Rodzaj.Int;
            // Numeric expressions over decimal columns are decimal in SQL Server; SQLite hands them as REAL.
            if (v is double || v is float || v is decimal) return Rodzaj.Decimal;
            if (v is byte[]) return Rodzaj.VarBinary;
            if (v is DateTime) return Rodzaj.DateTime;
            return Rodzaj.NVarChar;
        }

        /// <summary>Column for an output parameter: the type the client declared it with.</summary>
        public static Kolumna Z(string nazwa, object wartosc, byte typTds)
        {
            var k = new Kolumna { Nazwa = nazwa };
            switch (typTds)
            {
                case 0x26: case 0x38: k.Rodzaj = Rodzaj.Int; break;
                case 0x7F: k.Rodzaj = Rodzaj.BigInt; break;
                case 0x34: k.Rodzaj = Rodzaj.SmallInt; break;
                case 0x30: k.Rodzaj = Rodzaj.TinyInt; break;
                case 0x68: case 0x32: k.Rodzaj = Rodzaj.Bit; break;
                case 0x6A: case 0x6C: k.Rodzaj = Rodzaj.Decimal; k.Skala = wartosc is decimal ? (decimal.GetBits((decimal)wartosc)[3] >> 16) & 0xFF : 0; break;
                case 0x6D: case 0x3E: k.Rodzaj = Rodzaj.Float; break;
                case 0x6F: case 0x3D: case 0x2A: case 0x28: k.Rodzaj = Rodzaj.DateTime; break;
                case 0xA5: case 0xAD: k.Rodzaj = Rodzaj.VarBinary; break;
                default: k.Rodzaj = Rodzaj.NVarChar; break;
            }
            return k;
        }

        public void PiszTyp(Tokeny t)
        {
            switch (Rodzaj)
            {
                case Rodzaj.Int: t.B(0x26); t.B(4); break;
                case Rodzaj.BigInt: t.B(0x26); t.B(8); break;
                case Rodzaj.SmallInt: t.B(0x26); t.B(2); break;
                case Rodzaj.TinyInt: t.B(0x26); t.B(1); break;
                case Rodzaj.Bit: t.B(0x68); t.B(1); break;
                // Every decimal column is announced with precision 38 and length 17, whatever
                // precision the schema declares; SQL Server sends the declared precision.
                case Rodzaj.Decimal: t.B(0x6A); t.B(17); t.B(38); t.B((byte)Skala); break;
                case Rodzaj.Float: t.B(0x6D); t.B(8); break;
                case Rodzaj.DateTime: t.B(0x6F); t.B(8); break;
                // Binary results always go out as VARBINARY(MAX) and, below, text as
                // NVARCHAR(MAX), both as PLP values. SQL Server announces the column's declared
                // length instead.
                case Rodzaj.VarBinary: t.B(0xA5); t.U16(0xFFFF); break;
                default: t.B(0xE7); t.U16(0xFFFF); t.Bajty(Typy.Kolacja); break;
            }
        }

        public void PiszWartosc(Tokeny t, object v)
        {
            bool brak = v == null || v == DBNull.Value;
            switch (Rodzaj)
            {
                case Rodzaj.Int: case Rodzaj.BigInt: case Rodzaj.SmallInt: case Rodzaj.TinyInt:
                    {
                        if (brak) { t.B(0); return; }
                        var l = Convert.ToInt64(Convert.ToDecimal(v, CultureInfo.InvariantCulture));
                        var bajty = BitConverter.GetBytes(l);
                        int n = Rodzaj == Rodzaj.BigInt ? 8 : Rodzaj == Rodzaj.Int ? 4 : Rodzaj == Rodzaj.SmallInt ? 2 : 1;
                        t.B((byte)n); t.Bajty(bajty.Take(n).ToArray());
                        return;
                    }
                case Rodzaj.Bit:
                    if (brak) { t.B(0); return; }
                    t.B(1); t.B((byte)(Convert.ToDecimal(v, CultureInfo.InvariantCulture) != 0 ? 1 : 0));
                    return;
                case Rodzaj.Decimal:
                    {
                        if (brak) { t.B(0); return; }
                        var d = Math.Round(Convert.ToDecimal(v is string ? decimal.Parse((string)v, CultureInfo.InvariantCulture) : v, CultureInfo.InvariantCulture), Skala, MidpointRounding.AwayFromZero);
                        var calkowita = decimal.Truncate(d * (decimal)Math.Pow(10, Skala));
                        var bity = decimal.GetBits(Math.Abs(calkowita));
                        t.B(17); t.B((byte)(calkowita < 0 ? 0 : 1));
                        t.I32(bity[0]); t.I32(bity[1]); t.I32(bity[2]); t.I32(0);
                        return;
                    }
                case Rodzaj.Float:
                    if (brak) { t.B(0); return; }
                    t.B(8); t.Bajty(BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture)));
                    return;
                case Rodzaj.DateTime:
                    {
                        if (brak) { t.B(0); return; }
                        var data = v is DateTime ? (DateTime)v : DateTime.Parse(v.ToString(), CultureInfo.InvariantCulture);
                        var od1900 = data - new DateTime(1900, 1, 1);
                        t.B(8); t.I32(od1900.Days); t.I32((int)Math.Round((od1900 - TimeSpan.FromDays(od1900.Days)).TotalMilliseconds * 0.3));
                        return;
                    }
                case Rodzaj.VarBinary:
                    PiszPlp(t, brak ? null : v is byte[] ? (byte[])v : Encoding.UTF8.GetBytes(v.ToString()));
                    return;
                default:
                    PiszPlp(t, brak ? null : Encoding.Unicode.GetBytes(v is double || v is decimal || v is float ? Convert.ToString(v, CultureInfo.InvariantCulture) : v.ToString()));
                    return;
            }
        }

        static void PiszPlp(Tokeny t, byte[] dane)
        {
            if (dane == null) { t.I64(-1); return; }
            t.I64(dane.Length);
            if (dane.Length > 0) { t.I32(dane.Length); t.Bajty(dane); }
            t.I32(0);
        }
    }

    static class Typy
    {
        /// <summary>The collation announced at login and on text columns: Polish_CI_AS, whose code page 1250 holds Polish letters.</summary>
        public static readonly byte[] Kolacja = { 0x15, 0x04, 0xD0, 0x00, 0x00 };

        /// <summary>Reads an RPC parameter's TYPE_INFO and value.</summary>
        public static object CzytajWartosc(Czytnik c, out byte typ)
        {
            typ = c.B();
            switch (typ)
            {
                case 0x30: return (long)c.B();
                case 0x34: return (long)(short)c.U16();
                case 0x38: return (long)c.I32();
                case 0x7F: { var b = c.Bajty(8); return BitConverter.ToInt64(b, 0); }
                case 0x32: return (long)c.B();
                case 0x3E: return BitConverter.ToDouble(c.Bajty(8), 0);
                case 0x3B: return (double)BitConverter.ToSingle(c.Bajty(4), 0);
                case 0x26: case 0x68:
                    {
                        int dlugosc = c.B(); int n = c.B();
                        if (typ == 0x26) typ = dlugosc == 1 ? (byte)0x30 : dlugosc == 2 ? (byte)0x34 : dlugosc == 4 ? (byte)0x38 : (byte)0x7F;
                        if (n == 0) return null;
                        var b = c.Bajty(n);
                        return n == 1 ? b[0] : n == 2 ? BitConverter.ToInt16(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                    }
                case 0x6D:
                    {
                        c.B(); int n = c.B();
                        if (n == 0) return null;
                        var b = c.Bajty(n);
                        return n == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                    }
                case 0x6A: case 0x6C:
                    {
                        c.B(); c.B(); int skala = c.B();
                        int n = c.B();
                        if (n == 0) return null;
                        int znak = c.B();
                        var b = c.Bajty(n - 1).Concat(new byte[16]).Take(12).ToArray();
                        var d = new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), znak == 0, (byte)skala);
                        return d;
                    }
                case 0x6E:
                    {
                        c.B(); int n = c.B();
                        if (n == 0) return null;
                        var b = c.Bajty(n);
                        long wartosc = n == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32) | (uint)BitConverter.ToInt32(b, 4);
                        return wartosc / 10000m;
                    }
                case 0x6F:
                    {
                        c.B(); int n = c.B();
                        if (n == 0) return null;
                        var b = c.Bajty(n);
                        return n == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) / 0.3);
                    }
                // For datetimeoffset (0x2B) the trailing offset bytes are not read, so only the
                // stored date and time come back, without the offset that SQL Server keeps.
                case 0x28: case 0x29: case 0x2A: case 0x2B:
                    {
                        int skala = typ == 0x28 ? 0 : c.B();
                        int n = c.B();
                        if (n == 0) return null;
                        var b = c.Bajty(n);
                        int czasBajty = typ == 0x28 ? 0 : skala <= 2 ? 3 : skala <= 4 ? 4 : 5;
                        long czas = 0;
                        for (int i = czasBajty - 1; i >= 0; i--) czas = (czas << 8) | b[i];
                        if (typ == 0x29) return new DateTime(1900, 1, 1).AddTicks(czas * (long)Math.Pow(10, 7 - skala));
                        int dni = b[czasBajty] | (b[czasBajty + 1] << 8) | (b[czasBajty + 2] << 16);
                        return new DateTime(1, 1, 1).AddDays(dni).AddTicks(czas * (long)Math.Pow(10, 7 - skala));
                    }
                case 0x24:
                    {
                        c.B(); int n = c.B();
                        // A uniqueidentifier parameter comes back as its string form rather than
                        // as a Guid.
                        return n == 0 ? null : new Guid(c.Bajty(n)).ToString();
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = c.U16();
                        // The five collation bytes sent with a char type are skipped. Non-Unicode
                        // text below is always decoded with code page 1250, whereas SQL Server
                        // uses the collation the client sent.
                        if (typ == 0xE7 || typ == 0xEF || typ == 0xA7 || typ == 0xAF) c.Bajty(5);
                        byte[] dane;
                        if (max == 0xFFFF) dane = c.Plp();
                        else
                        {
                            int n = c.U16();
                            dane = n == 0xFFFF ? null : c.Bajty(n);
                        }
                        if (dane == null) return null;
                        if (typ == 0xA5 || typ == 0xAD) return dane;
                        return typ == 0xE7 || typ == 0xEF ? Encoding.Unicode.GetString(dane) : Encoding.GetEncoding(1250).GetString(dane);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        c.I32();
                        if (typ != 0x22) c.Bajty(5);
                        int nazwy = c.B();
                        for (int i = 0; i < nazwy; i++) c.Ucs2(c.U16());
                        int tp = c.B();
                        if (tp == 0) return null;
                        c.Bajty(tp); c.Bajty(8);
                        var dane = c.Bajty(c.I32());
                        return typ == 0x22 ? (object)dane : typ == 0x63 ? Encoding.Unicode.GetString(dane) : Encoding.GetEncoding(1250).GetString(dane);
                    }
            }
            // Other parameter types, such as sql_variant or table-valued parameters, throw here;
            // SQL Server accepts them.
            throw new NotSupportedException("Nieobsługiwany typ parametru 0x" + typ.ToString("X2"));
        }
    }
}
