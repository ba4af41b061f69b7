/*
 * Runs Program.Main and the main window on profiles with little or no configuration. One test
 * checks that commands end with a nonzero code and a log message when no accounting system is
 * chosen; the other checks that list choices saved in the window are shown again when it is
 * reopened.
 */
using System;
using System.IO;
using System.Linq;
using SynchronizatorECommerce2Ksiegowy;
using Xunit;

namespace Tests
{
    [Collection("Program")]
    public class ProgramTests
    {
        /// <summary>
        /// An empty folder, without the configuration that Pomoc.NowyProfil writes.
        /// </summary>
        static string NowyProfil()
        {
            var katalog = Path.Combine(Path.GetTempPath(), "profil_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            return katalog;
        }

        [Fact]
        public void PolecenieBezSystemuKsiegowegoKonczySieBledem()
        {
            var profil = NowyProfil();
            // Main writes its log into the profile folder.
            Assert.NotEqual(0, Program.Main(new[] { profil, "pelna" }));
            Assert.Contains("Nie wybrano systemu księgowego", File.ReadAllText(Path.Combine(profil, "log.txt")));
            Assert.NotEqual(0, Program.Main(new[] { profil, "usun-towary" }));
            Assert.NotEqual(0, Program.Main(new[] { profil, "nieznane" }));
        }

        [Fact]
        public void WyborZapisanyWOknieWracaPoPonownymOtwarciu()
        {
            Pomoc.NowyProfil(("SystemKsiegowy", "Hurtownia"));
            // Zakładka hurtowni ustawia po wypełnieniu list domyślne pozycje (0 i 1); zapisany wybór ma pierwszeństwo.
            foreach (var (sposob, kiedyWiele) in new[] { ("3", "0"), ((string)null, (string)null) })
                using (var okno = new OknoGlowne())
                {
                    okno.Show();
                    var listy = Pomoc.Kontrolki(okno).OfType<Evrotec.CustomComboBox>().ToList();
                    var sposobLiczenia = listy.Single(k => k.Name == "Hurtownia_SposóbLiczeniaCen");
                    var wieleKategorii = listy.Single(k => k.Name == "Hurtownia_KiedyWieleKategorii");
                    if (sposob != null) (sposobLiczenia.SelectedItem, wieleKategorii.SelectedItem) = (sposob, kiedyWiele);
                    else Assert.Equal(("3", "0"), (sposobLiczenia.SelectedItem, wieleKategorii.SelectedItem));
                    Pomoc.Przycisk(okno, "Zapisz").PerformClick();
                }
            // The saved values are read back from the configuration after both windows are closed.
            Assert.Equal(("3", "0"), (Konfiguracja.Instancja.PobierzUstawienie("Hurtownia_SposóbLiczeniaCen", ""), Konfiguracja.Instancja.PobierzUstawienie("Hurtownia_KiedyWieleKategorii", "")));
        }
    }
}
