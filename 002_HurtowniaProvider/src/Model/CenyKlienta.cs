using System.Collections.Generic;
using System.Xml.Serialization;

namespace HurtowniaProvider.Model
{
    public class CenyKlienta
    {
        [XmlElement("produkt_id")]
        public string produkt_id { get; set; }
        public int ProduktID { get { return int.Parse(produkt_id); } }

        [XmlElement("CenaNettoZWaluta")]
        public string cena_netto { get; set; }
        public decimal CenaNetto { get { return DecimalHelpers.WyliczDecimalZeString(cena_netto); } }

        [XmlElement("CenaBruttoZWaluta")]
        public string cena_brutto { get; set; }
        public decimal CenaBrutto { get { return DecimalHelpers.WyliczDecimalZeString(cena_brutto); } }
    }

    [XmlRoot("root")]
    public class CenyRoot
    {
        [XmlElement("Cena")]
        public List<CenyKlienta> ListaCen { get; set; }
    }
}
