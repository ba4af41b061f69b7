using System;
namespace HurtowniaProvider.Model
{
    /// <summary>
    /// Klasa odpowiedzialna za wykonanie przeliczenia ceny
    /// </summary>
    public class ZmianaCenyProduktu
    {
        /// <summary>
        /// Rodzaj zmiany
        /// </summary>
        string _rodzajZmiany;
        /// <summary>
        /// Rodzaj Zmiany : Procent,złotych
        /// </summary>
        public string RodzajZmiany 
        {
            get { return _rodzajZmiany; }
            set { _rodzajZmiany = value; }
        }
        /// <summary>
        /// O ile procent/złotych zmieniamy cenę
        /// </summary>
        decimal _oile;
        /// <summary>
        /// O ile procent/złotych zmieniamy cenę
        /// </summary>
        public decimal Oile 
        { 
            get { return _oile; }
            set { _oile = value; }
        }
        /// <summary>
        /// Czy cena ma być zaokrąglona do pełnych złotych
        /// </summary>
        bool _zaokraglanie;
        /// <summary>
        /// Czy cena ma być zaokrąglona do pełnych złotych
        /// </summary>
        public bool ZaokraglijDoPelnychZlotych 
        {
            get { return _zaokraglanie; }
            set { _zaokraglanie = value; }
        }
        public string CenyKlienta
        {
            get { return cenyklienta; }
            set { cenyklienta = value; }
        }


        //możliwe wartości: procent, znaczenie: zmieniaj cenę w taki sposób, aby xx oznaczałało procent. Możliwe wartości: złotych, znaczenie: zmieniaj cenę w taki sposób, aby xx oznaczałało złotych.
        //procenty, znaczenie: o ile zmieniać cenę.
        //zaokrąglać do pełnych złotych. Wartość true lub false.
        public ZmianaCenyProduktu()
        {
        }
        /// <summary>
        /// Every setting is passed in; the parameterless constructor leaves the level at "mojej",
        /// the client-price text at "0" and the kind of change null.
        /// </summary>
        public ZmianaCenyProduktu(string rodzaj, decimal oile, bool zaokraglic, string poziom)
        {
            RodzajZmiany = rodzaj; Oile = oile; ZaokraglijDoPelnychZlotych = zaokraglic; PoziomCeny = poziom;
        }


        /// <summary>
        /// Defaults to "mojej", which KategorieModel.ObliczNowąCenę maps to the client price, so a
        /// rule with no poziomCeny attribute keeps this level.
        /// </summary>
        string poziomceny = "mojej";
        public string cenyklienta = "0";
        /// <summary>
        /// Poziom ceny wejściowej
        /// </summary>
        public string PoziomCeny
        {
            get { return poziomceny; }
            set { poziomceny = value; }
        }
        public override string ToString()
        {
            // A zero amount counts as an unset rule, whatever its kind, so the list shows the
            // prompt to define one.
            if (Oile == 0)
                return "kliknij dwa razy aby ustawić regułę";
            else if (RodzajZmiany == "sztywna")
            {
           
                return String.Format("Ustaw cenę na {0} zł", Oile);
            }
                return String.Format("Zmieniaj cenę o {0} {1} {2} od ceny {3}", Oile, RodzajZmiany, ZaokraglijDoPelnychZlotych ? "z zaokrągleniem" : "bez zaokrąglenia", PoziomCeny );
        }
    }
}
