/*
 * A configuration tab that collects Optima connection, read and write settings. It first renames
 * its controls for the active provider. PrzeładujFormatke runs the provider's connection tests and
 * shows either the option groups or the no-connection warning, then refills the fixed drop-down
 * lists from OptimaLib and the provider. TestujCechyIPola checks the settings in order and stops
 * at the first failure. The provider name must be set through NazwaProvidera(string) before either
 * method runs, because both look up Program.Providerzy through it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using Evrotec;
using System.IO;

namespace OptimaProvider
{
    public partial class TabKonfiguracja1 : UserControl, ITabTest
    {
        /// <summary>
        /// Stored value of the extra producent option added after the attributes; choosing it makes
        /// the regex text box visible.
        /// </summary>
        const string AtrybutPolaProducenta = "WyrazenieRegularneZGrup";
        private string provider;

        public TabKonfiguracja1()
        {
            InitializeComponent();
            // Renaming uses Konfiguracja.Instancja.Prowajder rather than the provider field, which
            // is still unset while the constructor runs.
            ZmienNazwyKontrolek(this.Controls);
        }

        public void PrzeładujFormatke()
        {
            try
            {
                // Copies this tab's provider into the shared configuration, so that
                // WczytajUstawieniaSztywne's Program.Providerzy lookup by Prowajder uses it.
                Konfiguracja.Instancja.Prowajder = NazwaProvidera();

                // A missing database name, server or user counts as a failed test: the throw leads
                // to the catch, which shows the warning and hides both option groups.
                if (string.IsNullOrEmpty(Konfiguracja.Instancja.NazwaPodmiotuSystemuKsiegowegoBazyDanych) ||
                    string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego) ||
                    string.IsNullOrEmpty(Konfiguracja.Instancja.UzytkownikSystemuKsiegowego))
                    throw new Exception();
                else
                {
                    // If either test throws, control goes to the same catch, so the option groups
                    // appear only when both tests pass.
                    Program.Providerzy[Konfiguracja.Instancja.Prowajder].TestujKonfiguracjeBazaDanych();
                    Program.Providerzy[Konfiguracja.Instancja.Prowajder].TestujKonfiguracjeSystemKsiegowy();
                    BrakPolaczenia.Visible = BrakPolaczeniaZnak.Visible = false;
                    Optima_OpcjeOdczytuDanych.Visible = Optima_OpcjeZapisuDanych.Visible = true;
                }
            }
            catch (Exception)
            {
                BrakPolaczenia.Visible = BrakPolaczeniaZnak.Visible = true;
                Optima_OpcjeOdczytuDanych.Visible = Optima_OpcjeZapisuDanych.Visible = false;
            }

            // Runs whatever the test result, so the lists are refilled even without a connection;
            // failures are reported by its own message box.
            WczytajUstawieniaSztywne();
        }

        private void WczytajUstawieniaSztywne()
        {
            try
            {
                // Every list is cleared before it is filled, so repeated reloads do not duplicate
                // entries.
                Optima_NazwaCeny.Clear();
                foreach (var cena in OptimaLib.NazwyCen())
                {
                    // For prices the key is shown and the value is stored as an int.
                    Optima_NazwaCeny.AddItem(new WpisUstawienia(cena.Key, Convert.ToInt32(cena.Value)));
                }

                Optima_NazwaMagazynu.Clear();
                foreach (var mag in OptimaLib.SymboleMagazynow())
                {
                    // For warehouses the dictionary value is shown and the key is stored, the
                    // reverse of prices.
                    Optima_NazwaMagazynu.AddItem(new WpisUstawienia(mag.Value, mag.Key));
                }

                Optima_TypDokumentuWstawianegoDoSystemu.Clear();
                foreach (var elem in OptimaLib.TypyDokumentówWstawianychDoSystemu())
                {
                    // The symbol is shown; the stored value joins symbol and class, e.g. "FA:302",
                    // which DodanieRO splits into the definition and the document type.
                    Optima_TypDokumentuWstawianegoDoSystemu.AddItem(new WpisUstawienia(elem.Key, elem.Key + ":" + elem.Value));
                }

                Optima_PoleProducent.Clear();
                Optima_PolaWlasneIRozszerzone.Clear();
                Optima_PoleZdjecia.Clear();
                foreach (var atrybut in OptimaLib.PobierzAtrybuty())
                {
                    // Empty attribute names are skipped, and each remaining attribute goes into
                    // all three attribute lists.
                    if (!string.IsNullOrEmpty(atrybut))
                    {
                        Optima_PolaWlasneIRozszerzone.AddItem(new WpisUstawienia(atrybut, atrybut));
                        Optima_PoleProducent.AddItem(new WpisUstawienia(atrybut, atrybut));
                        Optima_PoleZdjecia.AddItem(new WpisUstawienia(atrybut, atrybut));
                    }
                }
                // Added after the attribute loop, so this option appears last and only in the
                // producent list.
                Optima_PoleProducent.AddItem(new WpisUstawienia("Wyrażenie regularne z grup", AtrybutPolaProducenta));

                Optima_StatusDokumentu.Clear();
                // Statuses come from the active provider; the value is shown and the key is
                // stored.
                foreach (var status in Program.Providerzy[Konfiguracja.Instancja.Prowajder].StatusyDokumentow())
                {
                    Optima_StatusDokumentu.AddItem(new WpisUstawienia(status.Value, status.Key));
                }

                Optima_WykupioneModuly.Clear();
                Optima_WykupioneModuly.AddItem(new WpisUstawienia("Kasa/Bank", 0));
                Optima_WykupioneModuly.AddItem(new WpisUstawienia("Kasa/Bank Plus", 1));
                // The first module is preselected on every reload.
                Optima_WykupioneModuly.SelectedIndex = 0;

                Optima_FormatujNIP.Clear();
                Optima_FormatujNIP.AddItem(new WpisUstawienia("Tak", 1));
                Optima_FormatujNIP.AddItem(new WpisUstawienia("Nie", 0));

                Optima_AutomatyczneTworzenieNowychProduktow.Clear();
                Optima_AutomatyczneTworzenieNowychProduktow.AddItem(new WpisUstawienia("Załóż nowy towar", 1));
                Optima_AutomatyczneTworzenieNowychProduktow.AddItem(new WpisUstawienia("Nie zakładaj towaru", 2));

                Optima_StanyTowarowZRezerwacja.Clear();
                // Stored values here are the strings "Tak" and "Nie", which match the designer
                // default of "Nie".
                Optima_StanyTowarowZRezerwacja.AddItem(new WpisUstawienia("Stany z rezerwacją", "Tak"));
                Optima_StanyTowarowZRezerwacja.AddItem(new WpisUstawienia("Stany bez rezerwacji", "Nie"));
            }
            catch (Exception exc)
            {
                // The message includes the stack trace and the first inner exception's message and
                // trace.
                MessageBox.Show(string.Format("Błąd przy ładowaniu ustawień: {0}", exc.Message + exc.StackTrace + (exc.InnerException != null ? (exc.InnerException.Message + exc.InnerException.StackTrace) : "")));
            }
        }

        /// <summary>
        /// Each step writes its result to testowanie.Log and returns false on failure. The method
        /// returns true only when every step passes.
        /// </summary>
        public bool TestujCechyIPola(Testowanie testowanie)
        {
            testowanie.Status = "Sprawdzanie połączenia z bazą danych";

            try
            {
                // A failure to kill the Optima processes is only logged and does not stop the
                // test.
                OptimaApp.KillAll();
            }
            catch (Exception e)
            {
                Log.Error("Błąd: " + e.Message);
            }

            try
            {
                Program.Providerzy[NazwaProvidera()].TestujKonfiguracjeBazaDanych();
                testowanie.Log = "Połączenie z bazą danych... OK";
            }
            catch (Exception exc)
            {
                testowanie.Log = exc.Message;
                return false;
            }

            testowanie.Status = "Połączenie z programem CDN Optima";
            // If the folder already ends with "Interop", the DLL is looked for directly in it.
            // Otherwise an Interop subfolder is added. Both "C:\Optima" and "C:\Optima\Interop"
            // therefore lead to "C:\Optima\Interop\ICDNBase.dll".
            if (!File.Exists(Optima_Katalog.TextBox.EndsWith("Interop") ? (Optima_Katalog.TextBox + "\\ICDNBase.dll") : (Optima_Katalog.TextBox + "\\Interop\\ICDNBase.dll")))
            {
                testowanie.Log = "Nie znaleziono programu CDN Optima w podanym katalogu!";
                return false;
            }
            else
                testowanie.Log = "Połączenie z programem CDN Optima...OK";

            try
            {
                Program.Providerzy[NazwaProvidera()].TestujKonfiguracjeSystemKsiegowy();
                testowanie.Log = "Połączenie z CDN Optima...OK";
            }
            catch (Exception exc)
            {
                testowanie.Log = "Nie udało się połączyć z systemem księgowym z powodu błędu: " + exc.Message;
                return false;
            }

            // Validates every custom control on the tab recursively; the failing control's message
            // is already logged there.
            if (!TestowanieWszystkichKontrolek(testowanie, this.Controls))
                return false;

            testowanie.Log = "Wymagane ustawienia...OK";
            testowanie.Status = "Testowanie wymaganych ustawień";

            // SelectedItems is the joined selection string, so an empty string means no warehouse
            // is ticked.
            if (Optima_NazwaMagazynu.SelectedItems == "")
            {
                testowanie.Fail();
                testowanie.Log = "Musisz wybrać jeden z dostępnych magazynów!";
                return false;
            }
            else
            {
                testowanie.Log = "Wybrane magazyny...OK";
            }

            try
            {
                if (string.IsNullOrEmpty(Optima_TypDokumentuWstawianegoDoSystemu.SelectedItem))
                {
                    throw new Exception("Proszę wybrać typ dokumentu wstawianego do systemu");
                }

                // The stored price value must still be among the price values read from the
                // database. An empty selection gets its own message.
                if (!OptimaLib.NazwyCen().Values.Contains(Optima_NazwaCeny.SelectedItem))
                {
                    if (Optima_NazwaCeny.SelectedItem == "")
                    {
                        throw new Exception("Proszę wybrać cenę główną.");
                    }
                    else
                        throw new Exception("W bazie danych znaleziono wybranej ceny głównej. Proszę wybrać inną.");
                }
                else
                {
                    testowanie.Log = "Cena główna...OK";
                    // The chosen price is written to the shared configuration only after this
                    // check passes.
                    Konfiguracja.Instancja.NazwaCenyDoEksportuNaSklep = Optima_NazwaCeny.SelectedItem;
                }
            }
            catch (Exception ex)
            {
                testowanie.Log = ex.Message;
                testowanie.Fail();
                return false;
            }



            return true;

        }

        /// <summary>
        /// Recursively replaces the provider's default name with its current name inside each
        /// control name, including those of nested containers.
        /// </summary>
        private void ZmienNazwyKontrolek(System.Windows.Forms.Control.ControlCollection kontrolki)
        {
            foreach (Control kontrolka in kontrolki)
            {
                kontrolka.Name = kontrolka.Name.Replace(Program.Providerzy[Konfiguracja.Instancja.Prowajder].DomyślnaNazwa(), Program.Providerzy[Konfiguracja.Instancja.Prowajder].Nazwa());
                if (kontrolka.HasChildren)
                    ZmienNazwyKontrolek(kontrolka.Controls);
            }
        }

        private bool TestowanieWszystkichKontrolek(Testowanie testowanie, Control.ControlCollection controls)
        {
            foreach (Control kontrolka in controls)
            {
                try
                {
                    // Custom controls are validated but not descended into; only other controls
                    // with children are walked. A validation exception ends the walk and logs its
                    // message.
                    if (kontrolka is CustomTextBox)
                        (kontrolka as CustomTextBox).Valitate();
                    else if (kontrolka is CustomCheckBoxComboBox)
                        (kontrolka as CustomCheckBoxComboBox).Validate();
                    else if (kontrolka is CustomComboBox)
                        (kontrolka as CustomComboBox).Validate();
                    else if (kontrolka.HasChildren)
                    {
                        // A nested failure marks the test as failed and passes false up through
                        // every enclosing level.
                        if (!TestowanieWszystkichKontrolek(testowanie, kontrolka.Controls))
                        {
                            testowanie.Fail();
                            return false;
                        }
                    }
                }
                catch (Exception e)
                {
                    testowanie.Log = e.Message;
                    return false;
                }
            }

            return true;
        }

        public void ZapiszDodatkoweUstawienia()
        {
        }

        public void WczytajDodatkoweUstawienia()
        {
        }

        private void Optima_PrzeglądajKatalog_Click(object sender, EventArgs e)
        {
            // The dialog result is ignored. The path is taken only if the folder exists, so
            // cancelling with an empty selection leaves the text unchanged.
            folderBrowserDialog1.ShowDialog();
            if (Directory.Exists(folderBrowserDialog1.SelectedPath))
            {
                Optima_Katalog.TextBox = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Returns the name set by the overload below, or null before it is called.
        /// </summary>
        public string NazwaProvidera()
        {
            return provider;
        }

        public void NazwaProvidera(string nazwa)
        {
            provider = nazwa;
        }

        private void Optima_PoleProducent_SelectedItemChanged(object sender, EventArgs e)
        {
            // Shows the regex box only while the special producent option is selected, and hides
            // it for any other choice.
            if (Optima_PoleProducent.SelectedItem == AtrybutPolaProducenta)
                Optima_WyrazenieRegularneZGrup.Visible = true;
            else
                Optima_WyrazenieRegularneZGrup.Visible = false;

        }

        private void Optima_OpcjeOdczytuDanych_Enter(object sender, EventArgs e)
        {

        }
    }
}
