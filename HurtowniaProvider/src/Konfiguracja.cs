/*
 * Exposes the wholesaler feed links as settings stored in the shared configuration. Each link
 * reads and writes a key made of the provider name plus a fixed suffix, so every provider keeps
 * its own links. An unset key reads as an empty string, which the fetch methods treat as no feed.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using SynchronizatorECommerce2Ksiegowy;
using System.Dynamic;
using HurtowniaProvider.Model;

namespace HurtowniaProvider
{
    public static class Konfiguracja
    {
        /// <summary>
        /// This is a shortcut to the shared configuration instance.
        /// </summary>
        public static SynchronizatorECommerce2Ksiegowy.Konfiguracja Instancja { get { return SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja; } }

        public static string LinkDoProduktow
        {
            // Example: provider "P" reads the key "P_AdresProdukty".
            get { return SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.PobierzUstawienie<string>(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder + "_AdresProdukty", ""); }
            set { SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.ZapiszUstawienie(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder + "_AdresProdukty", value); }
        }

        public static string LinkDoCenDetalicznych
        {
            get { return SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.PobierzUstawienie<string>(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder + "_AdresCenDetalicznych", ""); }
            set { SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.ZapiszUstawienie(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder + "_AdresCenDetalicznych", value); }
        }

        public static string LinkDoCenKlienta
        {
            get { return SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.PobierzUstawienie<string>(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder + "_AdresCenKlienta", ""); }
            set { SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.ZapiszUstawienie(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder + "_AdresCenKlienta", value); }
        }

        public static string AdresPlatformy { get {
            // The address is built from the product link alone: always http plus the host, with
            // the original scheme, port and path dropped. An empty product link makes the Uri
            // constructor throw.
            var uri = new Uri(Konfiguracja.LinkDoProduktow);
            var adres = "http://" + uri.Host;
            return adres;
        }
        }

        public static string LinkDoStanow
        {
            get { return SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.PobierzUstawienie<string>(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder + "_AdresStany", ""); }
            set { SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.ZapiszUstawienie(SynchronizatorECommerce2Ksiegowy.Konfiguracja.Instancja.Prowajder + "_AdresStany", value); }
        }
    }
}
