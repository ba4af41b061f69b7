/*
 * Connects the accounting synchronizer to a Shoper store through ShoperAPI calls. It downloads new
 * and missing orders into zamowienia.xml in the profile folder, and pushes ERP goods to the shop
 * either as a full package or as a small update package. The full import works in order: it loads
 * shop reference data, syncs attributes and categories, then adds or updates each product and its
 * variants. After that it deactivates shop products missing from the input, uploads photos in
 * batches and switches categories on or off by use. API calls take the session key from
 * KluczSesji, which logs in on first use and then reuses the key. Many capability and address
 * methods return fixed values or empty strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Web;
using Zamówienia = ShoperSklep.Orders.Zamówienia;
using SynchronizatorECommerce2Ksiegowy;
using ShoperSklep.Platnosci;

namespace ShoperSklep
{
    public class Sklep : SynchronizatorECommerce2Ksiegowy.ISklep
    {
        /// <summary>
        /// Cached session key. An empty value means no login has happened yet. The KluczSesji
        /// getter fills it.
        /// </summary>
        string kluczsesji = "";
        /// <summary>
        /// Version text stored by Wersja(string) and returned by Wersja().
        /// </summary>
        private string _wersja = string.Empty;
        #region ISklep Members

        /// <summary>
        /// Orders can be fetched by ID. PobierzZamowienia uses this for orders listed as missing.
        /// </summary>
        public bool ObslugujePobieranieZamowieniaWgID()
        {
            return true;
        }

        /// <summary>
        /// Caps photo dimensions at 800 by 800 pixels.
        /// </summary>
        public Size? MaksymalnyRozmiarZdjecia()
        {
            return new Size(800, 800);
        }

        public bool ObslugujeEksportTowarow()
        {
            return true;
        }

        public bool ObslugujeImportTowarow()
        {
            return true;
        }

        /// <summary>
        /// Later API calls reuse this key.
        /// </summary>
        public string KluczSesji
        {
            get {
                // Logs in only while the cached key is null or empty. A login that returns null or
                // empty is retried on the next access.
                if (String.IsNullOrEmpty(kluczsesji))
                {
                    string message;
                    // Uses the configured login and password as API credentials. The out message
                    // from the login is discarded. Callers compare the result against null to
                    // detect a failed login.
                    this.kluczsesji = ShoperAPI.login(Konfiguracja.Instancja.LoginFTP, Konfiguracja.Instancja.HasloFTP, out message);
                }
                return kluczsesji; }           
        }

        public bool WymagaDużejPaczki()
        {
            return false;
        }

        /// <summary>
        /// Returns an empty address. Package imports for this shop run through ShoperAPI calls in
        /// ZaimportujDużąPaczkęNaSklepie and ZaimportujMałąPaczkęNaSklepie, not through a call
        /// address.
        /// </summary>
        public string AdresWywolaniaMalejPaczki()
        {
            return "";
        }

        public string AdresWywolaniaDuzejPaczki()
        {
            return "";
        }

        public string AdresWywolaniaPobieraniaZamowien()
        {
            return "";
        }

        /// <summary>
        /// The licence check uses the shop address from the configuration rather than a fixed URL.
        /// </summary>
        public string AdresSprawdzanieLicencjiSklepu()
        {
            return Konfiguracja.Instancja.AdresSklepu;
        }

        /// <summary>
        /// Returns an empty path, as do the other FTP paths below. No file upload address is
        /// provided for this shop.
        /// </summary>
        public string AdresFTPWrzuceniaMalejPaczki()
        {
            return "";
        }

        public string AdresFTPWrzuceniaDuzejPaczki()
        {
            return "";
        }

        public string AdresFTPWrzuceniaPlikow()
        {
            return "";
        }

        public string AdresFTPWrzuceniaCSV()
        {
            return "";
        }

        public string AdresFTPPobieraniaZamowien()
        {
            return "";
        }

        public string AdresPotwierdzeniaZamowienia(string id, string nrdok)
        {
            return "";
        }

        public string AdresSynchronizacji()
        {
            return "";
        }

        public string NazwaSklepu()
        {
            return "Shoper";
        }

        public string AdresWysylaniaBledow(string idzamowienia, string trescbledu)
        {
            return "";
        }

        public string AdresSklepuDoPrzyciskuOProgramie()
        {
            return @"http://shoper.pl";
        }

        /// <summary>
        /// Joins the profile folder and file name with no separator, so KatalogWybranegoProfilu
        /// must already end with a path separator.
        /// </summary>
        public string ITranslacjaDuzaPaczka()
        {
            return Konfiguracja.Instancja.KatalogWybranegoProfilu + "towary.xml";
        }

        public string ITranslacjaMalaPaczka()
        {
            return Konfiguracja.Instancja.KatalogWybranegoProfilu + "towaryMaly.xml";
        }

        /// <summary>
        /// Returns whatever was last stored by the overload below, or an empty string.
        /// </summary>
        public string Wersja()
        {
            return this._wersja;
        }
        public void Wersja(string wersja)
        {
            this._wersja = wersja;
        }

        public string AdresSynchronizacjiProvidera(string provider)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty map. Payment names are exposed through PobierzPlatnosci from the API
        /// instead.
        /// </summary>
        public Dictionary<string, string> RodzajePlatnosci()
        {
            return new Dictionary<string, string>(0);
        }

        /// <summary>
        /// The settings UI for this shop is a single configuration tab.
        /// </summary>
        public List<Control> PobierzListeUstawien()
        {
            return new List<Control> {new TabKonfiguracja1()};
        }

        /// <summary>
        /// Builds one XML document from the shop's orders and overwrites zamowienia.xml in the
        /// profile folder. Shipping and payment lists are fetched once and used as lookups for
        /// every order.
        /// </summary>
        public void PobierzZamowienia()
        {
            // The ID of the last imported order is the starting point passed to getOrders. This
            // method does not change that setting.
            int idOstatniegoZamowienia = Konfiguracja.Instancja.OstatnieZaimportowaneZamowienie;
            List<Zamówienia> Zamowienia = ShoperAPI.getOrders(KluczSesji, idOstatniegoZamowienia);
            // Orders whose IDs are listed as missing are fetched by ID, so they are exported even
            // if they fall before the starting point.
            List<Zamówienia> ListaZamowieniaBrakujacychPrzyp = ShoperAPI.getOrdersByID(KluczSesji, ObslugaZamowien.ListaIDBrakujacychZamowienINT.ToList());
            foreach (Zamówienia zamowienia in ListaZamowieniaBrakujacychPrzyp)
            {
                // Merges by order_id, so an order already returned by getOrders is not added
                // twice. Missing orders go to the front of the list and are written first.
                if (!Zamowienia.Any(a => a.order_id == zamowienia.order_id))
                    Zamowienia.Insert(0, zamowienia);
            }
            List<ShoperSklep.Dostawy.Dostawa> dostawy = ShoperAPI.getShippingList(KluczSesji);
            List<Płatności> platnosci = ShoperAPI.getPaymentList(KluczSesji);

            // The XML is built by string concatenation. Values inside CDATA pass through Cdata,
            // and plain text nodes pass through Tekst to keep the document well formed.
            string wysylka = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<zamowienia>";
            foreach (var o in Zamowienia)
            {
                // One product without a code skips the whole order, not just that line. The order
                // is logged and does not appear in the file.
                if (o.products.Where(a => string.IsNullOrEmpty(a.code)).ToList().Count() > 0)
                {
                    Log.Error(String.Format("Zamówienie o ID {0} zawiera produkt, który nie ma symbolu. Zamówienie nie zostanie pobrane!",o.order_id));
                    continue;
                }

                string produkty = "";
                decimal sumaNetto = 0;
                foreach (var p in o.products)
                {
                    // Unit gross is the price after a percentage discount, and unit net is derived
                    // from it, each rounded to 2 places. Example: price 123.00 with discount 10
                    // gives 123 − 12.3 = 110.70. With tax 23 this gives 110.70 / 1.23 = 90.00.
                    // Line totals are the rounded unit value times quantity.
                    decimal brutJedn = Decimal.Round(p.price - (p.price * (p.discount_perc/100)),2);
                    decimal nettoJedn = Decimal.Round(brutJedn / (1 + (p.tax_value / 100)),2);
                    sumaNetto += nettoJedn * p.quantity;
                    // Decimal ToString follows the current culture, so the decimal separator in
                    // netto_jedn and wysylka/netto depends on system settings.
                    string nettoJednStr = nettoJedn.ToString();
                    produkty += String.Format(@" 
                    <produkt>
						<id></id>
						<indeks><![CDATA[{0}]]></indeks>
						<nazwa><![CDATA[{1}]]></nazwa>
						<ilosc>{2}</ilosc>
						<netto_jedn>{3}</netto_jedn>
						<brutto_jedn>{4}</brutto_jedn>
						<netto>{5}</netto>
						<brutto>{6}</brutto>
						{7}
					</produkt>", Cdata(p.code), Cdata(p.name), p.quantity, nettoJednStr, brutJedn, (nettoJedn * p.quantity), (brutJedn * p.quantity), "<vat>" + p.tax_value + "</vat>");
                }
                // Net shipping uses the same rule. Example: cost 12.30 at 23% gives 12.30 / 1.23 =
                // 10.00. This value is added to sumaNetto for the order's kwota_netto.
                decimal wysylkaNetto = Decimal.Round(o.shipping_cost / (1 + (o.shipping_vat_value / 100)), 2);
                string ShippingTotalRoundedNetto = wysylkaNetto.ToString();

                // With no matching shipping ID the name is null. Cdata then returns null, and
                // String.Format writes a null argument as an empty string.
                string typDostawy = dostawy.FirstOrDefault(d => d.shipping_id == o.shipping_id)?.name;
                // The payment name is the title of the payment's first translation. An unknown
                // payment ID gives null, which is written as empty text.
                string typPlatnosci = platnosci.FirstOrDefault(p => p.payment_id == o.payment_id)?.translations.First().Value.title;
                string adresdostawy = "";
                // The delivery address block is written only when the order has one; otherwise
                // placeholder {17} is empty. Its email element is always empty, and the phone is
                // escaped as text rather than wrapped in CDATA.
                if(o.deliveryAddress != null)
                {
                    adresdostawy = String.Format(@"<adres_dostawy>
<nazwa><![CDATA[{0}]]></nazwa>
<ulica><![CDATA[{1}]]></ulica>
<kod_pocztowy><![CDATA[{2}]]></kod_pocztowy>
<miasto><![CDATA[{3}]]></miasto>
<panstwo><![CDATA[{4}]]></panstwo>
<email><![CDATA[{5}]]></email>
<telefon>{6}</telefon>
</adres_dostawy>",
                    Cdata(o.deliveryAddress.company + " " + o.deliveryAddress.firstname + " " + o.deliveryAddress.lastname),
                    Cdata(o.deliveryAddress.street1 + " " + o.deliveryAddress.street2),
                    Cdata(o.deliveryAddress.postcode),
                    Cdata(o.deliveryAddress.city),
                    Cdata(o.deliveryAddress.country),
                    string.Empty,
                    Tekst(o.deliveryAddress.phone));
                }
                // kwota_brutto is the shop's own order sum. kwota_netto is recomputed as the sum
                // of product nets plus shipping net. The last two arguments are empty strings, so
                // typ_dokumentu ({19}) and magazyn_docelowy ({20}) come out empty.
                wysylka += String.Format(@"
		<zamowienie>
				<numer>{0}</numer>
				<magazyn_docelowy>{20}</magazyn_docelowy>
				<kwota_brutto>{1}</kwota_brutto>
				<kwota_netto>{2}</kwota_netto>
				<klient>					
					<firma><![CDATA[{3}]]></firma>
					<nip>{4}</nip>
					<imie_nazwisko><![CDATA[{5}]]></imie_nazwisko>
					<adres><![CDATA[{6}]]></adres>
					<kod_pocztowy><![CDATA[{7}]]></kod_pocztowy>
					<miasto><![CDATA[{8}]]></miasto>
					<panstwo><![CDATA[{9}]]></panstwo>
					<email><![CDATA[{10}]]></email>
					<telefon><![CDATA[{18}]]></telefon>
				</klient>
				{17}
				<produkty>{11}</produkty>
				<wysylka>
					<netto>{12}</netto>
					<brutto>{13}</brutto>
					<nazwa><![CDATA[{14}]]></nazwa>
				</wysylka>
				<platnosc_nazwa>{15}</platnosc_nazwa>
				<uwagi><![CDATA[{16}]]></uwagi>
				<typ_dokumentu><![CDATA[{19}]]></typ_dokumentu>
	</zamowienie>",
                    o.order_id,
                    o.sum,
                    sumaNetto + wysylkaNetto,
                    Cdata(o.billingAddress.company),
                    Tekst(o.billingAddress.tax_id),
                    Cdata(o.billingAddress.firstname + " " + o.billingAddress.lastname),
                    Cdata(o.billingAddress.street1 + " " + o.billingAddress.street2),
                    Cdata(o.billingAddress.postcode),
                    Cdata(o.billingAddress.city),
                    Cdata(o.billingAddress.country),
                    Cdata(o.email),
                    produkty,
                    ShippingTotalRoundedNetto,
                    o.shipping_cost,
                    Cdata(typDostawy), Tekst(typPlatnosci),
                    Cdata(o.notes),
                    adresdostawy,
                    Cdata(o.billingAddress.phone),
                    "",
                    "");
            }
            // The root element is closed only after every order is appended. With no orders the
            // file holds an empty zamowienia element.
            wysylka += "</zamowienia>";
            // Overwrites any previous file. File.WriteAllText with Encoding.UTF8 writes a UTF-8
            // byte order mark before the declaration.
            File.WriteAllText(Konfiguracja.Instancja.KatalogWybranegoProfilu + "zamowienia.xml", wysylka, Encoding.UTF8);
        }

        /// <summary>
        /// Prepares a value for a CDATA section by splitting any "]]&gt;" into two sections.
        /// Example: "a]]&gt;b" becomes "a]]]]&gt;&lt;![CDATA[&gt;b", so "]]" ends the first section
        /// and "&gt;" starts the next. Null stays null.
        /// </summary>
        private static string Cdata(object wartosc)
        {
            if (wartosc == null)
                return null;
            return wartosc.ToString().Replace("]]>", "]]]]><![CDATA[>");
        }

        /// <summary>
        /// Escapes XML special characters (&amp;, &lt;, &gt;, quotes, apostrophe) for use as
        /// element text. Null stays null.
        /// </summary>
        private static string Tekst(object wartosc)
        {
            if (wartosc == null)
                return null;
            return System.Security.SecurityElement.Escape(wartosc.ToString());
        }

        /// <summary>
        /// Groups ERP goods by family name, keeping input order within each family. Items with no
        /// family are left out.
        /// </summary>
        public Dictionary<string, List<Towar>> StworzSlownikRodzin(DictionaryExt<int, Towar> towaryXML)
        {
            Dictionary<string, List<Towar>> rodziny = new Dictionary<string, List<Towar>>();
            foreach (var kvp in towaryXML)
            {
                if (string.IsNullOrEmpty(kvp.Value.Rodzina))
                    continue;
                if (!rodziny.ContainsKey(kvp.Value.Rodzina))
                    rodziny.Add(kvp.Value.Rodzina, new List<Towar>());
                rodziny[kvp.Value.Rodzina].Add(kvp.Value);
            }
            return rodziny;
        }

        /// <summary>
        /// Returns the shop variants of one product. An unknown product gets a new empty list that
        /// is not stored in the map.
        /// </summary>
        public List<ShoperWariant> PobierzWarianty(int produktID, Dictionary<int, List<ShoperWariant>> warianty)
        {
            if (warianty.ContainsKey(produktID))
                return warianty[produktID];
            return new List<ShoperWariant>();
        }

        /// <summary>
        /// Exact, case-sensitive symbol lookup. Null means no shop product has that code.
        /// </summary>
        public ShoperTowar PobierzTowar(string symbol, Dictionary<string, ShoperTowar> towary)
        {
            if (towary.ContainsKey(symbol))
                return towary[symbol];
            return null;
        }

        /// <summary>
        /// Returns the members of one family, or a new empty list when the name is unknown.
        /// </summary>
        public List<Towar> PobierzRodziny(string nazwaRodziny, Dictionary<string, List<Towar>> rodziny)
        {
            if (rodziny.ContainsKey(nazwaRodziny))
                return rodziny[nazwaRodziny];
            return new List<Towar>();
        }

        /// <summary>
        /// Groups shop variants by their parent product_id so PobierzWarianty can look them up
        /// directly.
        /// </summary>
        public Dictionary<int, List<ShoperWariant>> StworzSlownikWariantow(List<ShoperWariant> warianty)
        {
            Dictionary<int, List<ShoperWariant>> idWariant = new Dictionary<int, List<ShoperWariant>>();
            foreach (var w in warianty)
            {
                if (!idWariant.ContainsKey(w.product_id))
                    idWariant.Add(w.product_id, new List<ShoperWariant>());
                idWariant[w.product_id].Add(w);
            }
            return idWariant;
        }

        /// <summary>
        /// Full import. It loads shop reference data, syncs attributes and categories, optionally
        /// matches products by symbol, then adds or updates each ERP item. Afterwards it
        /// deactivates shop products absent from towaryXML, syncs photos and adjusts category
        /// activity. Per-item failures are logged and skipped; login failure skips everything.
        /// </summary>
        public void ZaimportujDużąPaczkęNaSklepie(string nazwaPliku, DictionaryExt<int, Towar> towaryXML)
        {
            if (KluczSesji != null)
            {
                // Variants are read before the attribute sync. This list serves both the
                // per-symbol lookup and the idWariantow map.
                List<ShoperWariant> idWariant = ShoperAPI.getVariants(KluczSesji);
                Log.Tip("Uruchomienie importu paczki z pełną ofertą po stronie sklepu");
                List<Kategorie> kategorie = ShoperAPI.getCategories(KluczSesji);
                // The category list is passed by reference, so building the tree may change
                // kategorie.
                List<KategorieDrzewo> drzewoKategorii = ShoperAPI.getCategoriesTree(KluczSesji, ref kategorie);
                Dictionary<string, int> producenci = ShoperAPI.getProducersIds(KluczSesji);
                List<Tax> stawkiVAT = ShoperAPI.getTaxes(KluczSesji);
                List<Atrybuty> idAtrybutow = ShoperAPI.getAttributes(KluczSesji);
                Dictionary<string, string> units = ShoperAPI.getUnits(KluczSesji);
                // Chooses the default unit. When no entry's value equals the configured default,
                // unit.Key is null and unitId keeps its initial value. Otherwise the matching
                // value is converted to a 16-bit integer.
                var unit = units.FirstOrDefault(a=> a.Value == SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.DomyslnaJednostkaMiary);
                int unitId = 2;
                if (unit.Key != null)
                {
                    unitId = Convert.ToInt16(unit.Value);
                    if(Konfiguracja.Instancja.Debug) Log.Tip(String.Format("Jednostka: {0}, ID jednostki: {1}",unit.Key,unit.Value));
                }
                Dictionary<string, string> deliveryTimes = ShoperAPI.getDeliveryList(KluczSesji);
                // deliveryId stays null unless a default delivery time is configured and found
                // among the shop's delivery times. Matching is the same as for units.
                int? deliveryId = null;
                if(!String.IsNullOrEmpty(Konfiguracja.Instancja.DomyslnyCzasDosatwy))
                {
                    var time = deliveryTimes.FirstOrDefault(a => a.Value == Konfiguracja.Instancja.DomyslnyCzasDosatwy);
                    if(time.Key != null)
                        deliveryId = Convert.ToInt16(time.Value);
                }
                // A second tree is built and used for the flat path map. drzewoKategorii above is
                // used for per-item category lookups.
                List<KategorieDrzewo> drzewo = ShoperAPI.getCategoriesTree(KluczSesji, ref kategorie);
                List<int> kategorieIds = kategorie.Select(a => a.category_id).ToList();

                List<OptionGroupList> grupyAtrybutow = ShoperAPI.getAttributeGroups(KluczSesji);
                // Attribute sync may change kategorieIds through ref. Groups and attributes are
                // then fetched again, so groups or attributes created by the sync are visible to
                // product and variant calls below.
                ShoperSklep.ShoperLib.synchronizeAttributes(KluczSesji, towaryXML, ref kategorieIds, grupyAtrybutow, idAtrybutow);
                grupyAtrybutow = ShoperAPI.getAttributeGroups(KluczSesji);
                idAtrybutow = ShoperAPI.getAttributes(KluczSesji);

                // Flattens the tree into a map from full category path to category ID.
                Dictionary<string, int> listaKategorii = ShoperHelper.StworzNormalnaListeZKategoriami(drzewo);
                Log.Tip("Pobrano kategorii głównych: " + drzewo.Count);
                Log.Tip("Znormalizowanych kategorii: " + listaKategorii.Count);
                if (Konfiguracja.Instancja.Debug)
                {
                    Log.Tip("Zrzut płaskich kategorii pobranych z shopera:");
                    foreach (KeyValuePair<string, int> kvp in listaKategorii)
                    {
                        Log.Tip(String.Format("ID: {0}, Pełna ścieżka: {1}", kvp.Value, kvp.Key));
                    }
                }
                int iloscKategorii = listaKategorii.Count;
                // The added count is measured as growth of listaKategorii. The returned map is
                // used in every later ZnajdźKategorie call.
                Dictionary<string, int> listaDodanychKategorii = ShoperHelper.DodajBrakujaceKategorie(listaKategorii, drzewo, towaryXML,KluczSesji);
                Log.Tip("Dodanych kategorii: " + (listaKategorii.Count - iloscKategorii));
                if (Konfiguracja.Instancja.Debug)
                {
                    Log.Tip("Zrzut płaskich kategorii po zaktualizowaniu z shopera:");
                    foreach (KeyValuePair<string, int> kvp in listaKategorii)
                    {
                        Log.Tip(String.Format("ID: {0}, Pełna ścieżka: {1}", kvp.Value, kvp.Key));
                    }
                }
                // Current products, their category links and variants are taken before the loop.
                // They are not refreshed while products are added.
                List<ShoperTowar> produkty = ShoperAPI.getProducts(KluczSesji);
                Dictionary<int, List<int>> kategorielaczniki = ShoperAPI.getProductCategoryListIds(KluczSesji,produkty.Select(a=>a.product_id).ToList());
                List<ShoperWariant> warianty = ShoperAPI.getVariants(KluczSesji);
                Log.StatusMax(towaryXML.Count);

                // One-time matching: the ID base is reset and every shop product whose trimmed,
                // lowercased code equals an ERP symbol gets an identifier mapping. The flag is
                // then switched off in the configuration instance.
                if (Konfiguracja.Instancja.MatchowaniePoSymbolu)
                {
                    Log.Tip("Matchowanie towarów po symbolu");
                    Konfiguracja.Instancja.ZresetujBazeID();
                    List<Towar> towaryERP = TabelaIdentyfikatorowHelpers.ListaIDKsiegowaBezPolaczenia(towaryXML,Program.ProviderSklepowy.NazwaSklepu());

                    foreach (ShoperTowar towarsklepowy in produkty)
                    {
                        string towarSklepowySymbol = towarsklepowy.code.Trim().ToLower();
                        Towar towarERP = towaryERP.FirstOrDefault(a => a.Symbol.Trim().ToLower() == towarSklepowySymbol);
                        if (towarERP != null)
                        {
                            // A message is logged only when DodajIdentyfikator reports 1.
                            if (TabelaIdentyfikatorowHelpers.DodajIdentyfikator(new TabelaIdentyfikatorow(towarERP.Provider,Program.ProviderSklepowy.NazwaSklepu(),towarERP.ID.Value,towarsklepowy.product_id)) ==1)
                                Log.Tip(String.Format("Zmatchowano towar {0} po symbolu",towarERP.Symbol));
                        }
                    }
                    Konfiguracja.Instancja.MatchowaniePoSymbolu = false;
                }
                // synchronizacja towarów
                Log.Tip("Wysyłanie towarów na sklep");
                int i = 0;
                Dictionary<string, int> listaDodanychProducentów = new Dictionary<string, int>(1000);
                List<string> listaRodzin = new List<string>();
                // ToDictionary requires unique keys. A duplicate product_id or duplicate product
                // code throws ArgumentException and ends the import.
                Dictionary<int, ShoperTowar> idTowar = produkty.ToDictionary(a => a.product_id, a => a);
                Dictionary<string, ShoperTowar> symbolTowar = produkty.ToDictionary(a => a.code, a => a);
                Dictionary<string, List<Towar>> rodziny = StworzSlownikRodzin(towaryXML);
                Dictionary<int, List<ShoperWariant>> idWariantow = StworzSlownikWariantow(idWariant);
                foreach (var towar in towaryXML)
                {
                    ShoperTowar towarSklep = null;
                    // Items with an ERP ID are resolved through the identifier table. Items
                    // without one fall back to an exact symbol match on the shop product code.
                    if (towar.Value.ID > 0)
                    {
                        int idTowarSklep = TabelaIdentyfikatorowHelpers.PobierzIdentyfikator(towar.Value.ID.Value, towar.Value.Provider);
                        if(idTowar.ContainsKey(idTowarSklep))
                            towarSklep = idTowar[idTowarSklep];
                    }
                    else
                    {
                        if(symbolTowar.ContainsKey(towar.Value.Symbol))
                            towarSklep = symbolTowar[towar.Value.Symbol];
                    }
                    // A family is handled in full when its first member is processed. Later
                    // members are skipped here once the family name is in listaRodzin.
                    if (!String.IsNullOrEmpty(towar.Value.Rodzina) && listaRodzin.Contains(towar.Value.Rodzina))
                    {
                        Log.StatusPerformStep(++i);
                        continue;
                    }
                    // If a shop variant already carries this symbol but no shop product matched,
                    // the parent product owning that variant is deleted. This happens before the
                    // add branch below creates a product with the same code.
                    ShoperWariant towarWariantSklep = idWariant.AsParallel().FirstOrDefault(a => a.code == towar.Value.Symbol);
                    if (towarWariantSklep != null)
                    {
                        //jeżeli jest produkt w wariantach a brak na sklepie produktu o danym symbolu to usuwamy wariant by nie kolidowało
                        if (idTowar.ContainsKey(towarWariantSklep.product_id) && towarSklep == null) 
                            ShoperAPI.deleteProductList(new List<Int32> { idTowar[towarWariantSklep.product_id].product_id }, KluczSesji);
                    }
                    if (towarSklep == null) // jeśli takiego towaru nie ma na sklepie - dodajemy go
                    {
                        Log.Tip(String.Format("Towaru o symbolu {0} nie ma na sklepie.", towar.Value.Symbol));
                        // pobieranie producenta
                        int? producentID = PobierzIDProducenta(towar.Value, producenci, listaDodanychProducentów);
                        if (!producentID.HasValue)
                        {
                            Log.StatusPerformStep(++i);
                            continue;
                        }
                        // VAT is matched by text. Example: a shop value printed as "23.0" becomes
                        // "23", and an ERP rate printed as "23,00" becomes "23", so they match.
                        var vat = stawkiVAT.AsParallel().FirstOrDefault(a => a.value.ToString().Replace(".0", "") == towar.Value.StawkaVAT.ToString().Replace(",00", ""));
                        if (vat == null)
                        {
                            Log.Error(String.Format("Na sklepie nie ma stawki VAT {0} dla towaru o symbolu {1}", towar.Value.StawkaVAT, towar.Value.Symbol));
                            Log.StatusPerformStep(++i);
                            continue;
                        }
                        int idKategorii ;
                        try
                        {
                            string poprawnaNazwaKategorii;
                            // A return of 0 means no category matched the item's group. Exceptions
                            // from the lookup are caught so one bad category skips only this item.
                            idKategorii = ShoperHelper.ZnajdźKategorie(drzewoKategorii, listaDodanychKategorii, towar.Value.NazwaGrupy,out poprawnaNazwaKategorii );
                            if (idKategorii == 0)
                            {
                                Log.Error("Nie znaleziono kategorii dla towaru " + towar.Value.Symbol);
                                Log.StatusPerformStep(++i);
                                continue;
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Wystąpił błąd w trakcie przetwarzania kategorii " + towar.Value.NazwaGrupy + ":" + ex.Message, ex, true);
                            Log.StatusPerformStep(++i);
                            continue;
                        }
                        // The result is the new shop product ID; a value above 0 means success.
                        // towaryXML and listaRodzin are passed by reference to addProduct.
                        int result = ShoperAPI.addProduct(KluczSesji, towar.Value, producentID.Value, vat.tax_id, idKategorii, unitId, deliveryId, ref towaryXML, grupyAtrybutow,ref listaRodzin);
                        if (result > 0)
                        {
                            // The identifier mapping is stored only for items with an ERP ID.
                            // IDSklepu is set either way.
                            if (towar.Value.ID.HasValue) TabelaIdentyfikatorowHelpers.DodajIdentyfikator(towar.Value.ID.Value, result, towar.Value.Provider);
                            towar.Value.IDSklepu = result;
                            List<int> wieleKategorii = new List<Int32>(1000);
                            // NazwaGrupy may hold several category paths separated by ';'. Each
                            // one is resolved, and unresolved ones (0) are dropped.
                            foreach (var kat in towar.Value.NazwaGrupy.Split(';'))
                            {
                                string poprawnaNazwaKat;
                                var indexKat = ShoperHelper.ZnajdźKategorie(drzewoKategorii, listaDodanychKategorii, kat, out poprawnaNazwaKat);
                                if (indexKat > 0)
                                    wieleKategorii.Add(indexKat);
                            }
                            // kategorielaczniki was built from products that existed before this
                            // loop, so a newly added ID normally finds no entry and gets an empty
                            // list.
                            List<int> indeksyKategoriiNaSklepie = KategorieProduktu(kategorielaczniki, result);
                            // Categories are attached only when the ERP list holds at least one ID
                            // not already linked; the whole ERP list is then passed.
                            bool przypisywacKategorieERP = CzyDodawacKategorie(wieleKategorii, indeksyKategoriiNaSklepie);
                            if (przypisywacKategorieERP) ShoperAPI.attachCategories(KluczSesji, wieleKategorii, result);
                       
                            // Links on the shop that are not in the ERP list are detached. The
                            // call is made even when that list is empty.
                            List<Int32> kategorieDoUsuniecia = indeksyKategoriiNaSklepie.Where(a=> !wieleKategorii.Any(b => b == a)).ToList();
                            ShoperAPI.detachProductCategoryIds(KluczSesji, result, kategorieDoUsuniecia);
                            ShoperLib.DodajAtrybutyDoProduktu(KluczSesji, towar.Value, result, idAtrybutow);
                            Log.Tip(String.Format("Towar o symbolu {0} został dodany poprawnie, ma ID {1}", towar.Value.Symbol, result.ToString()));
                        }
                        else
                            Log.Tip(String.Format("Towar o symbolu {0} nie został dodany poprawnie", towar.Value.Symbol));
                    }
                    else //aktualizacja towaru
                    {
                        // aktualizacja towaru
                        try
                        {
                            // pobieranie producenta
                            int? producentID = PobierzIDProducenta(towar.Value, producenci, listaDodanychProducentów);
                            // The update path repeats the producer, VAT and category checks from
                            // the add path. Here a missing category is logged as a tip rather than
                            // an error.
                            if (!producentID.HasValue)
                            {
                                Log.StatusPerformStep(++i);
                                continue;
                            }
                            var vat = stawkiVAT.AsParallel().FirstOrDefault(a => a.value.ToString().Replace(".0", "") == towar.Value.StawkaVAT.ToString().Replace(",00", ""));

                            if (vat == null)
                            {
                                Log.Error(String.Format("Na sklepie nie ma stawki VAT {0} dla towaru o symbolu {1}", towar.Value.StawkaVAT, towar.Value.Symbol));
                                Log.StatusPerformStep(++i);
                                continue;
                            }
                            string poprawnaNazwaKat;
                            int indexKategorii = ShoperHelper.ZnajdźKategorie(drzewoKategorii, listaDodanychKategorii, towar.Value.NazwaGrupy, out poprawnaNazwaKat);
                            if (indexKategorii == 0) // jeżeli  nie znajdziemy kategorii
                            {
                                Log.Tip("Nie znaleziono kategorii dla towaru " + towar.Value.Symbol, true, false);
                                Log.StatusPerformStep(++i);
                                continue;
                            }

                            // The order of parametry must match the casts in
                            // CzyTowarNadajeSieDoAktualizacji: attribute groups, delivery ID
                            // (nullable), producer, unit, tax, category.
                            bool update = CzyTowarNadajeSieDoAktualizacji(towar.Value, towarSklep, new List<object> { grupyAtrybutow, deliveryId, producentID.Value, unitId, vat.tax_id, indexKategorii });
                            if (update)
                            {
                                Log.Tip(String.Format("Towar o symbolu {0} jest na sklepie, zostanie zaktualizowany.", towar.Value.Symbol));
                                // saveProduct is called only when the product, stock or first
                                // translation differs. CzyTowarNadajeSieDoAktualizacji has already
                                // adjusted the item's description.
                                int product_id = ShoperAPI.saveProduct(KluczSesji, towar.Value, towarSklep.product_id, producentID.Value, vat.tax_id, indexKategorii, unitId, deliveryId, grupyAtrybutow);
                            }
                            // Tworzenie wariantów(cech) 
                            if (!String.IsNullOrEmpty(towar.Value.Rodzina))
                            {
                                // Variants are built only for families with more than one member.
                                // A one-member family gets no variant work and no attributes, and
                                // is not added to listaRodzin.
                                List<Towar> listaTowarow = PobierzRodziny(towar.Value.Rodzina, rodziny);
                                List<ShoperWariant> wariantySklepowe = PobierzWarianty(towarSklep.product_id, idWariantow);
                                bool ustawParentTrue = true;
                                if (listaTowarow.Count > 1)
                                {
                                    foreach (Towar at in listaTowarow)
                                    {
                                        // Builds the item's option map from the attribute groups.
                                        // Shop variants are matched against this map.
                                        Dictionary<int, int> cechy = ShoperHelper.PobierzWariantyDlaTowaru(at, grupyAtrybutow);
                                      
                                        // Picks the last shop variant that has options and whose
                                        // every option pair appears in the item's map.
                                        var SWariant = wariantySklepowe.LastOrDefault(a => a.warianty.Any() && a.warianty.All(x => cechy.Contains(x)));
                                        if (SWariant == null)  // Variant does not exist -> added
                                        {
                                            // New variants are created under the product of the
                                            // family member processed first. Only the first member
                                            // passes true as the last argument.
                                            ShoperAPI.addVariant(KluczSesji, at, towarSklep.product_id, cechy, vat.tax_id, 0, 0, deliveryId, ustawParentTrue);
                                        }
                                        else // Variant exist -> updated
                                        {
                                            // For members after the first, a standalone shop
                                            // product with the member's symbol is deleted before
                                            // its matching variant is saved.
                                            if (ustawParentTrue == false)
                                            {
                                                var prod = PobierzTowar(at.Symbol,symbolTowar);
                                                if (prod != null)
                                                    ShoperAPI.deleteProductList(new List<int> { prod.product_id }, KluczSesji);
                                            }
                                            ShoperAPI.saveVariant(KluczSesji, at, SWariant.stock_id, cechy, vat.tax_id, indexKategorii , 0, deliveryId, ustawParentTrue);
                                            
                                        }
                                        ustawParentTrue = false;
                                    }
                                    // Marks the family as done, so its remaining members are
                                    // skipped by the check at the top of the loop.
                                    listaRodzin.Add(towar.Value.Rodzina);
                                }
                            }
                            else
                            {
                                // Items without a family get their attributes directly on the
                                // product.
                                ShoperLib.DodajAtrybutyDoProduktu(KluczSesji, towar.Value, towarSklep.product_id, idAtrybutow);
                            }
                            // Category links are reconciled the same way as in the add path, using
                            // the product's existing links.
                            List<int> listaidKategorii = new List<int>(1000);
                            foreach (var kat in towar.Value.NazwaGrupy.Split(';'))
                            {
                                var indexKat = ShoperHelper.ZnajdźKategorie(drzewoKategorii, listaDodanychKategorii, kat, out poprawnaNazwaKat);
                                if (indexKat > 0)
                                    listaidKategorii.Add(indexKat);
                            }
                            List<int> kategorieNasklepie = KategorieProduktu(kategorielaczniki, towarSklep.product_id);
                            bool przypisywacKategorieERP = CzyDodawacKategorie(listaidKategorii, kategorieNasklepie);
                            if (przypisywacKategorieERP) 
                                ShoperAPI.attachCategories(KluczSesji, listaidKategorii, towarSklep.product_id);
                       
                            List<Int32> kategorieDoUsuniecia = kategorieNasklepie.Where(a => !listaidKategorii.Any(b => b == a)).ToList();
                            ShoperAPI.detachProductCategoryIds(KluczSesji, towarSklep.product_id, kategorieDoUsuniecia);
                        }
                        catch (Exception ex)
                        {
                            // An exception skips only this item and counts it as done in the
                            // progress bar.
                            Log.Error("Wystąpił błąd w trakcie aktualizacji towaru o symbolu" + towar.Value.Symbol + ":" + ex.Message, ex, true);
                            Log.StatusPerformStep(++i);
                            continue;
                        }
                    }
                    // Progress advances once per item, including skipped ones, so the bar reaches
                    // towaryXML.Count. A tip is logged every 10 items.
                    Log.StatusPerformStep(++i);
                    if (i % 10 == 0)
                        Log.Tip("Wysłano " + i + " towarów");
                }
                // Unactive nieWysylane towary na sklepie
                produkty = ShoperAPI.getProducts(KluczSesji);
                Log.Tip("Odznaczanie brakujących towarów na sklepie jako nieaktywne");
                Log.StatusReset();
                Log.StatusMax(produkty.Count);
                i = 0;
                foreach (var towarsklepowy in produkty)
                {
                    // Only shop products found in the identifier table are considered. Products
                    // with no mapping are left alone in this pass.
                    var towarNieaktywny = TabelaIdentyfikatorowHelpers.PobierzTowarPoIDSklepu(towarsklepowy.product_id,Program.ProviderSklepowy.NazwaSklepu());
                    if (towarNieaktywny != null)
                    {
                        // FirstOrDefault on the dictionary yields a default pair with a null Value
                        // when nothing matches. That null is the test for an item absent from this
                        // import.
                        if (towaryXML.FirstOrDefault(a => a.Value.ID == towarNieaktywny.IDprodksiegowy && a.Value.Provider == towarNieaktywny.ModulKsiegowy).Value == null)
                        {
                            // The active flag is read from the product's first translation.
                            // Already inactive products are not sent again.
                            if(towarsklepowy.translations.First().Value.active == 1)
                                if (ShoperAPI.unactiveProduct(KluczSesji, towarsklepowy) == 1) Log.Tip(String.Format("Towar o symbolu {0} został oznaczony na sklepie jako nieaktywny",towarsklepowy.code));
                        }
                    }
                    Log.StatusPerformStep(++i);
                }
                // Optional second pass that deactivates any active shop product whose code equals
                // no ERP symbol, using an exact, case-sensitive comparison.
                if (Konfiguracja.Instancja.OdznaczanieNieaktywnychTowarowPoSymbolu)
                {
                    Log.Tip("Odznaczanie brakujących towarów na sklepie jako nieaktywne (po symbolu)");
                    Log.StatusReset();
                    Log.StatusMax(produkty.Count);
                    i = 0;
                    foreach (var towarsklepowy in produkty)
                    {
                        if (towaryXML.FirstOrDefault(a => a.Value.Symbol == towarsklepowy.code).Value == null)
                        {
                            if (towarsklepowy.translations.First().Value.active == 1)
                                if (ShoperAPI.unactiveProduct(KluczSesji, towarsklepowy) == 1) Log.Tip(String.Format("Towar o symbolu {0} został oznaczony na sklepie jako nieaktywny", towarsklepowy.code));
                        }
                        Log.StatusPerformStep(++i);
                    }
                }
                //synchronizacja zdjęć
                
                SynchronizacjaZdjecDuzaPaczka(towaryXML, produkty);
                // Category activity is adjusted last, using the refreshed product list.
                WylaczPusteKategorie(produkty);
            }
            else
                Log.Error("Wystąpił błąd logowania");
        }

        /// <summary>
        /// Returns the shop category links of one product, or an empty list when it has none
        /// recorded.
        /// </summary>
        public List<int> KategorieProduktu(Dictionary<int, List<int>> kategorielaczniki, int idProduktu)
        {
            if (kategorielaczniki.ContainsKey(idProduktu))
                return kategorielaczniki[idProduktu];
            return new List<int>();
        }

        /// <summary>
        /// True when the ERP list contains any category not already linked. Example: ERP [3,5] and
        /// shop [3] give Except = [5], so true. An empty ERP list gives false.
        /// </summary>
        public bool CzyDodawacKategorie(List<int> kategorieERP, List<int> kategorieSklep)
        {
            return kategorieERP.Except(kategorieSklep).Any();
        }

        /// <summary>
        /// Walks the category tree depth first, pruning dousuniecia. When the recursive call for a
        /// child returns true and that child's ID is in uzywaneKategorie, the current node is
        /// removed from the list, so a parent of a used child is not deactivated.
        /// </summary>
        public bool UsunKategorieMajaceDzieci(KategorieDrzewo kategoriedrzewo, ref List<int> dousuniecia, HashSet<int> uzywaneKategorie)
        {
            if (kategoriedrzewo.children.Count > 0)
            {
                foreach (var kat in kategoriedrzewo.children)
                {

                    if (UsunKategorieMajaceDzieci(kat,ref dousuniecia,uzywaneKategorie))
                    {
                        //if usuwam rodzica a używany jest dzieciak to przywróccony
                        if (uzywaneKategorie.Contains(kat.id))
                        {
                            if (dousuniecia.Contains(kategoriedrzewo.id))
                            {
                                dousuniecia.Remove(kategoriedrzewo.id);
                            }
                        }
                    }
                }
            }

            //if jest ok to usuwamy
            if (uzywaneKategorie.Contains(kategoriedrzewo.id) &&dousuniecia.Contains(kategoriedrzewo.id))
            {
                // A node that is used and still listed is dropped from the list. The call then
                // returns false, so its parent is not spared on its account.
                dousuniecia.Remove(kategoriedrzewo.id);
                return false;//rodzice nie będą deaktywowani
            }
            else return true;
        }
        /// <summary>
        /// Depth-first search for SzukaneId. When found, the ID and then each ancestor are added
        /// while the recursion unwinds, and true stops the search of siblings. Example: for path
        /// 1→4→9, searching 9 adds 9, 4, then 1.
        /// </summary>
        bool OdkryjCaleDrzewoKategorii(int SzukaneId,KategorieDrzewo drzewo, ref HashSet<int> idDoOdkrycia)
        {
            if (drzewo.id == SzukaneId)
            {
                idDoOdkrycia.Add(drzewo.id);
                return true;
            }else
            {
                foreach (var kat in drzewo.children)
                {
                    if (OdkryjCaleDrzewoKategorii(SzukaneId,kat,ref idDoOdkrycia))
                    {
                        idDoOdkrycia.Add(drzewo.id);
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Wyłącza wszystkie puste kategorie na sklepie
        /// </summary>
        private void WylaczPusteKategorie(List<ShoperTowar> towarySklep)
        {
            // pobieranie kategorii
            List<Kategorie> kategorie = ShoperAPI.getCategories(KluczSesji);
            // The category list is passed by reference to the tree build, as in the import.
            List<KategorieDrzewo> drzewoKategorii = ShoperAPI.getCategoriesTree(KluczSesji, ref kategorie);
            #region pobranie wszystkich kategorii jako listy Int32

            // Only currently active categories are candidates for deactivation, judged by the
            // first translation's active flag.
            List<int> kategorieLista = kategorie.Where(a=> a.translations.First().Value.active == 1).Select(a => a.category_id).ToList();

            #endregion

            #region pobieranie wszystkich kategorii razem z ich tłumaczeniem (potrzebujemy linki żeby oczyścić nazwę pliku)

            // pobieranie towaru po stronie sklepu
            Log.Tip("Pobieranie kategorii dla produktów znajdujących się na sklepie");
            Log.StatusReset();
            Log.StatusMax(towarySklep.Count);
            int i = 0;

            #endregion

            // Collects every category ID linked to at least one current shop product. This set
            // decides what counts as empty.
            List<int> produktyIDSklep = towarySklep.Select(a => a.product_id).ToList();
            var uzyteKategorie = ShoperAPI.getProductCategoryIds(KluczSesji, produktyIDSklep);
      
           // wyszukaj kategorie puste         
            var kategorieDoUsuniecia = kategorieLista.Where(a=> uzyteKategorie.All(b => b != a)).ToList();
            // Each root of the tree is pruned separately. The list is shared by reference across
            // all of them.
            foreach (var kat in drzewoKategorii)
            {
                UsunKategorieMajaceDzieci(kat,ref kategorieDoUsuniecia,uzyteKategorie);
            }
            #region usunięcie kategorii pustych

            Log.Tip(string.Format("Kategorii sklepowych do oznaczenia jako nieaktywne: {0}", kategorieDoUsuniecia.Count));
            i = 0;
            Log.StatusReset();
            if (kategorieDoUsuniecia.Count > 0)
            {
                Log.StatusMax(kategorieDoUsuniecia.Count);
                Log.Tip("Deaktywowanie pustych kategorii");
                foreach (int idkategorii in kategorieDoUsuniecia)
                {
                    // Categories are deactivated one API call at a time, with progress per call.
                    ShoperAPI.SaveUnactiveCategory(KluczSesji, idkategorii);
                    Log.StatusPerformStep(++i);
                }
            }
            // Inactive categories that now have products are reactivated together with all their
            // ancestors. The ancestor set can include categories that are already active, and
            // those are saved as active again.
            List<int> przywroc = kategorie.Where(a => uzyteKategorie.Any(b=> b == a.category_id) && a.translations.First().Value.active == 0).Select(a=> a.category_id).ToList();
            HashSet<int> przywrocIDDrzewo = new HashSet<int>();
            foreach (var PRZid in przywroc)
            {
                foreach (var drzewo in drzewoKategorii)
                {
                    OdkryjCaleDrzewoKategorii(PRZid, drzewo, ref przywrocIDDrzewo);
                }
            }
            Log.Tip(string.Format("Kategorii sklepowych do oznaczenia jako aktywne: {0}", przywrocIDDrzewo.Count));
            i = 0;
            Log.StatusReset();
            if (przywrocIDDrzewo.Count > 0)
            {
                Log.StatusMax(przywrocIDDrzewo.Count);
                Log.Tip("Ponowne aktywowanie kategorii, które wcześniej były nieaktywne");
                foreach (int idkategorii in przywrocIDDrzewo)
                {
                    ShoperAPI.SaveActiveCategory(KluczSesji, idkategorii);
                    Log.StatusPerformStep(++i);
                }
            }
            #endregion
        }

        /// <summary>
        /// Resolves each ERP item to its shop product the same way as the import loop and collects
        /// needed photo uploads. The uploads are then sent in batches of up to 10.
        /// </summary>
        private void SynchronizacjaZdjecDuzaPaczka(DictionaryExt<int, Towar> towaryXML, List<ShoperTowar> towarySklep)
        {
            Log.Tip("Trwa przygotowywanie zdjęć do wysłania");
            Log.StatusReset();
            Log.StatusMax(towaryXML.Values.Count);
            int i = 0;
            ShoperTowar towarSklep = null;
            List<string> listaZdjecDla = new List<string>();
            List<ShoperZdjecie> zdjecieDoUploadu = new List<ShoperZdjecie>();
            foreach (Towar towarERP in towaryXML.Values)
            {
                try
                {
                    // Uses the identifier table for items with an ERP ID, and an exact code match
                    // otherwise.
                    if (towarERP.ID > 0)
                    {
                        int idTowarSklep = TabelaIdentyfikatorowHelpers.PobierzIdentyfikator(towarERP.ID.Value, towarERP.Provider);
                        towarSklep = towarySklep.FirstOrDefault(a => a.product_id == idTowarSklep);
                    }
                    else
                    {
                        towarSklep = towarySklep.FirstOrDefault(a => a.code == towarERP.Symbol);
                    }
                    if (towarSklep != null)
                    {
                        //wariant nie może mieć zdjęć - istotne przy ustawia dużej paczki
                        if (String.IsNullOrEmpty(towarERP.Rodzina))
                        {
                            SynchronizujZdjecia(towarERP, towarSklep.product_id, ref zdjecieDoUploadu);
                        }
                        else
                        {
                            // The first member of a family met here collects the photo names of
                            // all members into its own Zdjęcia list, changing that ERP item.
                            // Photos are then synced once to that member's shop product.
                            if (!listaZdjecDla.Contains(towarERP.Rodzina))
                            {
                                var towaryERPdlaCalejRodziny = towaryXML.Where(a => a.Value.Rodzina == towarERP.Rodzina).ToList();
                                foreach (var tERP in towaryERPdlaCalejRodziny)
                                {
                                    foreach (var tzdj in tERP.Value.Zdjęcia)
                                    {
                                        if (!towarERP.Zdjęcia.Contains(tzdj))
                                            towarERP.Zdjęcia.Add(tzdj);
                                    }
                                }
                                SynchronizujZdjecia(towarERP, towarSklep.product_id, ref zdjecieDoUploadu);
                                listaZdjecDla.Add(towarERP.Rodzina);
                            }
                        }
                        // Cleared so a failed lookup for the next item cannot reuse this product.
                        towarSklep = null;
                    }
                }
                catch (Exception e)
                {
                    // One failing item is logged and the rest continue.
                    Log.Error("Wystąpił błąd w trakcie synchronizowania zdjęć dla towaru o symbolu" + towarERP.Symbol + ":" + e.Message, e, true);
                }
                Log.StatusPerformStep(++i);
            }
            Log.Tip(String.Format("Zdjęć do dodania/aktualizacji: {0}", zdjecieDoUploadu.Count));
            if (zdjecieDoUploadu.Count > 0)
            {
                Log.Tip("Trwa aktualizacja zdjęć");
                Log.StatusReset();
                Log.StatusMax(zdjecieDoUploadu.Count);
                i = 0;
                // Sends at most 10 photos per call and removes them from the queue. Example: 23
                // queued photos go out as 10, 10 and 3.
                while (zdjecieDoUploadu.Count > 0)
                {
                    List<ShoperZdjecie> paczka = zdjecieDoUploadu.Take(zdjecieDoUploadu.Count > 10 ? 10 : zdjecieDoUploadu.Count).ToList();
                    ShoperAPI.saveProductPhotoList(KluczSesji, paczka);
                    zdjecieDoUploadu = zdjecieDoUploadu.Skip(paczka.Count).ToList();
                    Log.StatusPerformStep(i += paczka.Count);
                }
            }
        }

        /// <summary>
        /// Resolves a producer ID by lowercased, trimmed name. It checks the shop map first, then
        /// producers added during this run, and otherwise creates the producer with its original
        /// spelling and remembers it. The shop map is searched with the normalized key, so its keys
        /// must be in that form to match.
        /// </summary>
        private int? PobierzIDProducenta(Towar towar, Dictionary<string, int> producenci, Dictionary<string, int> listaDodanychProducentów)
        {
            int? producentID = null;
            try
            {
                // A null producer name throws here. The exception is caught below, logged, and
                // null is returned.
                string czystaNazwa = towar.ProducentNazwa.ToLower().Trim();
                if (producenci.ContainsKey(czystaNazwa))
                {
                    producentID = producenci[czystaNazwa];
                }
                else if (!listaDodanychProducentów.ContainsKey(czystaNazwa))
                {
                    producentID = ShoperAPI.addProducer(KluczSesji, towar.ProducentNazwa);
                    // If addProducer returns no ID, .Value throws. The catch logs it and the
                    // method returns null.
                    listaDodanychProducentów.Add(czystaNazwa, producentID.Value);
                }
                else if (listaDodanychProducentów.ContainsKey(czystaNazwa))
                    producentID = listaDodanychProducentów[czystaNazwa];
                // A null result is logged with a message that depends on whether the producer name
                // was empty.
                if(!producentID.HasValue)
                {
                    if(String.IsNullOrEmpty(towar.ProducentNazwa))
                        Log.Error(String.Format("Pole producenta dla towaru {0} jest puste. Towar nie zostanie dodany - pole jest obowiązkowe.", towar.Symbol));
                    else
                        Log.Error(String.Format("Nie znaleziono producenta {0} dla towaru {1}", towar.ProducentNazwa, towar.Symbol));
                }
            }
            catch (Exception e)
            {
                Log.Error("Wystąpił błąd w trakcie przetwarzania producenta " + towar.ProducentNazwa + ":" + e.Message, e, true);
            }
            return producentID;
        }

        public List<string> PobierzListeZdjec()
        {
            return new List<string>(0);
        }

        /// <summary>
        /// Syncs one shop product's photos with the ERP list. Shop photos are keyed by normalized
        /// name (lowercase, underscores as spaces) and mapped to photo IDs. Queued uploads are
        /// added to the shared list passed in.
        /// </summary>
        public void SynchronizujZdjecia(Towar towarXML, int idTowaru, ref List<ShoperZdjecie> zdjecia)
        {
            

            if (towarXML == null)
                return;
            Dictionary<string, int> listaZdjecZeSklepu = ShoperAPI.getProductPhoto(KluczSesji, idTowaru);
            // When enabled, shop photos whose name matches no normalized ERP photo name are
            // deleted immediately, before uploads are queued.
            if (Konfiguracja.Instancja.UsuwajBrakujaceZdjecia)
            {

                List<string> czysteZdjecia = new List<string>(towarXML.Zdjęcia.Count);
                foreach (var ap in towarXML.Zdjęcia)
                    czysteZdjecia.Add(ap.ToLower().Replace("_", " "));
                var zdjeciaDoUsuniecia = listaZdjecZeSklepu.Where(p => !czysteZdjecia.Contains(p.Key)).ToList();
                foreach (var zdj in zdjeciaDoUsuniecia)
                {
                    Log.Tip(String.Format("Usuwanie zdjęcia o ID {0} dla towaru o symbolu {1}",zdj.Value,towarXML.Symbol));
                    ShoperLib.deleteProductPhoto(KluczSesji, idTowaru, zdj.Value);
                }
            }

            foreach (string zdjecie in towarXML.Zdjęcia)
            {
                ZdjecieBinarne(idTowaru, listaZdjecZeSklepu, zdjecie, ref zdjecia);
            }
        }

        /// <summary>
        /// Queues one photo for upload. The local file is found by comparing its cleaned file name
        /// with the ERP photo name case-insensitively. A photo whose MD5 already exists on the
        /// product is skipped; otherwise it becomes an update if its normalized name is known on
        /// the shop, else a new photo.
        /// </summary>
        private void ZdjecieBinarne(int idTowaru, Dictionary<string, int> listaZdjecZeSklepu, string zdjecie, ref List<ShoperZdjecie> zdjecia)
        {
            string czystanazwa = zdjecie.ToLower().Replace("_", " ");
            string filePath = Helpers.Instancja.ListaPlikow.Where(a => Helpers.Instancja.OczyscNazwePliku(new FileInfo(a.ToLower()).Name).ToLower() == zdjecie.ToLower()).FirstOrDefault();
            // A photo with no matching local file is skipped without a log entry.
            if (filePath != null)
            {
                string md5 = Helpers.Instancja.GenerujMD5dlaPliku(filePath);
                bool istnieje = ShoperAPI.productPhotoExists(KluczSesji, idTowaru, md5);
                if (!istnieje)
                {
                    // jeżeli nie istnieje to sprawdź czy nie istnieje pod inną nazwą
                    if (!listaZdjecZeSklepu.ContainsKey(czystanazwa))
                    {
                        // A null photo ID queues a new photo. The branch below passes the existing
                        // shop photo ID so that photo is replaced.
                        zdjecia.Add(new ShoperZdjecie(idTowaru, null, string.Empty, filePath));
                    }
                    else
                    {
                        // update zdjęcia
                        zdjecia.Add(new ShoperZdjecie(idTowaru, listaZdjecZeSklepu[czystanazwa], string.Empty, filePath));
                    }
                }
            }
        }

        /// <summary>
        /// Small package: fetches products, variants and attribute groups and hands everything to
        /// updateProducts. It does no category, producer or photo work.
        /// </summary>
        public void ZaimportujMałąPaczkęNaSklepie(string nazwaPliku, DictionaryExt<int, Towar> towaryXML)
        {
            if (KluczSesji != null)
            {
                Log.Tip("Uruchomienie importu małej paczki po stronie sklepu");
                // pobieranie towaru po stronie sklepu
                List<ShoperTowar> produkty = ShoperAPI.getProducts(KluczSesji);
                Log.StatusMax(towaryXML.Count);
                Log.Tip("Wysyłanie towarów na sklep");
                List<ShoperWariant> idWariant = ShoperAPI.getVariants(KluczSesji);
                List<OptionGroupList> grupyAtrybutow = ShoperAPI.getAttributeGroups(KluczSesji);

                ShoperAPI.updateProducts(KluczSesji, produkty, towaryXML, idWariant, grupyAtrybutow);
            }
            else
                Log.Error("Wystąpił błąd logowania");
        }
        #endregion

        public bool ImportZdjecPoStronieSklepu()
        {
            return true;
        }

        public bool ObsługujePobieranieZamówień()
        {
            return true;
        }

        public bool AdresSklepuBezFormatowania()
        {
            return false;
        }

        /// <summary>
        /// Status changes are not sent to this shop; the method does nothing, and the capability
        /// below reports false.
        /// </summary>
        public void ZmienStatusyZamowien(List<ZamowienieGlobal> listaZamowien)
        {
        }

        public string AdresZmianyStatusuZamowienia(string id)
        {
            return "";
        }

        public bool ObsługujeSynchronizacjęStatusówZamówień()
        {
            return false;
        }

        public bool ObsługujePobieranieDostaw()
        {
            return true;
        }

        /// <summary>
        /// Delivery names come directly from the API.
        /// </summary>
        public List<string> PobierzDostawy()
        {
            return ShoperAPI.getDelivery(KluczSesji);
        }

        /// <summary>
        /// Removes producers through the API using the session key. The three methods below do the
        /// same for categories, products and photos.
        /// </summary>
        public void UsunProducentow()
        {
            ShoperLib.deleteProducers(this.KluczSesji);
        }

        public void UsunKategorie()
        {
            ShoperAPI.deleteAllCategories(this.KluczSesji);
        }

        public void UsunTowary()
        {
            ShoperLib.deleteProducts(this.KluczSesji);
        }

        public void UsunZdjecia()
        {
            ShoperLib.deleteAllPhotos(this.KluczSesji);
        }

        public bool ObsługujePobieraniePlatnosci()
        {
            return true;
        }

        /// <summary>
        /// Each payment is represented by the title of its first translation.
        /// </summary>
        public List<string> PobierzPlatnosci()
        {
            var pobrane = ShoperAPI.getPaymentList(KluczSesji).Select(a => a.translations.First().Value.title);
            return pobrane.ToList();
        }

        public bool ObsługujePobieranieKategorii()
        {
            return true;
        }

        /// <summary>
        /// Returns full category paths from the flattened tree, in the order the flat map
        /// enumerates them.
        /// </summary>
        public List<string> PobierzListeKateogrii()
        {
            // pobieranie kategorii
            List<Kategorie> kategorie = ShoperAPI.getCategories(KluczSesji);
            List<KategorieDrzewo> drzewoKategorii = ShoperAPI.getCategoriesTree(KluczSesji, ref kategorie);
            Dictionary<string, int> selectedCategories = ShoperHelper.StworzNormalnaListeZKategoriami(drzewoKategorii);
            return selectedCategories.Select(a=>a.Key).ToList();
        }

        public bool WymagaCechDlaMalejpaczki()
        {
            return false;
        }

        public List<Towar> PobierzTowary()
        {
            return new List<Towar>(0);
        }

        public List<Interfejsy.ISklepDodatki> ListaDodatkow()
        {
            // No add-ons are offered. DodajDodatek and UsunPusteKategorie below do nothing.
            return new List<Interfejsy.ISklepDodatki>(0); ;
        }

        public void DodajDodatek(Interfejsy.ISklepDodatki dodatek)
        {
           
        }

        public void UsunPusteKategorie()
        {
            
        }

        /// <summary>
        /// If the description parses to a document with an html/body element, it is replaced by the
        /// body's inner HTML with leading newlines trimmed and two line breaks in front. Otherwise
        /// it is left as is. Any parse exception is swallowed and the description stays unchanged.
        /// </summary>
        private void PoprawOpis(Towar towarERP)
        {
            try
            {
                    HtmlAgilityPack.HtmlDocument doc =  new HtmlAgilityPack.HtmlDocument();
                    doc.LoadHtml(towarERP.Opis);
                    var htmlBody = doc.DocumentNode.SelectSingleNode("/html/body");
                    if (htmlBody != null)
                    {
                        towarERP.Opis = "<br /><br />"+ htmlBody.InnerHtml.TrimStart('\n');
                    }
            }
            catch
            {
               
            }
        }

        /// <summary>
        /// Decides whether an existing shop product needs saving. It first adjusts the ERP
        /// description, then builds the product the update would send and compares it with the shop
        /// product. It checks top-level fields, then stock, then the first translation, and returns
        /// true at the first difference. The description change stays on towarERP, so the later
        /// saveProduct sends the adjusted text.
        /// </summary>
        public bool CzyTowarNadajeSieDoAktualizacji(Towar towarERP, object towarSklep, List<object> parametry)
        {
                PoprawOpis(towarERP);
            ShoperTowar _towarSklep = towarSklep as ShoperTowar;
            // Parameters are unpacked by position and cast. A list in a different order or with
            // other types throws InvalidCastException.
            var towarDoAktualizacji = ShoperHelper.PrzygotujTowarDoAktualizacji(towarERP, (List<OptionGroupList>)parametry[0], (int?)parametry[1], (int)parametry[2], (int)parametry[3], (int)parametry[4], (int)parametry[5]);
            ShoperTowar towarUpd = new ShoperTowar(towarDoAktualizacji);

       
            bool towarDoUpdate = ShoperHelper.ZnajdzRozniceWTypie(typeof(ShoperTowar),towarUpd, _towarSklep);
            if(towarDoUpdate)
                return true;
            Stock stockUpd = towarUpd.stock;
            Stock stockSklep = _towarSklep.stock; 
            bool stockDoUpdate = ShoperHelper.ZnajdzRozniceWTypie(typeof(Stock), stockUpd, stockSklep);
            if(stockDoUpdate)
                return true;

            // Only the first translation of each product is compared. Differences in other
            // languages do not trigger an update.
            Translations transUpd = towarUpd.translations.Values.First();
            Translations transSklep = _towarSklep.translations.Values.First();
            bool transDoUpdate = ShoperHelper.ZnajdzRozniceWTypie(typeof(Translations), transUpd, transSklep);
            if(transDoUpdate)
                return true;

            return false;
        }
    }
}
