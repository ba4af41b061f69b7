/*
 * Builds the WF-Mag settings tab as one scrolling, top-down column of labelled fields under three
 * bold headings, then renames every control to carry the name of the provider configured when the
 * tab is created. NazwaProvidera(string) must be called before PrzeładujFormatke and
 * TestujCechyIPola, because both look up their provider in Program.Providerzy by that name.
 * PrzeładujFormatke fills the fixed lists at once and the database lists only after a connection
 * test passes, and shows or hides the red warning to match. TestujCechyIPola checks the
 * connection, then the required fields, then that the chosen price still exists, and stops at the
 * first failure.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Evrotec;
using SynchronizatorECommerce2Ksiegowy;

namespace WFMagProvider
{
    /// <summary>
    /// WF-Mag settings tab: connection, reading and writing options. Controls are named
    /// "WFMag_&lt;setting&gt;" and renamed to the provider's current name, as in the Optima tab.
    /// </summary>
    public class TabKonfiguracja1 : UserControl, ITabTest
    {
        string provider;
        /// <summary>
        /// The lists that PrzeładujFormatke refills and the warning it toggles are kept as fields.
        /// The plain text boxes and the check box exist only inside the panel and are reached by
        /// name.
        /// </summary>
        readonly CustomComboBox nazwaCeny = Lista("WFMag_NazwaCeny", "Cena eksportowana na sklep", true);
        readonly CustomCheckBoxComboBox magazyn = new CustomCheckBoxComboBox { Name = "WFMag_NazwaMagazynu", Label = "Magazyn", Separator = ';', IsRequired = true, CustomWidth = 300, Width = 620 };
        readonly CustomComboBox poleSymbolu = Lista("WFMag_PoleSymbolTowaru", "Pole z symbolem towaru", true);
        readonly CustomComboBox poleProducenta = Lista("WFMag_PoleProducent", "Pole z producentem", false);
        /// <summary>
        /// Custom field names are joined with ','. GetTowary splits
        /// PolaWlasneRozszerzoneAtrybutyDoEksportu on the same character, while the warehouse list
        /// above uses ';'.
        /// </summary>
        readonly CustomCheckBoxComboBox polaWlasne = new CustomCheckBoxComboBox { Name = "WFMag_PolaWlasneIRozszerzone", Label = "Pola wysyłane jako cechy", Separator = ',', CustomWidth = 300, Width = 620 };
        readonly CustomComboBox rodzajDokumentu = Lista("WFMag_TypDokumentuWstawianegoDoSystemu", "Zamówienia ze sklepu zapisuj jako", true);
        readonly CustomComboBox obliczanieCeny = Lista("WFMag_ObliczanieCenyWg", "Ceny dokumentu liczone od", true);
        readonly Label brakPolaczenia = new Label { Text = "Brak połączenia z bazą danych WF-Mag - uzupełnij dane połączenia, zapisz i przeładuj.", AutoSize = true, ForeColor = System.Drawing.Color.Red };

        public TabKonfiguracja1()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            panel.Controls.AddRange(new Control[]
            {
                Naglowek("Połączenie"),
                Pole("WFMag_BazaSerwer", "Serwer bazy danych", true),
                Pole("WFMag_BazaLogin", "Login do bazy danych", true),
                new CustomTextBox { Name = "WFMag_BazaHaslo", Label = "Hasło do bazy danych", PasswordChar = '*', CustomWidth = 300, Width = 620 },
                Pole("WFMag_NazwaPodmiotu", "Baza danych", true),
                Pole("WFMag_NazwaFirmy", "Firma", true),
                Pole("WFMag_Uzytkownik", "Operator (identyfikator)", true),
                brakPolaczenia,
                Naglowek("Odczyt danych"),
                nazwaCeny, magazyn,
                Pole("WFMag_PoczatekKategoriiDoEksportu", "Początek kategorii do eksportu (oddzielone ;)", false),
                poleSymbolu, poleProducenta, polaWlasne,
                Naglowek("Zapis zamówień"),
                rodzajDokumentu, obliczanieCeny,
                Pole("WFMag_MiejsceWystawieniaDokumentu", "Miejsce wystawienia dokumentu", false),
                new CheckBox { Name = "WFMag_JesliBrakujacyTowarPrzerwijZamowienie", Text = "Gdy towaru zamówienia nie ma w WF-Mag, przerwij zamówienie", AutoSize = true }
            });
            Controls.Add(panel);
            // Runs after the panel is added, so the recursion reaches the fields inside it. For
            // example, if DomyślnaNazwa gives "WFMag" and Nazwa gives "WFMag2", "WFMag_BazaSerwer"
            // becomes "WFMag2_BazaSerwer". The unnamed panel and headings keep their empty names.
            ZmienNazwyKontrolek(Controls);
        }

        static Label Naglowek(string tekst)
        {
            return new Label { Text = tekst, AutoSize = true, Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold) };
        }

        static CustomTextBox Pole(string nazwa, string etykieta, bool wymagane)
        {
            return new CustomTextBox { Name = nazwa, Label = etykieta, IsRequired = wymagane, CustomWidth = 300, Width = 620 };
        }

        static CustomComboBox Lista(string nazwa, string etykieta, bool wymagane)
        {
            return new CustomComboBox { Name = nazwa, Label = etykieta, IsRequired = wymagane, CustomWidth = 300, Width = 620 };
        }

        void ZmienNazwyKontrolek(Control.ControlCollection kontrolki)
        {
            foreach (Control kontrolka in kontrolki)
            {
                // The provider comes from Konfiguracja.Instancja.Prowajder, not from the provider
                // field, which is still null while the constructor runs.
                kontrolka.Name = kontrolka.Name.Replace(Program.Providerzy[Konfiguracja.Instancja.Prowajder].DomyślnaNazwa(), Program.Providerzy[Konfiguracja.Instancja.Prowajder].Nazwa());
                if (kontrolka.HasChildren) ZmienNazwyKontrolek(kontrolka.Controls);
            }
        }

        /// <summary>
        /// The name set below selects the entry of Program.Providerzy that reloading and testing
        /// use.
        /// </summary>
        public string NazwaProvidera() { return provider; }

        public void NazwaProvidera(string nazwa) { provider = nazwa; }

        /// <summary>Fills the lists from the database; without a working connection they stay empty and the warning shows.</summary>
        public void PrzeładujFormatke()
        {
            // Copies this tab's provider into the shared configuration before the server setting
            // and the provider calls below are used.
            Konfiguracja.Instancja.Prowajder = NazwaProvidera();
            rodzajDokumentu.Clear();
            // Document kinds and the net/gross choice need no database, so they are refilled even
            // when the connection fails. Each kind's enum name is passed as both arguments.
            foreach (var rodzaj in Enum.GetNames(typeof(WfMagLib.RodzajDokumentu))) rodzajDokumentu.AddItem(new WpisUstawienia(rodzaj, rodzaj));
            obliczanieCeny.Clear();
            obliczanieCeny.AddItem(new WpisUstawienia("Netto", "Netto"));
            obliczanieCeny.AddItem(new WpisUstawienia("Brutto", "Brutto"));
            var dostawca = Program.Providerzy[NazwaProvidera()];
            try
            {
                // Without a server there is nothing to connect to.
                if (string.IsNullOrEmpty(Konfiguracja.Instancja.SerwerBazyDanychSystemuKsiegowego)) throw new Exception();
                dostawca.TestujKonfiguracjeBazaDanych();
                // The database lists are cleared only after the connection test passes, so a
                // failed test leaves their earlier entries in place. An exception from a later
                // query also leaves every list after it untouched.
                nazwaCeny.Clear();
                foreach (var c in dostawca.NazwyCen()) nazwaCeny.AddItem(new WpisUstawienia(c.Value, c.Key));
                magazyn.Clear();
                foreach (var m in dostawca.SymboleMagazynow()) magazyn.AddItem(new WpisUstawienia(m.Value, m.Key));
                poleSymbolu.Clear();
                poleProducenta.Clear();
                polaWlasne.Clear();
                // One pass over the fields feeds three lists. The symbol and producer lists get
                // the field key as second argument, and the custom-field list gets the field name
                // twice. GetTowary likewise checks the symbol and producer settings against field
                // keys and matches custom fields by name.
                foreach (var p in dostawca.Pola())
                {
                    poleSymbolu.AddItem(new WpisUstawienia(p.Value, p.Key));
                    poleProducenta.AddItem(new WpisUstawienia(p.Value, p.Key));
                    polaWlasne.AddItem(new WpisUstawienia(p.Value, p.Value));
                }
                brakPolaczenia.Visible = false;
            }
            catch (Exception)
            {
                // Any failure above, the missing server included, only shows the warning; the
                // exception itself is dropped.
                brakPolaczenia.Visible = true;
            }
        }

        public bool TestujCechyIPola(Testowanie testowanie)
        {
            var dostawca = Program.Providerzy[NazwaProvidera()];
            testowanie.Status = "Sprawdzanie połączenia z bazą danych";
            try
            {
                // Each check throws on failure. Its message goes to the log, and the test stops
                // before any field is validated.
                dostawca.ZresetujProgram();
                dostawca.TestujKonfiguracjeBazaDanych();
                dostawca.TestujKonfiguracjeSystemKsiegowy();
                testowanie.Log = "Połączenie z bazą danych WF-Mag...OK";
            }
            catch (Exception ex)
            {
                testowanie.Log = ex.Message;
                testowanie.Fail();
                return false;
            }
            testowanie.Status = "Testowanie wymaganych ustawień";
            // Kontrolki walks the whole control tree, so the fields inside the panel are validated
            // too. The first control whose validation throws ends the test.
            foreach (var kontrolka in Kontrolki(Controls))
            {
                try
                {
                    if (kontrolka is CustomTextBox) ((CustomTextBox)kontrolka).Valitate();
                    else if (kontrolka is CustomCheckBoxComboBox) ((CustomCheckBoxComboBox)kontrolka).Validate();
                    else if (kontrolka is CustomComboBox) ((CustomComboBox)kontrolka).Validate();
                }
                catch (Exception ex)
                {
                    testowanie.Log = ex.Message;
                    testowanie.Fail();
                    return false;
                }
            }
            // NazwyCen queries the provider again here, so a price removed from the database since
            // the list was loaded fails this check.
            if (!dostawca.NazwyCen().ContainsKey(nazwaCeny.SelectedItem))
            {
                testowanie.Log = "W bazie danych nie ma wybranej ceny. Proszę wybrać inną.";
                testowanie.Fail();
                return false;
            }
            testowanie.Log = "Wymagane ustawienia...OK";
            return true;
        }

        /// <summary>
        /// Yields each control before its children, depth first, lazily through nested iterators.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Kontrolki(Control.ControlCollection kontrolki)
        {
            foreach (Control k in kontrolki)
            {
                yield return k;
                foreach (var dziecko in Kontrolki(k.Controls)) yield return dziecko;
            }
        }

        public void ZapiszDodatkoweUstawienia() { }

        public void WczytajDodatkoweUstawienia() { }
    }
}
