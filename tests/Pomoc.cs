using System;
using System.IO;
using System.Linq;
using ShoperApi;
using SynchronizatorECommerce2Ksiegowy;

namespace Tests
{
    /// <summary>Profil testowy i stand-in sklepu uruchomione tak, jak robi to program.</summary>
    static class Pomoc
    {
        public static string Katalog { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        public static string NowyProfil(params (string klucz, object wartosc)[] ustawienia)
        {
            var profil = Path.Combine(Path.GetTempPath(), "profil_" + Guid.NewGuid().ToString("N"));
            Konfiguracja.Wczytaj(profil);
            foreach (var u in ustawienia) Konfiguracja.Instancja.ZapiszUstawienie(u.klucz, u.wartosc);
            Program.Uruchom(profil);
            return profil;
        }

        public static SerwerSklepu Sklep()
        {
            return new SerwerSklepu(0, "api", "tajne", Path.Combine(Katalog, "dane", "sklep.json"));
        }

        public static string ProfilZeSklepem(SerwerSklepu sklep, params (string klucz, object wartosc)[] ustawienia)
        {
            return NowyProfil(new[] { ("AdresSklepu", (object)sklep.Adres), ("LoginFTP", "api"), ("HasloFTP", "tajne") }.Concat(ustawienia).ToArray());
        }
    }
}
