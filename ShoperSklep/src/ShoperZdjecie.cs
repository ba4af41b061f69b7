using System;

namespace ShoperSklep
{
    /// <summary>
    /// One queued photo upload. A null IdZdjecia means the photo has no shop id yet; otherwise it
    /// names an existing photo.
    /// </summary>
    public class ShoperZdjecie
    {
        private int IdTowaru_;
        private String NazwaPliku_;
        private string ŚcieżkaDoPliku_;
        private int? IdZdjecia_;

        /// <summary>
        /// Obiekt służący jako element kolejki w formule Output-> API -> Sklep dla Shopera
        /// </summary>
        /// <param name="idtowaru">ID produktu na sklepie</param>
        /// <param name="idzdjecia">ID zdjęcia na sklepie</param>
        /// <param name="nazwapliku">Nazwa zdjęcia na sklepie</param>
        /// <param name="sciezkapliku">Ścieżka do pliku na dysku</param>
        public ShoperZdjecie(int idtowaru, int? idzdjecia, string nazwapliku, string sciezkapliku)
        {
            this.IdTowaru = idtowaru;
            this.NazwaPliku = nazwapliku;
            this.ŚcieżkaDoPliku = sciezkapliku;
            this.IdZdjecia = idzdjecia;
        }

        public int IdTowaru { get => IdTowaru_; set => IdTowaru_ = value; }
        public string NazwaPliku { get => NazwaPliku_; set => NazwaPliku_ = value; }
        public string ŚcieżkaDoPliku { get => ŚcieżkaDoPliku_; set => ŚcieżkaDoPliku_ = value; }
        public int? IdZdjecia { get => IdZdjecia_; set => IdZdjecia_ = value; }
    }
}
