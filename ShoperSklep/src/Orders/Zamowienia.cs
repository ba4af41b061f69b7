/*
 * Turns one decoded order record into typed fields. The record is a dictionary from field name to
 * object. Zamówienia reads the order header and builds a ZamowienieAdres from each address
 * dictionary and a ZamowienieProdukt from each product dictionary. Every key is optional, and a
 * missing key leaves the field at its default: 0, null or an empty product list. Numbers pass
 * through Liczba, which accepts comma or dot decimals and turns null into 0. Text passes through
 * Tekst, which turns null into an empty string.
 */
using System;
using System.Collections.Generic;
using SynchronizatorECommerce2Ksiegowy;

namespace ShoperSklep.Orders
{
    /// <summary>
    /// Zamówienie zbudowane z jednego zdekodowanego rekordu order.new.list / order.list; nazwy pól jak klucze rekordu.
    /// </summary>
    public class Zamówienia
    {
        public int order_id;
        public decimal sum;
        public string email;
        public string notes;
        public int shipping_id;
        public decimal shipping_cost;
        public decimal shipping_vat_value;
        public int payment_id;
        public ZamowienieAdres billingAddress;
        public ZamowienieAdres deliveryAddress;
        /// <summary>
        /// Initialised so products is empty, not null, when the record has no "products" key.
        /// </summary>
        public List<ZamowienieProdukt> products = new List<ZamowienieProdukt>();

        public Zamówienia(Dictionary<string, object> słownik)
        {
            // Convert.ToInt32 returns 0 for a null value and throws on non-numeric text.
            if (słownik.ContainsKey("order_id")) order_id = Convert.ToInt32(słownik["order_id"]);
            if (słownik.ContainsKey("sum")) sum = Liczba(słownik["sum"]);
            if (słownik.ContainsKey("email")) email = Tekst(słownik["email"]);
            if (słownik.ContainsKey("notes")) notes = Tekst(słownik["notes"]);
            if (słownik.ContainsKey("shipping_id")) shipping_id = Convert.ToInt32(słownik["shipping_id"]);
            if (słownik.ContainsKey("shipping_cost")) shipping_cost = Liczba(słownik["shipping_cost"]);
            if (słownik.ContainsKey("shipping_vat_value")) shipping_vat_value = Liczba(słownik["shipping_vat_value"]);
            if (słownik.ContainsKey("payment_id")) payment_id = Convert.ToInt32(słownik["payment_id"]);
            // billingAddress is cast directly, so a value that is not a dictionary throws
            // InvalidCastException. deliveryAddress below is checked with "is", and any other type
            // leaves it null.
            if (słownik.ContainsKey("billingAddress")) billingAddress = new ZamowienieAdres((Dictionary<string, object>)słownik["billingAddress"]);
            // Bez adresu dostawy zamówienie idzie na adres płatnika.
            if (słownik.ContainsKey("deliveryAddress") && słownik["deliveryAddress"] is Dictionary<string, object>)
                deliveryAddress = new ZamowienieAdres((Dictionary<string, object>)słownik["deliveryAddress"]);
            // Expects an object[] whose elements are each a Dictionary<string, object>; the
            // foreach casts every element and throws on anything else.
            if (słownik.ContainsKey("products"))
                foreach (Dictionary<string, object> p in (object[])słownik["products"])
                    products.Add(new ZamowienieProdukt(p));
        }

        /// <summary>
        /// Null gives 0. Otherwise ParserPrzecinekKropka drops spaces and treats a comma as the
        /// decimal point: "1 234,50" becomes 1234.50. Non-numeric text throws FormatException.
        /// </summary>
        internal static decimal Liczba(object wartosc)
        {
            return wartosc == null ? 0 : wartosc.ToString().ParserPrzecinekKropka();
        }

        /// <summary>
        /// Null gives "", so a present-but-null key yields "" while a missing key leaves the field
        /// null.
        /// </summary>
        internal static string Tekst(object wartosc)
        {
            return wartosc == null ? "" : wartosc.ToString();
        }
    }

    public class ZamowienieAdres
    {
        /// <summary>
        /// Each field stays null when its key is missing from the address record.
        /// </summary>
        public string company, firstname, lastname, street1, street2, postcode, city, country, phone, tax_id;

        public ZamowienieAdres(Dictionary<string, object> słownik)
        {
            if (słownik.ContainsKey("company")) company = Zamówienia.Tekst(słownik["company"]);
            if (słownik.ContainsKey("firstname")) firstname = Zamówienia.Tekst(słownik["firstname"]);
            if (słownik.ContainsKey("lastname")) lastname = Zamówienia.Tekst(słownik["lastname"]);
            if (słownik.ContainsKey("street1")) street1 = Zamówienia.Tekst(słownik["street1"]);
            if (słownik.ContainsKey("street2")) street2 = Zamówienia.Tekst(słownik["street2"]);
            if (słownik.ContainsKey("postcode")) postcode = Zamówienia.Tekst(słownik["postcode"]);
            if (słownik.ContainsKey("city")) city = Zamówienia.Tekst(słownik["city"]);
            if (słownik.ContainsKey("country")) country = Zamówienia.Tekst(słownik["country"]);
            if (słownik.ContainsKey("phone")) phone = Zamówienia.Tekst(słownik["phone"]);
            if (słownik.ContainsKey("tax_id")) tax_id = Zamówienia.Tekst(słownik["tax_id"]);
        }
    }

    public class ZamowienieProdukt
    {
        public string code;
        public string name;
        public decimal price;
        /// <summary>
        /// Stored as read; nothing here applies the discount to price.
        /// </summary>
        public decimal discount_perc;
        public decimal tax_value;
        /// <summary>
        /// Decimal, so fractional quantities such as 0.5 are kept.
        /// </summary>
        public decimal quantity;

        public ZamowienieProdukt(Dictionary<string, object> słownik)
        {
            // Unlike name, a null code stays null instead of becoming "".
            if (słownik.ContainsKey("code")) code = słownik["code"] == null ? null : słownik["code"].ToString();
            if (słownik.ContainsKey("name")) name = Zamówienia.Tekst(słownik["name"]);
            if (słownik.ContainsKey("price")) price = Zamówienia.Liczba(słownik["price"]);
            if (słownik.ContainsKey("discount_perc")) discount_perc = Zamówienia.Liczba(słownik["discount_perc"]);
            if (słownik.ContainsKey("tax_value")) tax_value = Zamówienia.Liczba(słownik["tax_value"]);
            if (słownik.ContainsKey("quantity")) quantity = Zamówienia.Liczba(słownik["quantity"]);
        }
    }
}
