/*
 * Maps the wholesaler's stock XML: a <root> of repeated <Stan> elements, each holding a product id
 * and a quantity kept as text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HurtowniaProvider.Model
{
    public class Stany
    {
        [XmlElement("produkt_id")]
        public string produkt_id { get; set; }
        /// <summary>
        /// Parsed on each read, so a missing or non-numeric id throws here and not during
        /// deserialisation.
        /// </summary>
        public int ProduktID { get { return int.Parse(produkt_id); } }

        /// <summary>Ilość jako tekst; przecinek albo kropka dziesiętna.</summary>
        [XmlElement("ilosc")]
        public string ilosc { get; set; }
    }

    [XmlRoot("root")]
    public class StanyRoot
    {
        [XmlElement("Stan")]
        public List<Stany> ListaStanow { get; set; }
    }
}
