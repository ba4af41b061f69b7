/*
 * Provides the WinForms setting controls used on the settings tabs: each pairs a label with one
 * input field, and the main window reads and writes them using their Name as the setting key. The
 * two list controls remember a value that was assigned before a matching item existed, or that was
 * selected when the list was cleared. They select it once AddItem supplies the item, so a tab can
 * refill its lists after the saved value was loaded. Validation methods throw an exception whose
 * message is prefixed with the control's label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;

namespace Evrotec
{
    public static class DifficultyLevels
    {
        public enum Difficulty { Basic, Intermediate, Advanced, Beginner, ExpertsOnly }
    }

    /// <summary>
    /// Wspólna część kontrolek ustawień: etykieta po lewej, pole o szerokości CustomWidth po prawej. Nazwa kontrolki jest kluczem ustawienia.
    /// </summary>
    public class CustomControl : UserControl
    {
        protected readonly Label etykieta = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        readonly ToolTip podpowiedz = new ToolTip();
        string toolTip;
        Control pole;
        int customWidth;

        public CustomControl()
        {
            // Set before any field exists; DodajPole applies the stored width when a subclass adds
            // its field.
            CustomWidth = 150;
            Height = 24;
            Controls.Add(etykieta);
        }

        /// <summary>
        /// Each subclass calls this once from its constructor with its own input control.
        /// </summary>
        protected void DodajPole(Control pole)
        {
            this.pole = pole;
            pole.Dock = DockStyle.Right;
            pole.Width = customWidth;
            Controls.Add(pole);
        }

        public string Label { get { return etykieta.Text; } set { etykieta.Text = value; } }
        public int CustomWidth
        {
            get { return customWidth; }
            // Resizes the field only once DodajPole has added it.
            set { customWidth = value; if (pole != null) pole.Width = value; }
        }
        /// <summary>
        /// The tooltip is attached to the label only, not to the field.
        /// </summary>
        public string ToolTip { get { return toolTip; } set { toolTip = value; podpowiedz.SetToolTip(etykieta, value); } }
        public DifficultyLevels.Difficulty DifficultyLevel { get; set; }
        public bool IsRequired { get; set; }
        public bool BlockVisibility { get; set; }
        public bool ZalezneOdInnejKontrolki { get; set; }
        /// <summary>
        /// The main window passes this as the default when reading the setting, so it fills the
        /// field only when no value is stored.
        /// </summary>
        public string DefaultValue { get; set; }

        protected Exception Blad(string tresc)
        {
            // Falls back to Name when Label is empty: a control named LoginFTP without a label
            // yields "LoginFTP: ...". The caller throws the result.
            return new Exception(string.Format("{0}: {1}", string.IsNullOrEmpty(Label) ? Name : Label, tresc));
        }
    }

    public class CustomTextBox : CustomControl
    {
        readonly TextBox pole = new TextBox();

        public CustomTextBox()
        {
            DodajPole(pole);
        }

        public string TextBox { get { return pole.Text; } set { pole.Text = value; } }
        public char PasswordChar { get { return pole.PasswordChar; } set { pole.PasswordChar = value; } }
        /// <summary>
        /// Maps to the text box's MaxLength.
        /// </summary>
        public int TextLength { get { return pole.MaxLength; } set { pole.MaxLength = value; } }
        public bool IsDecimal { get; set; }
        public bool IsPath { get; set; }

        /// <summary>Rzuca wyjątek z czytelnym komunikatem, gdy brakuje wymaganej wartości albo liczba lub katalog są błędne.</summary>
        public void Valitate()
        {
            // Whitespace-only text counts as empty and passes unless IsRequired is set.
            if (string.IsNullOrWhiteSpace(TextBox))
            {
                if (IsRequired) throw Blad("pole jest wymagane.");
                return;
            }
            decimal liczba;
            // Commas are turned into dots before an invariant parse, so "12,5" and "12.5" both
            // pass.
            if (IsDecimal && !decimal.TryParse(TextBox.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out liczba))
                throw Blad("wartość \"" + TextBox + "\" nie jest liczbą.");
            // The directory must exist at the moment of validation.
            if (IsPath && !Directory.Exists(TextBox))
                throw Blad("katalog \"" + TextBox + "\" nie istnieje.");
        }
    }

    public class CustomComboBox : CustomControl
    {
        readonly ComboBox pole = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// A value that was assigned or kept by Clear but that no current item matches yet; null
        /// when there is none.
        /// </summary>
        string oczekujacaWartosc;

        public event EventHandler SelectedItemChanged;

        public CustomComboBox()
        {
            DodajPole(pole);
            pole.SelectedIndexChanged += (s, e) =>
            {
                // Picking a real item drops the pending value; the event is still raised when the
                // selection becomes empty.
                if (pole.SelectedItem != null) oczekujacaWartosc = null;
                SelectedItemChanged?.Invoke(this, e);
            };
        }

        public void AddItem(WpisUstawienia wpis)
        {
            pole.Items.Add(wpis);
            // A pending value matches an item by Wartosc or by Tekst; the first item that matches
            // is selected.
            if (oczekujacaWartosc != null && (wpis.Wartosc == oczekujacaWartosc || wpis.Tekst == oczekujacaWartosc))
            {
                pole.SelectedItem = wpis;
                oczekujacaWartosc = null;
            }
        }

        public void Clear()
        {
            // The current choice becomes pending, so refilling the list reselects it; with nothing
            // selected, an older pending value stays.
            if (pole.SelectedItem != null) oczekujacaWartosc = SelectedItem;
            pole.Items.Clear();
        }

        /// <summary>
        /// Wartość wybranej pozycji; przypisanie wybiera pozycję o tej wartości (albo tekście), także dodaną później.
        /// Dopóki lista jest pusta, oddaje przypisaną wartość; z wypełnionej listy wartość spoza pozycji nie jest wyborem.
        /// </summary>
        public string SelectedItem
        {
            // Example: with items present and none selected, the result is "" even if a value is
            // pending.
            get { return pole.SelectedItem is WpisUstawienia wpis ? wpis.Wartosc : pole.Items.Count == 0 ? oczekujacaWartosc ?? "" : ""; }
            set
            {
                // An item whose Wartosc matches wins over one whose Tekst matches.
                var wpis = pole.Items.Cast<WpisUstawienia>().FirstOrDefault(w => w.Wartosc == value) ?? pole.Items.Cast<WpisUstawienia>().FirstOrDefault(w => w.Tekst == value);
                if (wpis != null) pole.SelectedItem = wpis;
                else
                {
                    pole.SelectedIndex = -1;
                    // An empty or null value leaves nothing pending, so nothing will be selected
                    // later.
                    oczekujacaWartosc = string.IsNullOrEmpty(value) ? null : value;
                }
            }
        }

        /// <summary>
        /// Indexes at or past the item count are ignored.
        /// </summary>
        public int SelectedIndex { get { return pole.SelectedIndex; } set { if (value < pole.Items.Count) pole.SelectedIndex = value; } }

        public void Validate()
        {
            if (IsRequired && string.IsNullOrEmpty(SelectedItem)) throw Blad("wybierz jedną z pozycji.");
        }
    }

    /// <summary>Lista wielokrotnego wyboru: wybrane wartości połączone separatorem.</summary>
    public class CustomCheckBoxComboBox : CustomControl
    {
        readonly Button pole = new Button { TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        readonly ContextMenuStrip lista = new ContextMenuStrip();
        /// <summary>
        /// Values assigned through SelectedItems, or kept by Clear, that no item carries yet.
        /// </summary>
        readonly List<string> oczekujace = new List<string>();

        public CustomCheckBoxComboBox()
        {
            Separator = ';';
            DodajPole(pole);
            pole.Click += (s, e) => lista.Show(pole, 0, pole.Height);
            // Cancelling the close caused by an item click keeps the menu open, so several items
            // can be ticked in one go.
            lista.Closing += (s, e) => e.Cancel = e.CloseReason == ToolStripDropDownCloseReason.ItemClicked;
        }

        public char Separator { get; set; }

        IEnumerable<ToolStripMenuItem> Pozycje { get { return lista.Items.Cast<ToolStripMenuItem>(); } }

        public void AddItem(WpisUstawienia wpis)
        {
            // Remove both tests for the value and consumes one pending occurrence, so the item
            // starts checked only if its value was pending.
            var pozycja = new ToolStripMenuItem(wpis.Tekst) { Tag = wpis, CheckOnClick = true, Checked = oczekujace.Remove(wpis.Wartosc) };
            pozycja.CheckedChanged += (s, e) => Odswiez();
            lista.Items.Add(pozycja);
            Odswiez();
        }

        public void Clear()
        {
            oczekujace.AddRange(Pozycje.Where(p => p.Checked).Select(p => ((WpisUstawienia)p.Tag).Wartosc));
            lista.Items.Clear();
            Odswiez();
        }

        public string SelectedItems
        {
            // Checked values come in menu order, followed by pending ones. Example: with items A
            // and B, assigning "B;X" checks B and keeps X pending, so the getter returns "B;X".
            get { return string.Join(Separator.ToString(), Pozycje.Where(p => p.Checked).Select(p => ((WpisUstawienia)p.Tag).Wartosc).Concat(oczekujace)); }
            set
            {
                var wartosci = (value ?? "").Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
                oczekujace.Clear();
                // Each item removes one occurrence of its value from the list, so what stays in
                // wartosci is unmatched.
                foreach (var p in Pozycje) p.Checked = wartosci.Remove(((WpisUstawienia)p.Tag).Wartosc);
                oczekujace.AddRange(wartosci);
                Odswiez();
            }
        }

        void Odswiez()
        {
            // The button shows the display texts of checked items only; pending values are not
            // shown.
            pole.Text = string.Join(", ", Pozycje.Where(p => p.Checked).Select(p => p.Text));
        }

        public void Validate()
        {
            // Pending values count as a selection here, since SelectedItems includes them.
            if (IsRequired && string.IsNullOrEmpty(SelectedItems)) throw Blad("wybierz co najmniej jedną pozycję.");
        }
    }
}
