/*
 * A WinForms dialog that edits how a category's prices are derived. The price is either a fixed
 * gross amount, or a change by an amount in złoty or a percent, optionally rounded, applied to one
 * of two price levels. The constructor loads the category's current settings into the controls,
 * picks a random sample price and fills the example label. Every input change re-runs
 * PrzeliczPrzykladowąCene, which rebuilds that label. Save checks the active panel's inputs,
 * stores the result in NowaCena and closes; Cancel closes without setting it.
 */
using System;
using System.Windows.Forms;
using HurtowniaProvider.Model;
using SynchronizatorECommerce2Ksiegowy;

namespace HurtowniaProvider
{
    public partial class ZmianaCeny : Form
    {
        /// <summary>
        /// The values equal the item indexes of comboBoxPoziomCeny, and their names equal the item
        /// texts, so both SelectedIndex and SelectedItem can be matched against them.
        /// </summary>
        public enum poziomCeny
        {
            mojej = 0,
            detalicznej = 1
        };
        /// <summary>
        /// Read by the caller after the dialog closes; it stays null unless Save passes validation.
        /// </summary>
        public Model.ZmianaCenyProduktu NowaCena;
        /// <summary>
        /// Keeps label2's original text with its {0}, {1} and {2} placeholders, because each
        /// recalculation overwrites label2.Text.
        /// </summary>
        private string przyklad = "";
        decimal Cena;
        public decimal CenaDetaliczna;

        public ZmianaCeny()
        {
            InitializeComponent();
        }

        public ZmianaCeny(Kategorie kat,bool jestCenaKlienta, bool jestCenaDetaliczna)
        {
            InitializeComponent();
            // With no price source the constructor still finishes, but the Load handler closes the
            // form as soon as it is shown, so NowaCena stays null.
            if (!jestCenaKlienta && !jestCenaDetaliczna)
            {
                MessageBox.Show("Nie można ustawić ceny. W konfiguracji nie jest ustawiony link do cen klienta ani cen detalicznych!", "Ostrzeżenie");
                this.Load += new System.EventHandler(this.ZmianaCeny_Load);
            }
            // Must run before the first recalculation, which replaces label2's text.
            przyklad = label2.Text;
            if (!string.IsNullOrEmpty(kat.PrzeliczanieCen.RodzajZmiany) && kat.PrzeliczanieCen.RodzajZmiany == "sztywna")
            {
                //taka sama cena
                textBoxKwotaSztywna.Text = kat.PrzeliczanieCen.Oile.ToString();
                radioButtonCenaSztywna.Checked = true;
            }
            else
            {
                // A stored value that matches neither "złotych" nor "procent" leaves nothing
                // selected, and Save then shows its warning.
                if (!string.IsNullOrEmpty(kat.PrzeliczanieCen.RodzajZmiany))
                    comboBoxRodzaj.SelectedItem = kat.PrzeliczanieCen.RodzajZmiany;
                else
                    comboBoxRodzaj.SelectedIndex = 0;
                textBoxKwota.Text = kat.PrzeliczanieCen.Oile.ToString();
                checkBoxZaokraglenie.Checked = kat.PrzeliczanieCen.ZaokraglijDoPelnychZlotych;
                // With only one price source, the level is forced to that source and locked. For
                // example, with no retail link it becomes "mojej".
                if (!jestCenaKlienta || !jestCenaDetaliczna)
                {
                    if (!jestCenaDetaliczna)
                        comboBoxPoziomCeny.SelectedItem = poziomCeny.mojej.ToString();
                    else
                        comboBoxPoziomCeny.SelectedItem = poziomCeny.detalicznej.ToString();
                    comboBoxPoziomCeny.Enabled = false;
                }
                else
                    comboBoxPoziomCeny.SelectedItem = kat.PrzeliczanieCen.PoziomCeny;
            }
            // The sample price lies between 0 and 50, rounded to two decimals, and the retail
            // price is 89% of it. For example, 20.00 gives 17.80.
            Random r = new Random();
            Cena = decimal.Round(Convert.ToDecimal(r.NextDouble() * 50),2);
            CenaDetaliczna = decimal.Round(Cena * 0.89M, 2);
            PrzeliczPrzykladowąCene();
        }

