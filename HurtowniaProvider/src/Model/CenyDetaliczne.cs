/*
 * XML model for the retail price feed: a root of Cena elements, each holding a product id and a
 * price kept as text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HurtowniaProvider.Model
{
    public class CenyDetaliczne
    {
        [XmlElement("produkt_id")]
        public string produkt_id { get; set; }
        /// <summary>
        /// It is parsed on every read, and a non-numeric produkt_id throws.
        /// </summary>
        public int ProduktID { get { return int.Parse(produkt_id); } }

        [XmlElement("CenaNettoZWaluta")]
        public string cena_netto { get; set; }
        public decimal CenaNetto { get { return DecimalHelpers.WyliczDecimalZeString(cena_netto); } }

    }

    [XmlRoot("root")]
    public class CenyDetaliczneRoot {
        [XmlElement("Cena")]
        public List<CenyDetaliczne> ListaCen {get;set;}
    }
}
