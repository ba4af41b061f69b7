/*
 * Shared helpers used by the providers through the single Helpers.Instancja object, plus static
 * hex, number-parsing, SHA and FTP helpers. Most methods read the shared Konfiguracja.Instancja
 * for paths, keys and credentials. Picture export shows how the pieces meet. It matches files in
 * the picture directory by a cleaned product code, cleans each file name with OczyscNazwePliku,
 * and may send the file through FTP.UploadFTP. It then returns the names as XML while also
 * appending them to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class Helpers
    {
        /// <summary>
        /// One shared instance, created once; it holds no fields, so every call depends only on its
        /// arguments and the configuration.
        /// </summary>
        public static Helpers Instancja { get; } = new Helpers();

        /// <summary>
        /// Null text is hashed as empty. Text is encoded as UTF-8, and the result is 32 lowercase
        /// hex characters.
        /// </summary>
        public string GenerujMD5(string tekst)
        {
            using (var md5 = MD5.Create())
                return Hex(md5.ComputeHash(Encoding.UTF8.GetBytes(tekst ?? "")));
        }

        /// <summary>
        /// Hashes the file as a stream instead of loading it whole; a missing file throws.
        /// </summary>
        public string GenerujMD5dlaPliku(string plik)
        {
            using (var md5 = MD5.Create())
            using (var strumien = File.OpenRead(plik))
                return Hex(md5.ComputeHash(strumien));
        }

        internal static string Hex(byte[] bajty)
        {
            // Two lowercase digits per byte, so 0x0A becomes "0a" and a 16-byte MD5 becomes 32
            // characters.
            return string.Concat(bajty.Select(b => b.ToString("x2")));
        }

        /// <summary>NIP z kreskami: 1234567890 -> 123-456-78-90; inny tekst zostaje bez zmian.</summary>
        public string formatNip(string nip)
        {
            // Keeps only digits, so "PL 123 456 78 90" yields "1234567890" and is formatted. Any
            // other digit count returns the input unchanged, null included.
            var cyfry = new string((nip ?? "").Where(char.IsDigit).ToArray());
            if (cyfry.Length != 10) return nip;
            return string.Format("{0}-{1}-{2}-{3}", cyfry.Substring(0, 3), cyfry.Substring(3, 3), cyfry.Substring(6, 2), cyfry.Substring(8, 2));
        }

        /// <summary>
        /// Forma płatności systemu księgowego przypisana płatności sklepu w zakładce płatności; bez przypisania nazwa ze sklepu.
        /// </summary>
        public string PobierzPlatnoscDoZamowienia(ZamowienieGlobal o, bool nazwaSklepuGdyBrak)
        {
            // The key comes from KluczPlatnosci: a shop payment "Przelew" is looked up under
            // "Platnosc_Przelew".
            var przypisana = Konfiguracja.Instancja.PobierzUstawienie(KluczPlatnosci(o.PlatnoscNazwa), "");
            if (!string.IsNullOrEmpty(przypisana)) return przypisana;
            // With nazwaSklepuGdyBrak false, an unmapped payment gives "".
            return nazwaSklepuGdyBrak ? o.PlatnoscNazwa : "";
        }

        public static string KluczPlatnosci(string platnoscSklepu)
        {
            return "Platnosc_" + platnoscSklepu;
        }

        /// <summary>Uwagi klienta do zamówienia; jednaLinia zamienia podziały wierszy na spacje.</summary>
        public string ParserUwagDoZamowienia(ZamowienieGlobal o, bool jednaLinia)
        {
            var uwagi = (o.Uwagi ?? "").Trim();
            // Empty pieces are removed, so "a\r\n\r\nb" becomes "a b" rather than "a  b".
            return jednaLinia ? string.Join(" ", uwagi.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) : uwagi;
        }

        /// <summary>
        /// Pliki zdjęć: katalog ze zdjęciami z ustawień oraz katalogi *_zdjecia w profilu, do których wtyczki zapisują zdjęcia.
        /// </summary>
        public List<string> ListaPlikow
        {
            get
            {
                var katalogi = new List<string>();
                // The configured directory is added even if it does not exist; the Where below
                // drops missing ones.
                if (!string.IsNullOrEmpty(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZeZdjeciami))
                    katalogi.Add(Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZeZdjeciami);
                if (Directory.Exists(Konfiguracja.Instancja.KatalogWybranegoProfilu))
                    katalogi.AddRange(Directory.GetDirectories(Konfiguracja.Instancja.KatalogWybranegoProfilu, "*_zdjecia"));
                return katalogi.Where(Directory.Exists).SelectMany(k => Directory.GetFiles(k)).ToList();
            }
        }

        /// <summary>
        /// Zdjęcia towaru z katalogu ze zdjęciami: pliki o nazwie kodu towaru albo zaczynającej się od kodu i "_" lub "-".
        /// Nazwy trafiają do listaZdjec, a wynikiem są elementy &lt;zdjecie&gt;.
        /// </summary>
        public string EksportPlikowDlaTowaru(string kod, List<string> zdjeciaNaSerwerze, ref List<string> listaZdjec)
        {
            var wynik = new StringBuilder();
            var katalog = Konfiguracja.Instancja.SciezkaNaDyskuDoKataloguZeZdjeciami;
            // An empty code or missing directory returns "" and leaves listaZdjec untouched.
            if (string.IsNullOrEmpty(kod) || !Directory.Exists(katalog)) return "";
            // The code is cleaned like a file name and lowercased so matching ignores case: "Kod
            // ą" becomes "kod_a".
            var czystyKod = OczyscNazwePliku(kod).ToLower();
            // Sorted by path, so the <zdjecie> elements and listaZdjec follow file-name order.
            foreach (var plik in Directory.GetFiles(katalog).OrderBy(p => p))
            {
                var nazwa = Path.GetFileNameWithoutExtension(plik).ToLower();
                // For code "abc" this keeps abc.jpg, abc_1.png and abc-2.jpg, but not abcd.jpg.
                if (nazwa != czystyKod && !nazwa.StartsWith(czystyKod + "_") && !nazwa.StartsWith(czystyKod + "-")) continue;
                var nazwaPliku = OczyscNazwePliku(Path.GetFileName(plik));
                // Uploads only when a shop provider exists and does not import pictures itself.
                // The server list must be given and lack this name, and an FTP address must be
                // set. The upload result is not checked.
                if (Program.ProviderSklepowy != null && !Program.ProviderSklepowy.ImportZdjecPoStronieSklepu()
                    && zdjeciaNaSerwerze != null && !zdjeciaNaSerwerze.Contains(nazwaPliku) && !string.IsNullOrEmpty(Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow()))
                    FTP.UploadFTP(plik, Program.ProviderSklepowy.AdresFTPWrzuceniaPlikow() + nazwaPliku, false);
                // Appended whether or not an upload happened, so the list mirrors the returned
                // XML.
                listaZdjec.Add(nazwaPliku);
                wynik.AppendFormat("\n\t<zdjecie><![CDATA[{0}]]></zdjecie>", nazwaPliku);
            }
            return wynik.ToString();
        }

        /// <summary>Nazwa pliku bez polskich znaków i znaków spoza liter, cyfr, '.', '-' i '_'.</summary>
        public string OczyscNazwePliku(string nazwa)
        {
            // The two strings align by index: ą→a, ć→c … Ż→Z.
            const string polskie = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ", zamiana = "acelnoszzACELNOSZZ";
            var wynik = new StringBuilder();
            foreach (var znak in nazwa ?? "")
            {
                var i = polskie.IndexOf(znak);
                var z = i >= 0 ? zamiana[i] : znak;
                // && binds before ||, so a character survives if it is an ASCII letter or digit,
                // '.', '-' or '_'. "zdjęcie 1.JPG" becomes "zdjecie_1.JPG".
                wynik.Append(char.IsLetterOrDigit(z) && z < 128 || z == '.' || z == '-' || z == '_' ? z : '_');
            }
            return wynik.ToString();
        }

        /// <summary>Pobiera plik spod adresu do katalogu (bez ponownego pobierania istniejącego) i zwraca nazwę zapisanego pliku.</summary>
        public string PobierzIZapiszPlikZSerwera(string adres, string katalog)
        {
            // The name comes from the URL path, decoded and then cleaned: a path ending
            // "foto%201.jpg" gives "foto_1.jpg". A relative address throws in the Uri constructor.
            var nazwa = OczyscNazwePliku(Uri.UnescapeDataString(Path.GetFileName(new Uri(adres).AbsolutePath)));
            Directory.CreateDirectory(katalog);
            var plik = Path.Combine(katalog, nazwa);
            // An existing file with the same cleaned name is reused, so two addresses with the
            // same file name share one file.
            if (!File.Exists(plik))
                using (var klient = new WebClient())
                    klient.DownloadFile(adres, plik);
            return nazwa;
        }

        /// <summary>Zawartość pliku XML sformatowana z wcięciami.</summary>
        public string PrintXML(string plik)
        {
            // XDocument.ToString indents the content and omits the XML declaration.
            return XDocument.Load(plik).ToString();
        }

        public string EncodeTo64(string plik)
        {
            // The whole file is read into memory before encoding.
            return Convert.ToBase64String(File.ReadAllBytes(plik));
        }
    }

    public static class Extensions
    {
        /// <summary>Liczba z przecinkiem albo kropką jako separatorem dziesiętnym.</summary>
        public static decimal ParserPrzecinekKropka(this string tekst)
        {
            // Spaces are removed and commas become dots: "1 234,56" gives 1234.56 and "1e3" gives
            // 1000. "1.234,56" turns into "1.234.56" and throws FormatException, and null throws
            // at Trim.
            return decimal.Parse(tekst.Trim().Replace(" ", "").Replace(',', '.'), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture);
        }

        public static string WygenerujKluczSHA(this string tekst)
        {
            // 40 lowercase hex characters; null is hashed as empty text.
            using (var sha = SHA1.Create())
                return Helpers.Hex(sha.ComputeHash(Encoding.UTF8.GetBytes(tekst ?? "")));
        }
    }

    public static class FTP
    {
        /// <summary>Wysyła plik na serwer FTP (dane logowania sklepu); zwraca false, gdy się nie udało.</summary>
        public static bool UploadFTP(string plik, string adres, bool trybPasywny)
        {
            // Any failure, including a missing file or a rejected login, is logged and returned as
            // false instead of thrown.
            try
            {
                var zadanie = (FtpWebRequest)WebRequest.Create(adres);
                zadanie.Method = WebRequestMethods.Ftp.UploadFile;
                // Passive mode comes from the caller; EksportPlikowDlaTowaru passes false.
                zadanie.UsePassive = trybPasywny;
                zadanie.Credentials = new NetworkCredential(Konfiguracja.Instancja.LoginFTP, Konfiguracja.Instancja.HasloFTP);
                var dane = File.ReadAllBytes(plik);
                using (var strumien = zadanie.GetRequestStream())
                    strumien.Write(dane, 0, dane.Length);
                // Requesting the response completes the upload; disposing it closes the FTP
                // exchange.
                using (zadanie.GetResponse()) { }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się wysłać pliku " + plik + " na FTP: " + ex.Message);
                return false;
            }
        }
    }
}
