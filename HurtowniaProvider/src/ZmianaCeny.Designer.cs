namespace HurtowniaProvider
{
    partial class ZmianaCeny
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxKwota = new System.Windows.Forms.TextBox();
            this.comboBoxRodzaj = new System.Windows.Forms.ComboBox();
            this.checkBoxZaokraglenie = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.comboBoxPoziomCeny = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelCenyStalej = new System.Windows.Forms.Panel();
            this.textBoxKwotaSztywna = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelCenyWyliczanej = new System.Windows.Forms.Panel();
            this.radioButtonCenaWyliczana = new System.Windows.Forms.RadioButton();
            this.radioButtonCenaSztywna = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panelCenyStalej.SuspendLayout();
            this.panelCenyWyliczanej.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Zmiana ceny dla produktów o";
            // 
            // textBoxKwota
            // 
            this.textBoxKwota.Location = new System.Drawing.Point(155, 13);
            this.textBoxKwota.Name = "textBoxKwota";
            this.textBoxKwota.Size = new System.Drawing.Size(100, 20);
            this.textBoxKwota.TabIndex = 1;
            this.textBoxKwota.TextChanged += new System.EventHandler(this.textBoxKwota_TextChanged);
            this.textBoxKwota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKwota_KeyPress);
            // 
            // comboBoxRodzaj
            // 
            this.comboBoxRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRodzaj.FormattingEnabled = true;
            this.comboBoxRodzaj.Items.AddRange(new object[] {
            "złotych",
            "procent"});
            this.comboBoxRodzaj.Location = new System.Drawing.Point(261, 13);
            this.comboBoxRodzaj.Name = "comboBoxRodzaj";
            this.comboBoxRodzaj.Size = new System.Drawing.Size(121, 21);
            this.comboBoxRodzaj.TabIndex = 2;
            this.comboBoxRodzaj.SelectedIndexChanged += new System.EventHandler(this.comboBoxRodzaj_SelectedIndexChanged);
            // 
            // checkBoxZaokraglenie
            // 
            this.checkBoxZaokraglenie.AutoSize = true;
            this.checkBoxZaokraglenie.Location = new System.Drawing.Point(4, 42);
            this.checkBoxZaokraglenie.Name = "checkBoxZaokraglenie";
            this.checkBoxZaokraglenie.Size = new System.Drawing.Size(194, 17);
            this.checkBoxZaokraglenie.TabIndex = 3;
            this.checkBoxZaokraglenie.Text = "Zaokrąglij cenę do pełnych złotych";
            this.checkBoxZaokraglenie.UseVisualStyleBackColor = true;
            this.checkBoxZaokraglenie.CheckedChanged += new System.EventHandler(this.checkBoxZaokraglenie_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 205);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(465, 41);
            this.label2.TabIndex = 4;
            this.label2.Text = "Np.\r\nDla przykładowego produktu {0} cena z hurtowni to {1}, po przeliczeniu wg powyższej reguły będzie wynosiła {2}\r\n";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(232, 249);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "Zapisz";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(325, 249);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 6;
            this.button2.Text = "Anuluj";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // comboBoxPoziomCeny
            // 
            this.comboBoxPoziomCeny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPoziomCeny.FormattingEnabled = true;
            this.comboBoxPoziomCeny.Items.AddRange(new object[] {
            "mojej",
            "detalicznej"});
            this.comboBoxPoziomCeny.Location = new System.Drawing.Point(442, 12);
            this.comboBoxPoziomCeny.Name = "comboBoxPoziomCeny";
            this.comboBoxPoziomCeny.Size = new System.Drawing.Size(121, 21);
            this.comboBoxPoziomCeny.TabIndex = 7;
            this.comboBoxPoziomCeny.SelectedIndexChanged += new System.EventHandler(this.comboBoxPoziomCeny_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(389, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "od ceny";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelCenyStalej);
            this.groupBox1.Controls.Add(this.panelCenyWyliczanej);
            this.groupBox1.Controls.Add(this.radioButtonCenaWyliczana);
            this.groupBox1.Controls.Add(this.radioButtonCenaSztywna);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(603, 190);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sposób liczenia cen";
            // 
            // panelCenyStalej
            // 
            this.panelCenyStalej.Controls.Add(this.label5);
            this.panelCenyStalej.Controls.Add(this.textBoxKwotaSztywna);
            this.panelCenyStalej.Controls.Add(this.label4);
            this.panelCenyStalej.Enabled = false;
            this.panelCenyStalej.Location = new System.Drawing.Point(6, 42);
            this.panelCenyStalej.Name = "panelCenyStalej";
            this.panelCenyStalej.Size = new System.Drawing.Size(591, 30);
            this.panelCenyStalej.TabIndex = 3;
            // 
            // textBoxKwotaSztywna
            // 
            this.textBoxKwotaSztywna.Location = new System.Drawing.Point(155, 4);
            this.textBoxKwotaSztywna.Name = "textBoxKwotaSztywna";
            this.textBoxKwotaSztywna.Size = new System.Drawing.Size(100, 20);
            this.textBoxKwotaSztywna.TabIndex = 1;
            this.textBoxKwotaSztywna.TextChanged += new System.EventHandler(this.textBoxKwota_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(127, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Dokładna cena produktu";
            // 
            // panelCenyWyliczanej
            // 
            this.panelCenyWyliczanej.Controls.Add(this.label3);
            this.panelCenyWyliczanej.Controls.Add(this.label1);
            this.panelCenyWyliczanej.Controls.Add(this.comboBoxPoziomCeny);
            this.panelCenyWyliczanej.Controls.Add(this.textBoxKwota);
            this.panelCenyWyliczanej.Controls.Add(this.comboBoxRodzaj);
            this.panelCenyWyliczanej.Controls.Add(this.checkBoxZaokraglenie);
            this.panelCenyWyliczanej.Location = new System.Drawing.Point(6, 111);
            this.panelCenyWyliczanej.Name = "panelCenyWyliczanej";
            this.panelCenyWyliczanej.Size = new System.Drawing.Size(591, 71);
            this.panelCenyWyliczanej.TabIndex = 2;
            // 
            // radioButtonCenaWyliczana
            // 
            this.radioButtonCenaWyliczana.AutoSize = true;
            this.radioButtonCenaWyliczana.Checked = true;
            this.radioButtonCenaWyliczana.Location = new System.Drawing.Point(5, 88);
            this.radioButtonCenaWyliczana.Name = "radioButtonCenaWyliczana";
            this.radioButtonCenaWyliczana.Size = new System.Drawing.Size(101, 17);
            this.radioButtonCenaWyliczana.TabIndex = 1;
            this.radioButtonCenaWyliczana.TabStop = true;
            this.radioButtonCenaWyliczana.Text = "Wyliczana cena";
            this.radioButtonCenaWyliczana.UseVisualStyleBackColor = true;
            this.radioButtonCenaWyliczana.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButtonCenaSztywna
            // 
            this.radioButtonCenaSztywna.AutoSize = true;
            this.radioButtonCenaSztywna.Location = new System.Drawing.Point(6, 19);
            this.radioButtonCenaSztywna.Name = "radioButtonCenaSztywna";
            this.radioButtonCenaSztywna.Size = new System.Drawing.Size(100, 17);
            this.radioButtonCenaSztywna.TabIndex = 0;
            this.radioButtonCenaSztywna.TabStop = true;
            this.radioButtonCenaSztywna.Text = "Dokładna cena";
            this.radioButtonCenaSztywna.UseVisualStyleBackColor = true;
            this.radioButtonCenaSztywna.CheckedChanged += new System.EventHandler(this.radioButtonCenaSztywna_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(258, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "brutto";
            // 
            // ZmianaCeny
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 286);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "ZmianaCeny";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zmiana sposobu liczenia ceny";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelCenyStalej.ResumeLayout(false);
            this.panelCenyStalej.PerformLayout();
            this.panelCenyWyliczanej.ResumeLayout(false);
            this.panelCenyWyliczanej.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxKwota;
        private System.Windows.Forms.ComboBox comboBoxRodzaj;
        private System.Windows.Forms.CheckBox checkBoxZaokraglenie;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBoxPoziomCeny;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panelCenyStalej;
        private System.Windows.Forms.Panel panelCenyWyliczanej;
        private System.Windows.Forms.RadioButton radioButtonCenaWyliczana;
        private System.Windows.Forms.RadioButton radioButtonCenaSztywna;
        private System.Windows.Forms.TextBox textBoxKwotaSztywna;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
