namespace HurtowniaProvider {
    partial class TabKonfiguracja1 {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabKonfiguracja1));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Hurtownia_NieWysylajBezZdjec = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.treeListView = new BrightIdeasSoftware.TreeListView();
            this.kategorieHurtownia1 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.kategorieSklep = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvKolumnaZmianaCeny = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.kategorieHurtowniaKolumnaKopiujCeny = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.menuPPM = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.LinkPorducenciSkopiujCeny = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.treeProducenci = new BrightIdeasSoftware.TreeListView();
            this.olvColumnProducent = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnProducentNieEksportuj = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnProducentZmianaCeny = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.kolumnaProducenciKopiowanieCeny = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.treeViewAdv1 = new Aga.Controls.Tree.TreeViewAdv();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.linkPobierzKategorie = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.treeKategorieSklep = new BrightIdeasSoftware.TreeListView();
            this.olvColumn3 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.treeListCenyIndywidualne = new BrightIdeasSoftware.TreeListView();
            this.olvColumnCenyIndSymbol = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnCenyIndRabat = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.Hurtownia_SposóbLiczeniaCen = new Evrotec.CustomComboBox();
            this.Hurtownia_KiedyWieleKategorii = new Evrotec.CustomComboBox();
            this.Hurtownia_NieWysylajBezKategorii = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Hurtownia_NIP = new Evrotec.CustomTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.Hurtownia_BazaLogin = new Evrotec.CustomTextBox();
            this.Hurtownia_AdresCenDetalicznych = new Evrotec.CustomTextBox();
            this.Hurtownia_AdresCenKlienta = new Evrotec.CustomTextBox();
            this.Hurtownia_AdresStany = new Evrotec.CustomTextBox();
            this.Hurtownia_AdresProdukty = new Evrotec.CustomTextBox();
            this.Hurtownia_NazwaPodmiotu = new Evrotec.CustomComboBox();
            this.treeColumnCenyIndSymbol = new Aga.Controls.Tree.TreeColumn();
            this.treeColumnCenyIndRabat = new Aga.Controls.Tree.TreeColumn();
            this.menuPPMFiltr = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.KolumnaKategorieWHurtowni = new Aga.Controls.Tree.TreeColumn();
            this.KolumnaKategorieNaSklepie = new Aga.Controls.Tree.TreeColumn();
            this.KolumnaZmianaCeny = new Aga.Controls.Tree.TreeColumn();
            this.KolumnaRodzajZmianyCeny = new Aga.Controls.Tree.TreeColumn();
            this.nodeCheckBox1 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeNumericUpDown1 = new Aga.Controls.Tree.NodeControls.NodeNumericUpDown();
            this.nodeComboBox2 = new Aga.Controls.Tree.NodeControls.NodeComboBox();
            this.KolumnaProducenciNazwa = new Aga.Controls.Tree.TreeColumn();
            this.KolumnaProducenciZmianaCeny = new Aga.Controls.Tree.TreeColumn();
            this.KolumnnaProducenciRodzajZmianyCeny = new Aga.Controls.Tree.TreeColumn();
            this.nodeTextBox3 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeNumericUpDown2 = new Aga.Controls.Tree.NodeControls.NodeNumericUpDown();
            this.nodeComboBox1 = new Aga.Controls.Tree.NodeControls.NodeComboBox();
            this.Kategorie = new Aga.Controls.Tree.TreeColumn();
            this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this._nodeCheckBox = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this._nodeStateIcon = new Aga.Controls.Tree.NodeControls.NodeStateIcon();
            this._nodeTextBox = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.nodeIlosc = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.groupbox = new Evrotec.CustomComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListView)).BeginInit();
            this.menuPPM.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeProducenci)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeKategorieSklep)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListCenyIndywidualne)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.menuPPMFiltr.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 391F));
            this.tableLayoutPanel1.Controls.Add(this.Hurtownia_NieWysylajBezZdjec, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.Hurtownia_SposóbLiczeniaCen, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.Hurtownia_KiedyWieleKategorii, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.Hurtownia_NieWysylajBezKategorii, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(951, 499);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // Hurtownia_NieWysylajBezZdjec
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.Hurtownia_NieWysylajBezZdjec, 2);
            this.Hurtownia_NieWysylajBezZdjec.Location = new System.Drawing.Point(3, 440);
            this.Hurtownia_NieWysylajBezZdjec.Name = "Hurtownia_NieWysylajBezZdjec";
            this.Hurtownia_NieWysylajBezZdjec.Size = new System.Drawing.Size(359, 24);
            this.Hurtownia_NieWysylajBezZdjec.TabIndex = 8;
            this.Hurtownia_NieWysylajBezZdjec.Text = "Wysyłaj towary tylko ze zdjęciami";
            this.Hurtownia_NieWysylajBezZdjec.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tabControl1, 4);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 213);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(945, 193);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.linkLabel4);
            this.tabPage1.Controls.Add(this.linkLabel2);
            this.tabPage1.Controls.Add(this.treeListView);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(937, 167);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Kategorie z hurtowni";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new System.Drawing.Point(441, 10);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(68, 13);
            this.linkLabel4.TabIndex = 19;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "Skopiuj ceny";
            this.linkLabel4.Visible = false;
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(6, 10);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(113, 13);
            this.linkLabel2.TabIndex = 18;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Zwiń/rozwiń wszystkie";
            this.linkLabel2.Click += new System.EventHandler(this.checkBoxKategorieRozwinWszystkie_CheckedChanged);
            // 
            // treeListView
            // 
            this.treeListView.AllColumns.Add(this.kategorieHurtownia1);
            this.treeListView.AllColumns.Add(this.kategorieSklep);
            this.treeListView.AllColumns.Add(this.olvKolumnaZmianaCeny);
            this.treeListView.AllColumns.Add(this.kategorieHurtowniaKolumnaKopiujCeny);
            this.treeListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.treeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.kategorieHurtownia1,
            this.kategorieSklep,
            this.olvKolumnaZmianaCeny,
            this.kategorieHurtowniaKolumnaKopiujCeny});
            this.treeListView.ContextMenuStrip = this.menuPPM;
            this.treeListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeListView.EmptyListMsg = "Pobierz ofertę aby edytować kategorie";
            this.treeListView.EmptyListMsgFont = new System.Drawing.Font("Segoe UI", 14.25F);
            this.treeListView.FullRowSelect = true;
            this.treeListView.HideSelection = false;
            this.treeListView.IsSimpleDragSource = true;
            this.treeListView.IsSimpleDropSink = true;
            this.treeListView.Location = new System.Drawing.Point(6, 29);
            this.treeListView.MultiSelect = false;
            this.treeListView.Name = "treeListView";
            this.treeListView.UseCellFormatEvents = true;
            this.treeListView.OwnerDraw = true;
            this.treeListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.treeListView.ShowCommandMenuOnRightClick = true;
            this.treeListView.ShowGroups = false;
            this.treeListView.ShowImagesOnSubItems = true;
            this.treeListView.ShowItemToolTips = true;
            this.treeListView.Size = new System.Drawing.Size(925, 132);
            this.treeListView.TabIndex = 14;
            this.treeListView.UseCompatibleStateImageBehavior = false;
            this.treeListView.UseExplorerTheme = true;
            this.treeListView.UseFiltering = true;
            this.treeListView.UseHotItem = true;
            this.treeListView.UseHyperlinks = true;
            this.treeListView.View = System.Windows.Forms.View.Details;
            this.treeListView.VirtualMode = true;
            this.treeListView.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.treeListView_CellEditStarting);
            this.treeListView.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.treeListView_CellClick);
            this.treeListView.FormatCell += new System.EventHandler<BrightIdeasSoftware.FormatCellEventArgs>(this.treeListView_FormatCell);
            // 
            // kategorieHurtownia1
            // 
            this.kategorieHurtownia1.Text = "Kategorie z hurtowni";
            this.kategorieHurtownia1.Width = 255;
            // 
            // kategorieSklep
            // 
            this.kategorieSklep.Text = "Kategorie w Twoim sklepie";
            this.kategorieSklep.ToolTipText = "Aby przypisać swoją kategorię kliknij dwa razy ";
            this.kategorieSklep.Width = 177;
            // 
            // olvKolumnaZmianaCeny
            // 
            this.olvKolumnaZmianaCeny.AutoCompleteEditor = false;
            this.olvKolumnaZmianaCeny.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvKolumnaZmianaCeny.Groupable = false;
            this.olvKolumnaZmianaCeny.IsEditable = false;
            this.olvKolumnaZmianaCeny.Searchable = false;
            this.olvKolumnaZmianaCeny.Text = "Zmiana ceny";
            this.olvKolumnaZmianaCeny.Width = 300;
            // 
            // kategorieHurtowniaKolumnaKopiujCeny
            // 
            this.kategorieHurtowniaKolumnaKopiujCeny.Hyperlink = true;
            this.kategorieHurtowniaKolumnaKopiujCeny.IsEditable = false;
            this.kategorieHurtowniaKolumnaKopiujCeny.Searchable = false;
            this.kategorieHurtowniaKolumnaKopiujCeny.Sortable = false;
            this.kategorieHurtowniaKolumnaKopiujCeny.Text = "Kopiowanie cen na pozostałe kat.";
            this.kategorieHurtowniaKolumnaKopiujCeny.Width = 180;
            // 
            // menuPPM
            // 
            this.menuPPM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.menuPPM.Name = "contextMenuStrip1";
            this.menuPPM.Size = new System.Drawing.Size(138, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(137, 22);
            this.toolStripMenuItem1.Text = "Dodaj nową";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(137, 22);
            this.toolStripMenuItem2.Text = "Usuń";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.LinkPorducenciSkopiujCeny);
            this.tabPage2.Controls.Add(this.linkLabel3);
            this.tabPage2.Controls.Add(this.treeProducenci);
            this.tabPage2.Controls.Add(this.treeViewAdv1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(937, 167);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Producenci z hurtowni";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // LinkPorducenciSkopiujCeny
            // 
            this.LinkPorducenciSkopiujCeny.AutoSize = true;
            this.LinkPorducenciSkopiujCeny.Location = new System.Drawing.Point(315, 11);
            this.LinkPorducenciSkopiujCeny.Name = "LinkPorducenciSkopiujCeny";
            this.LinkPorducenciSkopiujCeny.Size = new System.Drawing.Size(68, 13);
            this.LinkPorducenciSkopiujCeny.TabIndex = 20;
            this.LinkPorducenciSkopiujCeny.TabStop = true;
            this.LinkPorducenciSkopiujCeny.Text = "Skopiuj ceny";
            this.LinkPorducenciSkopiujCeny.Visible = false;
            this.LinkPorducenciSkopiujCeny.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkProducenciSkopiujCeny_LinkClicked);
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(6, 11);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(219, 13);
            this.linkLabel3.TabIndex = 18;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "Zaznacz wszystkie (lub odwróć zaznaczenie)";
            this.linkLabel3.Click += new System.EventHandler(this.checkBoxProducenciOdwrocZaznaczenie_CheckedChanged);
            // 
            // treeProducenci
            // 
            this.treeProducenci.AllColumns.Add(this.olvColumnProducent);
            this.treeProducenci.AllColumns.Add(this.olvColumnProducentNieEksportuj);
            this.treeProducenci.AllColumns.Add(this.olvColumnProducentZmianaCeny);
            this.treeProducenci.AllColumns.Add(this.kolumnaProducenciKopiowanieCeny);
            this.treeProducenci.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeProducenci.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.treeProducenci.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnProducent,
            this.olvColumnProducentNieEksportuj,
            this.olvColumnProducentZmianaCeny,
            this.kolumnaProducenciKopiowanieCeny});
            this.treeProducenci.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeProducenci.EmptyListMsg = "Pobierz ofertę aby edytować producentów";
            this.treeProducenci.EmptyListMsgFont = new System.Drawing.Font("Segoe UI", 14.25F);
            this.treeProducenci.FullRowSelect = true;
            this.treeProducenci.HideSelection = false;
            this.treeProducenci.IsSimpleDragSource = true;
            this.treeProducenci.IsSimpleDropSink = true;
            this.treeProducenci.Location = new System.Drawing.Point(6, 33);
            this.treeProducenci.MultiSelect = false;
            this.treeProducenci.Name = "treeProducenci";
            this.treeProducenci.OwnerDraw = true;
            this.treeProducenci.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.treeProducenci.ShowCommandMenuOnRightClick = true;
            this.treeProducenci.ShowGroups = false;
            this.treeProducenci.ShowImagesOnSubItems = true;
            this.treeProducenci.ShowItemToolTips = true;
            this.treeProducenci.Size = new System.Drawing.Size(925, 128);
            this.treeProducenci.TabIndex = 15;
            this.treeProducenci.UseCompatibleStateImageBehavior = false;
            this.treeProducenci.UseExplorerTheme = true;
            this.treeProducenci.UseFiltering = true;
            this.treeProducenci.UseHotItem = true;
            this.treeProducenci.UseHyperlinks = true;
            this.treeProducenci.View = System.Windows.Forms.View.Details;
            this.treeProducenci.VirtualMode = true;
            this.treeProducenci.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.treeListView_CellClick);
            // 
            // olvColumnProducent
            // 
            this.olvColumnProducent.Text = "Producent";
            this.olvColumnProducent.Width = 129;
            // 
            // olvColumnProducentNieEksportuj
            // 
            this.olvColumnProducentNieEksportuj.CheckBoxes = true;
            this.olvColumnProducentNieEksportuj.Text = "Nie eksportuj tego producenta";
            this.olvColumnProducentNieEksportuj.Width = 177;
            // 
            // olvColumnProducentZmianaCeny
            // 
            this.olvColumnProducentZmianaCeny.IsEditable = false;
            this.olvColumnProducentZmianaCeny.Text = "Zmiana ceny";
            this.olvColumnProducentZmianaCeny.Width = 340;
            // 
            // kolumnaProducenciKopiowanieCeny
            // 
            this.kolumnaProducenciKopiowanieCeny.Hyperlink = true;
            this.kolumnaProducenciKopiowanieCeny.Text = "Kopiowanie cen na pozostałych prod.";
            this.kolumnaProducenciKopiowanieCeny.Width = 201;
            // 
            // treeViewAdv1
            // 
            this.treeViewAdv1.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewAdv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewAdv1.DefaultToolTipProvider = null;
            this.treeViewAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewAdv1.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeViewAdv1.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewAdv1.Location = new System.Drawing.Point(3, 3);
            this.treeViewAdv1.Model = null;
            this.treeViewAdv1.Name = "treeViewAdv1";
            this.treeViewAdv1.SelectedNode = null;
            this.treeViewAdv1.Size = new System.Drawing.Size(931, 161);
            this.treeViewAdv1.TabIndex = 0;
            this.treeViewAdv1.Text = "treeViewAdv1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.linkPobierzKategorie);
            this.tabPage3.Controls.Add(this.linkLabel1);
            this.tabPage3.Controls.Add(this.treeKategorieSklep);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(937, 167);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Kategorie na sklepie";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // linkPobierzKategorie
            // 
            this.linkPobierzKategorie.AutoSize = true;
            this.linkPobierzKategorie.Location = new System.Drawing.Point(358, 10);
            this.linkPobierzKategorie.Name = "linkPobierzKategorie";
            this.linkPobierzKategorie.Size = new System.Drawing.Size(100, 13);
            this.linkPobierzKategorie.TabIndex = 18;
            this.linkPobierzKategorie.TabStop = true;
            this.linkPobierzKategorie.Text = "Pobierz kategorie z ";
            this.linkPobierzKategorie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkPobierzKategorieZeSklepu_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(6, 10);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(113, 13);
            this.linkLabel1.TabIndex = 17;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Zwiń/rozwiń wszystkie";
            this.linkLabel1.Click += new System.EventHandler(this.checkBoxKategorieRozwinWszystkie_CheckedChanged);
            // 
            // treeKategorieSklep
            // 
            this.treeKategorieSklep.AllColumns.Add(this.olvColumn3);
            this.treeKategorieSklep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeKategorieSklep.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.treeKategorieSklep.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn3});
            this.treeKategorieSklep.ContextMenuStrip = this.menuPPM;
            this.treeKategorieSklep.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeKategorieSklep.EmptyListMsg = "Użyj prawego przycisku myszy aby edytować kategorie";
            this.treeKategorieSklep.EmptyListMsgFont = new System.Drawing.Font("Segoe UI", 14.25F);
            this.treeKategorieSklep.FullRowSelect = true;
            this.treeKategorieSklep.HideSelection = false;
            this.treeKategorieSklep.IsSimpleDragSource = true;
            this.treeKategorieSklep.IsSimpleDropSink = true;
            this.treeKategorieSklep.Location = new System.Drawing.Point(6, 30);
            this.treeKategorieSklep.MultiSelect = false;
            this.treeKategorieSklep.Name = "treeKategorieSklep";
            this.treeKategorieSklep.OwnerDraw = true;
            this.treeKategorieSklep.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.treeKategorieSklep.ShowCommandMenuOnRightClick = true;
            this.treeKategorieSklep.ShowGroups = false;
            this.treeKategorieSklep.ShowImagesOnSubItems = true;
            this.treeKategorieSklep.ShowItemToolTips = true;
            this.treeKategorieSklep.Size = new System.Drawing.Size(928, 134);
            this.treeKategorieSklep.TabIndex = 15;
            this.treeKategorieSklep.UseCompatibleStateImageBehavior = false;
            this.treeKategorieSklep.UseExplorerTheme = true;
            this.treeKategorieSklep.UseFiltering = true;
            this.treeKategorieSklep.UseHotItem = true;
            this.treeKategorieSklep.View = System.Windows.Forms.View.Details;
            this.treeKategorieSklep.VirtualMode = true;
            // 
            // olvColumn3
            // 
            this.olvColumn3.Text = "Nazwa kategorii";
            this.olvColumn3.Width = 255;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.treeListCenyIndywidualne);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(937, 167);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Ceny indywidualne";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // treeListCenyIndywidualne
            // 
            this.treeListCenyIndywidualne.AllColumns.Add(this.olvColumnCenyIndSymbol);
            this.treeListCenyIndywidualne.AllColumns.Add(this.olvColumnCenyIndRabat);
            this.treeListCenyIndywidualne.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListCenyIndywidualne.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.treeListCenyIndywidualne.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnCenyIndSymbol,
            this.olvColumnCenyIndRabat});
            this.treeListCenyIndywidualne.ContextMenuStrip = this.menuPPM;
            this.treeListCenyIndywidualne.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeListCenyIndywidualne.EmptyListMsg = "Dodaj symbol lub kod kreskowy produktu i ustal jego nową cenę";
            this.treeListCenyIndywidualne.EmptyListMsgFont = new System.Drawing.Font("Segoe UI", 14.25F);
            this.treeListCenyIndywidualne.FullRowSelect = true;
            this.treeListCenyIndywidualne.HideSelection = false;
            this.treeListCenyIndywidualne.IsSimpleDragSource = true;
            this.treeListCenyIndywidualne.IsSimpleDropSink = true;
            this.treeListCenyIndywidualne.Location = new System.Drawing.Point(6, 26);
            this.treeListCenyIndywidualne.MultiSelect = false;
            this.treeListCenyIndywidualne.Name = "treeListCenyIndywidualne";
            this.treeListCenyIndywidualne.OwnerDraw = true;
            this.treeListCenyIndywidualne.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.treeListCenyIndywidualne.ShowCommandMenuOnRightClick = true;
            this.treeListCenyIndywidualne.ShowGroups = false;
            this.treeListCenyIndywidualne.ShowImagesOnSubItems = true;
            this.treeListCenyIndywidualne.ShowItemToolTips = true;
            this.treeListCenyIndywidualne.Size = new System.Drawing.Size(931, 135);
            this.treeListCenyIndywidualne.TabIndex = 15;
            this.treeListCenyIndywidualne.UseCompatibleStateImageBehavior = false;
            this.treeListCenyIndywidualne.UseExplorerTheme = true;
            this.treeListCenyIndywidualne.UseFiltering = true;
            this.treeListCenyIndywidualne.UseHotItem = true;
            this.treeListCenyIndywidualne.View = System.Windows.Forms.View.Details;
            this.treeListCenyIndywidualne.VirtualMode = true;
            this.treeListCenyIndywidualne.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.treeListView_CellClick);
            // 
            // olvColumnCenyIndSymbol
            // 
            this.olvColumnCenyIndSymbol.Text = "Symbol lub kod kreskowy towaru";
            this.olvColumnCenyIndSymbol.Width = 255;
            // 
            // olvColumnCenyIndRabat
            // 
            this.olvColumnCenyIndRabat.AutoCompleteEditor = false;
            this.olvColumnCenyIndRabat.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvColumnCenyIndRabat.Groupable = false;
            this.olvColumnCenyIndRabat.IsEditable = false;
            this.olvColumnCenyIndRabat.Searchable = false;
            this.olvColumnCenyIndRabat.Text = "Zmiana ceny";
            this.olvColumnCenyIndRabat.Width = 500;
            // 
            // Hurtownia_SposóbLiczeniaCen
            // 
            this.Hurtownia_SposóbLiczeniaCen.BlockVisibility = false;
            this.tableLayoutPanel1.SetColumnSpan(this.Hurtownia_SposóbLiczeniaCen, 2);
            this.Hurtownia_SposóbLiczeniaCen.CustomWidth = 360;
            this.Hurtownia_SposóbLiczeniaCen.DefaultValue = null;
            this.Hurtownia_SposóbLiczeniaCen.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.ExpertsOnly;
            this.Hurtownia_SposóbLiczeniaCen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Hurtownia_SposóbLiczeniaCen.IsRequired = true;
            this.Hurtownia_SposóbLiczeniaCen.Label = "Sposób liczenia cen";
            this.Hurtownia_SposóbLiczeniaCen.Location = new System.Drawing.Point(445, 412);
            this.Hurtownia_SposóbLiczeniaCen.MinimumSize = new System.Drawing.Size(220, 26);
            this.Hurtownia_SposóbLiczeniaCen.Name = "Hurtownia_SposóbLiczeniaCen";
            this.Hurtownia_SposóbLiczeniaCen.SelectedIndex = -1;
            this.Hurtownia_SposóbLiczeniaCen.SelectedItem = null;
            this.Hurtownia_SposóbLiczeniaCen.Size = new System.Drawing.Size(503, 26);
            this.Hurtownia_SposóbLiczeniaCen.TabIndex = 5;
            this.Hurtownia_SposóbLiczeniaCen.ToolTip = null;
            // 
            // Hurtownia_KiedyWieleKategorii
            // 
            this.Hurtownia_KiedyWieleKategorii.BlockVisibility = false;
            this.tableLayoutPanel1.SetColumnSpan(this.Hurtownia_KiedyWieleKategorii, 2);
            this.Hurtownia_KiedyWieleKategorii.CustomWidth = 150;
            this.Hurtownia_KiedyWieleKategorii.DefaultValue = null;
            this.Hurtownia_KiedyWieleKategorii.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.ExpertsOnly;
            this.Hurtownia_KiedyWieleKategorii.IsRequired = true;
            this.Hurtownia_KiedyWieleKategorii.Label = "W przypadku gdy towar jest w wielu kategoriach wybierz cenę";
            this.Hurtownia_KiedyWieleKategorii.Location = new System.Drawing.Point(445, 440);
            this.Hurtownia_KiedyWieleKategorii.MinimumSize = new System.Drawing.Size(220, 26);
            this.Hurtownia_KiedyWieleKategorii.Name = "Hurtownia_KiedyWieleKategorii";
            this.Hurtownia_KiedyWieleKategorii.SelectedIndex = -1;
            this.Hurtownia_KiedyWieleKategorii.SelectedItem = null;
            this.Hurtownia_KiedyWieleKategorii.Size = new System.Drawing.Size(503, 26);
            this.Hurtownia_KiedyWieleKategorii.TabIndex = 6;
            this.Hurtownia_KiedyWieleKategorii.ToolTip = null;
            // 
            // Hurtownia_NieWysylajBezKategorii
            // 
            this.Hurtownia_NieWysylajBezKategorii.Checked = true;
            this.Hurtownia_NieWysylajBezKategorii.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.Hurtownia_NieWysylajBezKategorii, 2);
            this.Hurtownia_NieWysylajBezKategorii.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Hurtownia_NieWysylajBezKategorii.Location = new System.Drawing.Point(3, 412);
            this.Hurtownia_NieWysylajBezKategorii.Name = "Hurtownia_NieWysylajBezKategorii";
            this.Hurtownia_NieWysylajBezKategorii.Size = new System.Drawing.Size(436, 22);
            this.Hurtownia_NieWysylajBezKategorii.TabIndex = 7;
            this.Hurtownia_NieWysylajBezKategorii.Text = "Wysyłaj tylko kategorie z hurtowni, które są przypisane do kategorii z Twojego skle" +
    "pu";
            this.Hurtownia_NieWysylajBezKategorii.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox2, 4);
            this.groupBox2.Controls.Add(this.Hurtownia_NIP);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.Hurtownia_BazaLogin);
            this.groupBox2.Controls.Add(this.Hurtownia_AdresCenDetalicznych);
            this.groupBox2.Controls.Add(this.Hurtownia_AdresCenKlienta);
            this.groupBox2.Controls.Add(this.Hurtownia_AdresStany);
            this.groupBox2.Controls.Add(this.Hurtownia_AdresProdukty);
            this.groupBox2.Controls.Add(this.Hurtownia_NazwaPodmiotu);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(945, 204);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Połączenie";
            // 
            // Hurtownia_NIP
            // 
            this.Hurtownia_NIP.CustomWidth = 300;
            this.Hurtownia_NIP.DefaultValue = null;
            this.Hurtownia_NIP.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Beginner;
            this.Hurtownia_NIP.IsDecimal = true;
            this.Hurtownia_NIP.IsPath = false;
            this.Hurtownia_NIP.IsRequired = true;
            this.Hurtownia_NIP.Label = "NIP";
            this.Hurtownia_NIP.Location = new System.Drawing.Point(10, 47);
            this.Hurtownia_NIP.MinimumSize = new System.Drawing.Size(220, 26);
            this.Hurtownia_NIP.Name = "Hurtownia_NIP";
            this.Hurtownia_NIP.PasswordChar = '\0';
            this.Hurtownia_NIP.Size = new System.Drawing.Size(411, 26);
            this.Hurtownia_NIP.TabIndex = 9;
            this.Hurtownia_NIP.TextBox = null;
            this.Hurtownia_NIP.TextLength = 20;
            this.Hurtownia_NIP.ToolTip = null;
            this.Hurtownia_NIP.ZalezneOdInnejKontrolki = false;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(689, 78);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(246, 122);
            this.button1.TabIndex = 8;
            this.button1.Text = "       Kliknij tutaj aby wczytać plik z hurtowni i zarządzać ofertą";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.PrzyciskPobierzOferte_Click);
            // 
            // Hurtownia_BazaLogin
            // 
            this.Hurtownia_BazaLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Hurtownia_BazaLogin.CustomWidth = 400;
            this.Hurtownia_BazaLogin.DefaultValue = null;
            this.Hurtownia_BazaLogin.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Beginner;
            this.Hurtownia_BazaLogin.IsDecimal = false;
            this.Hurtownia_BazaLogin.IsPath = false;
            this.Hurtownia_BazaLogin.IsRequired = false;
            this.Hurtownia_BazaLogin.Label = "Token do B2B";
            this.Hurtownia_BazaLogin.Location = new System.Drawing.Point(428, 19);
            this.Hurtownia_BazaLogin.MinimumSize = new System.Drawing.Size(220, 26);
            this.Hurtownia_BazaLogin.Name = "Hurtownia_BazaLogin";
            this.Hurtownia_BazaLogin.PasswordChar = '\0';
            this.Hurtownia_BazaLogin.Size = new System.Drawing.Size(507, 26);
            this.Hurtownia_BazaLogin.TabIndex = 6;
            this.Hurtownia_BazaLogin.TextBox = null;
            this.Hurtownia_BazaLogin.TextLength = 100;
            this.Hurtownia_BazaLogin.ToolTip = null;
            this.Hurtownia_BazaLogin.ZalezneOdInnejKontrolki = false;
            // 
            // Hurtownia_AdresCenDetalicznych
            // 
            this.Hurtownia_AdresCenDetalicznych.AutoSize = true;
            this.Hurtownia_AdresCenDetalicznych.CustomWidth = 470;
            this.Hurtownia_AdresCenDetalicznych.DefaultValue = null;
            this.Hurtownia_AdresCenDetalicznych.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Beginner;
            this.Hurtownia_AdresCenDetalicznych.IsDecimal = false;
            this.Hurtownia_AdresCenDetalicznych.IsPath = false;
            this.Hurtownia_AdresCenDetalicznych.IsRequired = false;
            this.Hurtownia_AdresCenDetalicznych.Label = "Adres pliku z cenami detalicznymi";
            this.Hurtownia_AdresCenDetalicznych.Location = new System.Drawing.Point(13, 174);
            this.Hurtownia_AdresCenDetalicznych.MinimumSize = new System.Drawing.Size(220, 26);
            this.Hurtownia_AdresCenDetalicznych.Name = "Hurtownia_AdresCenDetalicznych";
            this.Hurtownia_AdresCenDetalicznych.PasswordChar = '\0';
            this.Hurtownia_AdresCenDetalicznych.Size = new System.Drawing.Size(669, 26);
            this.Hurtownia_AdresCenDetalicznych.TabIndex = 4;
            this.Hurtownia_AdresCenDetalicznych.TextBox = null;
            this.Hurtownia_AdresCenDetalicznych.TextLength = 200;
            this.Hurtownia_AdresCenDetalicznych.ToolTip = null;
            this.Hurtownia_AdresCenDetalicznych.ZalezneOdInnejKontrolki = false;
            // 
            // Hurtownia_AdresCenKlienta
            // 
            this.Hurtownia_AdresCenKlienta.CustomWidth = 470;
            this.Hurtownia_AdresCenKlienta.DefaultValue = null;
            this.Hurtownia_AdresCenKlienta.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Beginner;
            this.Hurtownia_AdresCenKlienta.IsDecimal = false;
            this.Hurtownia_AdresCenKlienta.IsPath = false;
            this.Hurtownia_AdresCenKlienta.IsRequired = false;
            this.Hurtownia_AdresCenKlienta.Label = "Adres pliku z cenami klienta";
            this.Hurtownia_AdresCenKlienta.Location = new System.Drawing.Point(13, 142);
            this.Hurtownia_AdresCenKlienta.MinimumSize = new System.Drawing.Size(220, 26);
            this.Hurtownia_AdresCenKlienta.Name = "Hurtownia_AdresCenKlienta";
            this.Hurtownia_AdresCenKlienta.PasswordChar = '\0';
            this.Hurtownia_AdresCenKlienta.Size = new System.Drawing.Size(669, 26);
            this.Hurtownia_AdresCenKlienta.TabIndex = 3;
            this.Hurtownia_AdresCenKlienta.TextBox = null;
            this.Hurtownia_AdresCenKlienta.TextLength = 100;
            this.Hurtownia_AdresCenKlienta.ToolTip = null;
            this.Hurtownia_AdresCenKlienta.ZalezneOdInnejKontrolki = false;
            // 
            // Hurtownia_AdresStany
            // 
            this.Hurtownia_AdresStany.CustomWidth = 470;
            this.Hurtownia_AdresStany.DefaultValue = null;
            this.Hurtownia_AdresStany.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Beginner;
            this.Hurtownia_AdresStany.IsDecimal = false;
            this.Hurtownia_AdresStany.IsPath = false;
            this.Hurtownia_AdresStany.IsRequired = false;
            this.Hurtownia_AdresStany.Label = "Adres pliku ze stanami";
            this.Hurtownia_AdresStany.Location = new System.Drawing.Point(13, 110);
            this.Hurtownia_AdresStany.MinimumSize = new System.Drawing.Size(220, 26);
            this.Hurtownia_AdresStany.Name = "Hurtownia_AdresStany";
            this.Hurtownia_AdresStany.PasswordChar = '\0';
            this.Hurtownia_AdresStany.Size = new System.Drawing.Size(669, 26);
            this.Hurtownia_AdresStany.TabIndex = 2;
            this.Hurtownia_AdresStany.TextBox = null;
            this.Hurtownia_AdresStany.TextLength = 100;
            this.Hurtownia_AdresStany.ToolTip = null;
            this.Hurtownia_AdresStany.ZalezneOdInnejKontrolki = false;
            // 
            // Hurtownia_AdresProdukty
            // 
            this.Hurtownia_AdresProdukty.Cursor = System.Windows.Forms.Cursors.Default;
            this.Hurtownia_AdresProdukty.CustomWidth = 470;
            this.Hurtownia_AdresProdukty.DefaultValue = null;
            this.Hurtownia_AdresProdukty.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Beginner;
            this.Hurtownia_AdresProdukty.IsDecimal = false;
            this.Hurtownia_AdresProdukty.IsPath = false;
            this.Hurtownia_AdresProdukty.IsRequired = false;
            this.Hurtownia_AdresProdukty.Label = "Adres pliku z produktami";
            this.Hurtownia_AdresProdukty.Location = new System.Drawing.Point(13, 78);
            this.Hurtownia_AdresProdukty.MinimumSize = new System.Drawing.Size(220, 26);
            this.Hurtownia_AdresProdukty.Name = "Hurtownia_AdresProdukty";
            this.Hurtownia_AdresProdukty.PasswordChar = '\0';
            this.Hurtownia_AdresProdukty.Size = new System.Drawing.Size(669, 26);
            this.Hurtownia_AdresProdukty.TabIndex = 1;
            this.Hurtownia_AdresProdukty.TextBox = null;
            this.Hurtownia_AdresProdukty.TextLength = 100;
            this.Hurtownia_AdresProdukty.ToolTip = null;
            this.Hurtownia_AdresProdukty.ZalezneOdInnejKontrolki = false;
            // 
            // Hurtownia_NazwaPodmiotu
            // 
            this.Hurtownia_NazwaPodmiotu.BlockVisibility = false;
            this.Hurtownia_NazwaPodmiotu.CustomWidth = 300;
            this.Hurtownia_NazwaPodmiotu.DefaultValue = null;
            this.Hurtownia_NazwaPodmiotu.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Beginner;
            this.Hurtownia_NazwaPodmiotu.IsRequired = true;
            this.Hurtownia_NazwaPodmiotu.Label = "Wybór hurtowni";
            this.Hurtownia_NazwaPodmiotu.Location = new System.Drawing.Point(9, 19);
            this.Hurtownia_NazwaPodmiotu.MinimumSize = new System.Drawing.Size(220, 26);
            this.Hurtownia_NazwaPodmiotu.Name = "Hurtownia_NazwaPodmiotu";
            this.Hurtownia_NazwaPodmiotu.SelectedIndex = -1;
            this.Hurtownia_NazwaPodmiotu.SelectedItem = null;
            this.Hurtownia_NazwaPodmiotu.Size = new System.Drawing.Size(412, 26);
            this.Hurtownia_NazwaPodmiotu.TabIndex = 0;
            this.Hurtownia_NazwaPodmiotu.ToolTip = null;
            this.Hurtownia_NazwaPodmiotu.SelectedItemChanged += new System.EventHandler(this.HurtowniaLista_SelectedItemChanged);
            // 
            // treeColumnCenyIndSymbol
            // 
            this.treeColumnCenyIndSymbol.Header = "Symbol towaru";
            this.treeColumnCenyIndSymbol.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumnCenyIndSymbol.TooltipText = null;
            // 
            // treeColumnCenyIndRabat
            // 
            this.treeColumnCenyIndRabat.Header = "Rabat";
            this.treeColumnCenyIndRabat.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumnCenyIndRabat.TooltipText = null;
            // 
            // menuPPMFiltr
            // 
            this.menuPPMFiltr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4});
            this.menuPPMFiltr.Name = "contextMenuStrip1";
            this.menuPPMFiltr.Size = new System.Drawing.Size(68, 26);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(67, 22);
            // 
            // KolumnaKategorieWHurtowni
            // 
            this.KolumnaKategorieWHurtowni.Header = "Kategoria w hurtowni";
            this.KolumnaKategorieWHurtowni.SortOrder = System.Windows.Forms.SortOrder.None;
            this.KolumnaKategorieWHurtowni.TooltipText = null;
            this.KolumnaKategorieWHurtowni.Width = 350;
            // 
            // KolumnaKategorieNaSklepie
            // 
            this.KolumnaKategorieNaSklepie.Header = "Kategoria na sklepie";
            this.KolumnaKategorieNaSklepie.SortOrder = System.Windows.Forms.SortOrder.None;
            this.KolumnaKategorieNaSklepie.TooltipText = null;
            this.KolumnaKategorieNaSklepie.Width = 250;
            // 
            // KolumnaZmianaCeny
            // 
            this.KolumnaZmianaCeny.Header = "Zmiana ceny produktów";
            this.KolumnaZmianaCeny.SortOrder = System.Windows.Forms.SortOrder.None;
            this.KolumnaZmianaCeny.TooltipText = null;
            this.KolumnaZmianaCeny.Width = 140;
            // 
            // KolumnaRodzajZmianyCeny
            // 
            this.KolumnaRodzajZmianyCeny.Header = "Rodzaj zmiany ceny";
            this.KolumnaRodzajZmianyCeny.SortOrder = System.Windows.Forms.SortOrder.None;
            this.KolumnaRodzajZmianyCeny.TooltipText = null;
            this.KolumnaRodzajZmianyCeny.Width = 120;
            // 
            // nodeCheckBox1
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeCheckBox1)).DataPropertyName = "CheckState";
            ((Aga.Controls.Tree.NodeControls.InteractiveControl)(this.nodeCheckBox1)).EditEnabled = true;
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeCheckBox1)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeCheckBox1)).LeftMargin = 0;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeCheckBox1)).ParentColumn = this.KolumnaKategorieWHurtowni;
            this.nodeCheckBox1.ThreeState = true;
            // 
            // nodeTextBox1
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeTextBox1)).DataPropertyName = "Text";
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeTextBox1)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeTextBox1)).LeftMargin = 3;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeTextBox1)).ParentColumn = this.KolumnaKategorieWHurtowni;
            // 
            // nodeNumericUpDown1
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeNumericUpDown1)).DataPropertyName = "ZmianaCenProduktow";
            this.nodeNumericUpDown1.DecimalPlaces = 2;
            ((Aga.Controls.Tree.NodeControls.InteractiveControl)(this.nodeNumericUpDown1)).EditEnabled = true;
            ((Aga.Controls.Tree.NodeControls.EditableControl)(this.nodeNumericUpDown1)).EditOnClick = true;
            this.nodeNumericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeNumericUpDown1)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeNumericUpDown1)).LeftMargin = 3;
            this.nodeNumericUpDown1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nodeNumericUpDown1.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeNumericUpDown1)).ParentColumn = this.KolumnaZmianaCeny;
            // 
            // nodeComboBox2
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeComboBox2)).DataPropertyName = "Opcje";
            this.nodeComboBox2.DropDownItems.Add("");
            this.nodeComboBox2.DropDownItems.Add("procent");
            this.nodeComboBox2.DropDownItems.Add("kwota");
            ((Aga.Controls.Tree.NodeControls.InteractiveControl)(this.nodeComboBox2)).EditEnabled = true;
            ((Aga.Controls.Tree.NodeControls.EditableControl)(this.nodeComboBox2)).EditOnClick = true;
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeComboBox2)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeComboBox2)).LeftMargin = 3;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeComboBox2)).ParentColumn = this.KolumnaRodzajZmianyCeny;
            // 
            // KolumnaProducenciNazwa
            // 
            this.KolumnaProducenciNazwa.Header = "Producent";
            this.KolumnaProducenciNazwa.SortOrder = System.Windows.Forms.SortOrder.None;
            this.KolumnaProducenciNazwa.TooltipText = null;
            this.KolumnaProducenciNazwa.Width = 600;
            // 
            // KolumnaProducenciZmianaCeny
            // 
            this.KolumnaProducenciZmianaCeny.Header = "Zmiana ceny produktu";
            this.KolumnaProducenciZmianaCeny.SortOrder = System.Windows.Forms.SortOrder.None;
            this.KolumnaProducenciZmianaCeny.TooltipText = null;
            this.KolumnaProducenciZmianaCeny.Width = 150;
            // 
            // KolumnnaProducenciRodzajZmianyCeny
            // 
            this.KolumnnaProducenciRodzajZmianyCeny.Header = "Rodzaj zmiany ceny";
            this.KolumnnaProducenciRodzajZmianyCeny.SortOrder = System.Windows.Forms.SortOrder.None;
            this.KolumnnaProducenciRodzajZmianyCeny.TooltipText = null;
            this.KolumnnaProducenciRodzajZmianyCeny.Width = 150;
            // 
            // nodeTextBox3
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeTextBox3)).DataPropertyName = "Text";
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeTextBox3)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeTextBox3)).LeftMargin = 3;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeTextBox3)).ParentColumn = this.KolumnaProducenciNazwa;
            // 
            // nodeNumericUpDown2
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeNumericUpDown2)).DataPropertyName = "ZmianaCenProduktow";
            this.nodeNumericUpDown2.DecimalPlaces = 2;
            ((Aga.Controls.Tree.NodeControls.InteractiveControl)(this.nodeNumericUpDown2)).EditEnabled = true;
            ((Aga.Controls.Tree.NodeControls.EditableControl)(this.nodeNumericUpDown2)).EditOnClick = true;
            this.nodeNumericUpDown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeNumericUpDown2)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeNumericUpDown2)).LeftMargin = 3;
            this.nodeNumericUpDown2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nodeNumericUpDown2.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeNumericUpDown2)).ParentColumn = this.KolumnaProducenciZmianaCeny;
            // 
            // nodeComboBox1
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeComboBox1)).DataPropertyName = "Opcje";
            this.nodeComboBox1.DropDownItems.Add("procent");
            this.nodeComboBox1.DropDownItems.Add("kwota");
            ((Aga.Controls.Tree.NodeControls.InteractiveControl)(this.nodeComboBox1)).EditEnabled = true;
            ((Aga.Controls.Tree.NodeControls.EditableControl)(this.nodeComboBox1)).EditOnClick = true;
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeComboBox1)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeComboBox1)).LeftMargin = 3;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeComboBox1)).ParentColumn = this.KolumnnaProducenciRodzajZmianyCeny;
            // 
            // Kategorie
            // 
            this.Kategorie.Header = "Kategorie";
            this.Kategorie.SortOrder = System.Windows.Forms.SortOrder.None;
            this.Kategorie.TooltipText = null;
            this.Kategorie.Width = 600;
            // 
            // nodeTextBox2
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeTextBox2)).DataPropertyName = "Text";
            ((Aga.Controls.Tree.NodeControls.InteractiveControl)(this.nodeTextBox2)).EditEnabled = true;
            ((Aga.Controls.Tree.NodeControls.EditableControl)(this.nodeTextBox2)).EditOnClick = true;
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeTextBox2)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeTextBox2)).LeftMargin = 3;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeTextBox2)).ParentColumn = this.Kategorie;
            // 
            // _nodeCheckBox
            // 
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this._nodeCheckBox)).LeftMargin = 0;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this._nodeCheckBox)).ParentColumn = null;
            // 
            // _nodeStateIcon
            // 
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this._nodeStateIcon)).LeftMargin = 1;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this._nodeStateIcon)).ParentColumn = null;
            ((Aga.Controls.Tree.NodeControls.NodeIcon)(this._nodeStateIcon)).ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // _nodeTextBox
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this._nodeTextBox)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this._nodeTextBox)).LeftMargin = 3;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this._nodeTextBox)).ParentColumn = null;
            // 
            // nodeIlosc
            // 
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.nodeIlosc)).IncrementalSearchEnabled = true;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeIlosc)).LeftMargin = 3;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.nodeIlosc)).ParentColumn = null;
            // 
            // groupbox
            // 
            this.groupbox.AutoScroll = true;
            this.groupbox.BlockVisibility = false;
            this.groupbox.CustomWidth = 90;
            this.groupbox.DefaultValue = null;
            this.groupbox.DifficultyLevel = Evrotec.DifficultyLevels.Difficulty.Beginner;
            this.groupbox.IsRequired = false;
            this.groupbox.Label = "Sumowanie ilości dla wszystkich magazynów";
            this.groupbox.Location = new System.Drawing.Point(385, 164);
            this.groupbox.MinimumSize = new System.Drawing.Size(231, 0);
            this.groupbox.Name = "groupbox";
            this.groupbox.SelectedIndex = -1;
            this.groupbox.SelectedItem = null;
            this.groupbox.Size = new System.Drawing.Size(344, 23);
            this.groupbox.TabIndex = 20;
            this.groupbox.ToolTip = "Jeżeli jest zaznaczone na TAK, to stany z wszystkich magazynów ";
            // 
            // TabKonfiguracja1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TabKonfiguracja1";
            this.Size = new System.Drawing.Size(951, 499);
            this.Load += new System.EventHandler(this.TabKonfiguracja1_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListView)).EndInit();
            this.menuPPM.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeProducenci)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeKategorieSklep)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListCenyIndywidualne)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.menuPPMFiltr.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Evrotec.CustomComboBox groupbox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox _nodeTextBox;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox _nodeCheckBox;
        private Aga.Controls.Tree.NodeControls.NodeStateIcon _nodeStateIcon;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeIlosc;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox1;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBox1;
        private Aga.Controls.Tree.NodeControls.NodeNumericUpDown nodeNumericUpDown1;
        private Aga.Controls.Tree.NodeControls.NodeComboBox nodeComboBox2;
        private Aga.Controls.Tree.TreeColumn KolumnaKategorieWHurtowni;
        private Aga.Controls.Tree.TreeColumn KolumnaKategorieNaSklepie;
        private Aga.Controls.Tree.TreeColumn KolumnaRodzajZmianyCeny;
        private Aga.Controls.Tree.TreeColumn KolumnaZmianaCeny;
        private Aga.Controls.Tree.TreeColumn Kategorie;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private Aga.Controls.Tree.TreeViewAdv treeViewAdv1;
        private System.Windows.Forms.TabPage tabPage3;
        private Aga.Controls.Tree.TreeColumn KolumnaProducenciNazwa;
        private Aga.Controls.Tree.TreeColumn KolumnaProducenciZmianaCeny;
        private Aga.Controls.Tree.TreeColumn KolumnnaProducenciRodzajZmianyCeny;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox3;
        private Aga.Controls.Tree.NodeControls.NodeNumericUpDown nodeNumericUpDown2;
        private Aga.Controls.Tree.NodeControls.NodeComboBox nodeComboBox1;
        private Evrotec.CustomComboBox Hurtownia_SposóbLiczeniaCen;
        private Evrotec.CustomComboBox Hurtownia_KiedyWieleKategorii;
        private System.Windows.Forms.CheckBox Hurtownia_NieWysylajBezKategorii;
        private System.Windows.Forms.CheckBox Hurtownia_NieWysylajBezZdjec;
        private BrightIdeasSoftware.TreeListView treeListView;
        private BrightIdeasSoftware.OLVColumn kategorieSklep;
        private BrightIdeasSoftware.OLVColumn kategorieHurtownia1;
        private System.Windows.Forms.ContextMenuStrip menuPPM;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private BrightIdeasSoftware.TreeListView treeProducenci;
        private BrightIdeasSoftware.OLVColumn olvColumnProducent;
        private BrightIdeasSoftware.OLVColumn olvColumnProducentNieEksportuj;
        private BrightIdeasSoftware.TreeListView treeKategorieSklep;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvKolumnaZmianaCeny;
        private BrightIdeasSoftware.OLVColumn olvColumnProducentZmianaCeny;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.ContextMenuStrip menuPPMFiltr;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.LinkLabel LinkPorducenciSkopiujCeny;
        private System.Windows.Forms.LinkLabel linkPobierzKategorie;
        private System.Windows.Forms.TabPage tabPage4;
        private Aga.Controls.Tree.TreeColumn treeColumnCenyIndSymbol;
        private Aga.Controls.Tree.TreeColumn treeColumnCenyIndRabat;
        private BrightIdeasSoftware.TreeListView treeListCenyIndywidualne;
        private BrightIdeasSoftware.OLVColumn olvColumnCenyIndSymbol;
        private BrightIdeasSoftware.OLVColumn olvColumnCenyIndRabat;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button1;
        private Evrotec.CustomTextBox Hurtownia_BazaLogin;
        private Evrotec.CustomTextBox Hurtownia_AdresCenDetalicznych;
        private Evrotec.CustomTextBox Hurtownia_AdresCenKlienta;
        private Evrotec.CustomTextBox Hurtownia_AdresStany;
        private Evrotec.CustomTextBox Hurtownia_AdresProdukty;
        private Evrotec.CustomComboBox Hurtownia_NazwaPodmiotu;
        private BrightIdeasSoftware.OLVColumn kategorieHurtowniaKolumnaKopiujCeny;
        private BrightIdeasSoftware.OLVColumn kolumnaProducenciKopiowanieCeny;
        private Evrotec.CustomTextBox Hurtownia_NIP;
    }
}
