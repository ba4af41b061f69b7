/*
 * Defines the wholesaler's product XML for XmlSerializer: a <root> of repeated <Produkt> elements,
 * each holding nested categories, pictures and attributes. Numbers arrive as text. The string
 * properties keep them exactly as read. The read-only typed properties (ProduktID, VAT, Waga)
 * parse them again on every access, so a bad value only fails when its typed property is read, not
 * while the file is being deserialised.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SynchronizatorECommerce2Ksiegowy;

namespace HurtowniaProvider.Model
{
    /// <summary>Produkt z pliku oferty hurtowni.</summary>
    public class Produkty
    {
        [XmlElement("produkt_id")]
        public string produkt_id { get; set; }
        /// <summary>
        /// int.Parse throws on a missing or non-numeric produkt_id, so any product whose ProduktID
        /// is read must carry a numeric id.
        /// </summary>
        public int ProduktID { get { return int.Parse(produkt_id); } }

        [XmlElement("symbol")]
        public string Symbol { get; set; }

        [XmlElement("kod_kreskowy")]
        public string KodKreskowy { get; set; }

        [XmlElement("nazwa")]
        public string Nazwa { get; set; }

        [XmlElement("opis")]
        public string Opis { get; set; }

        [XmlElement("marka")]
        public string Marka { get; set; }

        [XmlElement("vat")]
        public string vat { get; set; }
        /// <summary>
        /// No null check here, unlike Waga, so a product with no &lt;vat&gt; element depends on
        /// WyliczDecimalZeString handling null.
        /// </summary>
        public decimal VAT { get { return DecimalHelpers.WyliczDecimalZeString(vat); } }

        [XmlElement("waga")]
        public string waga { get; set; }
        /// <summary>
        /// An absent or empty &lt;waga&gt; gives null rather than 0, so callers can tell "no
        /// weight" from a real zero.
        /// </summary>
        public decimal? Waga { get { return string.IsNullOrEmpty(waga) ? (decimal?)null : DecimalHelpers.WyliczDecimalZeString(waga); } }

        [XmlElement("kategorie")]
        public KategorieProduktu Kategorie { get; set; }

        /// <summary>
        /// The initialiser keeps Zdjecia and its list non-null when &lt;zdjecia&gt; is missing.
        /// Kategorie and Cechy have no initialiser and stay null in that case.
        /// </summary>
        [XmlElement("zdjecia")]
        public ZdjeciaProduktu Zdjecia { get; set; } = new ZdjeciaProduktu();

        [XmlElement("cechy")]
        public CechyProduktu Cechy { get; set; }
    }

    public class KategorieProduktu
    {
        [XmlElement("kategoria")]
        public List<KategoriaProduktu> Kategorie { get; set; }
    }

    public class KategoriaProduktu
    {
        [XmlElement("nazwa")]
        public string Nazwa { get; set; }

        /// <summary>Ścieżka kategorii z częściami oddzielonymi znakiem '>'.</summary>
        [XmlElement("sciezka")]
        public string Sciezka { get; set; }
    }

    public class ZdjeciaProduktu
    {
        [XmlElement("zdjecie")]
        public List<ZdjecieProduktu> ListaZdjec { get; set; } = new List<ZdjecieProduktu>();
    }

    public class ZdjecieProduktu
    {
        [XmlElement("link_oryginal")]
        public string LinkOryginal { get; set; }

        [XmlElement("nazwa")]
        public string Nazwa { get; set; }
    }

    public class CechyProduktu
    {
        [XmlElement("cecha")]
        public List<CechaProduktu> ListaCech { get; set; }
    }

    public class CechaProduktu
    {
        [XmlElement("nazwa_atrybutu")]
        public string NazwaAtrybutu { get; set; }

        [XmlElement("nazwa_cechy")]
        public string NazwaCechy { get; set; }
    }

    [XmlRoot("root")]
    public class ProduktyRoot
    {
        /// <summary>
        /// [XmlElement] on a list means the &lt;Produkt&gt; elements sit directly under
        /// &lt;root&gt;, with no wrapping element.
        /// </summary>
        [XmlElement("Produkt")]
        public List<Produkty> ListaProduktow { get; set; }
    }
}
