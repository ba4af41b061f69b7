// Stand-in for the Shoper shop's web API, which can't be had here: a small HTTP server on
// 127.0.0.1 that answers what ShoperAPI.sendApiRequest sends (POST {adres}webapi/json/, form field
// json = {"method", "params"}). It keeps the shop's state in memory: a create assigns an id and
// stores what was sent, a save merges the change, a list returns what is stored, a delete removes.
// Its dictionaries (taxes, units, deliveries, shippings, payments) and the orders waiting to be
// fetched come from the JSON data file given at its start.
// By hand: mono bin/ShoperApi.exe PORT LOGIN PASSWORD DATA_FILE
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ShoperApi
{
    /// <summary>
    /// Requests are handled one at a time on a single background thread: it reads the body, parses
    /// what follows "json=", and passes method and params to Wykonaj under one lock, so the handler
    /// and Tabela share the same in-memory tables. Only the last successful login's token is
    /// accepted, and every "call" must carry it as its first parameter. A rejected create or save
    /// stores a message through Odrzuc and returns -1; "internals.validation.errors" returns these
    /// messages and then clears them. Ids come from a counter for each kind that starts at 1. Wynik
    /// drops null-valued properties from every reply.
    /// </summary>
    public class SerwerSklepu : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string login, haslo;
        readonly JObject dane;
        readonly object blokada = new object();
        readonly Dictionary<string, List<JObject>> tabele = new Dictionary<string, List<JObject>>();
        readonly Dictionary<string, int> liczniki = new Dictionary<string, int>();
        readonly List<string> bledy = new List<string>();
        string sesja;

        public int Port { get; }
        public string Adres { get { return "http://127.0.0.1:" + Port + "/"; } }

        public SerwerSklepu(int port, string login, string haslo, string plikDanych)
        {
            if (port == 0)
            {
                var wolny = new TcpListener(IPAddress.Loopback, 0);
                wolny.Start();
                port = ((IPEndPoint)wolny.LocalEndpoint).Port;
                wolny.Stop();
            }
            Port = port;
            this.login = login;
            this.haslo = haslo;
            dane = JObject.Parse(File.ReadAllText(plikDanych));
            listener.Prefixes.Add(Adres);
            listener.Start();
            new Thread(Obsluguj) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            var serwer = new SerwerSklepu(int.Parse(args[0]), args[1], args[2], args[3]);
            Console.WriteLine("Sklep na " + serwer.Adres + " (Ctrl+C kończy)");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>Stored objects of one kind, e.g. "product"; for tests that look at the shop's state.</summary>
        public List<JObject> Tabela(string nazwa)
        {
            List<JObject> tabela;
            if (!tabele.TryGetValue(nazwa, out tabela)) tabele[nazwa] = tabela = new List<JObject>();
            return tabela;
        }

        void Obsluguj()
        {
            while (listener.IsListening)
            {
                HttpListenerContext kontekst;
                try { kontekst = listener.GetContext(); }
                catch (Exception) { return; }
                string odpowiedz;
                try
                {
                    var tresc = new StreamReader(kontekst.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    if (!tresc.StartsWith("json=")) throw new Exception("brak pola json");
                    var zadanie = JObject.Parse(tresc.Substring(5));
                    lock (blokada)
                        odpowiedz = Wynik(Wykonaj((string)zadanie["method"], (JArray)zadanie["params"]));
                }
                catch (Exception ex)
                {
                    odpowiedz = Blad(ex.Message, 500).ToString(Formatting.None);
                }
                var bajty = Encoding.UTF8.GetBytes(odpowiedz);
                kontekst.Response.ContentType = "application/json";
                kontekst.Response.OutputStream.Write(bajty, 0, bajty.Length);
                kontekst.Response.Close();
            }
        }

        static string Wynik(JToken wynik)
        {
            // Like the shop, fields without a value are left out of what it returns.
            foreach (var pusta in wynik.SelectTokens("..*").OfType<JProperty>().Where(p => p.Value.Type == JTokenType.Null).ToList())
                pusta.Remove();
            return wynik.ToString(Formatting.None);
        }

        static JObject Blad(string tresc, int kod)
        {
            return new JObject { ["error"] = tresc, ["code"] = kod };
        }

        JToken Wykonaj(string metoda, JArray parametry)
        {
            if (metoda == "login")
            {
                if ((string)parametry[0] != login || (string)parametry[1] != haslo) return Blad("Niepoprawny login lub hasło", 2);
                return sesja = Guid.NewGuid().ToString("N");
            }
            if (metoda != "call") return Blad("Nieznana metoda " + metoda, 1);
            if (sesja == null || (string)parametry[0] != sesja) return Blad("Sesja wygasła", 3);
            var zasob = (string)parametry[1];
            var a = parametry.Count > 2 ? parametry[2] : null;
            switch (zasob)
            {
                case "internals.validation.errors":
                    var lista = new JArray(bledy.ToArray());
                    bledy.Clear();
                    return lista;
                case "tax.list": return Slownik("taxes");
                case "unit.list": return Slownik("units");
                case "delivery.list": return Slownik("deliveries");
                case "shipping.list": return Slownik("shippings");
                case "payment.list": return Slownik("payments");
                case "availability.list": return Slownik("availabilities");
                case "order.new.list": return new JArray(Slownik("orders").Where(o => (int)o["order_id"] > (int)a[2]));
                case "order.list":
                    var numery = a[2].Values<int>().ToList();
                    return new JArray(Slownik("orders").Where(o => numery.Contains((int)o["order_id"])));

                case "category.create":
                    {
                        var kategoria = (JObject)a["params"];
                        if (string.IsNullOrWhiteSpace((string)kategoria.SelectToken("translations.pl_PL.name"))) return Odrzuc("Kategoria: nazwa jest wymagana");
                        var id = Dodaj("category", "category_id", kategoria);
                        kategoria["parent_id"] = (int?)kategoria["parent_id"] ?? 0;
                        kategoria["root"] = (int)kategoria["parent_id"] == 0 ? 1 : 0;
                        kategoria["translations"]["pl_PL"]["category_id"] = id;
                        return id;
                    }
                case "category.list": return new JArray(Tabela("category"));
                case "category.tree": return new JArray(Galaz(0));
                case "category.save": return Zapisz("category", "category_id", a);
                case "category.list.delete":
                    {
                        var usuwane = a[0].Values<int>().ToList();
                        Tabela("category").RemoveAll(k => usuwane.Contains((int)k["category_id"]));
                        foreach (var p in Tabela("product"))
                            p["categories"] = new JArray(p["categories"].Values<int>().Except(usuwane));
                        return 1;
                    }

                case "producer.create":
                    if (string.IsNullOrWhiteSpace((string)a[0]["name"])) return Odrzuc("Producent: nazwa jest wymagana");
                    return Dodaj("producer", "producer_id", (JObject)a[0]);
                case "producer.list": return new JArray(Tabela("producer"));
                case "producer.list.delete": return Usun("producer", "producer_id", a[0]);

                case "product.create":
                    {
                        var produkt = (JObject)a[0];
                        var kod = (string)produkt["code"];
                        if (string.IsNullOrWhiteSpace(kod)) return Odrzuc("Produkt: kod jest wymagany");
                        if (Tabela("product").Any(p => (string)p["code"] == kod)) return Odrzuc("Produkt: kod " + kod + " już istnieje");
                        if (produkt["producer_id"] != null && Znajdz("producer", "producer_id", (int)produkt["producer_id"]) == null) return Odrzuc("Produkt: nie ma producenta " + produkt["producer_id"]);
                        var id = Dodaj("product", "product_id", produkt);
                        produkt["categories"] = new JArray((int?)produkt["category_id"] ?? 0);
                        produkt["add_date"] = produkt["edit_date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        produkt["images"] = new JArray();
                        return id;
                    }
                case "product.save": return Zapisz("product", "product_id", a);
                case "product.info": return Znajdz("product", "product_id", (int)a[0]) ?? (JToken)Blad("Nie ma produktu", 4);
                case "product.list":
                    if (a[5].Type == JTokenType.Null) return new JArray(Tabela("product").Select(p => p["product_id"]));
                    return new JArray(a[5].Values<int>().Select(id => Znajdz("product", "product_id", id)).Where(p => p != null));
                case "product.list.save":
                    foreach (var zmiana in ((JObject)a[0]).Properties())
                        Zapisz("product", "product_id", new JArray(int.Parse(zmiana.Name), zmiana.Value));
                    return 1;
                case "product.list.delete":
                    {
                        var usuwane = a[0].Values<int>().ToList();
                        Tabela("variant").RemoveAll(w => usuwane.Contains((int)w["product_id"]));
                        return Usun("product", "product_id", a[0]);
                    }
                case "product.categories.list":
                    return new JArray(a[0].Values<int>().Select(id => Znajdz("product", "product_id", id)).Select(p => p == null ? new JArray() : p["categories"]));
                case "product.categories.attach":
                case "product.categories.detach":
                    {
                        var produkt = Znajdz("product", "product_id", (int)a[0]);
                        if (produkt == null) return Odrzuc("Nie ma produktu " + a[0]);
                        var kategorie = produkt["categories"].Values<int>();
                        produkt["categories"] = new JArray(zasob.EndsWith("attach") ? kategorie.Union(a[1].Values<int>()) : kategorie.Except(a[1].Values<int>()));
                        return 1;
                    }
                case "product.attributes.save":
                    {
                        var produkt = Znajdz("product", "product_id", (int)a[0]);
                        if (produkt == null) return Odrzuc("Nie ma produktu " + a[0]);
                        produkt["attributes"] = a[1];
                        return 1;
                    }
                case "product.images": return new JArray(Tabela("image").Where(z => (int)z["product_id"] == (int)a[0]));
                case "product.image.exists":
                    return Tabela("image").Any(z => (int)z["product_id"] == (int)a[0] && (string)z["md5"] == (string)a[1]);
                case "product.image.save": return ZapiszZdjecie((int)a[0], (JObject)a[1]);
                case "product.image.list.save":
                    foreach (JObject zdjecie in a[0]) if (ZapiszZdjecie((int)zdjecie["product_id"], zdjecie) < 0) return 0;
                    return 1;
                case "product.image.delete":
                    return Tabela("image").RemoveAll(z => (int)z["product_id"] == (int)a[0] && (int)z["gfx_id"] == (int)a[1]) > 0 ? 1 : Odrzuc("Nie ma zdjęcia " + a[1]);

                case "product.option.create":
                    if (Znajdz("product", "product_id", (int)a[0]["product_id"]) == null) return Odrzuc("Wariant: nie ma produktu " + a[0]["product_id"]);
                    return Dodaj("variant", "stock_id", (JObject)a[0]);
                case "product.option.save": return Zapisz("variant", "stock_id", a);
                case "product.option.delete": return Znajdz("variant", "stock_id", (int)a[0]) == null ? -1 : Usun("variant", "stock_id", new JArray(a[0]));
                case "product.option.list": return new JArray(Tabela("variant"));

                case "option.group.create": return Dodaj("optiongroup", "group_id", (JObject)a[0]);
                case "option.create":
                    if (Znajdz("optiongroup", "group_id", (int)a[0]["group_id"]) == null) return Odrzuc("Cecha: nie ma grupy " + a[0]["group_id"]);
                    return Dodaj("option", "option_id", (JObject)a[0]);
                case "option.value.create":
                    if (Znajdz("option", "option_id", (int)a[0]["option_id"]) == null) return Odrzuc("Wartość: nie ma cechy " + a[0]["option_id"]);
                    return Dodaj("optionvalue", "ovalue_id", (JObject)a[0]);
                case "option.group.list":
                    return new JArray(Tabela("optiongroup").Select(g =>
                    {
                        var grupa = (JObject)g.DeepClone();
                        grupa["options"] = new JArray(Tabela("option").Where(o => (int)o["group_id"] == (int)g["group_id"]).Select(o =>
                        {
                            var opcja = (JObject)o.DeepClone();
                            opcja["values"] = new JArray(Tabela("optionvalue").Where(w => (int)w["option_id"] == (int)o["option_id"]));
                            return opcja;
                        }));
                        return grupa;
                    }));

                case "attribute.group.create": return Dodaj("attributegroup", "pres_id", (JObject)a[0]);
                case "attribute.create":
                    if (Znajdz("attributegroup", "pres_id", (int)a[0]["pres_id"]) == null) return Odrzuc("Atrybut: nie ma grupy " + a[0]["pres_id"]);
                    return Dodaj("attribute", "attribute_id", (JObject)a[0]);
                case "attribute.save": return Zapisz("attribute", "attribute_id", a);
                case "attribute.group.list":
                    return new JArray(Tabela("attributegroup").Select(g =>
                    {
                        var grupa = (JObject)g.DeepClone();
                        grupa["attributes"] = new JArray(Tabela("attribute").Where(t => (int)t["pres_id"] == (int)g["pres_id"]));
                        return grupa;
                    }));
            }
            return Blad("Nieznany zasób " + zasob, 1);
        }

        JArray Slownik(string nazwa)
        {
            return (JArray)dane[nazwa] ?? new JArray();
        }

        int Odrzuc(string blad)
        {
            bledy.Add(blad);
            return -1;
        }

        JObject Znajdz(string tabela, string klucz, int id)
        {
            return Tabela(tabela).FirstOrDefault(o => (int)o[klucz] == id);
        }

        int Dodaj(string tabela, string klucz, JObject obiekt)
        {
            int id;
            liczniki.TryGetValue(tabela, out id);
            liczniki[tabela] = ++id;
            obiekt[klucz] = id;
            Tabela(tabela).Add(obiekt);
            return id;
        }

        /// <summary>[id, zmiany, force]: merges the change into the stored object.</summary>
        int Zapisz(string tabela, string klucz, JToken a)
        {
            var obiekt = Znajdz(tabela, klucz, (int)a[0]);
            if (obiekt == null) return Odrzuc("Nie ma obiektu " + a[0]);
            obiekt.Merge(a[1], new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
            obiekt[klucz] = (int)a[0];
            if (tabela == "product") obiekt["edit_date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return 1;
        }

        int Usun(string tabela, string klucz, JToken ids)
        {
            var usuwane = ids.Values<int>().ToList();
            Tabela(tabela).RemoveAll(o => usuwane.Contains((int)o[klucz]));
            return 1;
        }

        IEnumerable<JObject> Galaz(int rodzic)
        {
            return Tabela("category").Where(k => (int)k["parent_id"] == rodzic)
                .Select(k => new JObject { ["id"] = k["category_id"], ["children"] = new JArray(Galaz((int)k["category_id"])) });
        }

        int ZapiszZdjecie(int produkt, JObject zdjecie)
        {
            if (Znajdz("product", "product_id", produkt) == null) return Odrzuc("Zdjęcie: nie ma produktu " + produkt);
            var tresc = (string)zdjecie["content"];
            if (tresc == null) return Odrzuc("Zdjęcie: brak treści pliku");
            string md5;
            using (var skrot = MD5.Create())
                md5 = string.Concat(skrot.ComputeHash(Convert.FromBase64String(tresc)).Select(b => b.ToString("x2")));
            var stare = zdjecie["gfx_id"] == null ? null : Tabela("image").FirstOrDefault(z => (int)z["gfx_id"] == (int)zdjecie["gfx_id"]);
            var nowe = new JObject { ["product_id"] = produkt, ["name"] = zdjecie["name"], ["unic_name"] = zdjecie["file"], ["md5"] = md5, ["order"] = 0 };
            if (stare != null)
            {
                stare.Merge(nowe);
                return (int)stare["gfx_id"];
            }
            nowe["main"] = Tabela("image").Any(z => (int)z["product_id"] == produkt) ? 0 : 1;
            return Dodaj("image", "gfx_id", nowe);
        }
    }
}
