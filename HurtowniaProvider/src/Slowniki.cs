using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HurtowniaProvider
{
    public static class Slowniki
    {
        /// <summary>
        /// Hurtownie z pliku hurtownie.txt obok wtyczki: nazwa, a pod kluczami 0-3 adresy produktów, stanów, cen klienta i cen detalicznych.
        /// </summary>
        public static Dictionary<string, Dictionary<int, string>> SlownikAdresowiPlatform
        {
            get
            {
                var plik = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hurtownie.txt");
                return File.ReadAllLines(plik).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split(';'))
                    .ToDictionary(p => p[0].Trim(), p => p.Skip(1).Select((adres, i) => new { adres, i }).ToDictionary(a => a.i, a => a.adres.Trim()));
            }
        }
    }
}
