namespace OptimaProvider
{
    partial class TabKonfiguracja1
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Optima_OpcjePolaczenia = new System.Windows.Forms.GroupBox();
            this.Optima_NazwaFirmy = new Evrotec.CustomTextBox();
            this.Optima_PrzeglądajKatalog = new System.Windows.Forms.Button();
            this.Optima_Haslo = new Evrotec.CustomTextBox();
            this.Optima_Uzytkownik = new Evrotec.CustomTextBox();
            this.Optima_BazaHaslo = new Evrotec.CustomTextBox();
            this.Optima_BazaLogin = new Evrotec.CustomTextBox();
            this.Optima_NazwaPodmiotu = new Evrotec.CustomTextBox();
            this.Optima_BazaSerwer = new Evrotec.CustomTextBox();
            this.Optima_Katalog = new Evrotec.CustomTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BrakPolaczenia = new System.Windows.Forms.Label();
            this.BrakPolaczeniaZnak = new System.Windows.Forms.PictureBox();
            this.Optima_OpcjeOdczytuDanych = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.Optima_StanyTowarowZRezerwacja = new Evrotec.CustomComboBox();
            this.Optima_AutomatyczneTworzenieNowychProduktow = new Evrotec.CustomComboBox();
            this.Optima_NazwaCeny = new Evrotec.CustomComboBox();
            this.Optima_PolaWlasneIRozszerzone = new Evrotec.CustomCheckBoxComboBox();
            this.Optima_PoczatekKategoriiDoEksportu = new Evrotec.CustomTextBox();
            this.Optima_PoleProducent = new Evrotec.CustomComboBox();
            this.Optima_NazwaMagazynu = new Evrotec.CustomCheckBoxComboBox();
            this.Optima_MagazynSumowanie = new Evrotec.CustomComboBox();
            this.Optima_PoleZdjecia = new Evrotec.CustomComboBox();
            this.Optima_WyrazenieRegularneZGrup = new Evrotec.CustomTextBox();
            this.Optima_OpcjeZapisuDanych = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.Optima_TypDokumentuWstawianegoDoSystemu = new Evrotec.CustomComboBox();
            this.Optima_PoczatkowaWartoscNumeratoraKlientow = new Evrotec.CustomTextBox();
            this.Optima_FormatujNIP = new Evrotec.CustomComboBox();
            this.Optima_PrefixSymboluKontrahenta = new Evrotec.CustomTextBox();
            this.Optima_StatusDokumentu = new Evrotec.CustomComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Optima_WykupioneModuly = new Evrotec.CustomComboBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.Optima_OpcjePolaczenia.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BrakPolaczeniaZnak)).BeginInit();
            this.Optima_OpcjeOdczytuDanych.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.Optima_OpcjeZapisuDanych.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.Optima_OpcjePolaczenia, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Optima_OpcjeOdczytuDanych, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.Optima_OpcjeZapisuDanych, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 176F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 207F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(868, 634);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // Optima_OpcjePolaczenia
            // 
            this.Optima_OpcjePolaczenia.Controls.Add(this.Optima_NazwaFirmy);
            this.Optima_OpcjePolaczenia.Controls.Add(this.Optima_PrzeglądajKatalog);
            this.Optima_OpcjePolaczenia.Controls.Add(this.Optima_Haslo);
            this.Optima_OpcjePolaczenia.Controls.Add(this.Optima_Uzytkownik);
            this.Optima_OpcjePolaczenia.Controls.Add(this.Optima_BazaHaslo);
            this.Optima_OpcjePolaczenia.Controls.Add(this.Optima_BazaLogin);
            this.Optima_OpcjePolaczenia.Controls.Add(this.Optima_NazwaPodmiotu);
            this.Optima_OpcjePolaczenia.Controls.Add(this.Optima_BazaSerwer);
            this.Optima_OpcjePolaczenia.Controls.Add(this.Optima_Katalog);
            this.Optima_OpcjePolaczenia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_OpcjePolaczenia.Location = new System.Drawing.Point(3, 27);
            this.Optima_OpcjePolaczenia.Name = "Optima_OpcjePolaczenia";
            this.Optima_OpcjePolaczenia.Size = new System.Drawing.Size(862, 126);
            this.Optima_OpcjePolaczenia.TabIndex = 1;
            this.Optima_OpcjePolaczenia.TabStop = false;
            this.Optima_OpcjePolaczenia.Text = "Połączenie";
            // 
            // Optima_NazwaFirmy
            // 
            this.Optima_NazwaFirmy.AutoScroll = true;
            this.Optima_NazwaFirmy.CustomWidth = 200;
            this.Optima_NazwaFirmy.DefaultValue = "";
            this.Optima_NazwaFirmy.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_NazwaFirmy.IsDecimal = false;
            this.Optima_NazwaFirmy.IsPath = false;
            this.Optima_NazwaFirmy.IsRequired = false;
            this.Optima_NazwaFirmy.Label = "Nazwa podmiotu";
            this.Optima_NazwaFirmy.Location = new System.Drawing.Point(6, 74);
            this.Optima_NazwaFirmy.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_NazwaFirmy.Name = "Optima_NazwaFirmy";
            this.Optima_NazwaFirmy.PasswordChar = '\0';
            this.Optima_NazwaFirmy.Size = new System.Drawing.Size(312, 23);
            this.Optima_NazwaFirmy.TabIndex = 8;
            this.Optima_NazwaFirmy.TextBox = "";
            this.Optima_NazwaFirmy.TextLength = 100;
            this.Optima_NazwaFirmy.ToolTip = "Nazwa podmiotu systemu księgowego - pokrywa się z nazwą bazy danych.";
            this.Optima_NazwaFirmy.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_PrzeglądajKatalog
            // 
            this.Optima_PrzeglądajKatalog.Location = new System.Drawing.Point(752, 102);
            this.Optima_PrzeglądajKatalog.Name = "Optima_PrzeglądajKatalog";
            this.Optima_PrzeglądajKatalog.Size = new System.Drawing.Size(92, 22);
            this.Optima_PrzeglądajKatalog.TabIndex = 7;
            this.Optima_PrzeglądajKatalog.Text = "Przeglądaj";
            this.Optima_PrzeglądajKatalog.UseVisualStyleBackColor = true;
            this.Optima_PrzeglądajKatalog.Click += new System.EventHandler(this.Optima_PrzeglądajKatalog_Click);
            // 
            // Optima_Haslo
            // 
            this.Optima_Haslo.AutoScroll = true;
            this.Optima_Haslo.CustomWidth = 180;
            this.Optima_Haslo.DefaultValue = "";
            this.Optima_Haslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_Haslo.IsDecimal = false;
            this.Optima_Haslo.IsPath = false;
            this.Optima_Haslo.IsRequired = false;
            this.Optima_Haslo.Label = "Hasło";
            this.Optima_Haslo.Location = new System.Drawing.Point(594, 48);
            this.Optima_Haslo.MinimumSize = new System.Drawing.Size(50, 0);
            this.Optima_Haslo.Name = "Optima_Haslo";
            this.Optima_Haslo.PasswordChar = '*';
            this.Optima_Haslo.Size = new System.Drawing.Size(250, 23);
            this.Optima_Haslo.TabIndex = 6;
            this.Optima_Haslo.TextBox = "";
            this.Optima_Haslo.TextLength = 100;
            this.Optima_Haslo.ToolTip = "Hasło użytkownika systemu księgowego którego uprawnienia będą użyte do wprowadzania dokumentów sprzedaży ze sklepu.";
            this.Optima_Haslo.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_Uzytkownik
            // 
            this.Optima_Uzytkownik.AutoScroll = true;
            this.Optima_Uzytkownik.CustomWidth = 180;
            this.Optima_Uzytkownik.DefaultValue = "";
            this.Optima_Uzytkownik.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_Uzytkownik.IsDecimal = false;
            this.Optima_Uzytkownik.IsPath = false;
            this.Optima_Uzytkownik.IsRequired = false;
            this.Optima_Uzytkownik.Label = "Użytkownik";
            this.Optima_Uzytkownik.Location = new System.Drawing.Point(324, 48);
            this.Optima_Uzytkownik.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_Uzytkownik.Name = "Optima_Uzytkownik";
            this.Optima_Uzytkownik.PasswordChar = '\0';
            this.Optima_Uzytkownik.Size = new System.Drawing.Size(264, 23);
            this.Optima_Uzytkownik.TabIndex = 5;
            this.Optima_Uzytkownik.TextBox = "";
            this.Optima_Uzytkownik.TextLength = 100;
            this.Optima_Uzytkownik.ToolTip = "Użytkownik systemu księgowego którego uprawnienia będą użyte do wprowadzania dokumentów sprzedaży ze sklepu. Dobrą praktyką jest założenie użytkownika o nazwie np. Sklep Internetowy.";
            this.Optima_Uzytkownik.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_BazaHaslo
            // 
            this.Optima_BazaHaslo.AutoScroll = true;
            this.Optima_BazaHaslo.CustomWidth = 180;
            this.Optima_BazaHaslo.DefaultValue = "";
            this.Optima_BazaHaslo.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_BazaHaslo.IsDecimal = false;
            this.Optima_BazaHaslo.IsPath = false;
            this.Optima_BazaHaslo.IsRequired = false;
            this.Optima_BazaHaslo.Label = "Hasło";
            this.Optima_BazaHaslo.Location = new System.Drawing.Point(594, 19);
            this.Optima_BazaHaslo.MinimumSize = new System.Drawing.Size(90, 0);
            this.Optima_BazaHaslo.Name = "Optima_BazaHaslo";
            this.Optima_BazaHaslo.PasswordChar = '*';
            this.Optima_BazaHaslo.Size = new System.Drawing.Size(250, 23);
            this.Optima_BazaHaslo.TabIndex = 3;
            this.Optima_BazaHaslo.TextBox = "";
            this.Optima_BazaHaslo.TextLength = 100;
            this.Optima_BazaHaslo.ToolTip = "Hasło do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.Optima_BazaHaslo.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_BazaLogin
            // 
            this.Optima_BazaLogin.AutoScroll = true;
            this.Optima_BazaLogin.CustomWidth = 180;
            this.Optima_BazaLogin.DefaultValue = "";
            this.Optima_BazaLogin.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_BazaLogin.IsDecimal = false;
            this.Optima_BazaLogin.IsPath = false;
            this.Optima_BazaLogin.IsRequired = false;
            this.Optima_BazaLogin.Label = "Login";
            this.Optima_BazaLogin.Location = new System.Drawing.Point(324, 19);
            this.Optima_BazaLogin.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_BazaLogin.Name = "Optima_BazaLogin";
            this.Optima_BazaLogin.PasswordChar = '\0';
            this.Optima_BazaLogin.Size = new System.Drawing.Size(264, 23);
            this.Optima_BazaLogin.TabIndex = 2;
            this.Optima_BazaLogin.TextBox = "";
            this.Optima_BazaLogin.TextLength = 100;
            this.Optima_BazaLogin.ToolTip = "Login do bazy danych. Jeśli korzystasz z logowania Windows, pozostaw puste.";
            this.Optima_BazaLogin.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_NazwaPodmiotu
            // 
            this.Optima_NazwaPodmiotu.AutoScroll = true;
            this.Optima_NazwaPodmiotu.CustomWidth = 200;
            this.Optima_NazwaPodmiotu.DefaultValue = "";
            this.Optima_NazwaPodmiotu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_NazwaPodmiotu.IsDecimal = false;
            this.Optima_NazwaPodmiotu.IsPath = false;
            this.Optima_NazwaPodmiotu.IsRequired = false;
            this.Optima_NazwaPodmiotu.Label = "Nazwa bazy";
            this.Optima_NazwaPodmiotu.Location = new System.Drawing.Point(6, 48);
            this.Optima_NazwaPodmiotu.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_NazwaPodmiotu.Name = "Optima_NazwaPodmiotu";
            this.Optima_NazwaPodmiotu.PasswordChar = '\0';
            this.Optima_NazwaPodmiotu.Size = new System.Drawing.Size(312, 23);
            this.Optima_NazwaPodmiotu.TabIndex = 4;
            this.Optima_NazwaPodmiotu.TextBox = "";
            this.Optima_NazwaPodmiotu.TextLength = 100;
            this.Optima_NazwaPodmiotu.ToolTip = "Nazwa bazy systemu księgowego - pokrywa się z nazwą bazy danych.";
            this.Optima_NazwaPodmiotu.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_BazaSerwer
            // 
            this.Optima_BazaSerwer.AutoScroll = true;
            this.Optima_BazaSerwer.CustomWidth = 200;
            this.Optima_BazaSerwer.DefaultValue = "";
            this.Optima_BazaSerwer.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_BazaSerwer.IsDecimal = false;
            this.Optima_BazaSerwer.IsPath = false;
            this.Optima_BazaSerwer.IsRequired = true;
            this.Optima_BazaSerwer.Label = "Serwer bazy danych";
            this.Optima_BazaSerwer.Location = new System.Drawing.Point(6, 19);
            this.Optima_BazaSerwer.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_BazaSerwer.Name = "Optima_BazaSerwer";
            this.Optima_BazaSerwer.PasswordChar = '\0';
            this.Optima_BazaSerwer.Size = new System.Drawing.Size(312, 23);
            this.Optima_BazaSerwer.TabIndex = 1;
            this.Optima_BazaSerwer.TextBox = "";
            this.Optima_BazaSerwer.TextLength = 100;
            this.Optima_BazaSerwer.ToolTip = "Serwer bazy danych - jeśli nie wiesz co wpisać skontaktuj się z osobą administrującą systemem księgowym";
            this.Optima_BazaSerwer.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_Katalog
            // 
            this.Optima_Katalog.AutoScroll = true;
            this.Optima_Katalog.CustomWidth = 350;
            this.Optima_Katalog.DefaultValue = "";
            this.Optima_Katalog.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_Katalog.IsDecimal = false;
            this.Optima_Katalog.IsPath = true;
            this.Optima_Katalog.IsRequired = false;
            this.Optima_Katalog.Label = "Katalog z zainstalowanym systemem księgowym";
            this.Optima_Katalog.Location = new System.Drawing.Point(6, 103);
            this.Optima_Katalog.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_Katalog.Name = "Optima_Katalog";
            this.Optima_Katalog.PasswordChar = '\0';
            this.Optima_Katalog.Size = new System.Drawing.Size(740, 23);
            this.Optima_Katalog.TabIndex = 7;
            this.Optima_Katalog.TextBox = "";
            this.Optima_Katalog.TextLength = 100;
            this.Optima_Katalog.ToolTip = "Katalog z zainstalowanym systemem księgowym (bez ukośnika na końcu)";
            this.Optima_Katalog.ZalezneOdInnejKontrolki = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BrakPolaczenia);
            this.panel1.Controls.Add(this.BrakPolaczeniaZnak);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(862, 18);
            this.panel1.TabIndex = 6;
            // 
            // BrakPolaczenia
            // 
            this.BrakPolaczenia.AutoSize = true;
            this.BrakPolaczenia.ForeColor = System.Drawing.Color.Red;
            this.BrakPolaczenia.Location = new System.Drawing.Point(27, 1);
            this.BrakPolaczenia.Name = "BrakPolaczenia";
            this.BrakPolaczenia.Size = new System.Drawing.Size(575, 13);
            this.BrakPolaczenia.TabIndex = 4;
            this.BrakPolaczenia.Text = "Brak połączenia z systemem CDN Optima. Wpisz dane do połączenia i kliknij Testuj aby sprawdzić poprawność danych.";
            // 
            // BrakPolaczeniaZnak
            // 
            this.BrakPolaczeniaZnak.Location = new System.Drawing.Point(1, -3);
            this.BrakPolaczeniaZnak.Name = "BrakPolaczeniaZnak";
            this.BrakPolaczeniaZnak.Size = new System.Drawing.Size(20, 20);
            this.BrakPolaczeniaZnak.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BrakPolaczeniaZnak.TabIndex = 5;
            this.BrakPolaczeniaZnak.TabStop = false;
            // 
            // Optima_OpcjeOdczytuDanych
            // 
            this.Optima_OpcjeOdczytuDanych.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Optima_OpcjeOdczytuDanych.Controls.Add(this.tableLayoutPanel2);
            this.Optima_OpcjeOdczytuDanych.Location = new System.Drawing.Point(3, 217);
            this.Optima_OpcjeOdczytuDanych.Name = "Optima_OpcjeOdczytuDanych";
            this.Optima_OpcjeOdczytuDanych.Size = new System.Drawing.Size(862, 170);
            this.Optima_OpcjeOdczytuDanych.TabIndex = 2;
            this.Optima_OpcjeOdczytuDanych.TabStop = false;
            this.Optima_OpcjeOdczytuDanych.Text = "Opcje odczytu danych";
            this.Optima_OpcjeOdczytuDanych.Enter += new System.EventHandler(this.Optima_OpcjeOdczytuDanych_Enter);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.Optima_StanyTowarowZRezerwacja, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.Optima_AutomatyczneTworzenieNowychProduktow, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.Optima_NazwaCeny, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.Optima_PolaWlasneIRozszerzone, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.Optima_PoczatekKategoriiDoEksportu, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.Optima_PoleProducent, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.Optima_NazwaMagazynu, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.Optima_MagazynSumowanie, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.Optima_PoleZdjecia, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.Optima_WyrazenieRegularneZGrup, 1, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(856, 151);
            this.tableLayoutPanel2.TabIndex = 35;
            // 
            // Optima_StanyTowarowZRezerwacja
            // 
            this.Optima_StanyTowarowZRezerwacja.BlockVisibility = false;
            this.Optima_StanyTowarowZRezerwacja.CustomWidth = 200;
            this.Optima_StanyTowarowZRezerwacja.DefaultValue = "Nie";
            this.Optima_StanyTowarowZRezerwacja.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_StanyTowarowZRezerwacja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_StanyTowarowZRezerwacja.IsRequired = false;
            this.Optima_StanyTowarowZRezerwacja.Label = "Stany";
            this.Optima_StanyTowarowZRezerwacja.Location = new System.Drawing.Point(3, 126);
            this.Optima_StanyTowarowZRezerwacja.MinimumSize = new System.Drawing.Size(220, 26);
            this.Optima_StanyTowarowZRezerwacja.Name = "Optima_StanyTowarowZRezerwacja";
            this.Optima_StanyTowarowZRezerwacja.SelectedIndex = -1;
            this.Optima_StanyTowarowZRezerwacja.SelectedItem = "";
            this.Optima_StanyTowarowZRezerwacja.Size = new System.Drawing.Size(422, 31);
            this.Optima_StanyTowarowZRezerwacja.TabIndex = 38;
            this.Optima_StanyTowarowZRezerwacja.ToolTip = "";
            // 
            // Optima_AutomatyczneTworzenieNowychProduktow
            // 
            this.Optima_AutomatyczneTworzenieNowychProduktow.AutoScroll = true;
            this.Optima_AutomatyczneTworzenieNowychProduktow.BlockVisibility = false;
            this.Optima_AutomatyczneTworzenieNowychProduktow.CustomWidth = 200;
            this.Optima_AutomatyczneTworzenieNowychProduktow.DefaultValue = "2";
            this.Optima_AutomatyczneTworzenieNowychProduktow.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.Optima_AutomatyczneTworzenieNowychProduktow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_AutomatyczneTworzenieNowychProduktow.IsRequired = false;
            this.Optima_AutomatyczneTworzenieNowychProduktow.Label = "Automatyczne tworzenie nowych tow.";
            this.Optima_AutomatyczneTworzenieNowychProduktow.Location = new System.Drawing.Point(431, 126);
            this.Optima_AutomatyczneTworzenieNowychProduktow.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_AutomatyczneTworzenieNowychProduktow.Name = "Optima_AutomatyczneTworzenieNowychProduktow";
            this.Optima_AutomatyczneTworzenieNowychProduktow.SelectedIndex = -1;
            this.Optima_AutomatyczneTworzenieNowychProduktow.SelectedItem = "";
            this.Optima_AutomatyczneTworzenieNowychProduktow.Size = new System.Drawing.Size(422, 31);
            this.Optima_AutomatyczneTworzenieNowychProduktow.TabIndex = 35;
            this.Optima_AutomatyczneTworzenieNowychProduktow.ToolTip = "Parametr określa, czy przy imporcie zamówień z towarami, których nie ma w systemie księgowym, tworzyć nowe produkty. \r\nAby towar został dodany, musi posiadać indeks/symbol w sklepie.";
            // 
            // Optima_NazwaCeny
            // 
            this.Optima_NazwaCeny.AutoScroll = true;
            this.Optima_NazwaCeny.BlockVisibility = false;
            this.Optima_NazwaCeny.CustomWidth = 150;
            this.Optima_NazwaCeny.DefaultValue = null;
            this.Optima_NazwaCeny.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_NazwaCeny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_NazwaCeny.IsRequired = true;
            this.Optima_NazwaCeny.Label = "Cena główna";
            this.Optima_NazwaCeny.Location = new System.Drawing.Point(3, 3);
            this.Optima_NazwaCeny.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_NazwaCeny.Name = "Optima_NazwaCeny";
            this.Optima_NazwaCeny.SelectedIndex = -1;
            this.Optima_NazwaCeny.SelectedItem = "";
            this.Optima_NazwaCeny.Size = new System.Drawing.Size(422, 24);
            this.Optima_NazwaCeny.TabIndex = 10;
            this.Optima_NazwaCeny.ToolTip = "Poziom ceny który będzie wysyłany do sklepu";
            // 
            // Optima_PolaWlasneIRozszerzone
            // 
            this.Optima_PolaWlasneIRozszerzone.AutoScroll = true;
            this.Optima_PolaWlasneIRozszerzone.BlockVisibility = false;
            this.Optima_PolaWlasneIRozszerzone.CustomWidth = 200;
            this.Optima_PolaWlasneIRozszerzone.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Intermediate;
            this.Optima_PolaWlasneIRozszerzone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_PolaWlasneIRozszerzone.IsRequired = false;
            this.Optima_PolaWlasneIRozszerzone.Label = "Pola  do eksportu";
            this.Optima_PolaWlasneIRozszerzone.Location = new System.Drawing.Point(431, 3);
            this.Optima_PolaWlasneIRozszerzone.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_PolaWlasneIRozszerzone.Name = "Optima_PolaWlasneIRozszerzone";
            this.Optima_PolaWlasneIRozszerzone.SelectedItems = "";
            this.Optima_PolaWlasneIRozszerzone.Separator = ',';
            this.Optima_PolaWlasneIRozszerzone.Size = new System.Drawing.Size(422, 24);
            this.Optima_PolaWlasneIRozszerzone.TabIndex = 25;
            this.Optima_PolaWlasneIRozszerzone.ToolTip = "Lista pól własnych / atrybutów które mają być pokazywane w sklepie (np. rozmiar obuwia, kolor) rozdzielanych średnikiem.";
            // 
            // Optima_PoczatekKategoriiDoEksportu
            // 
            this.Optima_PoczatekKategoriiDoEksportu.CustomWidth = 145;
            this.Optima_PoczatekKategoriiDoEksportu.DefaultValue = "";
            this.Optima_PoczatekKategoriiDoEksportu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_PoczatekKategoriiDoEksportu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_PoczatekKategoriiDoEksportu.IsDecimal = false;
            this.Optima_PoczatekKategoriiDoEksportu.IsPath = false;
            this.Optima_PoczatekKategoriiDoEksportu.IsRequired = false;
            this.Optima_PoczatekKategoriiDoEksportu.Label = "Kody grup, z których produkty zostaną wyeksportowane";
            this.Optima_PoczatekKategoriiDoEksportu.Location = new System.Drawing.Point(3, 93);
            this.Optima_PoczatekKategoriiDoEksportu.MinimumSize = new System.Drawing.Size(220, 26);
            this.Optima_PoczatekKategoriiDoEksportu.Name = "Optima_PoczatekKategoriiDoEksportu";
            this.Optima_PoczatekKategoriiDoEksportu.PasswordChar = '\0';
            this.Optima_PoczatekKategoriiDoEksportu.Size = new System.Drawing.Size(422, 26);
            this.Optima_PoczatekKategoriiDoEksportu.TabIndex = 27;
            this.Optima_PoczatekKategoriiDoEksportu.TextBox = "";
            this.Optima_PoczatekKategoriiDoEksportu.TextLength = 100;
            this.Optima_PoczatekKategoriiDoEksportu.ToolTip = "Kody grup mogą być oddzielone średnikiem";
            this.Optima_PoczatekKategoriiDoEksportu.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_PoleProducent
            // 
            this.Optima_PoleProducent.BlockVisibility = false;
            this.Optima_PoleProducent.CustomWidth = 150;
            this.Optima_PoleProducent.DefaultValue = "";
            this.Optima_PoleProducent.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.Optima_PoleProducent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_PoleProducent.IsRequired = false;
            this.Optima_PoleProducent.Label = "Pole producenta";
            this.Optima_PoleProducent.Location = new System.Drawing.Point(431, 63);
            this.Optima_PoleProducent.MinimumSize = new System.Drawing.Size(220, 26);
            this.Optima_PoleProducent.Name = "Optima_PoleProducent";
            this.Optima_PoleProducent.SelectedIndex = -1;
            this.Optima_PoleProducent.SelectedItem = "";
            this.Optima_PoleProducent.Size = new System.Drawing.Size(422, 26);
            this.Optima_PoleProducent.TabIndex = 33;
            this.Optima_PoleProducent.ToolTip = "Pole z którego zostanie pobrana nazwa producenta danego towaru";
            this.Optima_PoleProducent.SelectedItemChanged += new System.EventHandler(this.Optima_PoleProducent_SelectedItemChanged);
            // 
            // Optima_NazwaMagazynu
            // 
            this.Optima_NazwaMagazynu.AutoScroll = true;
            this.Optima_NazwaMagazynu.BlockVisibility = false;
            this.Optima_NazwaMagazynu.CustomWidth = 150;
            this.Optima_NazwaMagazynu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_NazwaMagazynu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_NazwaMagazynu.IsRequired = false;
            this.Optima_NazwaMagazynu.Label = "Symbol / nazwa magazynu";
            this.Optima_NazwaMagazynu.Location = new System.Drawing.Point(3, 33);
            this.Optima_NazwaMagazynu.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_NazwaMagazynu.Name = "Optima_NazwaMagazynu";
            this.Optima_NazwaMagazynu.SelectedItems = "";
            this.Optima_NazwaMagazynu.Separator = ';';
            this.Optima_NazwaMagazynu.Size = new System.Drawing.Size(422, 24);
            this.Optima_NazwaMagazynu.TabIndex = 14;
            this.Optima_NazwaMagazynu.ToolTip = "Symbol magazynu z którego będą pobierane informacje o dostępności towarów oraz na który będą zapisywane dokumenty sprzedaży";
            // 
            // Optima_MagazynSumowanie
            // 
            this.Optima_MagazynSumowanie.AutoScroll = true;
            this.Optima_MagazynSumowanie.BlockVisibility = true;
            this.Optima_MagazynSumowanie.CustomWidth = 150;
            this.Optima_MagazynSumowanie.DefaultValue = null;
            this.Optima_MagazynSumowanie.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_MagazynSumowanie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_MagazynSumowanie.IsRequired = false;
            this.Optima_MagazynSumowanie.Label = "Sumowanie ilości dla wszystkich magazynów";
            this.Optima_MagazynSumowanie.Location = new System.Drawing.Point(431, 33);
            this.Optima_MagazynSumowanie.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_MagazynSumowanie.Name = "Optima_MagazynSumowanie";
            this.Optima_MagazynSumowanie.SelectedIndex = -1;
            this.Optima_MagazynSumowanie.SelectedItem = "";
            this.Optima_MagazynSumowanie.Size = new System.Drawing.Size(422, 24);
            this.Optima_MagazynSumowanie.TabIndex = 15;
            this.Optima_MagazynSumowanie.ToolTip = "Jeżeli jest zaznaczone na TAK, to stany z wszystkich magazynów będą zsumowane. Jeśli nie, będą zapisane osobno dla każdego magazynu.";
            this.Optima_MagazynSumowanie.Visible = false;
            // 
            // Optima_PoleZdjecia
            // 
            this.Optima_PoleZdjecia.BlockVisibility = false;
            this.Optima_PoleZdjecia.CustomWidth = 150;
            this.Optima_PoleZdjecia.DefaultValue = "";
            this.Optima_PoleZdjecia.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_PoleZdjecia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_PoleZdjecia.IsRequired = false;
            this.Optima_PoleZdjecia.Label = "Atrybut z którego pobierać zdjęcia";
            this.Optima_PoleZdjecia.Location = new System.Drawing.Point(3, 63);
            this.Optima_PoleZdjecia.MinimumSize = new System.Drawing.Size(220, 26);
            this.Optima_PoleZdjecia.Name = "Optima_PoleZdjecia";
            this.Optima_PoleZdjecia.SelectedIndex = -1;
            this.Optima_PoleZdjecia.SelectedItem = "";
            this.Optima_PoleZdjecia.Size = new System.Drawing.Size(422, 26);
            this.Optima_PoleZdjecia.TabIndex = 34;
            this.Optima_PoleZdjecia.ToolTip = "Atrybut typu binarnego, z którego zostaną pobrane zdjęcia";
            // 
            // Optima_WyrazenieRegularneZGrup
            // 
            this.Optima_WyrazenieRegularneZGrup.CustomWidth = 280;
            this.Optima_WyrazenieRegularneZGrup.DefaultValue = "\\\\ PRODUCENCI ?\\\\ (?<producent>.*)";
            this.Optima_WyrazenieRegularneZGrup.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_WyrazenieRegularneZGrup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_WyrazenieRegularneZGrup.IsDecimal = false;
            this.Optima_WyrazenieRegularneZGrup.IsPath = false;
            this.Optima_WyrazenieRegularneZGrup.IsRequired = false;
            this.Optima_WyrazenieRegularneZGrup.Label = "Wyrażenie regularne z grup";
            this.Optima_WyrazenieRegularneZGrup.Location = new System.Drawing.Point(431, 93);
            this.Optima_WyrazenieRegularneZGrup.MinimumSize = new System.Drawing.Size(220, 26);
            this.Optima_WyrazenieRegularneZGrup.Name = "Optima_WyrazenieRegularneZGrup";
            this.Optima_WyrazenieRegularneZGrup.PasswordChar = '\0';
            this.Optima_WyrazenieRegularneZGrup.Size = new System.Drawing.Size(422, 26);
            this.Optima_WyrazenieRegularneZGrup.TabIndex = 39;
            this.Optima_WyrazenieRegularneZGrup.TextBox = "\\ PRODUCENCI\\(?<producent>.*)\\";
            this.Optima_WyrazenieRegularneZGrup.TextLength = 100;
            this.Optima_WyrazenieRegularneZGrup.ToolTip = "";
            this.Optima_WyrazenieRegularneZGrup.Visible = false;
            this.Optima_WyrazenieRegularneZGrup.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_OpcjeZapisuDanych
            // 
            this.Optima_OpcjeZapisuDanych.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Optima_OpcjeZapisuDanych.Controls.Add(this.tableLayoutPanel3);
            this.Optima_OpcjeZapisuDanych.Location = new System.Drawing.Point(3, 393);
            this.Optima_OpcjeZapisuDanych.Name = "Optima_OpcjeZapisuDanych";
            this.Optima_OpcjeZapisuDanych.Size = new System.Drawing.Size(862, 113);
            this.Optima_OpcjeZapisuDanych.TabIndex = 3;
            this.Optima_OpcjeZapisuDanych.TabStop = false;
            this.Optima_OpcjeZapisuDanych.Text = "Opcje zapisu danych";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.Optima_TypDokumentuWstawianegoDoSystemu, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.Optima_PoczatkowaWartoscNumeratoraKlientow, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.Optima_FormatujNIP, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.Optima_PrefixSymboluKontrahenta, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.Optima_StatusDokumentu, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(856, 94);
            this.tableLayoutPanel3.TabIndex = 33;
            // 
            // Optima_TypDokumentuWstawianegoDoSystemu
            // 
            this.Optima_TypDokumentuWstawianegoDoSystemu.AutoScroll = true;
            this.Optima_TypDokumentuWstawianegoDoSystemu.BlockVisibility = false;
            this.Optima_TypDokumentuWstawianegoDoSystemu.CustomWidth = 150;
            this.Optima_TypDokumentuWstawianegoDoSystemu.DefaultValue = null;
            this.Optima_TypDokumentuWstawianegoDoSystemu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.Optima_TypDokumentuWstawianegoDoSystemu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_TypDokumentuWstawianegoDoSystemu.IsRequired = true;
            this.Optima_TypDokumentuWstawianegoDoSystemu.Label = "Typ dokumentu wstawianego do systemu";
            this.Optima_TypDokumentuWstawianegoDoSystemu.Location = new System.Drawing.Point(3, 3);
            this.Optima_TypDokumentuWstawianegoDoSystemu.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_TypDokumentuWstawianegoDoSystemu.Name = "Optima_TypDokumentuWstawianegoDoSystemu";
            this.Optima_TypDokumentuWstawianegoDoSystemu.SelectedIndex = -1;
            this.Optima_TypDokumentuWstawianegoDoSystemu.SelectedItem = "";
            this.Optima_TypDokumentuWstawianegoDoSystemu.Size = new System.Drawing.Size(422, 24);
            this.Optima_TypDokumentuWstawianegoDoSystemu.TabIndex = 7;
            this.Optima_TypDokumentuWstawianegoDoSystemu.ToolTip = "Kod dokumentu jaki ma być utworzony w systemie księgowym.";
            // 
            // Optima_PoczatkowaWartoscNumeratoraKlientow
            // 
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.AutoScroll = true;
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.CustomWidth = 150;
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.DefaultValue = "";
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.IsDecimal = true;
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.IsPath = false;
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.IsRequired = false;
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.Label = "Początkowa wartość numeratora klientów";
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.Location = new System.Drawing.Point(431, 33);
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.Name = "Optima_PoczatkowaWartoscNumeratoraKlientow";
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.PasswordChar = '\0';
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.Size = new System.Drawing.Size(422, 24);
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.TabIndex = 32;
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.TextBox = "";
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.TextLength = 100;
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.ToolTip = "Początkowa wartość numeratora klientów";
            this.Optima_PoczatkowaWartoscNumeratoraKlientow.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_FormatujNIP
            // 
            this.Optima_FormatujNIP.AutoScroll = true;
            this.Optima_FormatujNIP.BlockVisibility = false;
            this.Optima_FormatujNIP.CustomWidth = 150;
            this.Optima_FormatujNIP.DefaultValue = "Tak";
            this.Optima_FormatujNIP.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.Optima_FormatujNIP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_FormatujNIP.IsRequired = true;
            this.Optima_FormatujNIP.Label = "Formatuj NIP";
            this.Optima_FormatujNIP.Location = new System.Drawing.Point(3, 63);
            this.Optima_FormatujNIP.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_FormatujNIP.Name = "Optima_FormatujNIP";
            this.Optima_FormatujNIP.SelectedIndex = -1;
            this.Optima_FormatujNIP.SelectedItem = "";
            this.Optima_FormatujNIP.Size = new System.Drawing.Size(422, 28);
            this.Optima_FormatujNIP.TabIndex = 28;
            this.Optima_FormatujNIP.ToolTip = "Parametr określa czy NIP nowych klientów zapisywać z kreskami czy bez.";
            // 
            // Optima_PrefixSymboluKontrahenta
            // 
            this.Optima_PrefixSymboluKontrahenta.AutoScroll = true;
            this.Optima_PrefixSymboluKontrahenta.CustomWidth = 150;
            this.Optima_PrefixSymboluKontrahenta.DefaultValue = "";
            this.Optima_PrefixSymboluKontrahenta.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Advanced;
            this.Optima_PrefixSymboluKontrahenta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_PrefixSymboluKontrahenta.IsDecimal = false;
            this.Optima_PrefixSymboluKontrahenta.IsPath = false;
            this.Optima_PrefixSymboluKontrahenta.IsRequired = false;
            this.Optima_PrefixSymboluKontrahenta.Label = "Prefix symbolu kontrahenta";
            this.Optima_PrefixSymboluKontrahenta.Location = new System.Drawing.Point(431, 3);
            this.Optima_PrefixSymboluKontrahenta.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_PrefixSymboluKontrahenta.Name = "Optima_PrefixSymboluKontrahenta";
            this.Optima_PrefixSymboluKontrahenta.PasswordChar = '\0';
            this.Optima_PrefixSymboluKontrahenta.Size = new System.Drawing.Size(422, 24);
            this.Optima_PrefixSymboluKontrahenta.TabIndex = 31;
            this.Optima_PrefixSymboluKontrahenta.TextBox = "";
            this.Optima_PrefixSymboluKontrahenta.TextLength = 10;
            this.Optima_PrefixSymboluKontrahenta.ToolTip = "";
            this.Optima_PrefixSymboluKontrahenta.ZalezneOdInnejKontrolki = false;
            // 
            // Optima_StatusDokumentu
            // 
            this.Optima_StatusDokumentu.AutoScroll = true;
            this.Optima_StatusDokumentu.BlockVisibility = false;
            this.Optima_StatusDokumentu.CustomWidth = 150;
            this.Optima_StatusDokumentu.DefaultValue = "Wywołaj skutek magazynowy";
            this.Optima_StatusDokumentu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_StatusDokumentu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Optima_StatusDokumentu.IsRequired = true;
            this.Optima_StatusDokumentu.Label = "Status dokumentu";
            this.Optima_StatusDokumentu.Location = new System.Drawing.Point(3, 33);
            this.Optima_StatusDokumentu.MinimumSize = new System.Drawing.Size(231, 0);
            this.Optima_StatusDokumentu.Name = "Optima_StatusDokumentu";
            this.Optima_StatusDokumentu.SelectedIndex = -1;
            this.Optima_StatusDokumentu.SelectedItem = "";
            this.Optima_StatusDokumentu.Size = new System.Drawing.Size(422, 24);
            this.Optima_StatusDokumentu.TabIndex = 26;
            this.Optima_StatusDokumentu.ToolTip = "Status dokumentu zapisywanego do systemu księgowego";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Optima_WykupioneModuly);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 159);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(862, 52);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Moduły";
            // 
            // Optima_WykupioneModuly
            // 
            this.Optima_WykupioneModuly.BlockVisibility = false;
            this.Optima_WykupioneModuly.CustomWidth = 150;
            this.Optima_WykupioneModuly.DefaultValue = "Kasa/Bank";
            this.Optima_WykupioneModuly.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Basic;
            this.Optima_WykupioneModuly.IsRequired = false;
            this.Optima_WykupioneModuly.Label = "Wykupione moduły";
            this.Optima_WykupioneModuly.Location = new System.Drawing.Point(6, 19);
            this.Optima_WykupioneModuly.MinimumSize = new System.Drawing.Size(220, 26);
            this.Optima_WykupioneModuly.Name = "Optima_WykupioneModuly";
            this.Optima_WykupioneModuly.SelectedIndex = -1;
            this.Optima_WykupioneModuly.SelectedItem = "";
            this.Optima_WykupioneModuly.Size = new System.Drawing.Size(422, 26);
            this.Optima_WykupioneModuly.TabIndex = 0;
            this.Optima_WykupioneModuly.ToolTip = "";
            // 
            // TabKonfiguracja1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TabKonfiguracja1";
            this.Size = new System.Drawing.Size(868, 634);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.Optima_OpcjePolaczenia.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BrakPolaczeniaZnak)).EndInit();
            this.Optima_OpcjeOdczytuDanych.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.Optima_OpcjeZapisuDanych.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox Optima_OpcjePolaczenia;
        private System.Windows.Forms.Button Optima_PrzeglądajKatalog;
        private Evrotec.CustomTextBox Optima_Haslo;
        private Evrotec.CustomTextBox Optima_Uzytkownik;
        private Evrotec.CustomTextBox Optima_BazaHaslo;
        private Evrotec.CustomTextBox Optima_BazaLogin;
        private Evrotec.CustomTextBox Optima_NazwaPodmiotu;
        private Evrotec.CustomTextBox Optima_BazaSerwer;
        private Evrotec.CustomTextBox Optima_Katalog;
        private System.Windows.Forms.GroupBox Optima_OpcjeOdczytuDanych;
        private Evrotec.CustomCheckBoxComboBox Optima_PolaWlasneIRozszerzone;
        private Evrotec.CustomComboBox Optima_MagazynSumowanie;
        private Evrotec.CustomComboBox Optima_NazwaCeny;
        private Evrotec.CustomCheckBoxComboBox Optima_NazwaMagazynu;
        private System.Windows.Forms.GroupBox Optima_OpcjeZapisuDanych;
        private Evrotec.CustomComboBox Optima_TypDokumentuWstawianegoDoSystemu;
        private Evrotec.CustomComboBox Optima_StatusDokumentu;
        private Evrotec.CustomComboBox Optima_FormatujNIP;
        private Evrotec.CustomTextBox Optima_PoczatkowaWartoscNumeratoraKlientow;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Evrotec.CustomTextBox Optima_PoczatekKategoriiDoEksportu;
        private Evrotec.CustomTextBox Optima_NazwaFirmy;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label BrakPolaczenia;
        private System.Windows.Forms.PictureBox BrakPolaczeniaZnak;
        private Evrotec.CustomComboBox Optima_PoleProducent;
        private Evrotec.CustomComboBox Optima_PoleZdjecia;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox groupBox1;
        private Evrotec.CustomTextBox Optima_PrefixSymboluKontrahenta;
        private Evrotec.CustomComboBox Optima_WykupioneModuly;
        private Evrotec.CustomComboBox Optima_AutomatyczneTworzenieNowychProduktow;
        private Evrotec.CustomComboBox Optima_StanyTowarowZRezerwacja;
        private Evrotec.CustomTextBox Optima_WyrazenieRegularneZGrup;
    }
}
