/*
 * Builds the main settings window. It holds tab pages from the selected accounting provider and
 * from the shop provider, a Program tab and, when both sides allow it, a payment-mapping tab, plus
 * a log box, a progress bar and a button row. Every named CustomControl or CheckBox on a page is
 * loaded from and saved to the setting whose key is its Name. Each page's Tag, the provider name
 * or null, is put into Konfiguracja.Prowajder before that page is handled. Command buttons save
 * first and then run on a background thread, while Log entries and progress arrive through static
 * events and are marshalled onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Evrotec;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Okno główne: zakładki ustawień wtyczek i programu, przypisanie płatności, zapis, test i polecenia.
    /// </summary>
    public class OknoGlowne : Form
    {
        readonly TabControl zakladki = new TabControl { Dock = DockStyle.Fill };
        readonly TextBox dziennik = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        readonly ProgressBar postep = new ProgressBar { Dock = DockStyle.Bottom };
        readonly FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };

        public OknoGlowne()
        {
            Text = "Synchronizator e-commerce - system księgowy: " + Konfiguracja.Instancja.KatalogWybranegoProfilu;
            Size = new Size(1000, 750);
            var dol = new Panel { Dock = DockStyle.Bottom, Height = 230 };
            dol.Controls.Add(dziennik);
            dol.Controls.Add(postep);
            dol.Controls.Add(przyciski);
            Controls.Add(zakladki);
            Controls.Add(dol);
            // When the accounting system did not change, the provider tabs are reloaded so their
            // lists reflect the saved connection settings; when it changed, Zapisz has already
            // rebuilt all tabs.
            DodajPrzycisk("Zapisz", () => { if (!Zapisz()) PrzeladujZakladki(); Log.Tip("Zapisano ustawienia"); }, false);
            DodajPrzycisk("Testuj", Testuj, false);
            foreach (var polecenie in Program.Polecenia)
                DodajPrzycisk(polecenie, () => Program.WykonajPolecenie(polecenie), true);
            Log.NowyWpis += DopiszDoDziennika;
            Log.ZmianaPostepu += PokazPostep;
            // Log's events are static, so the handlers are detached when the form is disposed.
            Disposed += (s, e) => { Log.NowyWpis -= DopiszDoDziennika; Log.ZmianaPostepu -= PokazPostep; };
            ZbudujZakladki();
        }

        void DodajPrzycisk(string tekst, Action akcja, bool wTle)
        {
            var przycisk = new Button { Text = tekst, AutoSize = true };
            przycisk.Click += (s, e) =>
            {
                // Save and Test run directly on the UI thread.
                if (!wTle) { Uruchom(akcja); return; }
                Zapisz();
                // The whole button row is disabled, so only one command runs at a time.
                przyciski.Enabled = false;
                // Uruchom catches every exception, so the buttons are re-enabled even when the
                // command fails.
                new Thread(() => { Uruchom(akcja); BeginInvoke((Action)(() => przyciski.Enabled = true)); }) { IsBackground = true }.Start();
            };
            przyciski.Controls.Add(przycisk);
        }

        static void Uruchom(Action akcja)
        {
            try { akcja(); }
            catch (Exception ex) { Log.Error(ex.Message, ex, Konfiguracja.Instancja.Debug); }
        }

        void DopiszDoDziennika(string linia)
        {
            // Also called from worker threads; in that case the append is queued onto the UI
            // thread.
            if (InvokeRequired) { BeginInvoke((Action<string>)DopiszDoDziennika, linia); return; }
            dziennik.AppendText(linia + Environment.NewLine);
        }

        void PokazPostep(int wartosc, int max)
        {
            if (InvokeRequired) { BeginInvoke((Action<int, int>)PokazPostep, wartosc, max); return; }
            // A maximum of 0, as sent by StatusReset, becomes 1, so the bar stays valid with value
            // 0.
            postep.Maximum = Math.Max(max, 1);
            postep.Value = Math.Min(wartosc, postep.Maximum);
        }

        void ZbudujZakladki()
        {
            // Tab order: provider tabs, shop tabs, Program, then Płatności.
            zakladki.TabPages.Clear();
            IProviderKsiegowy provider = null;
            // No provider is used when the saved SystemKsiegowy is not a key of
            // Program.Providerzy.
            if (Program.Providerzy.ContainsKey(Konfiguracja.Instancja.SystemKsiegowy))
                provider = Program.WybranyProvider();
            try
            {
                if (provider != null)
                    foreach (var tab in provider.PobierzTabyKonfiguracja())
                        DodajZakladke(provider.Nazwa(), tab, provider.Nazwa());
            }
            catch (Exception ex) { Log.Error("Nie udało się utworzyć zakładek " + provider.Nazwa() + ": " + ex.Message, ex, true); }
            if (Program.ProviderSklepowy != null)
                foreach (var kontrolka in Program.ProviderSklepowy.PobierzListeUstawien())
                    DodajZakladke(Program.ProviderSklepowy.NazwaSklepu(), kontrolka, null);
            DodajZakladke("Program", ZakladkaProgramu(), null);
            if (provider != null && provider.ObsługujeUstawieniePlatnosci() && Program.ProviderSklepowy != null)
                DodajZakladke("Płatności", ZakladkaPlatnosci(provider), null);
        }

        void DodajZakladke(string tytul, Control kontrolka, string nazwaProvidera)
        {
            try
            {
                // Set first, so the provider-prefixed properties of Konfiguracja read this
                // provider's keys during the calls below.
                if (nazwaProvidera != null) Konfiguracja.Instancja.Prowajder = nazwaProvidera;
                var tab = kontrolka as ITabTest;
                if (tab != null && nazwaProvidera != null) tab.NazwaProvidera(nazwaProvidera);
                // Lista wypełniona przez zakładkę i jej domyślny wybór ustępują zapisanej wartości.
                if (tab != null) tab.PrzeładujFormatke();
                Wczytaj(kontrolka.Controls);
                if (tab != null) tab.WczytajDodatkoweUstawienia();
            }
            catch (Exception ex) { Log.Error("Błąd przy wczytywaniu zakładki " + tytul + ": " + ex.Message, ex, true); }
            // Zakładka większa od strony przewija się na stronie.
            var strona = new TabPage(tytul) { AutoScroll = true, AutoScrollMinSize = kontrolka.Size, Tag = nazwaProvidera };
            kontrolka.Dock = DockStyle.Fill;
            strona.Controls.Add(kontrolka);
            zakladki.TabPages.Add(strona);
        }

        static IEnumerable<Control> Ustawienia(Control.ControlCollection kontrolki)
        {
            foreach (Control k in kontrolki)
            {
                // A named setting control is returned without looking inside it; any other control
                // is searched recursively, so settings nested in panels are found.
                if (!string.IsNullOrEmpty(k.Name) && (k is CustomControl || k is CheckBox)) yield return k;
                else foreach (var dziecko in Ustawienia(k.Controls)) yield return dziecko;
            }
        }

        static void Wczytaj(Control.ControlCollection kontrolki)
        {
            var konf = Konfiguracja.Instancja;
            foreach (var k in Ustawienia(kontrolki))
            {
                // CheckBoxes get no default here, so one without a stored value keeps its state;
                // the same happens to a custom control whose DefaultValue is null.
                var wartosc = konf.PobierzUstawienie(k.Name, k is CustomControl ? ((CustomControl)k).DefaultValue : null);
                if (wartosc == null) continue;
                if (k is CustomTextBox) ((CustomTextBox)k).TextBox = wartosc;
                else if (k is CustomComboBox) ((CustomComboBox)k).SelectedItem = wartosc;
                else if (k is CustomCheckBoxComboBox) ((CustomCheckBoxComboBox)k).SelectedItems = wartosc;
                else if (k is CheckBox) ((CheckBox)k).Checked = konf.PobierzUstawienie(k.Name, false);
            }
        }

        static void ZapiszKontrolki(Control.ControlCollection kontrolki)
        {
            var konf = Konfiguracja.Instancja;
            foreach (var k in Ustawienia(kontrolki))
            {
                // Each call rewrites the settings file; a CheckBox is stored as True or False.
                if (k is CustomTextBox) konf.ZapiszUstawienie(k.Name, ((CustomTextBox)k).TextBox);
                else if (k is CustomComboBox) konf.ZapiszUstawienie(k.Name, ((CustomComboBox)k).SelectedItem);
                else if (k is CustomCheckBoxComboBox) konf.ZapiszUstawienie(k.Name, ((CustomCheckBoxComboBox)k).SelectedItems);
                else if (k is CheckBox) konf.ZapiszUstawienie(k.Name, ((CheckBox)k).Checked);
            }
        }

        /// <summary>Zapisuje ustawienia wszystkich zakładek; zwraca true, gdy zmiana systemu księgowego przebudowała zakładki.</summary>
        bool Zapisz()
        {
            // Remembered to tell whether saving the Program tab changed the accounting system.
            var system = Konfiguracja.Instancja.SystemKsiegowy;
            foreach (TabPage strona in zakladki.TabPages)
            {
                // Pages with a null Tag keep the Prowajder of the page before them.
                if (strona.Tag != null) Konfiguracja.Instancja.Prowajder = (string)strona.Tag;
                ZapiszKontrolki(strona.Controls);
                // Only the control placed directly on the page is checked for ITabTest.
                foreach (var tab in strona.Controls.OfType<ITabTest>()) tab.ZapiszDodatkoweUstawienia();
            }
            if (system == Konfiguracja.Instancja.SystemKsiegowy) return false;
            ZbudujZakladki();
            return true;
        }

        /// <summary>Zakładki wtyczek wczytują na nowo swoje listy, z zapisanymi wartościami (dostawca łączy się na nowo).</summary>
        void PrzeladujZakladki()
        {
            foreach (TabPage strona in zakladki.TabPages)
                foreach (var tab in strona.Controls.OfType<ITabTest>())
                {
                    // The provider is reset before its tab refills its lists, and the saved values
                    // are then applied again over the refilled lists.
                    if (strona.Tag != null) Program.Providerzy[(string)strona.Tag].ZresetujProgram();
                    tab.PrzeładujFormatke();
                    Wczytaj(strona.Controls);
                }
        }

        void Testuj()
        {
            // Tests run against the values currently shown in the window.
            Zapisz();
            var wszystkieOK = true;
            foreach (TabPage strona in zakladki.TabPages)
                foreach (var tab in strona.Controls.OfType<ITabTest>())
                {
                    if (strona.Tag != null) Konfiguracja.Instancja.Prowajder = (string)strona.Tag;
                    var testowanie = new Testowanie();
                    var bledy = Log.LiczbaBledow;
                    bool wynik;
                    // Example: with three errors logged before the call, a tab that returns true
                    // but logs one error during it brings the count to four and is reported as
                    // BŁĄD.
                    try { wynik = tab.TestujCechyIPola(testowanie) && !testowanie.Niepowodzenie && Log.LiczbaBledow == bledy; }
                    catch (Exception ex) { testowanie.Log = ex.Message; wynik = false; }
                    Log.Tip(string.Format("Test zakładki {0}: {1}{2}{3}", strona.Text, wynik ? "OK" : "BŁĄD", Environment.NewLine, testowanie.Log.TrimEnd()));
                    wszystkieOK &= wynik;
                }
            // Pozycję dostawy zamówienia system księgowy szuka po nazwie dostawy sklepu.
            var sklep = Program.ProviderSklepowy;
            // The delivery check needs every tab to pass, a shop that lists deliveries and a
            // selected accounting system that writes orders.
            if (!wszystkieOK || sklep == null || !sklep.ObsługujePobieranieDostaw() || !Program.Providerzy.ContainsKey(Konfiguracja.Instancja.SystemKsiegowy)) return;
            var provider = Program.WybranyProvider();
            if (!provider.ObsługujeZapisZamówień()) return;
            // Each shop delivery name is checked one by one against the accounting system.
            var brakujace = sklep.PobierzDostawy().Where(d => !provider.CzyDostawaIstnieje(d)).ToList();
            if (brakujace.Count > 0) Log.Error("Dostaw sklepu nie ma w systemie księgowym (zamówienia z nimi nie zostaną zaimportowane): " + string.Join(", ", brakujace));
            else Log.Tip("Dostawy sklepu są w systemie księgowym: OK");
        }

        static Control Panel(params Control[] kontrolki)
        {
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            // Every control is set to width 600 and stacked top to bottom without wrapping.
            foreach (var k in kontrolki) { k.Width = 600; panel.Controls.Add(k); }
            return panel;
        }

        static CustomTextBox Pole(string klucz, string etykieta, bool katalog = false)
        {
            return new CustomTextBox { Name = klucz, Label = etykieta, IsPath = katalog, CustomWidth = 300 };
        }

        Control ZakladkaProgramu()
        {
            var system = new CustomComboBox { Name = "SystemKsiegowy", Label = "System księgowy", IsRequired = true, CustomWidth = 300 };
            // Each provider name is used as both text and value, so the stored SystemKsiegowy is
            // the same key that ZbudujZakladki looks up.
            foreach (var nazwa in Program.Providerzy.Keys) system.AddItem(new WpisUstawienia(nazwa, nazwa));
            return Panel(system,
                Pole("PrefixZamówienZeSklepu", "Prefiks numeru zamówienia ze sklepu"),
                Pole("SciezkaNaDyskuDoKataloguZeZdjeciami", "Katalog ze zdjęciami", true),
                Pole("SciezkaNaDyskuDoKataloguZPlikami", "Katalog z plikami", true),
                Pole("DelimiterWNazwachZdjec", "Znak zamiast niedozwolonych w nazwach zdjęć"),
                Pole("NazwaPolaRodzina", "Pole z nazwą rodziny (wariantów)"),
                Pole("Filtry", "Filtry (oddzielone ;)"),
                new CheckBox { Name = "EksportowanieZdjecZSystemuKsiegowegoNaSklep", Text = "Eksportuj zdjęcia z systemu księgowego na sklep" },
                new CheckBox { Name = "Debug", Text = "Tryb diagnostyczny (więcej wpisów w dzienniku)" });
        }

        Control ZakladkaPlatnosci(IProviderKsiegowy provider)
        {
            var kontrolki = new List<Control>();
            try
            {
                var formy = provider.FormyPlatnosci();
                foreach (var platnosc in Program.ProviderSklepowy.PobierzPlatnosci())
                {
                    var lista = new CustomComboBox { Name = Helpers.KluczPlatnosci(platnosc), Label = platnosc, CustomWidth = 300 };
                    // The entry for keeping the shop's own payment name comes first, ahead of the
                    // provider's forms.
                    lista.AddItem(new WpisUstawienia("(nazwa ze sklepu)", ""));
                    // Only the dictionary's values are used, each as both text and value.
                    foreach (var forma in formy) lista.AddItem(new WpisUstawienia(forma.Value, forma.Value));
                    kontrolki.Add(lista);
                }
            }
            catch (Exception ex) { Log.Error("Nie udało się pobrać płatności: " + ex.Message, ex, true); }
            return Panel(kontrolki.ToArray());
        }
    }
}
