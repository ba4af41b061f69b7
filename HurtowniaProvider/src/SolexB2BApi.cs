using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using SynchronizatorECommerce2Ksiegowy;

namespace HurtowniaProvider
{
    /// <summary>
    /// Pobieranie plików XML z API hurtowni: plik jest zapisywany w katalogu profilu pod podaną nazwą i odczytywany XmlSerializerem.
    /// </summary>
    public static class SolexB2BApi
    {
        /// <summary>Token API hurtowni z ustawień (pole BazaLogin zakładki hurtowni).</summary>
        public static string Sesja { get { return Konfiguracja.Instancja.LoginDoBazyDanychSystemuKsiegowego; } }

        public static T UniwersalneWywolanieAPI<T>(string link, Dictionary<string, string> parametry, string nazwaPliku, string sesja)
        {
            var plik = Konfiguracja.Instancja.KatalogWybranegoProfilu + nazwaPliku;
            using (var klient = new WebClient())
            {
                if (!string.IsNullOrEmpty(sesja)) klient.Headers["Token"] = sesja;
                klient.DownloadFile(link, plik);
            }
            using (var strumien = File.OpenRead(plik))
                return (T)new XmlSerializer(typeof(T)).Deserialize(strumien);
        }
    }
}
