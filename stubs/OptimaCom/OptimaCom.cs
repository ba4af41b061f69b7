// Stand-in for Optima's automation (COM) API, which can't be had here: it is the accounting
// program itself. A plain replacement with the types and members the Optima plug-in calls. It
// keeps its records in optima.xml in the current folder (the plug-in switches to the install
// folder first): operators with their passwords, payment forms and document definitions put there
// by hand or by a test; customers and documents are added by Save, which also numbers a document.
// A collection's filter that matches nothing throws, as the plug-in expects of the real one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace CDNBase
{
    public interface Application
    {
        void LockApp(int tryb, int czas, object okno, string operatorNazwa, string haslo, string firma);
        ILogin Login(string operatorNazwa, string haslo, string firma, params object[] moduly);
        void LoginOut();
        void UnlockApp();
    }

    public interface ILogin
    {
        AdoSession CreateSession();
    }

    public class ApplicationClass : Application
    {
        internal XDocument Dane;
        internal string Plik;
        bool zablokowana;

        public void LockApp(int tryb, int czas, object okno, string operatorNazwa, string haslo, string firma)
        {
            Plik = Path.Combine(Environment.CurrentDirectory, "optima.xml");
            if (!File.Exists(Plik)) throw new Exception("Nie znaleziono danych Optimy w " + Environment.CurrentDirectory);
            Dane = XDocument.Load(Plik);
            zablokowana = true;
        }

        /// <summary>
        /// Only the operator and password are checked against optima.xml. firma and moduly are
        /// ignored, whereas Optima logs in to the named company with the given modules.
        /// </summary>
        public ILogin Login(string operatorNazwa, string haslo, string firma, params object[] moduly)
        {
            if (!zablokowana) throw new Exception("Aplikacja nie jest zablokowana (LockApp).");
            var op = Dane.Root.Elements("operator").FirstOrDefault(o => (string)o.Attribute("kod") == operatorNazwa);
            if (op == null || (string)op.Attribute("haslo") != (haslo ?? ""))
                throw new Exception("Niepoprawny operator lub hasło.");
            return new ICDNBase.Login(this);
        }

        /// <summary>
        /// Does nothing here, whereas Optima ends the login made by Login.
        /// </summary>
        public void LoginOut() { }

        public void UnlockApp() { zablokowana = false; }
    }

    /// <summary>Session: creates the collections by name and saves what was added to them.</summary>
    public class AdoSession
    {
        readonly ApplicationClass app;
        internal readonly List<Rekord> Nowe = new List<Rekord>();
        internal AdoSession(ApplicationClass app) { this.app = app; }
        internal XElement Korzen { get { return app.Dane.Root; } }

        public object CreateObject(string nazwa, object parametr)
        {
            switch (nazwa)
            {
                case "CDN.Kontrahenci": return new CDNHeal.Kontrahenci(this);
                case "CDN.DefinicjeDokumentow": return new CDNHeal.DefinicjeDokumentow(this);
                case "CDN.DokumentyHaMag": return new CDNHlmn.DokumentyHaMag(this);
                case "CDN.FormyPlatnosci": return new OP_KASBOLib.FormyPlatnosci(this);
                case "CDN.Banki": return new CDNHeal.Banki(this);
                case "CDN.Kategorie": return new CDNHeal.Kategorie(this);
            }
            throw new Exception("Nieznany obiekt " + nazwa);
        }

        internal int NoweId(string element)
        {
            return Korzen.Elements(element).Select(e => (int)e.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
        }

        public void Save()
        {
            foreach (var rekord in Nowe) rekord.Zapisz(this);
            Nowe.Clear();
            app.Dane.Save(app.Plik);
        }
    }

    /// <summary>A collection of records of one element name, searched by a filter such as "Knt_Nip='1234'".</summary>
    public abstract class ICollection
    {
        internal readonly AdoSession Sesja;
        protected ICollection(AdoSession sesja) { Sesja = sesja; }
        protected abstract string Element { get; }
        protected abstract string Atrybut(string pole);
        protected abstract object Obiekt(XElement e);

        public object this[string filtr]
        {
            get
            {
                // Only a single field='value' condition is understood. Doubled quotes are
                // unescaped, case is ignored and the first match is returned. Optima passes such
                // filters to its database as SQL conditions, so other conditions it would accept
                // throw here.
                var m = Regex.Match(filtr, @"^\s*(\w+)\s*=\s*'(.*)'\s*$", RegexOptions.Singleline);
                if (!m.Success) throw new Exception("Niepoprawny filtr: " + filtr);
                var atrybut = Atrybut(m.Groups[1].Value);
                var wartosc = m.Groups[2].Value.Replace("''", "'");
                var e = Sesja.Korzen.Elements(Element).FirstOrDefault(x => string.Equals((string)x.Attribute(atrybut), wartosc, StringComparison.OrdinalIgnoreCase));
                if (e == null) throw new Exception("Nie znaleziono obiektu spełniającego warunek " + filtr);
                return Obiekt(e);
            }
        }

        public virtual object AddNew(object parametr) { throw new NotSupportedException(); }
    }

    /// <summary>A record added in the session, written to the data file by Save.</summary>
    public abstract class Rekord
    {
        internal abstract void Zapisz(AdoSession sesja);
    }
}

namespace ICDNBase
{
    class Login : CDNBase.ILogin
    {
        readonly CDNBase.ApplicationClass app;
        public Login(CDNBase.ApplicationClass app) { this.app = app; }
        public CDNBase.AdoSession CreateSession() { return new CDNBase.AdoSession(app); }
    }
}

namespace CDNHeal
{
    public interface IPodmiot { int ID { get; } }

    public interface IAdres { string KodPocztowy { get; set; } string Kraj { get; set; } string Miasto { get; set; } string Ulica { get; set; } }

    public interface INumerNIP { void UstawNIP(string kraj, string nip, int rodzaj); }

    public interface IKontrahent : IPodmiot
    {
        IAdres Adres { get; }
        INumerNIP NumerNIP { get; }
        string Telefon { get; set; }
        string Akronim { get; set; }
        string Email { get; set; }
        string Nazwa1 { get; set; }
        int Rodzaj_Dostawca { get; set; }
        int Rodzaj_Konkurencja { get; set; }
        int Rodzaj_Partner { get; set; }
        int Rodzaj_Potencjalny { get; set; }
        int Rodzaj_Odbiorca { get; set; }
        int Ceny { get; set; }
        int PodatekVAT { get; set; }
        int Finalny { get; set; }
    }

    class Adres : IAdres { public string KodPocztowy { get; set; } public string Kraj { get; set; } public string Miasto { get; set; } public string Ulica { get; set; } }

    class Kontrahent : CDNBase.Rekord, IKontrahent, INumerNIP
    {
        public int ID { get; set; }
        public IAdres Adres { get; } = new Adres();
        public INumerNIP NumerNIP { get { return this; } }
        public string NIP { get; set; }
        public string Telefon { get; set; }
        public string Akronim { get; set; }
        public string Email { get; set; }
        public string Nazwa1 { get; set; }
        public int Rodzaj_Dostawca { get; set; }
        public int Rodzaj_Konkurencja { get; set; }
        public int Rodzaj_Partner { get; set; }
        public int Rodzaj_Potencjalny { get; set; }
        public int Rodzaj_Odbiorca { get; set; }
        public int Ceny { get; set; }
        public int PodatekVAT { get; set; }
        public int Finalny { get; set; }
        public void UstawNIP(string kraj, string nip, int rodzaj) { NIP = nip; }

        internal static Kontrahent Z(XElement e)
        {
            var k = new Kontrahent { ID = (int)e.Attribute("id"), Akronim = (string)e.Attribute("kod"), NIP = (string)e.Attribute("nip"), Email = (string)e.Attribute("email"), Nazwa1 = (string)e.Attribute("nazwa"), Telefon = (string)e.Attribute("telefon") };
            k.Adres.Ulica = (string)e.Attribute("ulica"); k.Adres.Miasto = (string)e.Attribute("miasto"); k.Adres.KodPocztowy = (string)e.Attribute("kodPocztowy"); k.Adres.Kraj = (string)e.Attribute("kraj");
            return k;
        }

        internal override void Zapisz(CDNBase.AdoSession sesja)
        {
            if (string.IsNullOrEmpty(Akronim)) throw new Exception("Kontrahent musi mieć kod.");
            if (sesja.Korzen.Elements("kontrahent").Any(x => (string)x.Attribute("kod") == Akronim)) throw new Exception("Kontrahent o kodzie " + Akronim + " już istnieje.");
            ID = sesja.NoweId("kontrahent");
            sesja.Korzen.Add(new XElement("kontrahent", new XAttribute("id", ID), new XAttribute("kod", Akronim), new XAttribute("nazwa", Nazwa1 ?? ""),
                new XAttribute("nip", NIP ?? ""), new XAttribute("email", Email ?? ""), new XAttribute("telefon", Telefon ?? ""), new XAttribute("ulica", Adres.Ulica ?? ""),
                new XAttribute("miasto", Adres.Miasto ?? ""), new XAttribute("kodPocztowy", Adres.KodPocztowy ?? ""), new XAttribute("kraj", Adres.Kraj ?? ""),
                new XAttribute("odbiorca", Rodzaj_Odbiorca), new XAttribute("ceny", Ceny), new XAttribute("podatekVAT", PodatekVAT), new XAttribute("finalny", Finalny)));
        }
    }

    public class Kontrahenci : CDNBase.ICollection
    {
        internal Kontrahenci(CDNBase.AdoSession sesja) : base(sesja) { }
        protected override string Element { get { return "kontrahent"; } }
        protected override string Atrybut(string pole) { return pole == "Knt_Nip" ? "nip" : pole == "Knt_Email" ? "email" : pole == "Knt_Kod" ? "kod" : throw new Exception("Nieznane pole " + pole); }
        protected override object Obiekt(XElement e) { return Kontrahent.Z(e); }
        public override object AddNew(object parametr) { var k = new Kontrahent(); Sesja.Nowe.Add(k); return k; }
    }

    public class DefinicjaDokumentu { public int ID { get; internal set; } public string Symbol { get; internal set; } }

    public class DefinicjeDokumentow : CDNBase.ICollection
    {
        internal DefinicjeDokumentow(CDNBase.AdoSession sesja) : base(sesja) { }
        protected override string Element { get { return "definicja"; } }
        protected override string Atrybut(string pole) { return pole == "DDf_Symbol" ? "symbol" : throw new Exception("Nieznane pole " + pole); }
        protected override object Obiekt(XElement e) { return new DefinicjaDokumentu { ID = (int)e.Attribute("id"), Symbol = (string)e.Attribute("symbol") }; }
    }

    public class Banki : CDNBase.ICollection
    {
        internal Banki(CDNBase.AdoSession sesja) : base(sesja) { }
        protected override string Element { get { return "bank"; } }
        protected override string Atrybut(string pole) { return pole; }
        protected override object Obiekt(XElement e) { return e; }
    }

    public class Kategorie : CDNBase.ICollection
    {
        internal Kategorie(CDNBase.AdoSession sesja) : base(sesja) { }
        protected override string Element { get { return "kategoria"; } }
        protected override string Atrybut(string pole) { return pole; }
        protected override object Obiekt(XElement e) { return e; }
    }
}

namespace ICDNHeal { class Znacznik { } }

namespace OP_KASBOLib
{
    public class FormaPlatnosci { public int ID { get; internal set; } public string Nazwa { get; internal set; } }

    public class FormyPlatnosci : CDNBase.ICollection
    {
        internal FormyPlatnosci(CDNBase.AdoSession sesja) : base(sesja) { }
        protected override string Element { get { return "formaPlatnosci"; } }
        protected override string Atrybut(string pole) { return pole == "FPl_Nazwa" ? "nazwa" : throw new Exception("Nieznane pole " + pole); }
        protected override object Obiekt(XElement e) { return new FormaPlatnosci { ID = (int)e.Attribute("id"), Nazwa = (string)e.Attribute("nazwa") }; }
    }
}

namespace CDNHlmn
{
    public interface IElementHaMag { int TowarID { get; set; } double Ilosc { get; set; } decimal WartoscNetto { get; set; } }

    public interface IDokumentHaMag
    {
        int Rodzaj { get; set; }
        int TypDokumentu { get; set; }
        CDNHeal.IPodmiot Podmiot { get; set; }
        CDNHeal.IPodmiot Odbiorca { get; set; }
        int OdbID { get; set; }
        object Numerator { get; }
        int TypNB { get; set; }
        int Bufor { get; set; }
        DateTime DataDok { get; set; }
        int MagazynZrodlowyID { get; set; }
        CDNBase.ICollection Elementy { get; }
        OP_KASBOLib.FormaPlatnosci FormaPlatnosci { get; set; }
        string NumerObcy { get; set; }
        string Uwagi { get; set; }
        string NumerPelny { get; }
    }

    /// <summary>Numbering of a document: its definition, set by the plug-in through reflection.</summary>
    public class Numerator { public CDNHeal.DefinicjaDokumentu DefinicjaDokumentu { get; set; } }

    class Element : IElementHaMag { public int TowarID { get; set; } public double Ilosc { get; set; } public decimal WartoscNetto { get; set; } }

    class Elementy : CDNBase.ICollection
    {
        internal readonly List<Element> Lista = new List<Element>();
        internal Elementy(CDNBase.AdoSession sesja) : base(sesja) { }
        protected override string Element { get { return "element"; } }
        protected override string Atrybut(string pole) { return pole; }
        protected override object Obiekt(XElement e) { return e; }
        public override object AddNew(object parametr) { var e = new Element(); Lista.Add(e); return e; }
    }

    class Dokument : CDNBase.Rekord, IDokumentHaMag
    {
        readonly Numerator numerator = new Numerator();
        readonly Elementy elementy;
        internal Dokument(CDNBase.AdoSession sesja) { elementy = new Elementy(sesja); }
        public int Rodzaj { get; set; }
        public int TypDokumentu { get; set; }
        public CDNHeal.IPodmiot Podmiot { get; set; }
        public CDNHeal.IPodmiot Odbiorca { get; set; }
        public int OdbID { get; set; }
        public object Numerator { get { return numerator; } }
        public int TypNB { get; set; }
        public int Bufor { get; set; }
        public DateTime DataDok { get; set; }
        public int MagazynZrodlowyID { get; set; }
        public CDNBase.ICollection Elementy { get { return elementy; } }
        public OP_KASBOLib.FormaPlatnosci FormaPlatnosci { get; set; }
        public string NumerObcy { get; set; }
        public string Uwagi { get; set; }
        public string NumerPelny { get; private set; }

        internal override void Zapisz(CDNBase.AdoSession sesja)
        {
            if (numerator.DefinicjaDokumentu == null) throw new Exception("Dokument nie ma definicji.");
            if (Podmiot == null || Podmiot.ID == 0) throw new Exception("Dokument nie ma kontrahenta.");
            if (FormaPlatnosci == null) throw new Exception("Dokument nie ma formy płatności.");
            var symbol = numerator.DefinicjaDokumentu.Symbol;
            var numer = sesja.Korzen.Elements("dokument").Count(d => (string)d.Attribute("definicja") == symbol) + 1;
            // The number is the count of saved documents with the same definition, in any year,
            // plus one, written as "symbol n/year". Optima numbers by the definition's numbering
            // scheme instead.
            NumerPelny = string.Format("{0} {1}/{2}", symbol, numer, DataDok.Year);
            sesja.Korzen.Add(new XElement("dokument", new XAttribute("id", sesja.NoweId("dokument")), new XAttribute("numerPelny", NumerPelny),
                new XAttribute("definicja", symbol), new XAttribute("rodzaj", Rodzaj), new XAttribute("typ", TypDokumentu), new XAttribute("podmiot", Podmiot.ID),
                new XAttribute("odbiorca", OdbID), new XAttribute("bufor", Bufor), new XAttribute("magazyn", MagazynZrodlowyID),
                new XAttribute("formaPlatnosci", FormaPlatnosci.Nazwa), new XAttribute("numerObcy", NumerObcy ?? ""), new XAttribute("uwagi", Uwagi ?? ""),
                new XAttribute("data", DataDok.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                elementy.Lista.Select(e => new XElement("element", new XAttribute("towar", e.TowarID), new XAttribute("ilosc", e.Ilosc.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("wartosc", e.WartoscNetto.ToString(CultureInfo.InvariantCulture))))));
        }
    }

    public class DokumentyHaMag : CDNBase.ICollection
    {
        internal DokumentyHaMag(CDNBase.AdoSession sesja) : base(sesja) { }
        protected override string Element { get { return "dokument"; } }
        protected override string Atrybut(string pole) { return pole; }
        protected override object Obiekt(XElement e) { return e; }
        public override object AddNew(object parametr) { var d = new Dokument(Sesja); Sesja.Nowe.Add(d); return d; }
    }
}

namespace ICDNHlmn { class Znacznik { } }
