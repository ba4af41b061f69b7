/*
 * Specialises the category node for a producer, which adds a NieEksportuj flag, and for a
 * per-product price rule keyed by symbol. Both reuse Kategorie.ObliczNowąCenę and the
 * PrzeliczanieCen rule.
 */
using SynchronizatorECommerce2Ksiegowy;

namespace HurtowniaProvider.Model
{
    /// <summary>
    /// Producent towarów z hurtowni
    /// </summary>
    public class Producenci : Kategorie
    {
        private bool nieEksportuj;

        public bool NieEksportuj
        {
            get { return nieEksportuj; }
            set { nieEksportuj = value; }
        }

        /// <summary>
        /// The base constructor creates the price rule and sets ID to 1.
        /// </summary>
        public Producenci(string nazwa)
            : base(nazwa, 1)
        {
            Nazwa = nazwa;
        }
    }
    /// <summary>
    /// Towar z hurtowni
    /// </summary>
    public class TowaryRabaty : Kategorie
    {
        private string symbol;

        /// <summary>
        /// The symbol also becomes Nazwa, through the base constructor.
        /// </summary>
        public TowaryRabaty(string symbol)
            : base(symbol, 1)
        {
            this.Symbol = symbol;
        }

        public string Symbol { get => symbol; set => symbol = value; }
    }
}
