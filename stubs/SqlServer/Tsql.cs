// Part of the SQL Server stand-in (see SerwerSql.cs): the T-SQL the plug-ins send, turned into SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    /// <summary>Turns the T-SQL forms the plug-ins send into SQLite.</summary>
    static class Tsql
    {
        /// <summary>
        /// Decimal values are passed to SQLite as double, so a value such as 0.1m is stored as the
        /// nearest binary double rather than exactly as SQL Server would store it; dates become
        /// text with millisecond precision.
        /// </summary>
        public static object DoSqlite(object v)
        {
            if (v is decimal) return (double)(decimal)v;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return v ?? DBNull.Value;
        }

        public static string Przetlumacz(string sql)
        {
            var instrukcje = Podziel(sql).Select(Instrukcja).Where(i => i.Length > 0);
            return string.Join(";\n", instrukcje);
        }

        /// <summary>Splits on top-level semicolons and GO lines, outside strings.</summary>
        static IEnumerable<string> Podziel(string sql)
        {
            var wynik = new StringBuilder();
            bool wTekscie = false;
            foreach (var linia in sql.Replace("\r", "").Split('\n'))
            {
                if (!wTekscie && Regex.IsMatch(linia, @"^\s*GO\s*$", RegexOptions.IgnoreCase)) { yield return wynik.ToString(); wynik.Clear(); continue; }
                foreach (var znak in linia)
                {
                    if (znak == '\'') wTekscie = !wTekscie;
                    if (znak == ';' && !wTekscie) { yield return wynik.ToString(); wynik.Clear(); }
                    else wynik.Append(znak);
                }
                wynik.Append('\n');
            }
            yield return wynik.ToString();
        }

        static string Instrukcja(string s)
        {
            s = s.Trim();
            // Statements that start with SET are dropped and never run, whereas SQL Server
            // executes them.
            if (s.Length == 0 || Regex.IsMatch(s, @"^SET\s", RegexOptions.IgnoreCase)) return "";
            s = Regex.Replace(s, @"(?<![\w'])N'", "'");
            s = Regex.Replace(s, @"\[?\b(cdn|dbo)\b\]?\.", "", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\b(SCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY)", "last_insert_rowid()", RegexOptions.IgnoreCase);
            s = Konwersje(s);
            s = Aliasy(s);
            // Integer literals as divisors: SQLite would divide integers as integers.
            s = Regex.Replace(s, @"/\s*(\d+)(?![\d.])", "/ $1.0");
            return Top(s);
        }

        /// <summary>SELECT TOP n becomes LIMIT n at the end of that select (the statement or its parenthesised subquery).</summary>
        static string Top(string s)
        {
            while (true)
            {
                // Only a literal row count after TOP is matched; TOP with a variable is left as
                // written for SQLite to reject.
                var top = Regex.Match(s, @"\bSELECT\s+(DISTINCT\s+)?TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);
                if (!top.Success) return s;
                int koniec = s.Length;
                var przed = s.Substring(0, top.Index).TrimEnd();
                if (przed.EndsWith("("))
                {
                    int glebokosc = 0;
                    bool wTekscie = false;
                    for (int i = top.Index; i < s.Length; i++)
                    {
                        if (s[i] == '\'') wTekscie = !wTekscie;
                        if (wTekscie) continue;
                        if (s[i] == '(') glebokosc++;
                        else if (s[i] == ')') { if (glebokosc == 0) { koniec = i; break; } glebokosc--; }
                    }
                }
                s = s.Substring(0, top.Index) + "SELECT " + top.Groups[1].Value + s.Substring(top.Index + top.Length, koniec - top.Index - top.Length) + " LIMIT " + top.Groups[2].Value + s.Substring(koniec);
            }
        }

        /// <summary>CONVERT(type, expr[, style]) becomes CAST(expr AS type).</summary>
        static string Konwersje(string s)
        {
            while (true)
            {
                var m = Regex.Match(s, @"\bCONVERT\s*\(", RegexOptions.IgnoreCase);
                if (!m.Success) return s;
                int start = m.Index + m.Length;
                var argumenty = Argumenty(s, start, out int koniec);
                var typ = argumenty[0].Trim();
                s = s.Substring(0, m.Index) + "CAST(" + argumenty[1].Trim() + " AS " + typ + ")" + s.Substring(koniec + 1);
            }
        }

        /// <summary>Top-level comma-separated arguments from position start to the closing parenthesis.</summary>
        static List<string> Argumenty(string s, int start, out int koniec)
        {
            var wynik = new List<string>();
            int glebokosc = 0, poczatek = start;
            bool wTekscie = false;
            for (int i = start; i < s.Length; i++)
            {
                var z = s[i];
                if (z == '\'') wTekscie = !wTekscie;
                if (wTekscie) continue;
                if (z == '(') glebokosc++;
                else if (z == ')')
                {
                    if (glebokosc == 0) { wynik.Add(s.Substring(poczatek, i - poczatek)); koniec = i; return wynik; }
                    glebokosc--;
                }
                else if (z == ',' && glebokosc == 0) { wynik.Add(s.Substring(poczatek, i - poczatek)); poczatek = i + 1; }
            }
            throw new FormatException("Niezamknięty nawias w: " + s);
        }

        /// <summary>
        /// Declared type of the i-th select item when SQLite gives none: CAST(... AS type), or
        /// MAX/MIN/SUM/IFNULL over a column, whose type comes from the schema.
        /// </summary>
        public static string TypWyrazenia(string select, int i, Mono.Data.Sqlite.SqliteConnection baza)
        {
            var elementy = ElementySelect(select, out int koniec);
            if (i >= elementy.Count) return "";
            var e = Regex.Replace(elementy[i].Trim(), @"\s+AS\s+\[?\w+\]?$", "", RegexOptions.IgnoreCase);
            var rzutowanie = Regex.Match(e, @"^CAST\s*\(.*\s+AS\s+([\w\s(),]+)\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (rzutowanie.Success) return rzutowanie.Groups[1].Value;
            var kolumna = Regex.Match(e, @"^(?:(?:MAX|MIN|SUM|IFNULL|COALESCE)\s*\(\s*)*(?:\[?\w+\]?\.)?\[?(\w+)\]?", RegexOptions.IgnoreCase);
            if (!kolumna.Success) return "";
            var tabele = new List<string>();
            using (var p = new Mono.Data.Sqlite.SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table'", baza))
            using (var r = p.ExecuteReader()) while (r.Read()) tabele.Add(r.GetString(0));
            foreach (var tabela in tabele)
                using (var p = new Mono.Data.Sqlite.SqliteCommand("PRAGMA table_info([" + tabela + "])", baza))
                using (var r = p.ExecuteReader())
                    while (r.Read())
                        if (string.Equals(r.GetString(1), kolumna.Groups[1].Value, StringComparison.OrdinalIgnoreCase)) return r.GetString(2);
            return "";
        }

        /// <summary>
        /// Select items are split only at top-level commas, and the list ends at the first
        /// top-level FROM. Without FROM, the last item runs to the end of the statement.
        /// </summary>
        static List<string> ElementySelect(string s, out int i)
        {
            var elementy = new List<string>();
            var select = Regex.Match(s, @"^\s*SELECT\s+(DISTINCT\s+)?", RegexOptions.IgnoreCase);
            i = 0;
            if (!select.Success) return elementy;
            int glebokosc = 0, poczatek = select.Length;
            bool wTekscie = false;
            for (i = poczatek; i < s.Length; i++)
            {
                var z = s[i];
                if (z == '\'') wTekscie = !wTekscie;
                if (wTekscie) continue;
                if (z == '(') glebokosc++;
                else if (z == ')') glebokosc--;
                else if (glebokosc == 0 && z == ',') { elementy.Add(s.Substring(poczatek, i - poczatek)); poczatek = i + 1; }
                else if (glebokosc == 0 && Regex.IsMatch(s.Substring(i), @"^\sFROM\b", RegexOptions.IgnoreCase)) break;
            }
            elementy.Add(s.Substring(poczatek, i - poczatek));
            return elementy;
        }

        /// <summary>Select items written as 'Alias'=expr or Alias = expr become expr AS [Alias].</summary>
        static string Aliasy(string s)
        {
            var select = Regex.Match(s, @"^SELECT\s+(DISTINCT\s+)?", RegexOptions.IgnoreCase);
            if (!select.Success) return s;
            var elementy = ElementySelect(s, out int i);
            var zmienione = elementy.Select(e =>
            {
                var m = Regex.Match(e, @"^\s*(?:'(\w+)'|\[(\w+)\]|([A-Za-z_]\w*))\s*=(?!=)\s*(.+)$", RegexOptions.Singleline);
                return m.Success ? " " + m.Groups[4].Value.Trim() + " AS [" + m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value + "]" : e;
            });
            return select.Value + string.Join(",", zmienione).TrimStart() + s.Substring(i);
        }
    }
}
