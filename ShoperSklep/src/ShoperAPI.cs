/*
 * Exposes the shop's JSON web API as static calls. Every public method builds an argument array
 * and hands it to sendApiRequest, which POSTs {"method", "params"} as a single form field and
 * retries up to ten times on connection errors. Apart from login, every request uses the method
 * name "call" with params [session, API method name, arguments], so the session string returned by
 * login must be obtained first and passed to each call. Replies arrive as Dictionary<string,
 * object>, as object[] for JSON arrays, or as plain values. Many methods treat an integer -1 (some
 * also 0) as failure and then call getError, which fetches the server's validation errors into the
 * log. The only shared state is the last connection exception, kept in a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using SynchronizatorECommerce2Ksiegowy;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Net.Cache;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using ShoperSklep.Orders;
using ShoperSklep.Dostawy;
using ShoperSklep.Platnosci;

namespace ShoperSklep
{
    public static class ShoperAPI
    {
        /// <summary>
        /// Being static, it holds the last WebException from any call made through this class, not
        /// only the current one; sendApiRequest reads it after its retry loop to build the
        /// exception it throws.
        /// </summary>
        private static Exception ostatniBlad = null;

        /// <summary>
        /// JSON objects become Dictionary&lt;string, object&gt;, arrays become object[] through
        /// TabliceJakoObject, and numbers, strings and booleans stay as scalars, which is why
        /// callers test the result with is int, is object[] or is Dictionary. Any deserialization
        /// failure is rethrown as a new Exception whose message contains the whole raw reply.
        /// </summary>
        public static object FromJson(string input)
        {
            try
            {
                JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                // JavaScriptSerializer's default limit is 2,097,152 characters, so replies of up
                // to 20,971,520 characters are accepted here; a larger reply makes Deserialize
                // throw and ends in the exception below.
                js.MaxJsonLength *= 10;
                return TabliceJakoObject(js.Deserialize<object>(input));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Nie udało się zdeserializować odpowiedzi serwera w formacie JSON. Zwrócono: {0}. Błąd: {1}", input, ex.Message, ex));
            }
        }

        /// <summary>
        /// Mono's JavaScriptSerializer gives ArrayList for JSON arrays; they become object[] here, as
        /// the callers expect.
        /// </summary>
        private static object TabliceJakoObject(object wartosc)
        {
            // The conversion is recursive, so nested arrays are converted as well: [1,[2]] ends up
            // as object[]{1, object[]{2}}.
            if (wartosc is System.Collections.ArrayList)
                return ((System.Collections.ArrayList)wartosc).Cast<object>().Select(TabliceJakoObject).ToArray();
            var slownik = wartosc as Dictionary<string, object>;
            // Nested objects are converted in place. The keys are copied to a list first, so
            // values can be replaced without changing the dictionary while its own key collection
            // is being enumerated. Scalars and null fall through unchanged.
            if (slownik != null)
                foreach (var klucz in slownik.Keys.ToList()) slownik[klucz] = TabliceJakoObject(slownik[klucz]);
            return wartosc;
        }

        /// <summary>
        /// Requests are written with Json.NET while replies are read with JavaScriptSerializer. A
        /// Dictionary&lt;string, object&gt; becomes a JSON object, and object[], int[] or
        /// List&lt;int&gt; become JSON arrays.
        /// </summary>
        public static string ToJson(object input)
        {
            return JsonConvert.SerializeObject(input);
        }

        /// <summary>
        /// Wysłanie żądania do API
        /// </summary>
        /// <param name="method">Metoda</param>
        /// <param name="methodParams">Parametry</param>
        /// <returns></returns>
        public static object sendApiRequest(string method, object[] methodParams)
        {
            // Up to ten attempts. Only a WebException (connection failure, timeout or HTTP error
            // status) leads to another attempt; any other exception, including a FromJson failure
            // on an unreadable reply, leaves the method at once. Example: nine timeouts followed
            // by a good reply return that reply, while ten timeouts throw.
            int maksymalnaIloscProb = 10;
            bool kontynuuj = false;
            object wynik = null;
            while (kontynuuj == false && maksymalnaIloscProb > 0)
            {
                try
                {
                    // Decremented before the request is built, so an attempt that throws still
                    // uses up one of the ten.
                    maksymalnaIloscProb--;
                    // Every call goes to the same endpoint: the configured shop address with
                    // webapi/json/ appended directly, so the configured address is expected to end
                    // with a slash.
                    WebRequest webRequest = WebRequest.Create(string.Format("{0}webapi/json/", Konfiguracja.Instancja.AdresSklepu));
                    webRequest.Method = "POST";
                    webRequest.ContentType = "application/x-www-form-urlencoded";
                    // HttpWebRequest's default timeout is 100,000 ms, so each attempt may wait up
                    // to 1,000,000 ms (about 16.7 minutes) before a WebException ends it.
                    webRequest.Timeout *= 10;
                    ((HttpWebRequest)webRequest).KeepAlive = false;

                    Stream webStream = webRequest.GetRequestStream();
                    Dictionary<string, object> requestParams = new Dictionary<string, object>();
                    requestParams.Add("method", method);
                    requestParams.Add("params", methodParams);
                    // The body is one form field, json, holding {"method": method, "params":
                    // methodParams}. For API calls methodParams is [session, API method name,
                    // argument array]. The JSON text is appended after "json=" as it is, without
                    // URL-encoding.
                    string data = ToJson(requestParams);

                    UTF8Encoding utf8 = new UTF8Encoding();
                    byte[] json = utf8.GetBytes("json=" + data);
                    webStream.Write(json, 0, json.Length);
                    // Closing the request stream completes the body; GetResponse below sends it
                    // and waits for the reply.
                    webStream.Close();

                    using WebResponse response = webRequest.GetResponse();
                    Stream responseStream = response.GetResponseStream();
                    using StreamReader responseReader = new StreamReader(responseStream);
                    // The whole reply is read as text before parsing, so its length is limited by
                    // the MaxJsonLength set in FromJson.
                    string responseData = responseReader.ReadToEnd();

                    wynik = FromJson(responseData);
                    // Marks success and ends the loop. wynik keeps the parsed reply, which is null
                    // if the server sent JSON null.
                    kontynuuj = true;
                }
                catch (WebException webEx)
                {
                    // Remembered for the final exception; the loop then tries again with no delay
                    // between attempts.
                    ostatniBlad = webEx;
                }
            }
            // When no attempt succeeded, the caller gets the last connection failure.
            if (!kontynuuj && ostatniBlad != null)
            {
                // The thrown exception uses the WebException's message, and its inner exception is
                // the WebException's own InnerException, which may be null.
                throw new Exception("Wystąpił błąd z łącznością ze sklepem: " + ostatniBlad.Message, ostatniBlad.InnerException);
            }
            return wynik;
        }
        /// <summary>
        /// Logowanie do API
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <param name="komunikat"></param>
        /// <returns></returns>
        public static string login(string login, string password, out string komunikat)
        {
            // Returns the session string when the server answers with a string. An error
            // dictionary fills komunikat (and logs it) and gives null; any other reply type gives
            // null with an empty komunikat.
            komunikat = string.Empty;
            object[] methodParams = new object[2] { login, password };
            // This is the only request made by its own API method name rather than through "call",
            // since no session exists yet.
            object response = sendApiRequest("login", methodParams);
            string wynik = null;
            if (response is Dictionary<string, object>)
            {
                Dictionary<string, object> res = (Dictionary<string, object>)response;
                if (res.ContainsKey("error"))
                {
                    komunikat = string.Format("Wystąpił błąd: {0}, kod: {1}", res["error"], res["code"]);
                    Log.Error(komunikat);
                }
            }
            else if (response is string)
            {
                wynik = response as string;
            }
            
            return wynik;
        }

        /// <summary>
        /// Asks the server for its validation errors after a failed call and logs each one as
        /// message, a colon and the error text. Example: errors ["a","b"] give two log entries
        /// ending in ":a" and ":b". An error dictionary is logged in the shop's error format
        /// instead, and any other reply is ignored.
        /// </summary>
        public static void getError(string session, string message)
        {
            object[] methodParams;
            methodParams = new object[3] { session, "internals.validation.errors", null };
            object response = sendApiRequest("call", methodParams);
            if (response is Dictionary<string, object>)
            {
                Dictionary<string, object> res = (Dictionary<string, object>)response;
                if (res.ContainsKey("error"))
                {
                    Log.Error(string.Format("Wystąpił błąd: {0}, kod: {1}", res["error"], res["code"]));
                }
            }
            else if (response is Array)
            {
                // JSON arrays arrive as object[] (see TabliceJakoObject), which is an Array, so
                // each element is logged through its ToString.
                Array a = response as Array;
                foreach (var item in a)
                {
                    Log.Error((message + ":" + item.ToString()));
                }
            }
        }

        /// <summary>
        /// Pobieranie listy kategorii
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<Kategorie> getCategories(string session)
        {
            List<Kategorie> kategorie = new List<Kategorie>();
            object[] methodParams = new object[3] { session, "category.list", new object[3] { true, true, "" } };
            // An error dictionary is only logged, and the empty list is returned. An object[]
            // reply is read element by element, and the foreach cast throws InvalidCastException
            // if an element is not a dictionary.
            object response = sendApiRequest("call", methodParams);
            if (response is Dictionary<string, object>)
            {
                Dictionary<string, object> res = (Dictionary<string, object>)response;
                if (res.ContainsKey("error"))
                {
                    Log.Error(string.Format("Wystąpił błąd: {0}, kod: {1}", res["error"], res["code"]));
                }

            }
            else if (response is object[])
            {
                object[] objects = (object[])response;
                foreach (Dictionary<string, object> item in objects)
                {
                    kategorie.Add(new Kategorie(item));
                    
                }
            }
            return kategorie;
        }

        /// <summary>
        /// Pobiera listę stanów dostępności
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<StanyDostepnosci> getAvailabilityList(string session)
        {
            List<StanyDostepnosci> sd = new List<StanyDostepnosci>();
            object[] methodParams = new object[3] { session, "availability.list", new object[3] { true, true, "" } };
            // Same reply handling as getCategories: an error dictionary is logged, an array
            // becomes StanyDostepnosci objects, and anything else gives an empty list.
            object response = sendApiRequest("call", methodParams);
            if (response is Dictionary<string, object>)
            {
                Dictionary<string, object> res = (Dictionary<string, object>)response;
                if (res.ContainsKey("error"))
                {
                    Log.Error(string.Format("Wystąpił błąd: {0}, kod: {1}", res["error"], res["code"]));
                }

            }
            else if (response is object[])
            {
                object[] objects = (object[])response;

                foreach (Dictionary<string, object> item in objects)
                {
                    sd.Add(new StanyDostepnosci(item));
                }
            }
            return sd;
        }

        /// <summary>
        /// Dodaje atrybuty w sklepie
        /// </summary>
        /// <param name="session"></param>
        /// <param name="idgrupy">Id grupy atrybutów, do której ma należeć atrybut</param>
        /// <param name="nazwaCechy">Nazwa atrybutu</param>
        /// <returns>Id dodanego atrybutu</returns>
        public static int addAttribute(string session, int idgrupy, string nazwaCechy, List<string> opcje)
        {
            // Capacity 1 is only the initial size; the dictionary grows as the eight fields are
            // added.
            Dictionary<string, object> attributes = new Dictionary<string, object>(1);
            attributes.Add("name", nazwaCechy);
            attributes.Add("description", "");
            attributes.Add("pres_id", idgrupy);
            attributes.Add("order", 1);
            attributes.Add("type", 2); //0 - tekst; 1 - lista jednokrotnego wyboru, 2 - lista wielokrotnego wyboru, 3 - plik; 4 - liczba; 5 - suwak wybierający z przedziału wartości, 6 - data.
            attributes.Add("active", 1);
            attributes.Add("default", "");
            // The option names go out as a JSON array of strings, in list order.
            attributes.Add("options", opcje.ToArray());

            object[] methodParams = new object[3] { session, "attribute.create", new object[1] { attributes } };
            // The cast needs an integer reply: the new attribute's ID, or a value below 1 on
            // failure. Any other reply type, such as an error dictionary, throws
            // InvalidCastException here.
            int response = (int)sendApiRequest("call", methodParams);

            // For replies below 1, getError logs the server's reasons and the value is handed back
            // unchanged, so callers must check for a positive ID.
            if (response < 1)
            {
                getError(session, string.Format("Nie udało się dodać atrybutu {0} z powodu błędu", nazwaCechy));
                return response;
            }
            else if (response > 0)
            {
                Log.Tip(string.Format("Dodano atrybut {0} do grupy o id {1}", nazwaCechy, idgrupy));
            }

            return response;
        }

        /// <summary>
        /// The values are sent as a dictionary keyed by attribute ID, which Json.NET writes as a
        /// JSON object with string keys; {5: "red"} becomes {"5":"red"}. A reply below 1 is logged
        /// through getError and still returned.
        /// </summary>
        public static int saveProductAttribute(string session, int idproduktu, Dictionary<int,string> slownikwartosci)
        {
            object[] methodParams = new object[3] { session, "product.attributes.save", new object[3] { idproduktu, slownikwartosci, true } };
            int response = (int)sendApiRequest("call", methodParams);

            if (response < 1)
            {
                getError(session, string.Format("Nie udało się zaktualizować atrybutów produktu o id {0} z powodu błędu", idproduktu));
            }
            return response;
        }

        public static int updateAttribute(string session, int idobiektu, string nazwaCechy, List<string> opcje)
        {
            // Same fields as addAttribute but without pres_id. The call is attribute.save with
            // arguments [attribute ID, fields, true]; a reply below 1 triggers getError and is
            // returned like any other value.
            Dictionary<string, object> attributes = new Dictionary<string, object>(1);
            attributes.Add("name", nazwaCechy);
            attributes.Add("description", "");
            attributes.Add("order", 1);
            attributes.Add("type", 2); //0 - tekst; 1 - lista jednokrotnego wyboru, 2 - lista wielokrotnego wyboru, 3 - plik; 4 - liczba; 5 - suwak wybierający z przedziału wartości, 6 - data.
            attributes.Add("active", 1);
            attributes.Add("default", "");
            attributes.Add("options", opcje.ToArray());

            object[] methodParams = new object[3] { session, "attribute.save" , new object[] {idobiektu, attributes, true }};
            int response = (int)sendApiRequest("call", methodParams);

            if (response < 1)
            {
                getError(session, string.Format("Nie udało się zaktualizować atrybutu {0} z powodu błędu", nazwaCechy));
                return response;
            }
            
            return response;
        }

        /// <summary>
        /// Dodaje grupy atrybutów w sklepie. 
        /// </summary>
        /// <param name="session"></param>
        /// <param name="group">Nazwa grupy atrybutów</param>
        /// <param name="options">Lista atrybutów i ich wartości w tej grupie</param>
        /// <param name="kategorie">Lista kategorii, do ktorych ma być przypisana dana grupa atrybutów</param>
        /// <returns>ID utworzonej grupy atrybutów</returns>
        public static int addOptionGroup(string session, string group, Dictionary<string, List<string>> options, ref List<int> kategorie)
        {
            // The resulting payload is {"filters":1,"translations":{"pl_PL":{"name":group}}}; only
            // the Polish name is set.
            Dictionary<string, object> attributes = new Dictionary<string, object>(1);
            attributes.Add("filters", 1);

            Dictionary<string, object> langs = new Dictionary<string, object>(1);
            langs.Add("name", group);

            Dictionary<string, object> l = new Dictionary<string, object>(1);
            l.Add("pl_PL", langs);
            attributes.Add("translations", l);

            object[] methodParams = new object[3] { session, "option.group.create", new object[1] { attributes } };
            int response = (int)sendApiRequest("call", methodParams);

            // Only -1 counts as a failure for logging.
            if (response == -1)
            {
                getError(session, string.Format("Nie udało się dodać grupy cech {0} z powodu błędu", group));
            }
            // Every reply from 0 upward is taken as the new group ID. For each entry of options
            // (option name → its values), ShoperLib.synchronizacjaCechWarianty is then called with
            // that ID.
            if (response > -1)
            {
                foreach (KeyValuePair<string, List<string>> item in options)
                {
                    KeyValuePair<string, List<string>> itemid = ShoperLib.synchronizacjaCechWarianty(session, response, item); //Mamy ID grupy nowo dodanych opcji i tworzymy nowe opcje (cechy grupy)
                }
            }
            return response;
        }

        /// <summary>
        /// Dodaje grupy atrybutów w sklepie. 
        /// </summary>
        /// <param name="session"></param>
        /// <param name="group">Nazwa grupy atrybutów</param>
        /// <param name="options">Lista atrybutów i ich wartości w tej grupie</param>
        /// <param name="kategorie">Lista kategorii, do ktorych ma być przypisana dana grupa atrybutów</param>
        /// <returns>ID utworzonej grupy atrybutów</returns>
        public static int addAttributeGroup(string session, string group, Dictionary<string, List<string>> options, ref List<int> kategorie)
        {
            Dictionary<string, object> attributes = new Dictionary<string, object>(1);
            attributes.Add("name", group);
            attributes.Add("lang_id", 1);
            attributes.Add("active", 1);
            attributes.Add("filters", 1); //Ilość cech do wyświetlenia w filtrach
            // The category IDs are sent as a JSON array, for example [3,7]; the ref list is only
            // read here.
            attributes.Add("categories", kategorie.ToArray());

            object[] methodParams = new object[3] { session, "attribute.group.create", new object[1] { attributes } };
            int response = (int)sendApiRequest("call", methodParams);

            if (response == -1)
            {
                getError(session, string.Format("Nie udało się dodać grupy cech {0} z powodu błędu", group));
            }
            // A reply of 0 is logged neither as an error nor as a success, and it is returned as
            // is.
            if (response > 0)
            {
                Log.Tip("Dodano grupe atrybutów o id " + response);
            }
            return response;
        }

        /// <summary>
        /// Dodaje wartość cechy (wariantu) w sklepie. 
        /// </summary>
        /// <param name="session"></param>
        /// <param name="idcechy">ID cechy, do której należy wartość</param>
        /// <param name="nazwaWariantu">Nazwa wartości</param>
        /// <returns>ID utworzonej wartości</returns>
        public static int addOptionValue(string session, int idcechy, string nazwaWariantu)
        {
            // The resulting payload is {"option_id": idcechy, "translations": {"pl_PL": {"value":
            // nazwaWariantu}}}. The reply must be an integer (the new value's ID, or -1) because
            // of the cast below.
            Dictionary<string, object> langs = new Dictionary<string, object>(1);
            langs.Add("value", nazwaWariantu);

            Dictionary<string, object> atrybut = new Dictionary<string, object>(1);
            atrybut.Add("option_id", idcechy);

            Dictionary<string, object> l = new Dictionary<string, object>(1);
            l.Add("pl_PL", langs);
            atrybut.Add("translations", l);

            object[] methodParams = new object[3] { session, "option.value.create", new object[1] { atrybut } };
            int response = (int)sendApiRequest("call", methodParams);
            if (response == -1)
            {
                getError(session, string.Format("Nie udało się dodać wartości cech {0} z powodu błędu", nazwaWariantu));
            }
            return response;
        }

        public static List<OptionGroupList> getAttributeGroups(string session)
        {
            object[] methodParams = new object[3] { session, "option.group.list", new object[5] { true, true, true, true, null } };
            object response = sendApiRequest("call", methodParams);
            List<OptionGroupList> o = new List<OptionGroupList>();
            if (response is object[])
            {
                object[] optionGroup = (object[])response;
                for (int i = 0; i < optionGroup.Length; i++)
                {
                    Object grupa = optionGroup[i];
                    Dictionary<string, object> ogroup = grupa as Dictionary<string, object>;
                    // Only groups whose dictionary has more than one key are kept; entries with a
                    // single key or none are skipped.
                    if (ogroup.Count > 1)
                        o.Add(new OptionGroupList((Dictionary<string, object>)grupa));
                }
            }
            else if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać grup cech z powodu błędu");
            }
            return o;
        }

        public static int addOption(string session, int idgrupy, string nazwaCechy)
        {
            // The dictionary named langs carries group_id and the translations, while the one
            // named opcja carries the name, so the payload is {"group_id": idgrupy,
            // "translations": {"pl_PL": {"name": nazwaCechy}}}.
            Dictionary<string, object> langs = new Dictionary<string, object>(1);
            langs.Add("group_id", idgrupy);

            Dictionary<string, object> opcja = new Dictionary<string, object>(1);
            opcja.Add("name", nazwaCechy);

            Dictionary<string, object> l = new Dictionary<string, object>(1);
            l.Add("pl_PL", opcja);
            langs.Add("translations", l);

            object[] methodParams = new object[3] { session, "option.create", new object[1] { langs } };
            int response = (int)sendApiRequest("call", methodParams);
            // Replies below 1 are failures: they are logged through getError and returned to the
            // caller unchanged.
            if (response < 1)
            {
                getError(session, string.Format("Nie udało się dodać grupy cech {0} z powodu błędu", nazwaCechy));
            }
            return response;
        }

        /// <summary>
        /// Metoda pobiera wszystkie warianty z grupy cech
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<ShoperWariant> getVariants(string session)
        {
            List<ShoperWariant> wariantyShop = new List<ShoperWariant>();
            object[] methodParams = new object[3] { session, "product.option.list", new object[2] { true, null } };
            object response = sendApiRequest("call", methodParams);
            // The request itself sits outside the try, so connection failures from sendApiRequest
            // still propagate. Only parsing errors are caught and logged, such as a non-dictionary
            // element or a failing ShoperWariant constructor; the variants read before the error
            // are returned.
            try
            {
                if (response is object[])
                {
                    object[] optionGroup = (object[])response;
                    for (int i = 0; i < optionGroup.Length; i++)
                    {
                        Dictionary<string, object> wariant = (Dictionary<string, object>)optionGroup[i];
                        wariantyShop.Add(new ShoperWariant(wariant));

                    }
                }
                else
                {
                    // Any non-array reply, not only -1, triggers getError.
                    getError(session, "Pobrać wariantów z powodu błędu");
                }
            }
            catch (Exception ex)
            {
                Log.Error("Nie udało się pobrać wariantów z powodu błędu: " + ex.Message, ex, true);
            }
            return wariantyShop;
        }

        /// <summary>
        /// Dodanie producenta w sklepie.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="nazwaProducenta">Nazwa producenta do dodania</param>
        /// <returns></returns>
        public static int addProducer(string session, string nazwaProducenta)
        {
            Log.Tip("Dodawanie nowego producenta: " + nazwaProducenta, true, false);

            Dictionary<string, object> producer = new Dictionary<string, object>(1);
            producer.Add("name", nazwaProducenta);

            object[] methodParams = new object[3] { session, "producer.create", new object[1] { producer } };
            // The reply must be an integer (the new producer ID, or -1 on failure), otherwise the
            // cast throws.
            int response = (int)sendApiRequest("call", methodParams);
            if (response == -1)
            {
                getError(session, string.Format("Nie udało się dodać producenta {0} z powodu błędu", nazwaProducenta));
            }
            return response;
        }

        /// <summary>
        /// Metoda pobiera nazwy dostępnych form dostawy
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<string> getDelivery(string session)
        {
            Dictionary<string, object> lists = new Dictionary<string, object>(1);
            object[] methodParams = new object[3] { session, "shipping.list", new object[4] { true, false, false ,""} };
            object response = sendApiRequest("call", methodParams);
            // Both -1 and any other non-array reply end in an empty list; only -1 also triggers
            // getError.
            if (response is int && (int)response == -1)
            {
                getError(session, string.Format("Nie udało się pobrać dostaw powodu błędu"));
            }
            else if (response is object[])
            {
                List<string> deliveries = new List<string>((response as object[]).Length);
                object[] objs = (object[])response;
                for (int i = 0; i < objs.Length; i++)
                {
                    // Only the names are collected, so every element must carry a "name" key or
                    // the lookup throws KeyNotFoundException.
                    Dictionary<string, object> s = (Dictionary<string, object>)objs[i];
                    deliveries.Add(s["name"].ToString());
                }
                return deliveries;
            }
            return new List<string>(0);
        }

        /// <summary>
        /// Dodanie kategorii do towaru
        /// </summary>
        /// <param name="session"></param>
        /// <param name="listaKategorii">Lista id kategorii</param>
        /// <param name="idtowaru">ID towaru w sklepie</param>
        /// <returns></returns>
        public static int attachCategories(string session, List<int> listaKategorii, int idtowaru)
        {
            Dictionary<string, object> attributes = new Dictionary<string, object>(1);
            // The category list goes out as a JSON array after the product ID.
            object[] methodParams = new object[3] { session, "product.categories.attach", new object[2] { idtowaru, listaKategorii }  };
            object response = sendApiRequest("call", methodParams);
            // -1 and 0 are failures: they are logged and then still returned by the final cast. A
            // null reply gives -1, and a positive integer is returned as is. Any other reply type
            // throws at the cast.
            if (response is int && ((int)response == -1 || (int)response == 0))
            {
                getError(session, string.Format("Nie udało się dodać listy kategorii ({0}) dla towaru o ID {1} z powodu błędu", ShoperHelper.StringZListy(listaKategorii), idtowaru));
            }
            else if (response == null)
            {
                return -1;
            }
            return (int)response;
        }

        /// <summary>
        /// Dodanie produktu w sklepie.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="towarparam">Ibjekt klasy Towar zawierający dane o towarze</param>
        /// <param name="idProducenta">ID producenta towaru</param>
        /// <param name="StawkaVAT">ID stawki VAT</param>
        /// <param name="kategoria">ID kategorii, do ktorej towar należy</param>
        /// <param name="jednostka">ID jednostki miary</param>
        /// <param name="czasDostawy">ID czasu dostawy</param>
        /// <returns></returns>
        public static int addProduct(string session, Towar towarparam, int idProducenta, int StawkaVAT, int kategoria, int jednostka, int? czasDostawy, ref DictionaryExt<int, Towar> towaryXML, List<OptionGroupList> grupy, ref List<string> dodaneRodziny)
        {
            // Builds the product.create payload. translations.pl_PL holds texts and flags; stock
            // holds price, quantity, warning level, weight and delivery time; top-level fields
            // carry producer, unit, tax, category, code and, for 13-character barcodes, ean.
            // Capacity 100 is only the initial size.
            Dictionary<string, object> product = new Dictionary<string, object>(100);
            Dictionary<string, object> lang = new Dictionary<string, object>(100);
            Dictionary<string, object> pl_PL = new Dictionary<string, object>(100);
            Dictionary<string, object> stock = new Dictionary<string, object>(100);
            Dictionary<string, object> stock_lang = new Dictionary<string, object>(100);
            string nazwa = towarparam.NazwaTowaru;
            string symbol = towarparam.Symbol;
            // A product with a family (Rodzina) is created as the family's main product. It takes
            // the family name, its stock entry gets the attribute map from
            // PobierzWariantyDlaTowaru, and its code becomes the family name followed by the
            // decimal text of Symbol.GetHashCode(), with a leading minus sign when the hash is
            // negative.
            if (!string.IsNullOrEmpty(towarparam.Rodzina))
            {
                nazwa = towarparam.Rodzina;
                //Tworzenie produktu z wariantem
                Dictionary<int, int> cechy = ShoperHelper.PobierzWariantyDlaTowaru(towarparam, grupy);
                stock_lang.Add("attributes", cechy);
                symbol = nazwa + towarparam.Symbol.GetHashCode();
            }
            // The first extra description, when there is one, becomes the short description;
            // otherwise the empty string is used.
            string dodatkowyOpis = towarparam.DodatkoweOpisy.Count > 0 ? towarparam.DodatkoweOpisy.First().Value : "";
            pl_PL.Add("name", nazwa); // Nazwa produktu
            pl_PL.Add("short_description", dodatkowyOpis); //Opis krótki
            // With ŁączOpisyNaSklepie set, the description is the short text, two <br/> tags, then
            // Opis; "Krótki" and "Długi&nbsp;opis" give "Krótki<br/><br/>Długi opis". Otherwise
            // only Opis is sent, with &nbsp; replaced by spaces.
            pl_PL.Add("description", (!Konfiguracja.Instancja.ŁączOpisyNaSklepie ? "" : (dodatkowyOpis + "<br/><br/>")) + towarparam.Opis.Replace("&nbsp;", " ")); // Opis
            // New products start inactive when DomyslneProduktyNieaktywne is set.
            pl_PL.Add("active", Convert.ToBoolean(!Konfiguracja.Instancja.DomyslneProduktyNieaktywne));
            pl_PL.Add("seo_title", towarparam.NazwaTowaru); //meta-tytuł
            pl_PL.Add("seo_description", ""); //meta-opis
            pl_PL.Add("seo_keywords", ""); //słowa kluczowe
            pl_PL.Add("order", 0); //kolejność sortowania
            pl_PL.Add("main_page", 0); //powiązanie ze stroną główną
            pl_PL.Add("main_page_order", 0); //pozycja na stronie głównej
            lang.Add("pl_PL", pl_PL);
            product.Add("translations", lang);
           
            stock_lang.Add("price", towarparam.CenaBrutto);
            stock_lang.Add("delivery_id", czasDostawy);
            stock_lang.Add("stock", towarparam.StanDostepnyTowaru);
            stock_lang.Add("warn_level", 0);
            // A weight of exactly 0 is replaced by the configured default weight; null stays null,
            // and any other value is sent as is. Example: Masa 0 gives DomyślnaWaga, Masa 1.5
            // gives 1.5.
            stock_lang.Add("weight", (towarparam.Masa == 0 && towarparam.Masa != null) ? (decimal?)Konfiguracja.Instancja.DomyślnaWaga : towarparam.Masa);
            stock_lang.Add("gfx_id", null); //utworzenie wpisu bez zdjęcia
            product.Add("stock", stock_lang);

            product.Add("producer_id", idProducenta); //ID Producenta.
            product.Add("unit_id", jednostka); //ID jednostki
            product.Add("tax_id", StawkaVAT); //ID VAT
            
            // The ean field is only added when the barcode has exactly 13 characters; codes of any
            // other length are left out rather than sent empty.
            if (towarparam.PodstawowyKodKreskowy.Length == 13) product.Add("ean",  towarparam.PodstawowyKodKreskowy.Length == 13 ? towarparam.PodstawowyKodKreskowy : "" );     // kod EAN
            product.Add("category_id",kategoria); // utworzenie kategorii domyślnej
            product.Add("code", symbol); // symbol

            object[] methodParams = new object[3] { session, "product.create", new object[1] { product } };
            // The reply must be an integer: the new product ID, or 0 or below on failure. Any
            // other type throws at the cast.
            int response = (int)sendApiRequest("call", methodParams);

            if (response <= 0)
            {
                getError(session, string.Format("Nie udało się dodać towaru o symbolu {0} z powodu błędu", towarparam.Symbol));
            }
            else
            {
                // Once the main product exists, every XML product of the same family, this one
                // included, is added to it as a variant with its own attribute map. The
                // enumeration order of towaryXML decides which variant comes first.
                if (!string.IsNullOrEmpty(towarparam.Rodzina))
                {
                    //Tworzenie produktu z wariantem
                    List<KeyValuePair<int, Towar>> pozostaleWarianty = towaryXML.Where(a => a.Value.Rodzina == nazwa).ToList();
                    bool def = true;
                    foreach (var item in pozostaleWarianty)
                    {
                       Dictionary<int, int> cechy = ShoperHelper.PobierzWariantyDlaTowaru(item.Value, grupy);
                       int idWariantu = ShoperAPI.addVariant(session, item.Value, response, cechy, StawkaVAT, kategoria, jednostka, czasDostawy, def);
                        // Only the first variant created in the loop is sent with default = 1; all
                        // later ones get 0.
                        def = false;
                    }
                    // Each family name is recorded at most once in dodaneRodziny.
                    if(!dodaneRodziny.Contains(towarparam.Rodzina)) dodaneRodziny.Add(towarparam.Rodzina);
                }
            }
            return response;
        }

        /// <summary>
        /// Dezaktywowanie produktu w sklepie.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="produkt">Obiekt klasy ShoperTowar zawierający dane o towarze</param>
        /// <returns></returns>
        public static int unactiveProduct(string session, ShoperTowar produkt)
        {
            Dictionary<string, object> product = new Dictionary<string, object>(100);
            Dictionary<string, object> lang = new Dictionary<string, object>(100);
            Dictionary<string, object> pl_PL = new Dictionary<string, object>(100);
            
            pl_PL.Add("active", 0);
            lang.Add("pl_PL", pl_PL);
            product.Add("code", produkt.code); //przekazuje kod towaru, aby uniknąć pobierania danych towaru
            product.Add("translations", lang);
  
            // The call is product.save with [product_id, data, true]. The data only sets
            // pl_PL.active to 0 and repeats the product code; -1 is logged, and the reply is
            // returned.
            object[] methodParams = new object[3] { session, "product.save", new object[3] { produkt.product_id, product, true} };
            int response = (int)sendApiRequest("call", methodParams);
            if (response == -1)
            {
                getError(session, string.Format("Nie udało się zaktualizować towaru o symbolu {0} z powodu błędu", produkt.code));
            }
            return response;
        }

        /// <summary>
        /// Dodanie produktu-rozmiaru w sklepie.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="towarparam">Ibjekt klasy Towar zawierający dane o towarze</param>
        /// <param name="idSklepowe">ID produktu głównego w sklepie</param>
        /// <param name="cechy">słownik ID cechy, ID opcji (wybrana opcja cechy) - ID są sklepu</param>
        /// <param name="StawkaVAT">ID stawki VAT</param>
        /// <param name="kategoria">ID kategorii, do ktorej towar należy</param>
        /// <param name="jednostka">ID jednostki miary</param>
        /// <param name="czasDostawy">ID czasu dostawy</param>
        /// <returns></returns>
        public static int addVariant(string session, Towar towarparam, int idSklepowe, Dictionary<int,int> cechy, int StawkaVAT, int kategoria, int jednostka, int? czasDostawy, bool defaultt)
        {
            Dictionary<string, object> product = new Dictionary<string, object>(100);
            product.Add("product_id", idSklepowe);
            // Sent as 1 for the default variant and 0 otherwise.
            product.Add("default", Convert.ToInt32(defaultt));
            // With AktualizujCenyWariantow, the variant sends its own gross price with price_type
            // 1. Otherwise only price_type 0 goes, with no price.
            if (Konfiguracja.Instancja.AktualizujCenyWariantow)
            {
                product.Add("price", towarparam.CenaBrutto);
                product.Add("price_type", 1); //1 - ustaw cenę, 0 - użyj ceny z produktu głównego
            }
            else product.Add("price_type", 0);
            // With DeaktywujWariantyZZerowymStanem, a variant is active only when its available
            // stock is above 0 (stock 0 gives 0); without the setting every variant is active.
            product.Add("active", Convert.ToInt32(Konfiguracja.Instancja.DeaktywujWariantyZZerowymStanem ? ( towarparam.StanDostepnyTowaru > 0 ? 1 : 0) : 1));
            product.Add("stock", towarparam.StanDostepnyTowaru);
            product.Add("warn_level", 0);
            product.Add("sold", 0);
            string symbol = towarparam.Symbol;
            product.Add("code", symbol);
            // Same barcode rule as for products: ean is sent only for exactly 13 characters.
            if (towarparam.PodstawowyKodKreskowy.Length == 13) product.Add("ean", towarparam.PodstawowyKodKreskowy.Length == 13 ? towarparam.PodstawowyKodKreskowy : "");
            product.Add("weight", towarparam.Masa);
            product.Add("weight_type", 1); //0 - wg produktu 1 - wg wariantu
            product.Add("delivery_id", czasDostawy); //ID czasu dostawy
            product.Add("gfx_id", null); //zdjęcia
            // Maps shop option ID to the shop value ID chosen for this product, and is written as
            // a JSON object with string keys.
            product.Add("options", cechy);

            object[] methodParams = new object[3] { session, "product.option.create", new object[1] { product } };
            // The reply must be an integer, either the new variant's ID or -1; -1 is logged
            // through getError and returned.
            int response = (int)sendApiRequest("call", methodParams);

            if (response == -1)
            {
                getError(session, string.Format("Nie udało się dodać wariantu towaru o symbolu {0} z powodu błędu", towarparam.Symbol));
            }
            return response;
        }

        /// <summary>
        /// Metoda pozwala na utworzenie lub aktualizację wariantu w sklepie
        /// </summary>
        /// <param name="session"></param>
        /// <param name="towarparam">Towar do dodania lub aktualizacji</param>
        /// <param name="idSklepowe">ID towaru nadzędnego w sklepie</param>
        /// <param name="cechy">ID cechy, ID opcji w sklepie</param>
        /// <param name="StawkaVAT">ID stawki VAT</param>
        /// <param name="kategoria">ID kategorii</param>
        /// <param name="jednostka">ID jednostki</param>
        /// <param name="czasDostawy">ID czasu dostawy</param>
        /// <param name="defaultt"></param>
        /// <returns>ID wariantu lub 0</returns>
        public static int saveVariant(string session, Towar towarparam, int idSklepowe, Dictionary<int, int> cechy, int StawkaVAT, int kategoria, int jednostka, int? czasDostawy, bool defaultt)
        {
            Dictionary<string, object> product = new Dictionary<string, object>(100);
            // Both default and delivery_id depend on czasDostawy here: without a delivery time,
            // neither field is included in the update.
            if(czasDostawy.HasValue) product.Add("default", Convert.ToInt32(defaultt));
            if (Konfiguracja.Instancja.AktualizujCenyWariantow)
            {
                product.Add("price", towarparam.CenaBrutto);
                product.Add("price_type", 1); //1 - ustaw cenę, 0 - użyj ceny z produktu głównego
            }
            else product.Add("price_type", 0);
            product.Add("active", Convert.ToInt32(Konfiguracja.Instancja.DeaktywujWariantyZZerowymStanem ? (towarparam.StanDostepnyTowaru > 0 ? 1 : 0) : 1));
            product.Add("stock", towarparam.StanDostepnyTowaru);
            product.Add("warn_level", 0);
            product.Add("sold", 0);
            product.Add("code", towarparam.Symbol);
            // Unlike addVariant, a 13-character barcode is sent directly, with no inner check.
            if (towarparam.PodstawowyKodKreskowy.Length == 13) product.Add("ean", towarparam.PodstawowyKodKreskowy);
            product.Add("weight", towarparam.Masa);
            product.Add("weight_type", 1); //0 - wg produktu 1 - wg wariantu
            if (czasDostawy.HasValue) product.Add("delivery_id", czasDostawy); 
            product.Add("gfx_id", null); //zdjęcia
            product.Add("options", cechy);

            object[] methodParams = new object[3] { session, "product.option.save", new object[] { idSklepowe, product, true } };
            // The reply is kept as an object. -1 is logged through getError, 1 is logged as
            // success, other integers pass silently, and any non-integer reply is logged as an
            // error together with its text.
            object response = sendApiRequest("call", methodParams);
            if (response is int)
            {
                if ((int)response == -1)
                {
                    getError(session, string.Format("Nie udało się zaktualizować wariantu towaru o symbolu {0} z powodu błędu", towarparam.Symbol));
                }
                else if ((int)response == 1)
                {
                    Log.Tip(string.Format("Zaktualizowano wariant {0}", towarparam.Symbol));
                }
            }
            else
            {
                Log.Error(string.Format("Dla wariantu {0} serwer zwrócił wartość: {1}", towarparam.Symbol, Convert.ToString(response)));
            }
            // The result is 0 in every case, whatever the server replied.
            return 0;
        }

        /// <summary>
        /// Aktualizacja produktu w sklepie.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="towarparam">Ibjekt klasy Towar zawierający dane o towarze</param>
        /// <param name="idProducenta">ID producenta towaru</param>
        /// <param name="StawkaVAT">ID stawki VAT</param>
        /// <param name="kategoria">ID kategorii, do ktorej towar należy</param>
        /// <param name="jednostka">ID jednostki miary</param>
        /// <param name="czasDostawy">ID czasu dostawy</param>
        /// <returns></returns>
        public static int saveProduct(string session, Towar towarparam, int IDtowaru, int idProducenta, int StawkaVAT, int kategoria, int jednostka, int? czasDostawy, List<OptionGroupList> grupy)
        {
            // The whole update payload comes from ShoperHelper.PrzygotujTowarDoAktualizacji; this
            // method only sends it with product.save and checks for -1.
            Dictionary<string, object> product = ShoperHelper.PrzygotujTowarDoAktualizacji(towarparam, grupy, czasDostawy, idProducenta, jednostka, StawkaVAT, kategoria);

            object[] methodParams = new object[3] { session, "product.save", new object[3] { IDtowaru, product, true } };
            // The reply must be an integer or the cast throws; -1 is logged and returned like any
            // other value.
            int response = (int)sendApiRequest("call", methodParams);
            if (response == -1) 
            {
                getError(session, string.Format("Nie udało się zaktualizować towaru o symbolu {0} z powodu błędu", towarparam.Symbol));
            }
            return response;
        }

        public static void SaveUnactiveCategory(string session, int idKategorii)
        {
            SaveCategory(session, idKategorii, false);
        }

        public static void SaveActiveCategory(string session, int idKategorii)
        {
            SaveCategory(session, idKategorii, true);
        }

        /// <summary>
        /// Sets only the Polish activity flag, sent as 1 or 0, through category.save with [category
        /// ID, data, true]. The reply is not examined.
        /// </summary>
        public static void SaveCategory(string session, int idKategorii, bool active)
        {
            Dictionary<string, object> kategoria = new Dictionary<string, object>(100);
            Dictionary<string, object> lang = new Dictionary<string, object>(100);
            Dictionary<string, object> pl_PL = new Dictionary<string, object>(100);
            pl_PL.Add("active", Convert.ToInt16(active));
            lang.Add("pl_PL", pl_PL);
            kategoria.Add("translations", lang);
            object[] methodParams = new object[3] { session, "category.save", new object[3] { idKategorii, kategoria, true } };
            object response = sendApiRequest("call", methodParams);
        }

        /// <summary>
        /// Metoda pobiera drzewo kategorii ze sklepu 
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<KategorieDrzewo> getCategoriesTree(string session, ref List<Kategorie> listaKategorii)
        {
            List<KategorieDrzewo> kategorie = new List<KategorieDrzewo>();
            object[] methodParams = new object[3] { session, "category.tree", new object[0] };
            object response = sendApiRequest("call", methodParams);
            // -1 goes to getError. An array is read as the top-level tree nodes, each built by
            // KategorieDrzewo with the shared listaKategorii passed by reference. Any other reply
            // gives an empty list.
            if (response is int && (int)response == -1)
            {
                getError(session, string.Format("Nie udało się dodać pobrać drzewa kategorii z powodu błędu"));
            }
            else if (response is object[])
            {
                object[] tree = (object[])response;
                for (int i = 0; i < tree.Length; i++)
                {
                    Dictionary<string, object> data = (Dictionary<string, object>)tree[i];
                    kategorie.Add(new KategorieDrzewo(data, ref listaKategorii));
                }
            }
            return kategorie;
        }

        /// <summary>
        /// Metoda pobiera dostępne czasy dostawy
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static Dictionary<string,string> getDeliveryList(string session)
        {
            // Maps the Polish name of each delivery time to its delivery_id as text. The capacity
            // is only an initial size.
            Dictionary<string, string> deliveries = new Dictionary<string, string>(100000);
            object[] methodParams = new object[3] { session, "delivery.list", new object[2] { true, true } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, string.Format("Nie udało się pobrać dostaw powodu błędu"));
            }
            else if(response is object[]) 
            {
                object[] deliver = (object[])response;
                for (int i = 0; i < deliver.Length; i++)
                {
                    Dictionary<string, object> o = (Dictionary<string, object>)deliver[i];
                    Dictionary<string, object> tranc = o["translations"] as Dictionary<string, object>;
                    tranc = tranc["pl_PL"] as Dictionary<string, object>;
                    string nazwa = tranc["name"].ToString();

                    // When several entries share a name, the first wins; two "24h" entries with
                    // IDs 1 and 4 give "24h" → "1".
                    if (!deliveries.ContainsKey(nazwa))
                        deliveries.Add(nazwa, o["delivery_id"].ToString());
                }
            }
            return deliveries;
        }

        public static bool deleteAllCategories(string session)
        {
            // All category IDs are fetched with getCategories (an empty list after an error reply)
            // and deleted in one category.list.delete call with the flag true. The method returns
            // true whatever the server answered.
            List<int> kategorieToDelete = getCategories(session).Select(a => a.category_id).ToList();
            object[] methodParams = new object[3] { session, "category.list.delete", new object[2] { kategorieToDelete, true } };
            object response = sendApiRequest("call", methodParams);
            return true;
        }

        public static bool deleteCategory(string session, List<int> kategorie)
        {
            // Same call as deleteAllCategories, with the caller's IDs; true is returned regardless
            // of the reply.
            object[] methodParams = new object[3] { session, "category.list.delete", new object[2] { kategorie, true } };
            object response = sendApiRequest("call", methodParams);
            return true;
        }

        public static object productCategory(string session, int idtowaru)
        {
            // The single product ID is wrapped in a list, and the raw reply is returned without
            // interpretation.
            object[] methodParams = new object[3] { session, "product.categories.list", new object[1] { new List<int> { idtowaru } } };
            object response = sendApiRequest("call", methodParams);
            return response;
        }

        public static bool productPhotoExists(string session, int idtowaru, string md5zdjecia)
        {
            object[] methodParams = new object[3] { session, "product.image.exists", new object[2] { idtowaru, md5zdjecia } };
            object response = sendApiRequest("call", methodParams);
            // The reply must be a JSON boolean; any other reply type makes the cast throw.
            return (bool)response;
        }

        public static object detachCategory(string session, List<int> kategorie, int idtowaru)
        {
            object[] methodParams = new object[3] { session, "product.categories.detach", new object[3] { idtowaru, kategorie, true } };
            object response = sendApiRequest("call", methodParams);
            return response;
        }

        /// <summary>
        /// Metoda do tworzenia nowej kategori na sklepie
        /// </summary>
        /// <param name="session">ID sesji</param>
        /// <param name="nazwaKategorii">Nazwa utworzonej kategorii</param>
        /// <param name="opis">Opis utworzonej kategorii</param>
        /// <param name="aktywna">Czy kategoria ma być aktywna. Jeśli 0, to kategoria nie będzie wyświetlana</param>
        /// <param name="idRodzica">ID kategorii nadrzędnej (rodzica)</param>
        /// <param name="order">Kolejność wyświetlania kategorii względem innych kategorii</param>
        /// <returns>ID utworzonej kategorii</returns>
        public static int addCategory(string session, string nazwaKategorii, string opis, int aktywna, string tytuł, string opisMeta, string słowaKluczowe, int idRodzica, int order)
        {
            Dictionary<string, object> category = new Dictionary<string, object>();
            Dictionary<string, object> l = new Dictionary<string, object>();
            // The Polish translation carries the name, description, activity flag and the three
            // SEO texts; the category itself gets order 1 and parent_id.
            Dictionary<string, object> langs = new Dictionary<string, object>();

            langs.Add("name", nazwaKategorii);
            langs.Add("description", opis);
            langs.Add("active", aktywna);

            langs.Add("seo_title", tytuł);
            langs.Add("seo_description", opisMeta);
            langs.Add("seo_keywords", słowaKluczowe);

            l.Add("pl_PL", langs);
            category.Add("translations", l);
            category.Add("order", 1);
            category.Add("parent_id", idRodzica);

            Dictionary<string, object> kategoria = new Dictionary<string, object>(1);
            kategoria.Add("params", category);

            // Unlike the other calls, the third element is the dictionary {"params": category},
            // serialized as a JSON object rather than an argument array.
            object[] methodParams = new object[3] { session, "category.create", kategoria };
            object response = sendApiRequest("call", methodParams);
            // -1 is logged and gives -1, another integer is the new category ID, and any other
            // reply also gives -1. The caller therefore sees -1 for every failure.
            if (response is int && (int)response == -1)
            {
                getError(session, string.Format("Nie udało się dodać kategorii {0} z powodu błędu", nazwaKategorii));
                return -1;
            }
            else if(response is int ) return (int)response;
            else return -1;
        }

        public static List<int> getProductsIds(string session)
        {
            List<int> produkty = new List<int>();
            object[] methodParams;
            // Called with five false flags and no ID list. Each reply element is cast to int, so
            // the reply must be a flat array of numbers.
            methodParams = new object[3] { session, "product.list", new object[6] { false, false, false, false, false, null } };
            object response = sendApiRequest("call", methodParams);

            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać listy identyfikatorów towarów z powodu błędu");
            }
            else if (response is object[])
            {
                object[] towary = (object[])response;
                for (int i = 0; i < towary.Length; i++)
                {
                    object s = towary[i];
                    produkty.Add((int)s);
                }
            }
            // The count is logged in every case, including 0 after a failed call.
            Log.Tip(string.Format("Pobrano {0} identyfikatorów towarów", produkty.Count));
            return produkty;
        }

        /// <summary>
        /// The IDs are sent in slices of at most 1000; 2500 IDs give calls with 1000, 1000 and 500.
        /// The parameter is reassigned to the remaining IDs, so the caller's list is left
        /// unchanged. Each reply element is an array of category IDs, and all of them are merged
        /// into one set, so duplicates collapse.
        /// </summary>
        public static HashSet<int> getProductCategoryIds(string session, List<int> productID)
        {
            HashSet<int> idProduktow = new HashSet<int>();
            while (productID.Count > 0)
            {
                int limit = productID.Count > 1000 ? 1000 : productID.Count;
                var arrID = productID.Take(limit).ToArray();
                object[] methodParams = new object[3] { session, "product.categories.list", new object[1] { arrID } };
                object response = sendApiRequest("call", methodParams);

                if (response is int && (int)response == -1)
                {
                    getError(session, "Nie udało się pobrać listy identyfikatorów kategorii towarów z powodu błędu");
                }
                else if (response is object[])
                {
                    object[] towary = (object[])response;
                    for (int i = 0; i < towary.Length; i++)
                    {
                        object[] kategorie = (object[])towary[i];
                        foreach (int k in kategorie)
                        {
                            idProduktow.Add(k);
                        }
                    }
                }
                productID = productID.Skip(limit).ToList();
            }

            return idProduktow;
        }

        public static Dictionary<int,List<int>> getProductCategoryListIds(string session, List<int> productID)
        {
            Dictionary<int, List<int>> idProduktow = new Dictionary<int, List<int>>(productID.Count);
            int limit = 1000;
            // pr is the caller's list itself, not a copy, and RemoveRange below shortens it, so
            // productID is empty after the call. Batches again hold at most 1000 IDs.
            var pr = productID;
            while (pr.Count > 0)
            {
                int ilosc = pr.Count > limit ? limit : pr.Count;
                List<int> arrID = pr.Take(ilosc).ToList();
                object[] methodParams = new object[3] { session, "product.categories.list", new object[1] { arrID.ToArray() } };
                object response = sendApiRequest("call", methodParams);

                if (response is int && (int)response == -1)
                {
                    getError(session, "Nie udało się pobrać listy identyfikatorów kategorii towarów z powodu błędu");
                }
                else if (response is object[])
                {
                    // Reply arrays are paired with requested IDs by position (i and j advance
                    // together): the j-th array belongs to arrID[j], so the server must answer in
                    // request order. A product ID repeated within the result makes Add throw
                    // ArgumentException.
                    int i = 0;
                    object[] towary = (object[])response;
                    for (int j = 0; j < towary.Length; j++)
                    {
                        object[] kategorie = (object[])towary[j];
                        idProduktow.Add(arrID[i], new List<int>());
                        foreach (int k in kategorie)
                        {
                            idProduktow[arrID[i]].Add(k);
                        }
                        i++;
                    }
                }
                // Even after a -1 reply the slice is removed, so a failed batch is not retried.
                pr.RemoveRange(0, ilosc);
            }

            return idProduktow;
        }

        public static void detachProductCategoryIds(string session, int productID, List<int> categoryids)
        {
            // An empty list returns without any request.
            if (categoryids.Count == 0) return;
            List<int> idProduktow = new List<int>();
            object[] methodParams = new object[3] { session, "product.categories.detach", new object[] { productID, categoryids, true }};
            object response = sendApiRequest("call", methodParams);

            // Both 0 and -1 are treated as failure and passed to getError; other replies are
            // ignored.
            if (response is int && ((int)response == 0 || (int)response == -1))
            {
                getError(session, "Nie udało się pobrać listy identyfikatorów kategorii towarów z powodu błędu");
            }
        }

        /// <summary>
        /// Metoda pobiera wszystkie towary ze sklepu z serwera
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<ShoperTowar> getProducts(string session) 
        {
            Log.Tip("Pobieranie listy towarów ze sklepu");
            
            //Pobieramy najpierw tylko numery ID 
            List<ShoperTowar> produkty = new List<ShoperTowar>(10000000);
            List<int> numeryID = getProductsIds(session);
            Log.StatusReset();
            Log.StatusMax(numeryID.Count);
            int i = 0;
            List<int> po_1000 = new List<int>(10000000);
            foreach (var item in numeryID)
            {
                po_1000.Add(item);
                // A batch is sent when i reaches a nonzero multiple of 1000 or the last index.
                // Because the ID is added before the check, the first batch holds 1001 IDs: 2500
                // IDs give batches of 1001 (indexes 0–1000), 1000 (1001–2000) and 499 (2001–2499).
                // A single ID is sent at once, and an empty ID list makes no request.
                if ((i > 0 && i % 1000 == 0) || i == numeryID.Count - 1)
                {
                    List<ShoperTowar> r = getProductsFromArray(session, po_1000);
                    produkty.AddRange(r);
                    po_1000 = new List<int>(1000);
                }
                i++;
                Log.StatusPerformStep(i);
            }
            
            return produkty;
        }

        /// <summary>
        /// Metoda pobiera towary o podanych identyfikatorach ze sklepu z serwera
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<ShoperTowar> getProductsFromArray(string session, List<int> numeryID) 
        {
            List<ShoperTowar> produkty = new List<ShoperTowar>(numeryID.Count);
            // All five flags are true here, and the ID array limits the list to the given
            // products.
            object[] methodParams = new object[3] { session, "product.list", new object[6] { true, true, true, true, true, numeryID.ToArray() } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, string.Format("Nie udało się pobrać listy towarów o identyfikatorach ({0}) z powodu błędu", ShoperHelper.StringZListy(numeryID)));
            }
            else if (response is object[])
            {

                object[] towary = (object[])response;
                for (int i = 0; i < towary.Length; i++)
                {
                    Object towar = towary[i];
                    Dictionary<string, object> o = towar as Dictionary<string, object>;
                    // Entries with one key or none are skipped, as are products whose code is
                    // empty. A missing code key throws KeyNotFoundException.
                    if (o.Count > 1)
                    {
                        if (string.IsNullOrEmpty(o["code"].ToString()))
                        {
                            continue;
                        }
                        produkty.Add(new ShoperTowar((Dictionary<string, object>)towar));
                    }
                }
            }
            return produkty;
        }

        public static ShoperTowar getProductByID(string session, int idTowaru)
        {
            object[] methodParams = new object[3] { session, "product.info", new object[5] { idTowaru, true, true, true, true} };
            object response = sendApiRequest("call", methodParams);
            ShoperTowar produkt;
            // An error dictionary is logged but not rejected: it is still cast below and passed to
            // ShoperTowar. A reply that is not a dictionary makes the cast throw.
            if (response is Dictionary<string, object>)
            {
                Dictionary<string, object> res = (Dictionary<string, object>)response;
                if (res.ContainsKey("error"))
                {
                    Log.Error(string.Format("Wystąpił błąd: {0}, kod: {1}", res["error"], res["code"]));
                }
            }
            Dictionary<string, object> produktjson = (Dictionary<string, object>)response;
            produkt = new ShoperTowar(produktjson);
            return produkt;

        }

        /// <summary>
        /// Pobieranie wszystkich zdjęć towaru z sklepu
        /// </summary>
        /// <param name="session"></param>
        /// <param name="idTowaru">ID towaru w sklepie (nie kod)</param>
        /// <returns></returns>
        public static Dictionary<string, int> getProductPhoto(string session, int idTowaru)
        {
            Dictionary<string, int> zdjecia = new Dictionary<string, int>(1000000);
            object[] methodParams = new object[3] { session, "product.images", new object[1] { idTowaru } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, string.Format("Nie udało się pobrać zdjęcia dla towaru o ID {0} z powodu błędu", idTowaru));
            }
            else if (response is object[])
            {
                object[] towary = (object[])response;
                for (int i = 0; i < towary.Length; i++)
                {
                    var zdjecie = towary[i];
                    Dictionary<string, object> o = zdjecie as Dictionary<string, object>;
                    // Photo names are normalized: underscores become spaces and letters become
                    // lower case, so "Foto_Front.JPG" becomes "foto front.jpg". The first photo
                    // with a given name is kept, and later duplicates are skipped. A photo with an
                    // empty name is stored under its gfx_id text instead.
                    string nazwaPliku = o["name"].ToString().Replace("_", " ").ToLower();
                    if (!string.IsNullOrEmpty(nazwaPliku) && !zdjecia.ContainsKey(nazwaPliku))
                    {
                        zdjecia.Add(nazwaPliku, Convert.ToInt32(o["gfx_id"].ToString()));
                    }
                    else if (string.IsNullOrEmpty(nazwaPliku)) 
                    {
                        zdjecia.Add(o["gfx_id"].ToString(), Convert.ToInt32(o["gfx_id"].ToString()));
                    }
                }
            }
            return zdjecia;
        }

        public static int saveProductPhoto(string session, int idTowaru, string nazwaPliku, string ścieżkaDoPliku, int? idZdjecia)
        {
            Dictionary<string, object> zdjecie = new Dictionary<string, object>(5);
            var nazwaZeSciezki = "";
            // Url is the path with every occurrence of the file name removed; a path ending in
            // img/a.jpg with name a.jpg leaves the part up to img/. It is empty when no name is
            // given.
            string Url = nazwaPliku.Length > 0 ? ścieżkaDoPliku.Replace(nazwaPliku, "") : "";
            bool zSieci = ścieżkaDoPliku.StartsWith("http://") || ścieżkaDoPliku.StartsWith("https://");
            if (zSieci)
            {
                nazwaZeSciezki = ShoperLib.zakodujURL(nazwaPliku, Url);
            }
            else nazwaZeSciezki = new FileInfo(ścieżkaDoPliku).Name;
            
            zdjecie.Add("file", nazwaZeSciezki); //Nazwa pliku, wymagane!
            if (zSieci)
            {
                zdjecie.Add("url", ShoperLib.zakodujURL(nazwaPliku, Url));
            }
            else
            {
                zdjecie.Add("content", SynchronizatorECommerce2Ksiegowy.Helpers.Instancja.EncodeTo64(ścieżkaDoPliku));
            }

            if (idZdjecia.HasValue) zdjecie.Add("gfx_id", idZdjecia); //ID istniejącego zdjęcia, aby nastąpiła aktualizacja lub utworzenie nowego
            // When nazwaPliku is empty, the name falls back to the file name taken from the path.
            zdjecie.Add("name", nazwaPliku.Length > 0 ? ShoperLib.zakodujURL(nazwaPliku,"") : nazwaZeSciezki); //Nazwa produktu, tylko przy towarach

            object[] methodParams = new object[3] { session, "product.image.save", new object[3] { idTowaru, zdjecie, true } }; //Parametr true oznacza forcę
            object response = sendApiRequest("call", methodParams);
            // -1 and 0 are failures: getError runs and -1 is returned. Another integer is returned
            // as is, and any non-integer reply gives 0.
            if (response is int && ((int)response == -1 || (int)response == 0))
            {
                getError(session, string.Format("Nie udało się zapisać zdjęcia {0} dla towaru o ID {1} z powodu błędu", nazwaPliku, idTowaru));
                return -1;
            }
            return (response is int) ? (int)response : 0;
        }

        public static int saveProductPhotoList(string session, List<ShoperZdjecie> listaZdjec)
        {
            List<object> zdjecia = new List<object>(listaZdjec.Count);

            foreach (ShoperZdjecie item in listaZdjec)
            {
                Dictionary<string, object> zdjecie = new Dictionary<string, object>(5);
                zdjecie.Add("product_id", item.IdTowaru);
                var nazwaZeSciezki = "";
                string Url = item.NazwaPliku.Length > 0 ? item.ŚcieżkaDoPliku.Replace(item.NazwaPliku, "") : "";
                if (item.ŚcieżkaDoPliku.StartsWith("http://"))
                {
                    nazwaZeSciezki = ShoperLib.zakodujURL(item.NazwaPliku, Url);
                }
                else nazwaZeSciezki = new FileInfo(item.ŚcieżkaDoPliku).Name;
                zdjecie.Add("file", nazwaZeSciezki); //Nazwa pliku, wymagane!
                if (item.ŚcieżkaDoPliku.StartsWith("http://"))
                {
                    zdjecie.Add("url", ShoperLib.zakodujURL(item.NazwaPliku, Url));
                }
                else
                {
                    zdjecie.Add("content", SynchronizatorECommerce2Ksiegowy.Helpers.Instancja.EncodeTo64(item.ŚcieżkaDoPliku));
                }

                if (item.IdZdjecia.HasValue) zdjecie.Add("gfx_id", item.IdZdjecia); //ID istniejącego zdjęcia, aby nastąpiła aktualizacja lub utworzenie nowego
                zdjecie.Add("name", item.NazwaPliku.Length > 0 ? ShoperLib.zakodujURL(item.NazwaPliku, "") : nazwaZeSciezki); //Nazwa produktu, tylko przy towarach

                zdjecia.Add(zdjecie);
            }

            object[] methodParams = new object[3] { session, "product.image.list.save", new object[2] { zdjecia.ToArray() , true } }; 
            object response = sendApiRequest("call", methodParams);
            if (response is int && ((int)response == -1 || (int)response == 0))
            {
                return -1;
            }
            return (response is int) ? (int)response : 0;
        }

        public static void deletePhoto(string session, int id, int z)
        {
            // Sends id and z with the flag true.
            object[] methodParams = new object[3] { session, "product.image.delete", new object[3] { id, z, true } };
            object response = sendApiRequest("call", methodParams);
            if (response is int)
            {
                // 0 is logged through getError, 1 passes silently, and 2 logs the lock message;
                // other values and non-integer replies are ignored.
                if ((int)response == 0)
                {
                    getError(session, string.Format("Nie udało się usunąć zdjęć towarów  z powodu błędu"));
                }
                else if ((int)response == 1)
                {
                }
                else if ((int)response == 2)
                {
                    Log.Tip("Obiekt jest zablokowany przez innego operatora");
                }
            }

        }

        /// <summary>
        /// Nowa metoda aktualizacji towarów. Pobiera produkty struktura pobierana wcześniej przez getProducts, oraz do
        /// aktualizacji wariantów struktura towarów XML i warianty z bazy danych sklepu
        /// </summary>
        /// <param name="session">ID sesji</param>
        /// <param name="towarySklep">Towary pobrane wcześniej ze sklepu</param>
        /// <param name="towaryXML">Towary z XML</param>
        /// <param name="warianty">Warianty towarów ze sklepu</param>
        /// <returns></returns>
        public static Dictionary<int, int> updateProducts(string session, List<ShoperTowar> towarySklep, DictionaryExt<int, Towar> towaryXML, List<ShoperWariant> warianty, List<OptionGroupList> grupy)
        {
            // Pushes stock, price and activity of the XML products to their shop counterparts, in
            // batches through product.list.save. The progress bar counts XML products, matched or
            // not.
            Log.Tip("Trwa aktualizacja towarów");
            Log.StatusReset();
            Log.StatusMax(towaryXML.Count);
            int i = 0;

            Dictionary<string, object> produkty = new Dictionary<string, object>();

            foreach (Towar towarXML in towaryXML.Values)
            {
                ShoperTowar produkt = null;

                // An XML product with a positive ID is mapped through TabelaIdentyfikatorowHelpers
                // (ID and provider) to a shop product_id and looked up among towarySklep. One
                // without an ID is matched by code against its Symbol. Without a match nothing is
                // queued for it.
                if (towarXML.ID != null && towarXML.ID > 0)
                {
                    int idTowarSklep = TabelaIdentyfikatorowHelpers.PobierzIdentyfikator(towarXML.ID.Value, towarXML.Provider);
                    produkt = towarySklep.FirstOrDefault(a => a.product_id == idTowarSklep);
                }
                else produkt = towarySklep.FirstOrDefault(a => a.code == towarXML.Symbol);
                if (produkt != null)
                {
                    Dictionary<string, object> strona = new Dictionary<string, object>();
                    Dictionary<string, object> stan = new Dictionary<string, object>();
                    
                    Dictionary<string, object> langs = new Dictionary<string, object>(100);
                    Dictionary<string, object> pl_PL = new Dictionary<string, object>(100);

                    stan.Add("stock", towarXML.StanDostepnyTowaru);
                    // With SynchronizujTylkoStany only the stock changes; the price is left out.
                    if (!Konfiguracja.Instancja.SynchronizujTylkoStany) stan.Add("price", towarXML.CenaBrutto);
                    strona.Add("stock", stan);

                    // With DeaktywujProduktyZZerowymStanem, a product is active only when its
                    // available stock is above 0.
                    pl_PL.Add("active", Konfiguracja.Instancja.DeaktywujProduktyZZerowymStanem ? (towarXML.StanDostepnyTowaru > 0 ? 1 : 0) : 1);

                    langs.Add("pl_PL", pl_PL);
                    strona.Add("translations", langs);

                    strona.Add("code", towarXML.Symbol);
                    string id = produkt.product_id.ToString();
                    // Keyed by the shop product ID as text. When two XML products map to the same
                    // shop product within one batch, the first one's data is kept.
                    if (!produkty.ContainsKey(id))
                        produkty.Add(id, strona);
                }

                // Sent at a nonzero multiple of 10 or at the last index, so 25 products give
                // batches for indexes 0–10, 11–20 and 21–24 (11, 10 and 4 products). The request
                // goes out even when no product in the batch matched.
                if ((i > 0 && i %10 == 0) || i == towaryXML.Count - 1)
                {
                    object[] methodParams = new object[3] { session, "product.list.save", new object[2] { produkty, true } };
                    object response = sendApiRequest("call", methodParams);
                    // A fresh dictionary after each send keeps a product from being sent in two
                    // batches.
                    produkty = new Dictionary<string, object>(100000);
                    if (response is int && (int)response == -1)
                    {
                        getError(session, "Nie udało się zaktualizować towarów  z powodu błędu");
                    }
                }
                Log.StatusPerformStep(++i);
            }
                // The result is always null; outcomes appear only in the log.
                return null;
        }

        /// <summary>
        /// Usuwa producentów o podanych identyfikatorach
        /// </summary>
        /// <param name="session"></param>
        /// <param name="lista">Identyfikatory producentów do usunięcia</param>
        /// <returns></returns>
        public static int deleteProducers(string session, List<int> lista)
        {
            // Sends the IDs in slices of at most 100 (250 IDs give 100, 100 and 50). Each sent
            // slice is removed from the caller's list, so on an early return the list still holds
            // the unsent IDs.
            while (lista.Count > 0)
            {
                int ilosc = lista.Count > 100 ? 100 : lista.Count;
                List<int> wLiscie = lista.Take(ilosc).ToList();

                Log.Tip(string.Format("Pobrano {0} identyfikatorów producentów do usunięcia", wLiscie.Count));
                object[] methodParams = new object[3] { session, "producer.list.delete", new object[2] { wLiscie.ToArray(), true } };
                object response = sendApiRequest("call", methodParams);
                if (response is int)
                {
                    if ((int)response == 0) getError(session, "Nie udało się usunąć producentów z powodu błędu");
                    else if ((int)response == 1) Log.Tip("Usunięto producentów");
                    else if ((int)response == 2) getError(session, "Operacja się nie udała - obiekt jest zablokowany przez innego administratora");
                    else if ((int)response == -2) getError(session, "Operacja się nie udała - zabrakło czasu na zrealizowanie operacji");
                    // An error reply returns right away; after a success the next batch is sent.
                    if ((int)response != 1) return (int)response;
                }

                lista.RemoveRange(0, ilosc);
            }
            // Reached when every batch replied 1 or a non-integer, or when the list was empty from
            // the start; the value is then -1.
            return -1;
        }

        /// <summary>
        /// Pobierz ID wszystkich producentów
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static Dictionary<string, int> getProducersIds(string session)
        {
            // Maps each lowercased producer name to its ID, and queues the duplicates found while
            // reading for deletion.
            Dictionary<string, int> producenci = new Dictionary<string, int>();
            List<int> idProducentowDoUsuniecia = new List<int>();
            
            object[] methodParams = new object[3] { session, "producer.list", new object[] { true, "" } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać listy producentów z powodu błędu");
            }
            else if (response is object[])
            {
                object[] producer = (object[])response;
                for (int i = 0; i < producer.Length; i++)
                {
                    Dictionary<string, object> p = (Dictionary<string, object>)producer[i];
                    try
                    {
                        var n = p["name"].ToString().ToLower();
                        int id = Convert.ToInt32(p["producer_id"]);
                        // The first producer with a given lowercased name is kept. Later ones, and
                        // producers with empty names, are queued for deletion: "Abc" (ID 5)
                        // followed by "ABC" (ID 9) keeps "abc" → 5 and deletes 9. Entries without
                        // the keys, or with a non-numeric ID, are skipped by the empty catch.
                        if (!producenci.ContainsKey(n) && !string.IsNullOrEmpty(n))
                            producenci.Add(n, id);
                        else
                        {
                            idProducentowDoUsuniecia.Add(id);
                        }
                    }
                    catch { }
                }
            }

                //Jeżeli są producenci duplikujący się, to usunąć
                if (idProducentowDoUsuniecia.Count > 0)
                {
                    // Runs after the whole reply has been read, deleting in batches of 100.
                    deleteProducers(session, idProducentowDoUsuniecia);
                }

            Log.Tip("Pobranych producentów: " + producenci.Count);

            return producenci;
        }

        /// <summary>
        /// Pobierz ID wszystkich producentów
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<int> getProducersIdsOnlyID(string session)
        {
            // Returns IDs only, with no name check or de-duplication; unreadable entries are
            // skipped by the empty catch.
            List<int> producenci = new List<int>();
            object[] methodParams = new object[3] { session, "producer.list", new object[] { true, "" } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać listy producentów z powodu błędu");
            }
            else if (response is object[])
            {
                object[] producer = (object[])response;
                for (int i = 0; i < producer.Length; i++)
                {
                    Dictionary<string, object> p = (Dictionary<string, object>)producer[i];
                    try
                    {
                        producenci.Add(Convert.ToInt32(p["producer_id"]));
                    }
                    catch { }
                }
            }

            return producenci;
        }
        /// <summary>
        /// Metoda do usuwania towarów z listy usuniętych produktów z XML
        /// </summary>
        /// <param name="idProduktow"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public static int deleteProductList(List<int> idProduktow, string session)
        {
            // An empty list returns 1 without a request, the same value as a success.
            if (idProduktow.Count == 0) return 1;
            // At most the first 200 IDs go into this single call, and the caller's list is not
            // changed; the success log reports the full count.
            object[] methodParams = new object[3] { session, "product.list.delete", new object[2] { idProduktow.Take(200).ToList(), true } };
            object response = sendApiRequest("call", methodParams);
            if (response is int)
            {
                if ((int)response == 0) getError(session, "Nie udało się usunąć produktów z powodu błędu");
                else if ((int)response == 1) Log.Tip(String.Format("Usunięto produkty. Pobrano {0}.", idProduktow.Count.ToString()));
                else if ((int)response == 2) getError(session, "Operacja się nie udała - obiekt jest zablokowany przez innego administratora");
                else if ((int)response == -2) getError(session, "Operacja się nie udała - zabrakło czasu na zrealizowanie operacji");
                // Any integer reply is returned; a non-integer reply gives 0.
                return (int)response;
            }
            return 0;
        }

        /// <summary>
        /// Usuwa wariant produktu ze sklepu
        /// </summary>
        /// <param name="idobiektu"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public static int deleteVariant(int idobiektu, string session)
        {
            object[] methodParams = new object[3] { session, "product.option.delete", new object[2] { idobiektu, true } };
            object response = sendApiRequest("call", methodParams);

            // Reply codes: 0 means failure, 1 success, 2 locked by another administrator, and -1 a
            // missing object or one that is not a variant. Any integer is returned, and a
            // non-integer gives 0.
            if (response is int)
            {
                if ((int)response == 0) getError(session, "operacja się nie udała");
                else if ((int)response == 1) Log.Tip(string.Format("operacja się udała "));
                else if ((int)response == 2) getError(session, "Operacja się nie udała - obiekt jest zablokowany przez innego administratora");
                else if ((int)response == -1) getError(session, "Operacja się nie udała -  obiekt nie istnieje lub nie jest wariantem produktu ");
                return (int)response;
            }
            return 0;
        }

        /// <summary>
        /// Metoda pobiera listę form dostawy
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<Dostawa> getShippingList(string session)
        {
            List<Dostawa> dostawy = new List<Dostawa>();
            // All three flags are true and each entry becomes a Dostawa. Entries whose constructor
            // throws are dropped silently.
            object[] methodParams = new object[3] { session, "shipping.list", new object[4] { true, true, true, "" } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać listy dostaw z powodu błędu");
            }
            else if (response is object[])
            {
                object[] objs = (object[])response;
                for (int i = 0; i < objs.Length; i++)
                {
                    Dictionary<string, object> d = (Dictionary<string, object>)objs[i];
                    try
                    {
                        dostawy.Add(new Dostawa(d));
                    }
                    catch { }
                }
            }
            return dostawy;
        }

        /// <summary>
        /// Metoda pobiera listę form płatności
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<Płatności> getPaymentList(string session)
        {
            List<Płatności> platnosci = new List<Płatności>();
            // Same pattern as getShippingList: entries whose Płatności constructor throws are
            // dropped silently.
            object[] methodParams = new object[3] { session, "payment.list", new object[4] { true, true, true, "" } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się zaktpobrać listy płatności z powodu błędu");
            }
            else if (response is object[])
            {
                object[] objs = (object[])response;
                for (int i = 0; i < objs.Length; i++)
                {
                    Dictionary<string, object> p = (Dictionary<string, object>)objs[i];
                    try
                    {
                        platnosci.Add(new Płatności(p));
                    }
                    catch { }
                }
            }
            return platnosci;
        }

        /// <summary>
        /// Metoda pobiera stawki VAT
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<Tax> getTaxes(string session)
        {
            List<Tax> stawki = new List<Tax>(100000);
            // Tax constructor errors are not caught here, so one bad entry aborts the whole
            // method.
            object[] methodParams = new object[3] { session, "tax.list", new object[2] { true, "" } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać stawek VAT z powodu błędu");
            }
            else if (response is object[])
            {
                object[] objs = (object[])response;
                for (int i = 0; i < objs.Length; i++)
                {
                    Dictionary<string, object> t = (Dictionary<string, object>)objs[i];
                    stawki.Add(new Tax(t));
                }
            }
            return stawki;
        }

        /// <summary>
        /// Metoda pobiera grupy atrybutów
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static List<Atrybuty> getAttributes(string session)
        {
            List<Atrybuty> atrybuty = new List<Atrybuty>(100000);
            // Atrybuty constructor errors are not caught, so a bad entry aborts the method.
            object[] methodParams = new object[3] { session, "attribute.group.list", new object[3] { true, true, "" } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać atrybutów z powodu błędu");
            }
            else if (response is object[])
            {
                object[] objs = (object[])response;
                for (int i = 0; i < objs.Length; i++)
                {
                    Dictionary<string, object> a = (Dictionary<string, object>)objs[i];
                    atrybuty.Add(new Atrybuty(a));
                }
            }
            return atrybuty;
        }

        /// <summary>
        /// Metoda pobiera jednostki miary (nazwa, ID)
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static Dictionary<string, string> getUnits(string session)
        {
            // Maps the Polish unit name to the unit_id text. A repeated name makes Add throw
            // ArgumentException, whereas getDeliveryList keeps the first.
            Dictionary<string, string> jednostki = new Dictionary<string, string>(10000);
            object[] methodParams = new object[3] { session, "unit.list", new object[3] { true, true, "" } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać jednostek miary z powodu błędu");
            }
            else if (response is object[])
            {
                object[] objs = (object[])response;
                for (int i = 0; i < objs.Length; i++)
                {
                    Dictionary<string, object> o = (Dictionary<string, object>)objs[i];
                    Dictionary<string, object> tranc = o["translations"] as Dictionary<string, object>;
                    tranc = tranc["pl_PL"] as Dictionary<string, object>;
                    jednostki.Add(tranc["name"].ToString(), o["unit_id"].ToString());
                }
            }
            return jednostki;
        }

        /// <summary>
        /// Tworzy w sklepie grupy atrybutów z przypisanymi kategoriami
        /// </summary>
        /// <param name="session"></param>
        /// <param name="atrybuty"></param>
        /// <returns></returns>
        public static int saveAttributeCategories(string session, List<Atrybuty> atrybuty)
        {
            // Makes one attribute.group.create call per Atrybuty with lang_id 1 and active 1. Only
            // an error dictionary is logged, and the result is always 0.
            foreach (Atrybuty atrybut in atrybuty)
            {
                Dictionary<string, object> grupa = new Dictionary<string, object>(4);
                grupa.Add("name", atrybut.name);
                grupa.Add("lang_id", 1);
                grupa.Add("active", 1);
                // The category IDs are copied into an object[] so they serialize as a JSON array.
                object[] kategorie = new object[atrybut.categories.Count];
                for (int i = 0; i < atrybut.categories.Count; i++)
                {
                    kategorie[i] = atrybut.categories[i];
                }
                grupa.Add("categories", kategorie);

                object[] methodParams = new object[3] { session, "attribute.group.create", new object[1] { grupa } };
                object response = sendApiRequest("call", methodParams);
                if (response is Dictionary<string, object>)
                {
                    Dictionary<string, object> res = (Dictionary<string, object>)response;
                    if (res.ContainsKey("error"))
                    {
                        Log.Error(string.Format("Wystąpił błąd: {0}, kod: {1}", res["error"], res["code"]));
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Metoda pobiera nowe zamówienia od podanego identyfikatora
        /// </summary>
        /// <param name="session"></param>
        /// <param name="idOstatniegoZamowienia"></param>
        /// <returns></returns>
        public static List<Zamówienia> getOrders(string session, int idOstatniegoZamowienia)
        {
            List<Zamówienia> zamowienia = new List<Zamówienia>(100000);
            // Every reply element becomes a Zamówienia; constructor errors are not caught and
            // abort the method.
            object[] methodParams = new object[3] { session, "order.new.list", new object[3] { true, true, idOstatniegoZamowienia } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać zamówień z powodu błędu");
            }
            else if (response is object[])
            {
                object[] objs = (object[])response;
                for (int i = 0; i < objs.Length; i++)
                {
                    Dictionary<string, object> z = (Dictionary<string, object>)objs[i];
                    zamowienia.Add(new Zamówienia(z));
                }
            }
            return zamowienia;
        }

        /// <summary>
        /// Metoda pobiera zamówienia o podanych identyfikatorach
        /// </summary>
        /// <param name="session"></param>
        /// <param name="idZamowienia"></param>
        /// <returns></returns>
        public static List<Zamówienia> getOrdersByID(string session, List<int> idZamowienia)
        {
            List<Zamówienia> zamowienia = new List<Zamówienia>(100000);
            // The order IDs are sent as a JSON array. The reply is handled as in getOrders: -1
            // triggers getError, and an array becomes Zamówienia objects.
            object[] methodParams = new object[3] { session, "order.list", new object[3] { true, true, idZamowienia.ToArray() } };
            object response = sendApiRequest("call", methodParams);
            if (response is int && (int)response == -1)
            {
                getError(session, "Nie udało się pobrać zamówień z powodu błędu");
            }
            else if (response is object[])
            {
                object[] objs = (object[])response;
                for (int i = 0; i < objs.Length; i++)
                {
                    Dictionary<string, object> z = (Dictionary<string, object>)objs[i];
                    zamowienia.Add(new Zamówienia(z));
                }
            }
            return zamowienia;
        }
    }
}
