/*
 * Two plain data holders with no behaviour beyond storage. OptimaProducent carries a producer's
 * id, symbol, name and WWW value, all set at once by its only constructor. OptimaTowary carries
 * one article's identifiers, net and gross prices, VAT rate, quantities, group numbers, flags and
 * category map.
 */
using System.Collections.Generic;

namespace OptimaProvider
{
    public class OptimaProducent
    {
        private string _Symbol;
        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }

        private string _Nazwa;
        public string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        private string _WWW;

        public string WWW
        {
            get { return _WWW; }
            set { _WWW = value; }
        }

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// The id comes first, then symbol, name and www; the three strings share a type, so
        /// callers must keep this order or values land in the wrong properties without any error.
        /// </summary>
        public OptimaProducent(int id, string symbol,string nazwa,string www)
        {
            this.Symbol = symbol;
            this.Id = id;
            this.WWW = www;
            this.Nazwa = nazwa;
        }
    }

    public class OptimaTowary {
        public int ID { get; set; }
        public string Code { get; set; }
        public string CatalogNo { get; set; }
        public string Name { get; set; }
        public int BrandID { get; set; }
        public string BrandName { get; set; }
        public decimal StawkaVat { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaBrutto { get; set; }
        public decimal Quantity { get; set; }
        public decimal MinQuantity { get; set; }
        public string Prop3 { get; set; }
        public string Ean { get; set; }
        /// <summary>
        /// The constructor creates this empty, so a new instance holds an empty map rather than
        /// null unless a caller later assigns null.
        /// </summary>
        public Dictionary<int, string> Categories { get; set; }
        public bool CzyWymagaUpdate { get; set; }
        public bool CzyUsunac { get; set; }
        public int groNum { get; set; }
        public int twr_gidNumer { get; set; }
        public int rGroNum { get; set; }
        public int twg_GrONumer { get; set; }
        public string Opis { get; set; }
        public decimal Waga { get; set; }
        public string JednostkaMiary { get; set; }
        /// <summary>
        /// Nullable, unlike BrandID, so an article with no producer can be told apart from one
        /// whose producer id is zero.
        /// </summary>
        public int? ProducentID { get; set; }
        public string ProducentNazwa { get; set; }
        public byte UdostepniajWCenniku { get; set; }
        public string KategoriaKod { get; set; }
        
        public OptimaTowary()
        {
            Categories = new Dictionary<int, string>();
        }
    }
}
