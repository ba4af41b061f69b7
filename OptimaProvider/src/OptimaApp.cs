/*
 * Keeps one lazily opened connection to the accounting system's COM API and uses it to find or
 * create customer records and to write an order into the system as a trade document. The static
 * fields _app, _login and _session are the shared state. Reading Login or Sesja goes through App,
 * so the first use of either connects, logs in and opens a session. DodanieRO calls
 * DodajKontrahenta for the order's customer, fills in the document header, items, payment form and
 * external number, then saves through Sesja. Any failure in DodanieRO calls Wylogowanie and then
 * KillAll, so the next App read reconnects from scratch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CDNHeal;
using CDNBase;
using OP_KASBOLib;
using CDNHlmn;
using SynchronizatorECommerce2Ksiegowy;

namespace OptimaProvider
{
    public static class OptimaApp { 

      /// <summary>
      /// _app, _login and _session are set together in the App getter. _app being null is the sign
      /// that there is no live connection.
      /// </summary>
      static CDNBase.Application _app = null;
        static ILogin _login=null;
        static AdoSession _session = null;
        /// <summary>
        /// Connects only when _app is null. If any step fails, the error is logged and Wylogowanie
        /// resets _app, so the getter returns null rather than throwing. Callers of Login and Sesja
        /// then get null too.
        /// </summary>
        static CDNBase.Application App
        {
            get
            {
                if (_app == null)
                {
                    try
                    {
                        bool modulyPlus = SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.OptimaModulyPlus;
                        // Holds one flag for each of the 17 module arguments of Login, by
                        // position. Positions 5 and 14 are on only when the plus option is off,
                        // and positions 15 and 16 only when it is on. All other positions are
                        // always 0.
                        Object[] OptimaModulyUruchomienia = new Object[]
                                    {
                                        0,0,0,0,0
                                        ,!modulyPlus,0,0,0,0,0,0,0,0,!modulyPlus,modulyPlus,modulyPlus
                                    };
                        // Switches the process's working directory to the accounting system's
                        // install folder before the COM application is created. This changes the
                        // directory for the whole process, not just this call.
                        System.Environment.CurrentDirectory = SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.KatalogZzainstalowanymSystememKsięgowym;
                        _app = new CDNBase.ApplicationClass();
                        _app.LockApp(256, 5000, null, SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.UzytkownikSystemuKsiegowego, SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego, SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.NazwaFirmySystemuKsiegowegoBazyDanych);
                        // Passes the 17 flags in array order. The trailing Type.Missing leaves the
                        // last optional COM parameter unset.
                        _login =  _app.Login(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.UzytkownikSystemuKsiegowego, SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.HasloUzytkownikaSystemuKsięgowego, SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.NazwaFirmySystemuKsiegowegoBazyDanych, OptimaModulyUruchomienia[0], OptimaModulyUruchomienia[1], OptimaModulyUruchomienia[2], OptimaModulyUruchomienia[3], OptimaModulyUruchomienia[4], OptimaModulyUruchomienia[5], OptimaModulyUruchomienia[6], OptimaModulyUruchomienia[7], OptimaModulyUruchomienia[8], OptimaModulyUruchomienia[9], OptimaModulyUruchomienia[10], OptimaModulyUruchomienia[11], OptimaModulyUruchomienia[12], OptimaModulyUruchomienia[13], OptimaModulyUruchomienia[14], OptimaModulyUruchomienia[15], OptimaModulyUruchomienia[16], Type.Missing );
                        // The session is what CreateObject and Save are called on everywhere
                        // below.
                        _session = _login.CreateSession();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Nie udało się połączyć przez API Optimy z powodu błędu: " + ex.Message, ex, true);
                        Wylogowanie();
                    }
                }
                return _app;
            }
            set
            {
                _app = value;
            }
        }

        /// <summary>
        /// Triggers a connection through App if none exists. Returns null when connecting fails.
        /// </summary>
        static ILogin Login
        {
            get
            {
                if (App != null)
                    return _login;
                else
                    return null;
            }
            set
            {
                _login = value;
            }
        }

        /// <summary>
        /// Each method below gets its collections from this session and saves through it. It
        /// returns null if App could not connect.
        /// </summary>
        static AdoSession Sesja
        {
            get
            {
                if (App != null)
                    return _session;
                else
                    return null;
            }
        }
        /// <summary>
        /// Drops the application reference through the setter, without logging out or unlocking.
        /// DodanieRO calls Wylogowanie first for that. Also clears the data context and connection
        /// string held by OptimaLib.
        /// </summary>
        public static void KillAll()
        {
            OptimaLib.KilldbContext();
            App = null;
            OptimaLib.OptimaConnectionString = null;
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside the quoted filter strings passed to
        /// the collection indexers, e.g. O'Brien becomes O''Brien. A null value stays null.
        /// </summary>
        private static string ZabezpieczWartosc(string wartosc)
        {
            if (wartosc == null)
                return null;
            return wartosc.Replace("'", "''");
        }

        /// <summary>
        /// Throws on a null or empty NIP. Returns true only when a customer with exactly this NIP
        /// string is found. A miss, or any other error from the lookup, is swallowed by the empty
        /// catch and gives false.
        /// </summary>
        public static bool SprawdzenieCzyJestKontrahentONIP(string nip)
        {
            if(String.IsNullOrEmpty(nip))
            {
                throw new Exception("NIP jest pusty!");
            }
            
            bool czyJest = false;

            DokumentyHaMag DA = Sesja.CreateObject("CDN.DokumentyHaMag", null) as DokumentyHaMag;
            Banki bank = Sesja.CreateObject("CDN.Banki", null) as Banki;
            Kategorie kategoria = Sesja.CreateObject("CDN.Kategorie", null) as Kategorie;

            Kontrahenci kontrahenci = Sesja.CreateObject("CDN.Kontrahenci", null) as Kontrahenci;

            try
            {
                if (kontrahenci["Knt_Nip='" + ZabezpieczWartosc(nip) + "'"] as IKontrahent != null)
                {
                    czyJest = true;
                }
               
            }
            catch
            {
            }
            return czyJest;
        }

        /// <summary>
        /// Exceptions from the indexer are not caught here. A lookup that matches nothing throws,
        /// so each caller wraps this call in its own try/catch.
        /// </summary>
        public static bool CzyJestKlientOSymbolu(string symbol, Kontrahenci kontrahenci)
        {
            if (kontrahenci["Knt_Kod='" + ZabezpieczWartosc(symbol) + "'"] as IKontrahent == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Trims the acronym so that it plus the decimal digits of i fit in 20 characters. For
        /// example, 19 characters with i = 12 gives 21, so only the first 18 are kept. For i = 0 it
        /// still reserves one character, although ZnajdzWolnyAkronim appends no suffix for 0.
        /// </summary>
        public static string DopasujAkronimDo20Znakow(string akronim,int i)
        {
            int dlugoscAkronimu = akronim.Length + i.ToString().Length;
            if (dlugoscAkronimu > 20)
            {
                int maxIloscZnakow = 20 - i.ToString().Length;
                akronim = akronim.Remove(maxIloscZnakow);
            }
            return akronim;
        }

        /// <summary>
        /// Tries numbered codes from startowa upward and returns the first free one. The number
        /// used comes back through i. For example, "SHOP" starting at 1, with SHOP1 taken and SHOP2
        /// free, returns "SHOP2" with i = 2. At 999999 the loop stops without checking that code,
        /// and DodajKontrahenta's second check catches a clash.
        /// </summary>
        public static string ZnajdzWolnyAkronim(int startowa,string akronim, out int i, Kontrahenci kontrahenci)
        {
            i = startowa;
            // A lookup that matches nothing throws into the empty catch, which falls through to
            // break. The loop therefore stops on the first number whose code is free.
            while (i<999999)
            {
                try
                {
                    // The candidate built here must match the one rebuilt after the loop,
                    // including the empty suffix when i is 0.
                    if (CzyJestKlientOSymbolu(DopasujAkronimDo20Znakow(akronim, i) + (i == 0 ? "" : i.ToString()), kontrahenci))
                    {
                        i++;
                        continue;
                    }
                }
                catch
                { 
                }
                break;
            }
            akronim = DopasujAkronimDo20Znakow(akronim, i);
            if (i != 0)
                akronim += i.ToString();
            return akronim;
        }

        /// <summary>
        /// Returns an existing customer when one matches by NIP or by email, and otherwise creates
        /// and saves a new one. Matching order: the NIP as given, then the NIP reformatted with
        /// dashes if that option is on, then the email. The first hit is returned without any
        /// changes.
        /// </summary>
        public static IKontrahent DodajKontrahenta(Klient o)
        {
            Banki bank = Sesja.CreateObject("CDN.Banki", null) as Banki;
            Kategorie kategoria = Sesja.CreateObject("CDN.Kategorie", null) as Kategorie;
            Kontrahenci kontrahenci = Sesja.CreateObject("CDN.Kontrahenci", null) as Kontrahenci;
            if (!String.IsNullOrEmpty(o.NIP))
            {
                Log.Tip("Szukanie klienta po nip = " + o.NIP);
                try
                {
                    if (kontrahenci["Knt_Nip='" + ZabezpieczWartosc(o.NIP) + "'"] as IKontrahent != null)
                    {
                        return kontrahenci["Knt_Nip='" + ZabezpieczWartosc(o.NIP) + "'"] as IKontrahent;
                    }
                }
                catch
                {
                }
                // Overwrites o.NIP on the caller's object. The formatted value is also what is
                // stored on a new customer and what DodanieRO logs.
                o.NIP = Konfiguracja.Instancja.FormatujNIPZKreskami ? Helpers.Instancja.formatNip(o.NIP) : o.NIP;
                try
                {
                    if (kontrahenci["Knt_Nip='" + ZabezpieczWartosc(o.NIP) + "'"] as IKontrahent != null)
                    {
                        return kontrahenci["Knt_Nip='" + ZabezpieczWartosc(o.NIP) + "'"] as IKontrahent;
                    }
                }
                catch
                {
                }
            }

            string email = o.Adres.Email;
            if (!String.IsNullOrEmpty(email))
            {
                Log.Tip("Szukanie klienta po emailu = " + email);
                try
                {
                    if (kontrahenci["Knt_Email='" + ZabezpieczWartosc(email) + "'"] as IKontrahent != null)
                    {
                        return kontrahenci["Knt_Email='" + ZabezpieczWartosc(email) + "'"] as IKontrahent;
                    }
                }
                catch
                {
                }
            }

            // Company name wins over the person's name. With neither, the order is rejected before
            // any record is added.
            string nazwa = "";
            if (!String.IsNullOrEmpty(o.Firma))
            {
                nazwa = o.Firma;
            }
            else
            {
                if (!String.IsNullOrEmpty(o.ImieNazwisko))
                {
                    nazwa = o.ImieNazwisko;
                }
                else
                {
                    throw new Exception("Brak informacji o nazwie klienta. Cofnij zamówienie do wyjaśnienia.");
                }
            }

            Log.Tip("Dodawanie nowego kontrahenta");

            // The new record is created here but only written to the database by Sesja.Save
            // further down.
            IKontrahent i = kontrahenci.AddNew(null) as IKontrahent;


            //adres
            CDNHeal.IAdres adresKontrahenta = i.Adres;

            


            string akronim = nazwa;

            string prefKont = Konfiguracja.Instancja.PrefixSymboluKontrahenta;
            if (!String.IsNullOrEmpty(prefKont))
            {
                Log.Tip("Ustawianie prefiksa");
                akronim = prefKont + akronim;
            }
            //znajdz wolny numer dla akronimu wewnatrz optimy
            if (akronim.Length > 19)
            {
                // Cuts to 19 characters before numbering. DopasujAkronimDo20Znakow may shorten it
                // further for longer suffixes.
                akronim = akronim.Remove(19);
            }
            int startowa = 1;
            int startPoczatkowaWartoscNumeratoraKlientow =1;
            // If the setting is not a whole number, TryParse sets the start to 0, not 1. The first
            // candidate is then the bare acronym with no suffix.
            int.TryParse(Konfiguracja.Instancja.PoczatkowaWartoscNumeratoraKlientow, out startPoczatkowaWartoscNumeratoraKlientow);

            Log.Tip("Szukanie wolnego numeru");
            akronim = ZnajdzWolnyAkronim(startPoczatkowaWartoscNumeratoraKlientow,akronim, out  startowa, kontrahenci);

            bool zajety = false;
            try
            {
                // A lookup that matches nothing throws into the empty catch; a duplicate code stops
                // the customer before Sesja.Save.
                zajety = CzyJestKlientOSymbolu(akronim, kontrahenci);
            }
            catch
            { }
            if (zajety)
            {
                throw new Exception(string.Format("Klient o kodzie {0} nie mógł zostać zapisany. Nie udało się utworzyć unikalnego akronimu. Spróbuj zmienić w ustawieniach programu Evrotec Sync prefix dla nowych kontrahentów na krótszy.",akronim));
            }

            // A null reference while reading the phone only logs a note, and the customer is still
            // created without a phone. Other errors are logged as errors and also do not stop
            // creation.
            try
            {
                string telefon = o.Adres.Telefon;
                if(!String.IsNullOrEmpty(telefon))
                    i.Telefon = telefon;
            }
            catch(NullReferenceException)
            {
                Log.Tip(String.Format("Nie znaleziono numeru telefonu dla kontrahenta {0}", akronim));
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się pobrać numeru telefonu z powodu błędu: " + ex.Message,ex,true);
            }


            Log.Tip("Znaleziono wolny akronim: " + akronim);
            adresKontrahenta.KodPocztowy = o.Adres.KodPocztowy;
            adresKontrahenta.Kraj = o.Adres.Panstwo;
            adresKontrahenta.Miasto = o.Adres.Miasto;
            adresKontrahenta.Ulica = o.Adres.Ulica;

            //end adres
            
            i.Akronim = akronim;
            i.Email = o.Adres.Email;
            i.Nazwa1 = nazwa;
            // Of the customer-kind flags set here, only Odbiorca is set to 1.
            i.Rodzaj_Dostawca = 0;
            i.Rodzaj_Konkurencja = 0;
            i.Rodzaj_Partner = 0;
            i.Rodzaj_Potencjalny = 0;
            i.Rodzaj_Odbiorca = 1;
            // int.Parse throws if the configured price setting is not numeric, so the customer is
            // never saved.
            i.Ceny = int.Parse(Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep);
            // A customer with a NIP gets it stored with the PL prefix and PodatekVAT = 1. One
            // without a NIP is marked Finalny with PodatekVAT = 0.
            if (!String.IsNullOrEmpty(o.NIP))
            {
                Log.Tip("Ustawianie NIP: " + o.NIP);
                CDNHeal.INumerNIP nip = i.NumerNIP;
                nip.UstawNIP("PL", o.NIP, 0);
                i.PodatekVAT = 1;
            }
            else
            {
                i.Finalny = 1;
                i.PodatekVAT = 0;
            }


            // A COM error is logged with the NIP and acronym for diagnosis. Both catch blocks log
            // and then rethrow the original exception.
            try
            {
                Log.Tip("Zapisywanie klienta");
                Sesja.Save();
                Log.Tip("Klient zapisany");
            }
            catch (System.Runtime.InteropServices.COMException cex)
            {
                Log.Error(String.Format("Klient nie mógł zostać zapisany - sprawdź poprawność danych. W szczególności sprawdź NIP! NIP: {0}, akronim:{1}, Treść błędu: {2}", o.NIP, akronim, cex.Message), cex, true);
                throw;
            }
            catch (Exception ex)
            {
                Log.Error("Klient nie mógł zostać zapisany - sprawdź poprawność danych. W szczególności sprawdź NIP!", ex, true);
                throw;
            }
            return i;
        }

        /// <summary>
        /// Always throws, so in DodanieRO the automatic-creation branch ends in the item loop's
        /// catch.
        /// </summary>
        public static int? DodajTowar(Towar towarSklepowy)
        {
            throw new NotImplementedException("Dodawanie produktów do optimy nie jest zaimplementowane");
        }

        /// <summary>
        /// The customer is resolved or created and saved first, in its own Save, before the
        /// document is built. A failure later on does not undo that customer.
        /// </summary>
        public static void DodanieRO(ZamowienieGlobal o)
        {
            try
            {
                Log.Tip("Dodawanie klientów", true, false);
                // The same record is used as both buyer (Podmiot) and recipient (Odbiorca).
                IKontrahent KontrahentOptimaOdbiorca = OptimaApp.DodajKontrahenta(o.Klient);
                // The buyer and the recipient are the same record.
                IKontrahent Odbiorca = KontrahentOptimaOdbiorca;
                
                Log.Tip("Ustawienia definicji", true, false);
                CDNHeal.DefinicjeDokumentow dokumentykonfigsklepu = Sesja.CreateObject("CDN.DefinicjeDokumentow", null) as DefinicjeDokumentow;
                DokumentyHaMag dha = Sesja.CreateObject("CDN.DokumentyHaMag", null) as DokumentyHaMag;

                var faktura = (IDokumentHaMag)dha.AddNew(null);
                ICollection formyPlat = Sesja.CreateObject("CDN.FormyPlatnosci", null) as ICollection;
                string nip = o.Klient.NIP;

                Log.Tip("Ustawienie NIP dla klienta: " + nip, true, false);

                // The setting is split on ':'. The first part is looked up as a
                // document-definition symbol and the last part gives the numbers. For "ABC:302",
                // rodzaj is 302000 and typ is 302. With a single part, First and Last are the same
                // value.
                string[] dane = Konfiguracja.Instancja.TypDokumentuWstawianegoDoSystemuKsiegowego.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);

               

                int rodzaj = Convert.ToInt32(dane.Last() + "000");

                // Convert.ToInt16 throws OverflowException for values above 32767.
                int typ = Convert.ToInt16(dane.Last());

                Log.Tip("Ustawienie rodzaju dokumentu: " + rodzaj, true, false);
                faktura.Rodzaj = rodzaj;
                Log.Tip("Ustawienie typu dokumentu (powinna byc liczba int): " + typ, true, false);
                faktura.TypDokumentu = typ;
                faktura.Podmiot = (IPodmiot)KontrahentOptimaOdbiorca;
                faktura.Odbiorca = (IPodmiot)Odbiorca;
                faktura.OdbID = Odbiorca.ID;

                var definicjaDokumentu = (DefinicjaDokumentu)dokumentykonfigsklepu[("DDf_Symbol='" + ZabezpieczWartosc(dane.First()) + "'")];
                object[] parameters = new object[1];
                parameters[0] = definicjaDokumentu;
                // Sets DefinicjaDokumentu on the numerator by late-bound reflection, passing the
                // looked-up definition.
                faktura.Numerator.GetType().InvokeMember("DefinicjaDokumentu", System.Reflection.BindingFlags.SetProperty, null, faktura.Numerator, parameters);

                Log.Tip("Ustawianie dokumentu do wystawienia: " + dane.First());
                faktura.TypNB = 2;
                Log.Tip("Ustawianie bufora - powinna być liczba: " + Konfiguracja.Instancja.StatusDokumentuZapisywanegoDoSystemuKsiegowego, true, false);
                // An empty status setting gives 1. Otherwise the setting must parse as an integer,
                // or Convert throws.
                faktura.Bufor = string.IsNullOrEmpty(Konfiguracja.Instancja.StatusDokumentuZapisywanegoDoSystemuKsiegowego) ? 1 : Convert.ToInt32(Konfiguracja.Instancja.StatusDokumentuZapisywanegoDoSystemuKsiegowego);

                faktura.DataDok = DateTime.Now;

                // Uses the first entry of the warehouse setting as the numeric source-warehouse
                // ID.
                Log.Tip("Wybieranie magazynu o ID: " + int.Parse(Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First()), true, false);
                faktura.MagazynZrodlowyID = int.Parse(Konfiguracja.Instancja.SymbolNazwaMagazynuSystemuKsiegowego.First());
                ICollection elementy = faktura.Elementy;
                int iloscDostawPrzesylek = 0;
                // An item whose product is not found is logged and skipped. Any exception while
                // adding an item is logged, and the order is aborted with a message naming the
                // product.
                foreach (Towar t in o.Towary)
                {


                    try
                    {
                        int? id = OptimaLib.PobierzIDTowaru(t.Symbol);
                        if (!id.HasValue)
                        {
                            // Only the exact string "1" turns on the attempt to create a missing
                            // product.
                            if (Konfiguracja.Instancja.AutomatyczneTworzenieNowychTowarow == "1")
                            {
                                Log.Error(string.Format("Towaru o symbolu {0} nie ma w optimie, zostanie założona nowa karta dla tego towaru.", t.Symbol));
                                id = OptimaApp.DodajTowar(t);

                            }
                            if (!id.HasValue)
                            {
                                Log.Error(string.Format("Towaru o symbolu {0} nie ma w optimie i nie zostanie dodany do zamówienia", t.Symbol));
                                continue;
                            }
                        }
                        IElementHaMag nowaPozycja = (IElementHaMag)elementy.AddNew(null);
                        Log.Tip("Dodano pozycje", true, false);
                        nowaPozycja.TowarID = id.Value;
                        Log.Tip("Dodano symbol towaru: " + t.Symbol, true, false);
                        nowaPozycja.Ilosc = Convert.ToDouble(t.Ilosc);
                        Log.Tip("Dodano ilość towaru: " + Convert.ToDouble(t.Ilosc), true, false);
                        nowaPozycja.WartoscNetto = t.WartoscNetto;
                        Log.Tip("Dodano wartość netto towaru: " + t.WartoscNetto, true, false);
                        // Counts items whose Dostawa flag is false, so delivery lines do not
                        // count.
                        if (!t.Dostawa) iloscDostawPrzesylek++;
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Nie można dodać pozycji do dokumentu", ex, true);
                        throw new Exception("Nie można dodać towaru do faktury: " + t.Symbol + " w ilości=" + t.Ilosc + " w cenie wartość netto =" + t.WartoscNetto + ", wartość brutto= " + t.WartoscBrutto + ". Upewnij się czy towar jest w Optimie");
                    }
                    Log.Tip(string.Format("Dodano towar o symbolu: {0} i ilości: {1}",t.Symbol,t.Ilosc),true,false);
                }
                // Aborts before saving when no non-delivery item was added, e.g. an order whose
                // every product was skipped.
                if (iloscDostawPrzesylek ==0)
                {
                    throw new Exception("Dokument nie zawiera żadnych pozycji! Zamówienie nie zostanie zaimportowane. Najprawdopodobniej produktów w zamówieniu nie ma w Optimie.");
                }

               

                // The payment name comes from Helpers and must match a payment form's FPl_Nazwa
                // exactly. A miss throws, and the message asks for the name to be fixed on one
                // side.
                string platnosc = Helpers.Instancja.PobierzPlatnoscDoZamowienia(o, true);
                Log.Tip("budowanie obiektu płatności: " + platnosc);
                OP_KASBOLib.FormaPlatnosci fp = null;
                try
                {
                    fp = (OP_KASBOLib.FormaPlatnosci)formyPlat["FPl_Nazwa = '" + ZabezpieczWartosc(platnosc) + "'"];
                }
                catch
                {
                    throw new Exception("Nie można odnaleźć płatności w Optimie o nazwie " + platnosc + " .Proszę zmienić kod płatności w Sklepie Internetowym lub stworzyć odpowiednią płatność w Optimie");
                }
                faktura.FormaPlatnosci = fp;


                Log.Tip("Ustawienia numeru obcego: " + Konfiguracja.Instancja.PrefixZamówienZeSklepu + o.Numer);
                // The external number is the configured prefix followed by the shop order number.
                faktura.NumerObcy = Konfiguracja.Instancja.PrefixZamówienZeSklepu + o.Numer;
                Log.Tip("Dodawanie uwagi");
                faktura.Uwagi = Helpers.Instancja.ParserUwagDoZamowienia(o, true);

                Log.Tip("Zapisywanie");
                Sesja.Save();
                // Reads the full document number only after Save, and stores it on the order for
                // the caller.
                o.NowyDokument = faktura.NumerPelny;
            }
            catch (Exception ex)
            {
                // Logs out and clears all connection state, so the next App read opens a new
                // session. The exception is then rethrown to the caller.
                Log.Error("Błąd przy zapisywaniu zamówienia: " + ex.Message,ex,true);
                Wylogowanie();
                KillAll();
                throw ex;
            }
        }

        /// <summary>
        /// Logs out and unlocks only when an application exists. Errors from these COM calls are
        /// swallowed.
        /// </summary>
        public static void Wylogowanie()
        {
            try
            {
                if (_app != null)
                {
                    _app.LoginOut();
                    _login = null;
                    _app.UnlockApp();
                }
            }
            catch
            {
            }
            // Always runs, so App reconnects next time. _session is left as is and is replaced by
            // the next connect.
            _app = null;
        }

        /// <summary>
        /// Sets a named property by late binding. A null target does nothing.
        /// </summary>
        private static void SetProperty(object o, string Name, object Value)
        {
            if (o == null) return;

            o.GetType().InvokeMember(Name,
               System.Reflection.BindingFlags.Default |
               System.Reflection.BindingFlags.SetProperty,
               null, o, new object[] { Value });
        }

        /// <summary>
        /// Reads a named property by late binding. A null target returns null.
        /// </summary>
        private static object GetProperty(object o, string Name)
        {
            if (o == null) return null;

            return o.GetType().InvokeMember(Name,
               System.Reflection.BindingFlags.Default |
               System.Reflection.BindingFlags.GetProperty,
               null, o, null);
        }

        /// <summary>
        /// Unlike the two helpers above, this one has no null check, so o must not be null.
        /// </summary>
        private static void InvokeMethod(object o, string Name, object[] Params)
        {
            o.GetType().InvokeMember(Name,
               System.Reflection.BindingFlags.Default |
               System.Reflection.BindingFlags.InvokeMethod,
               null, o, Params);
        }
    }
}
