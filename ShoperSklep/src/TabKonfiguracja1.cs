/*
 * Builds the shop settings tab in code: a top-down, scrolling FlowLayoutPanel filled with
 * CustomTextBox fields and CheckBox options. Each control's Name is the settings key it stands
 * for. The control names are the contract with the rest of the shop code. Nothing here reads or
 * writes setting values; the controls are only created and laid out.
 */
using System.Windows.Forms;
using Evrotec;

namespace ShoperSklep
{
    /// <summary>
    /// Zakładka ustawień sklepu: każda kontrolka nazywa się kluczem ustawienia, które czyta kod sklepu.
    /// </summary>
    public class TabKonfiguracja1 : UserControl
    {
        public TabKonfiguracja1()
        {
            // WrapContents=false keeps a single column, and AutoScroll adds a scroll bar when the
            // 18 controls are taller than the tab.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            // Names must stay exactly as written, including DomyslnyCzasDosatwy and the Polish
            // letters in DomyślnaWaga and ŁączOpisyNaSklepie, because renaming a control loses its
            // setting. HasloFTP and DomyślnaWaga are built inline because they need PasswordChar
            // and IsDecimal.
            panel.Controls.AddRange(new Control[]
            {
                Pole("AdresSklepu", "Adres sklepu (z / na końcu)", true),
                Pole("LoginFTP", "Login do API sklepu", true),
                new CustomTextBox { Name = "HasloFTP", Label = "Hasło do API sklepu", IsRequired = true, PasswordChar = '*', CustomWidth = 300, Width = 600 },
                Pole("SerwerFTP", "Serwer FTP na zdjęcia", false),
                Pole("DomyslnaJednostkaMiary", "Domyślna jednostka miary (ID w sklepie)", false),
                Pole("DomyslnyCzasDosatwy", "Domyślny czas dostawy (ID w sklepie)", false),
                new CustomTextBox { Name = "DomyślnaWaga", Label = "Domyślna waga towaru", IsDecimal = true, CustomWidth = 300, Width = 600 },
                Opcja("MatchowaniePoSymbolu", "Przy następnej pełnej paczce dopasuj towary sklepu po symbolu"),
                Opcja("SynchronizujTylkoStany", "Mała paczka aktualizuje tylko stany (bez cen)"),
                Opcja("UsuwajBrakujaceZdjecia", "Usuwaj ze sklepu zdjęcia, których towar już nie ma"),
                Opcja("OdznaczanieNieaktywnychTowarowPoSymbolu", "Oznaczaj jako nieaktywne towary sklepu o symbolach spoza paczki"),
                Opcja("DeaktywujProduktyZZerowymStanem", "Wyłączaj towary z zerowym stanem"),
                Opcja("DeaktywujWariantyZZerowymStanem", "Wyłączaj warianty z zerowym stanem"),
                Opcja("AktualizujCenyWariantow", "Warianty mają własne ceny"),
                Opcja("DomyslneProduktyNieaktywne", "Nowe towary dodawaj jako nieaktywne"),
                Opcja("NieAktualizujOpisow", "Nie aktualizuj opisów"),
                Opcja("NieAktualizujZeZmienionymOpisem", "Nie aktualizuj towarów tylko z powodu zmiany opisu"),
                Opcja("ŁączOpisyNaSklepie", "Dołącz opis dodatkowy przed opisem towaru")
            });
            // The panel is the only child, and Dock=Fill sizes it to the whole tab.
            Controls.Add(panel);
        }

        /// <summary>
        /// Every text field shares the 300 label width and the 600 total width.
        /// </summary>
        static CustomTextBox Pole(string klucz, string etykieta, bool wymagane)
        {
            return new CustomTextBox { Name = klucz, Label = etykieta, IsRequired = wymagane, CustomWidth = 300, Width = 600 };
        }

        /// <summary>
        /// AutoSize keeps long option texts from being cut off.
        /// </summary>
        static CheckBox Opcja(string klucz, string tekst)
        {
            return new CheckBox { Name = klucz, Text = tekst, AutoSize = true };
        }
    }
}
