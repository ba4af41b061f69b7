using System;
using System.Text;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>Przebieg testu ustawień zakładki: bieżący etap, dziennik i wynik.</summary>
    public class Testowanie
    {
        readonly StringBuilder log = new StringBuilder();
        string status;

        public string Status
        {
            get { return status; }
            set { status = value; log.AppendLine("[" + value + "]"); }
        }

        /// <summary>Każde przypisanie dopisuje wiersz do dziennika testu.</summary>
        public string Log
        {
            get { return log.ToString(); }
            set { log.AppendLine(value); }
        }

        public bool Niepowodzenie { get; private set; }

        public void Fail()
        {
            Niepowodzenie = true;
        }
    }

    /// <summary>Pozycja listy ustawień: tekst pokazany użytkownikowi i zapisywana wartość.</summary>
    public class WpisUstawienia
    {
        public WpisUstawienia(string tekst, object wartosc)
        {
            Tekst = tekst;
            Wartosc = Convert.ToString(wartosc);
        }

        public string Tekst { get; }
        public string Wartosc { get; }

        public override string ToString()
        {
            return Tekst;
        }
    }
}
