using System.Collections.Generic;
using System.Xml.Serialization;

namespace HurtowniaProvider.Model
{
    /// <summary>Client price: the retail price file's product id and net price, with the gross price.</summary>
    public class CenyKlienta : CenyDetaliczne
    {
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