        void ZmianaCeny_Load(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            decimal d;
            if (radioButtonCenaSztywna.Checked)
            {
                // The text must be non-empty and convert through ParserPrzecinekKropka before
                // anything is saved.
                if (!string.IsNullOrEmpty(textBoxKwotaSztywna.Text) && decimal.TryParse(textBoxKwotaSztywna.Text.ParserPrzecinekKropka().ToString(), out d))
                {
                    // A fixed price is stored with rounding switched off and the level "domyślny".
                    NowaCena = new ZmianaCenyProduktu("sztywna", textBoxKwotaSztywna.Text.ParserPrzecinekKropka(), false, "domyślny");
                    Close();
                }
                else
                {
                    MessageBox.Show("Musisz wybrać prawidłowe wartości przed zapisaniem zmian!", "Uwaga");
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(textBoxKwota.Text) && decimal.TryParse(textBoxKwota.Text.ParserPrzecinekKropka().ToString(), out d) && comboBoxRodzaj.SelectedItem != null && comboBoxPoziomCeny.SelectedItem != null)
                {
                    // The combo item texts are stored as they are, e.g. "procent" and
                    // "detalicznej".
                    NowaCena = new ZmianaCenyProduktu(comboBoxRodzaj.SelectedItem.ToString(), textBoxKwota.Text.ParserPrzecinekKropka(), checkBoxZaokraglenie.Checked, comboBoxPoziomCeny.SelectedItem.ToString());
                    Close();
                }
                else
                {
                    MessageBox.Show("Musisz wybrać prawidłowe wartości przed zapisaniem zmian!", "Uwaga");
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void textBoxKwota_TextChanged(object sender, EventArgs e)
        {
            PrzeliczPrzykladowąCene();
        }

        private void comboBoxRodzaj_SelectedIndexChanged(object sender, EventArgs e)
        {
            PrzeliczPrzykladowąCene();
        }

        private void checkBoxZaokraglenie_CheckedChanged(object sender, EventArgs e)
        {
            PrzeliczPrzykladowąCene();
        }

        private void PrzeliczPrzykladowąCene()
        {
            try
            {
                decimal d;
                // The fixed branch shows the typed text unchanged as the result. The other branch
                // computes the result with Kategorie.ObliczNowąCenę.
                if (radioButtonCenaSztywna.Checked)
                {
                    if (!string.IsNullOrEmpty(textBoxKwotaSztywna.Text) && decimal.TryParse(textBoxKwotaSztywna.Text.ParserPrzecinekKropka().ToString(), out d))
                    {
                        Kategorie k = new Kategorie("", 0);
                        k.PrzeliczanieCen.Oile = textBoxKwotaSztywna.Text.ParserPrzecinekKropka();
                        label2.Text = string.Format(przyklad, "Y", Cena, textBoxKwotaSztywna.Text);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(textBoxKwota.Text) && decimal.TryParse(textBoxKwota.Text.ParserPrzecinekKropka().ToString(), out d) && comboBoxRodzaj.SelectedItem != null)
                    {
                        Kategorie k = new Kategorie("", 0);
                        k.PrzeliczanieCen.Oile = textBoxKwota.Text.ParserPrzecinekKropka();
                        k.PrzeliczanieCen.RodzajZmiany = comboBoxRodzaj.SelectedItem.ToString();
                        k.PrzeliczanieCen.ZaokraglijDoPelnychZlotych = checkBoxZaokraglenie.Checked;
                        // Index 0 uses Cena. Any other index, including -1 when nothing is
                        // selected, uses CenaDetaliczna, both as the shown base and as the input
                        // to ObliczNowąCenę.
                        label2.Text = string.Format(przyklad, "Y", (comboBoxPoziomCeny.SelectedIndex==(int)poziomCeny.mojej?Cena:CenaDetaliczna), k.ObliczNowąCenę(comboBoxPoziomCeny.SelectedIndex == (int)poziomCeny.mojej ? Cena : CenaDetaliczna));
                    }
                }
            }
            catch (Exception e)
            {
                // Clearing the boxes raises TextChanged again, but the empty text then fails the
                // check and nothing more happens.
                MessageBox.Show(e.Message, "Błąd");
                ZresetujPolaDoWpisywania();
            }
        }
        private void ZresetujPolaDoWpisywania()
        {
            textBoxKwotaSztywna.Text =
                textBoxKwota.Text = string.Empty;
        }

        private void textBoxKwota_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void comboBoxPoziomCeny_SelectedIndexChanged(object sender, EventArgs e)
        {
            PrzeliczPrzykladowąCene();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // This handler and the next keep exactly one of the two panels enabled.
            panelCenyWyliczanej.Enabled = radioButtonCenaWyliczana.Checked;
            panelCenyStalej.Enabled = !panelCenyWyliczanej.Enabled;
        }
        private void radioButtonCenaSztywna_CheckedChanged(object sender, EventArgs e)
        {
            panelCenyStalej.Enabled = radioButtonCenaSztywna.Checked;
            panelCenyWyliczanej.Enabled = !panelCenyStalej.Enabled;
        }
    }
}
