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
            if (s.Length == 0 || Regex.IsMatch(s, @"^SET\s", RegexOptions.IgnoreCase)) return "";
            s = Regex.Replace(s, @"(?<![\w'])N'", "'");
            s = Regex.Replace(s, @"\[?\b(cdn|dbo)\b\]?\.", "", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\b(SCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY)", "last_insert_rowid()", RegexOptions.IgnoreCase);
            s = Konwersje(s);
            s = Aliasy(s);
            var top = Regex.Match(s, @"^SELECT\s+(DISTINCT\s+)?TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                s = "SELECT " + top.Groups[1].Value + s.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
            return s;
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

        /// <summary>Select items written as 'Alias'=expr or Alias = expr become expr AS [Alias].</summary>
        static string Aliasy(string s)
        {
            var select = Regex.Match(s, @"^SELECT\s+", RegexOptions.IgnoreCase);
            if (!select.Success) return s;
            int glebokosc = 0, poczatek = select.Length;
            bool wTekscie = false;
            var elementy = new List<string>();
            int i = poczatek;
            for (; i < s.Length; i++)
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
            var zmienione = elementy.Select(e =>
            {
                var m = Regex.Match(e, @"^\s*(?:'(\w+)'|\[(\w+)\]|([A-Za-z_]\w*))\s*=(?!=)\s*(.+)$", RegexOptions.Singleline);
                return m.Success ? " " + m.Groups[4].Value.Trim() + " AS [" + m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value + "]" : e;
            });
            return select.Value + string.Join(",", zmienione).TrimStart() + s.Substring(i);
        }
    }
}
