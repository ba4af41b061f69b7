/*
 * Holds the settings for a wholesaler connection and four editable trees: wholesaler categories,
 * producers, shop categories and per-product price changes. WczytajDodatkoweUstawienia reads the
 * saved XML and CSV files from the profile directory into the lists. The
 * Initialize*TreeListExample methods then bind those lists to the ObjectListView trees through
 * aspect getters and putters. PrzyciskPobierzOferte_Click merges a freshly downloaded product
 * offer into the same lists and rebinds them. ZapiszDodatkoweUstawienia writes everything back,
 * taking the data from each tree's Roots rather than from the lists. Shared state includes the
 * IDKategorii counter, whose IDs drive deletion, and the static list of flattened shop paths that
 * feeds the shop-category cell editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml.Linq;
using HurtowniaProvider.Model;
using SynchronizatorECommerce2Ksiegowy;
using Extensions = SynchronizatorECommerce2Ksiegowy.Extensions;
using BrightIdeasSoftware;
using System.Drawing;

namespace HurtowniaProvider {
    public partial class TabKonfiguracja1 : UserControl, ITabTest {
        /// <summary>
        /// Flattened shop category paths such as "A / B", always starting with an empty entry.
        /// OdświeżNazwyKategoriiSklepu rebuilds it and treeListView_CellEditStarting reads it.
        /// Being static, it is shared by every instance of this control.
        /// </summary>
        public static List<string> ListaKategoriiNaSklepie = new List<string>(1000);

        /// <summary>
        /// Provider name set through NazwaProvidera(string); it is copied into
        /// Konfiguracja.Instancja.Prowajder before loading, reloading or fetching.
        /// </summary>
        private string provider;

        /// <summary>
        /// Roots of the wholesaler category tree; nested levels live in each node's Dzieci.
        /// </summary>
        private List<Kategorie> ListaKategorii;
        /// <summary>
        /// Flat producer list; entries are matched by exact Nazwa when merging, so a name occurs at
        /// most once.
        /// </summary>
        private List<Producenci> ListaProducentow;
        /// <summary>
        /// Attribute name mapped to its distinct values. It is filled only from the attributes
        /// file, and each value is added once per name.
        /// </summary>
        private Dictionary<string, List<string>> ListaCech;

        /// <summary>
        /// Field initializers run once at construction, so these paths keep the profile directory
        /// that was current then. The directory string is concatenated directly with the file name,
        /// so it must already end with a path separator.
        /// </summary>
        private string NazwaPlikuXMLZKategoriami = Konfiguracja.Instancja.KatalogWybranegoProfilu + "hurtownia_kategorie.xml";
        private string NazwaPlikuXMLZProducentami = Konfiguracja.Instancja.KatalogWybranegoProfilu + "hurtownia_producenci.xml";
        private string NazwaPlikuXMLZKategoriamiSklepu = Konfiguracja.Instancja.KatalogWybranegoProfilu + "sklep_kategorie.xml";
        private string NazwaPlikuXMLZAtrybutami = Konfiguracja.Instancja.KatalogWybranegoProfilu + "hurtownia_atrybuty.xml";
        /// <summary>
        /// Despite the field name, individual prices are stored as semicolon-separated text, one
        /// product per line.
        /// </summary>
        private string NazwaPlikuXMLZCenamiIndywidualnymi = Konfiguracja.Instancja.KatalogWybranegoProfilu + "hurtownia_ceny.csv";
        /// <summary>
        /// Running counter for Kategorie IDs. Wholesaler and shop nodes both take the next value,
        /// so IDs stay unique across both trees within one instance, which PrzeszukajDzieci relies
        /// on when deleting by ID.
        /// </summary>
        private int IDKategorii = 0;
        /// <summary>
        /// Roots of the shop category tree, filled from the saved file and from the shop provider.
        /// </summary>
        public List<Kategorie> ListaKategoriiSklepu = new List<Kategorie>(100000);
        /// <summary>
        /// Per-product price changes, loaded from the CSV file and bound to
        /// treeListCenyIndywidualne.
        /// </summary>
        public List<TowaryRabaty> ListaTowarow = new List<TowaryRabaty>(100000);

        /// <summary>
        /// Public entry point that only delegates to Przeladuj.
        /// </summary>
        public void PrzeładujFormatke() {
            Przeladuj();
        }

        /// <summary>
        /// InitializeComponent must run first, because ZmienNazwyKontrolek walks the controls it
        /// creates.
        /// </summary>
        public TabKonfiguracja1() {
            InitializeComponent();

            // Capacities only pre-size the lists; they do not limit them.
            ListaKategorii = new List<Kategorie>(10000);
            ListaProducentow = new List<Producenci>(10000);
            ListaCech = new Dictionary<string, List<string>>(100000);
            // Renaming reads Konfiguracja.Instancja.Prowajder, so the current provider must be set
            // before this control is constructed.
            ZmienNazwyKontrolek(Controls);
        }

        /// <summary>
        /// Rebuilds the wholesaler and price-mode choices from scratch each time. Repeated calls
        /// therefore do not duplicate combo items.
        /// </summary>
        private void Przeladuj() {
            // Publishes this control's provider as the global current provider before anything
            // else reads it.
            Konfiguracja.Instancja.Prowajder = NazwaProvidera();

            if (Program.ProviderSklepowy != null) {
                // The EndsWith check keeps the shop name from being appended again on every
                // reload. For example, "Pobierz kategorie z " gets the name added once only.
                if (!linkPobierzKategorie.Text.EndsWith(Program.ProviderSklepowy.NazwaSklepu()))
                    linkPobierzKategorie.Text += Program.ProviderSklepowy.NazwaSklepu();
                // The link is hidden when the shop provider cannot supply categories.
                linkPobierzKategorie.Visible = Program.ProviderSklepowy.ObsługujePobieranieKategorii();

                // Each dictionary key becomes both the label and the value of a wholesaler entry.
                Hurtownia_NazwaPodmiotu.Clear();
                foreach (var adres in Slowniki.SlownikAdresowiPlatform) {
                    Hurtownia_NazwaPodmiotu.AddItem(new WpisUstawienia(adres.Key, adres.Key));
                }
            }

            // Price modes 0–3 fix whether category or producer rules are tried first, or whether
            // both are computed and the lower or higher result wins. Mode 0 is selected by
            // default.
            Hurtownia_SposóbLiczeniaCen.Clear();
            Hurtownia_SposóbLiczeniaCen.AddItem(new WpisUstawienia("Szukaj zmiany ceny dla kategorii, jeśli nie ma to szukaj dla producenta", 0));
            Hurtownia_SposóbLiczeniaCen.AddItem(new WpisUstawienia("Szukaj zmiany ceny dla producenta, jeśli nie ma to szukaj dla kategorii", 1));
            Hurtownia_SposóbLiczeniaCen.AddItem(new WpisUstawienia("Licz ceny wg. kategorii i producenta, na sklep wybierz niższą cenę", 2));
            Hurtownia_SposóbLiczeniaCen.AddItem(new WpisUstawienia("Licz ceny wg. kategorii i producenta, na sklep wybierz wyższą cenę", 3));
            Hurtownia_SposóbLiczeniaCen.SelectedIndex = 0;

            // Value 0 picks the lowest and 1 the highest price when a product sits in several
            // categories; the highest is the default.
            Hurtownia_KiedyWieleKategorii.Clear();
            Hurtownia_KiedyWieleKategorii.AddItem(new WpisUstawienia("najniższą", 0));
            Hurtownia_KiedyWieleKategorii.AddItem(new WpisUstawienia("najwyższą", 1));
            Hurtownia_KiedyWieleKategorii.SelectedIndex = 1;
        }

        /// <summary>
        /// Recursively renames every control, including nested ones, by replacing the provider's
        /// default name with its actual name. For example, if DomyślnaNazwa returned "Hurtownia"
        /// and Nazwa returned "Abc", "Hurtownia_NIP" would become "Abc_NIP".
        /// </summary>
        private void ZmienNazwyKontrolek(Control.ControlCollection kontrolki) {
            foreach (Control kontrolka in kontrolki) {
                kontrolka.Name = kontrolka.Name.Replace(Program.Providerzy[Konfiguracja.Instancja.Prowajder].DomyślnaNazwa(), Program.Providerzy[Konfiguracja.Instancja.Prowajder].Nazwa());

                // Containers such as the table panel, tab pages and the group box are descended
                // into, so their children are renamed too.
                if (kontrolka.HasChildren) {
                    ZmienNazwyKontrolek(kontrolka.Controls);
                }
            }
        }

        #region ITabTest Members

        /// <summary>
        /// Checks the settings in a fixed order and stops at the first failure. Each failure writes
        /// its message to testowanie.Log and returns false; true means every check passed and at
        /// least one product was downloaded.
        /// </summary>
        public bool TestujCechyIPola(SynchronizatorECommerce2Ksiegowy.Testowanie testowanie) {
            // Clearing the flag makes the next wholesaler selection change only set it back to
            // true instead of overwriting the four addresses.
            zaladowano = false;

            testowanie.Status = "Sprawdzanie połączenia z hurtownią";

            // SelectedItem is treated as a string, so an empty selection counts as no wholesaler
            // chosen.
            if (String.IsNullOrEmpty(Hurtownia_NazwaPodmiotu.SelectedItem)) {
                testowanie.Log = "Musisz wybrać z listy jedną hurtownię!";
                return false;
            }

            testowanie.Status = "Sprawdzanie połączenia z hurtownią";

            // Both the API token and the tax number are required before any address is checked.
            if (String.IsNullOrEmpty(Hurtownia_BazaLogin.TextBox)) {
                testowanie.Log = "Musisz podać token do API!";
                return false;
            }

            if (String.IsNullOrEmpty(Hurtownia_NIP.TextBox)) {
                testowanie.Log = "Musisz podać swój NIP!";
                return false;
            }

            testowanie.Log = "Dane do logowania są wpisane";

            // The product, stock and client-price addresses are mandatory.
            if (!SprawdzPoprawnoscAdresu(Hurtownia_AdresProdukty.TextBox, testowanie, "produktów")) {
                return false;
            }

            testowanie.Log = "Adres do pobierania produktów jest poprawny";

            if (!SprawdzPoprawnoscAdresu(Hurtownia_AdresStany.TextBox, testowanie, "stanów")) {
                return false;
            }

            testowanie.Log = "Adres do pobierania stanów jest poprawny";

            if (!SprawdzPoprawnoscAdresu(Hurtownia_AdresCenKlienta.TextBox, testowanie, "cen klinta")) {
                return false;
            }

            testowanie.Log = "Adres do pobierania cen klienta jest poprawny";

            // The retail-price address is optional and is validated only when filled in.
            if (!String.IsNullOrEmpty(Hurtownia_AdresCenDetalicznych.TextBox)) {

                if (!SprawdzPoprawnoscAdresu(Hurtownia_AdresCenDetalicznych.TextBox, testowanie, "cen detalicznych")) {
                    return false;
                }

                testowanie.Log = "Adres do pobierania cen detalicznych jest poprawny";
            }

            // Uses the parameterless HurtowniaLib.PobierzProdukty, unlike the fetch button, which
            // passes the address and token explicitly.
            var listaProduktow = HurtowniaLib.PobierzProdukty();

            // Zero products counts as a failed test, even when every address passed.
            if (listaProduktow.Count == 0) {
                testowanie.Log = "Nie udało się pobrać żadnego produktu z hurtowni";
                return false;
            } else {
                testowanie.Log = String.Format("Poprawnie pobrano z hurtowni {0} towarów", listaProduktow.Count);
                //jeżeli nie wysyłamy towarów bez kategorii, to sprawdzamy czy jest w ogóle jakakolwiek kategoria, która będzie widoczna na sklepie
                if(Konfiguracja.Instancja.NieWysylajTowarowBezKategoriiNaSklepie) {
                    // Local recursive predicate: a category counts as assigned if it has a shop
                    // category itself or any descendant does.
                    bool przypisana(Kategorie k) => !String.IsNullOrEmpty(k.KategoriaSklepu) || k.Dzieci.Any(przypisana);
                    // Fails only when no node in the whole wholesaler tree is assigned, because
                    // nothing would then be exported.
                    if(!ListaKategorii.Any(przypisana)) {
                        testowanie.Log = "W module hurtowni zaznaczono żeby wysyłać kategorie tylko z przypisaną kategorią na sklepie ale żadna kategoria sklepowa nie została przypisana do kategorii z hurtowni. Żaden produkt nie zostanie wyeksportowany na sklep.";
                        return false;
                    }
                }
            }
            return true;
        }

        private bool SprawdzPoprawnoscAdresu(string adres, Testowanie testowanie, string coPobiera) {
            if (String.IsNullOrEmpty(adres)) {
                testowanie.Log = String.Format("Musisz podać adres do pobierania {0} z hurtowni!", coPobiera);
                return false;
            }

            if (!adres.StartsWith("http://") && !adres.StartsWith("https://")) {
                testowanie.Log = String.Format("Adres do pobierania {0} musi zawierać przedrostek http:// lub https://", coPobiera);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks the controls and validates each custom text box and combo box. It recurses only
        /// into plain containers, and custom controls are not descended into. A thrown validation
        /// exception puts its message in the log and returns false.
        /// </summary>
        private bool TestowanieWszystkichKontrolek(Testowanie testowanie, Control.ControlCollection controls) {
            foreach (Control kontrolka in controls) {
                try {
                    if (kontrolka is Evrotec.CustomTextBox)
                        ((Evrotec.CustomTextBox)kontrolka).Valitate();
                    else
                        if (kontrolka is Evrotec.CustomCheckBoxComboBox)
                        ((Evrotec.CustomCheckBoxComboBox)kontrolka).Validate();
                    else
                        if (kontrolka is Evrotec.CustomComboBox)
                        ((Evrotec.CustomComboBox)kontrolka).Validate();
                    else
                        if (kontrolka.HasChildren) {
                        // A failure deep in the tree makes every enclosing level call
                        // testowanie.Fail before returning false. For example, a failure two
                        // containers down triggers Fail twice.
                        if (!TestowanieWszystkichKontrolek(testowanie,kontrolka.Controls)) {
                            testowanie.Fail();
                            return false;
                        }
                    }
                } catch (Exception e) {
                    testowanie.Log = e.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the name last stored by the setter overload below; it is null until that
        /// overload is called.
        /// </summary>
        public string NazwaProvidera() {
            return provider;
        }

        public void NazwaProvidera(string nazwa) {
            provider = nazwa;
        }
        #endregion

        /// <summary>
        /// On the first change after the flag is cleared, only the flag is set. This keeps saved
        /// addresses from being replaced while settings are loaded; later changes fill the four
        /// addresses from the dictionary.
        /// </summary>
        private void HurtowniaLista_SelectedItemChanged(object sender, EventArgs e) {
            if (zaladowano) {
                if (Slowniki.SlownikAdresowiPlatform.ContainsKey(Hurtownia_NazwaPodmiotu.SelectedItem)) {
                    // Keys 0–3 map to the products, stock, client-price and retail-price
                    // addresses, so every entry needs all four keys.
                    Dictionary<int, string> adresy = Slowniki.SlownikAdresowiPlatform[Hurtownia_NazwaPodmiotu.SelectedItem];
                    Hurtownia_AdresProdukty.TextBox = adresy[0];
                    Hurtownia_AdresStany.TextBox = adresy[1];
                    Hurtownia_AdresCenKlienta.TextBox = adresy[2];
                    Hurtownia_AdresCenDetalicznych.TextBox = adresy[3];
                } else {
                    // A wholesaler missing from the dictionary clears all four addresses.
                    Hurtownia_AdresProdukty.TextBox = Hurtownia_AdresStany.TextBox = Hurtownia_AdresCenKlienta.TextBox = Hurtownia_AdresCenDetalicznych.TextBox = String.Empty;
                }
            } else {
                zaladowano = true;
            }
        }

        /// <summary>
        /// True when a wholesaler selection change should overwrite the address fields.
        /// </summary>
        bool zaladowano = false;

        /// <summary>
        /// Downloads the product offer with the typed address and token, then merges its producers
        /// and category paths into the existing lists. Existing entries keep their price settings,
        /// and the three trees are rebound at the end.
        /// </summary>
        private void PrzyciskPobierzOferte_Click(object sender, EventArgs e) {
            try {
                Konfiguracja.Instancja.Prowajder = this.NazwaProvidera();

                var listaProduktow = HurtowniaLib.PobierzProdukty(this.Hurtownia_AdresProdukty.TextBox, Hurtownia_BazaLogin.TextBox);

                if (listaProduktow == null) {
                    System.Windows.Forms.MessageBox.Show("Nie udało się pobrać oferty produktowej");
                    return;
                }

                // Producer names come from Marka, trimmed and de-duplicated; empty brands are
                // skipped.
                var listaProducentów = listaProduktow.Where(a => !String.IsNullOrEmpty(a.Marka)).Select(a => a.Marka.Trim()).ToHashSet().OrderBy(a => a).ToHashSet();
                // Flattens the category entries of all products, skipping products with no
                // categories.
                var listaKategoriiProduktów = listaProduktow.Where(a => a.Kategorie != null && a.Kategorie.Kategorie != null && a.Kategorie.Kategorie.Count > 0).SelectMany(a => a.Kategorie.Kategorie).Distinct().ToList();
                // A path equal to a producer name is dropped. Other paths have '>' turned into
                // '/', so "Dom > Kuchnia" becomes "Dom / Kuchnia", which is later split into "Dom"
                // and "Kuchnia".
                var listaScieżek = listaKategoriiProduktów.Where(a => !String.IsNullOrEmpty(a.Sciezka) && listaProducentów.All(b => b != a.Sciezka.Trim())).Select(a => a.Sciezka.Replace('>', '/').Trim()).ToHashSet().OrderBy(a => a).ToHashSet();

                // Only unseen producer names are appended, so producers already loaded from the
                // file keep their settings.
                foreach (var p in listaProducentów) {
                    Producenci producent = null;
                    foreach (var a in ListaProducentow) {
                        if (a.Nazwa == p) producent = a;
                    }
                    if (producent == null) {
                        producent = new Producenci(p);
                        ListaProducentow.Add(producent);
                    }
                }

                // Each path is walked segment by segment, reusing existing nodes by name and
                // creating missing ones with the next ID.
                foreach (var s in listaScieżek) {
                    List<string> podkategorie = s.Split('/').ToList();
                    for (int i = 0; i < podkategorie.Count; i++) podkategorie[i] = podkategorie[i].Trim();
                    Kategorie node = null;

                    // The root is looked up only among the current roots, by exact trimmed name.
                    foreach (var a in ListaKategorii) {
                        if (a.Nazwa == podkategorie[0]) {
                            node = a;
                            break;
                        }
                    }
                    // A new root gets no Parent; only nodes created below it have Parent set.
                    if (node == null)
                        node = new Kategorie(podkategorie[0], IDKategorii++);

                    Kategorie p = node;
                    // The first segment is the root itself, so only the remaining segments are
                    // walked as children.
                    podkategorie.RemoveAt(0);
                    foreach (var s1 in podkategorie) {
                        Kategorie innerNode = null;
                        foreach (var a in p.Dzieci) {
                            if (a.Nazwa == s1) innerNode = a;
                        }

                        if (innerNode == null)
                            innerNode = new Kategorie(s1, IDKategorii++) { Parent = p };

                        // The node is added only when no same-named child exists, so a node found
                        // in the loop above is never added twice.
                        if (p.Dzieci.Where(a => a.Nazwa == s1).Count() == 0)
                            p.Dzieci.Add(innerNode);

                        p = innerNode;
                    }

                    // A new root joins the list only if no root has its name and no producer has
                    // it either.
                    if (ListaKategorii.Where(a => a.Nazwa == node.Nazwa).Count() == 0 && !ListaProducentow.Any(b => b.Nazwa == node.Nazwa))
                        ListaKategorii.Add(node);
                }
                
                //wyżej budujemy kategorię
                //tutaj usuwamy puste kategorie
                for (int i = 0; i < ListaKategorii.Count; i++) {
                    if (!CzyJestKategoria(ListaKategorii[i], listaScieżek)) {                        
                        ListaKategorii.RemoveAt(i--);
                    }
                }
                // The shop category tree is not rebound here, since the offer does not change it.
                InitializeTreeListExample();
                InitializeProducentTreeListExample();
                InitializeTowaryRabatyTreeListExample();
            } catch (Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        

        /// <summary>
        /// For a childless root, returns whether its Sciezka() text is in the set. Matching is
        /// exact string equality with paths built in PrzyciskPobierzOferte_Click, so it relies on
        /// Sciezka() producing that same text. For a root with children, it always returns true
        /// after pruning.
        /// </summary>
        private bool CzyJestKategoria(Kategorie kategoria, HashSet<string> listaKategorii) {
            string sciezka = kategoria.Sciezka();

            //przeszukujemy dzieci w poszukiwaniu pustych dzieci
            //jezeli w kategorii sa prawdziwe dzieci to przeszukujemy je
            if (kategoria.Dzieci.Count > 0) {
                for (int i = 0; i < kategoria.Dzieci.Count; i++) {
                    // Only direct leaf children are checked and removed; a child that has its own
                    // children is kept as it is.
                    if (kategoria.Dzieci[i].Dzieci.Count > 0) {
                    } else {
                        var sciezkaDziecka = kategoria.Dzieci[i].Sciezka();
                        bool czyJestKategoria = listaKategorii.Any(a => a == sciezkaDziecka);
                        if (!czyJestKategoria) {
                            // The i-- compensates for the shift after RemoveAt so the next child
                            // is not skipped.
                            kategoria.Dzieci.RemoveAt(i--);
                        }
                    }
                }                
            } else {
                return listaKategorii.Any(a => a == sciezka);
            }
            return true;
        }

        /// <summary>
        /// Gives the price rule of the selected category to every category in the tree, the
        /// selected one included, recursing through all children.
        /// </summary>
        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (treeListView.SelectedItem == null)
                return;
            var cena = (treeListView.SelectedItem.RowObject as Kategorie).PrzeliczanieCen;
            foreach (Kategorie item in treeListView.Roots) {
                ZastosujCene(item, cena);
            }
        }

        /// <summary>
        /// Shared by both "collapse/expand all" links; the selected tab decides which tree toggles,
        /// and tabs other than 0 and 2 do nothing.
        /// </summary>
        private void checkBoxKategorieRozwinWszystkie_CheckedChanged(object sender, EventArgs e) {
            switch (this.tabControl1.SelectedIndex) {
                case 0:
                    // The flag records the last click rather than the tree's real state, so nodes
                    // expanded by hand do not change it.
                    if (!kategorieRozwiniete) {
                        treeListView.ExpandAll();
                        kategorieRozwiniete = true;
                    } else {
                        treeListView.CollapseAll();
                        kategorieRozwiniete = false;
                    }
                    break;
                case 2:
                    if (!kategorieSklepuRozwiniete) {
                        treeKategorieSklep.ExpandAll();
                        kategorieSklepuRozwiniete = true;
                    } else {
                        treeKategorieSklep.CollapseAll();
                        kategorieSklepuRozwiniete = false;
                    }
                    break;

            }
        }

        /// <summary>
        /// One toggle flag per tree, so the two trees expand and collapse independently.
        /// </summary>
        bool kategorieRozwiniete = false;
        bool kategorieSklepuRozwiniete = false;

        /// <summary>
        /// Flips each producer's flag individually rather than setting them all alike. A mixed
        /// selection is therefore inverted, not unified.
        /// </summary>
        private void checkBoxProducenciOdwrocZaznaczenie_CheckedChanged(object sender, EventArgs e) {
            foreach (Producenci item in treeProducenci.Roots) {
                item.NieEksportuj = !item.NieEksportuj;
                // RefreshObject redraws the row so the checkbox shows the new value.
                treeProducenci.RefreshObject(item);
            }
        }

        /// <summary>
        /// Fills the shop path list before the user can open the shop-category editor.
        /// </summary>
        private void TabKonfiguracja1_Load(object sender, EventArgs e) {
            OdświeżNazwyKategoriiSklepu();
            // With any selection other than index 0, the next wholesaler change will fill in the
            // addresses.
            if (Hurtownia_NazwaPodmiotu.SelectedIndex != 0) {
                zaladowano = true;
            }
        }

        /// <summary>
        /// Gives the selected producer's price rule to each root through ZastosujCene, which casts
        /// every root to Kategorie.
        /// </summary>
        private void LinkProducenciSkopiujCeny_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (treeProducenci.SelectedItem == null)
                return;
            var cena = (treeProducenci.SelectedItem.RowObject as Producenci).PrzeliczanieCen;
            foreach (Kategorie item in treeProducenci.Roots) {
                ZastosujCene(item, cena);
            }
        }        

        /// <summary>
        /// True until the first WczytajDodatkoweUstawienia call has read the files; later calls
        /// only rebind the trees.
        /// </summary>
        private bool odczytajPlikiXML = true;

        /// <summary>
        /// Context-menu "add" handler that acts on the visible tab's tree. On tab 1 it does
        /// nothing.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e) {
            switch (this.tabControl1.SelectedIndex) {
                case 0:
                    // Adds a child under the selected category, or a new root when nothing is
                    // selected. Items are added to the tree, not to the lists, but saving reads
                    // the tree Roots, so they are still written.
                    if (treeListView.SelectedItem != null) {
                        Kategorie pod = new Kategorie("Nowa podkategoria", IDKategorii++);
                        (treeListView.SelectedItem.RowObject as Kategorie).Dzieci.Add(pod);
                        // Refresh the parent first so the new child exists in the tree model
                        // before it is scrolled into view and expanded.
                        treeListView.RefreshObject(treeListView.SelectedItem.RowObject);
                        treeListView.EnsureModelVisible(pod);
                        treeListView.Expand(treeListView.SelectedItem.RowObject);
                    } else {
                        treeListView.AddObject(new Kategorie("Nowa kategoria", IDKategorii++));
                    }
                    break;
                case 2:
                    if (treeKategorieSklep.SelectedItem != null) {
                        Kategorie pod = new Kategorie("Nowa podkategoria", IDKategorii++);
                        (treeKategorieSklep.SelectedItem.RowObject as Kategorie).Dzieci.Add(pod);
                        treeKategorieSklep.RefreshObject(treeKategorieSklep.SelectedItem.RowObject);
                        treeKategorieSklep.EnsureModelVisible(pod);
                        treeKategorieSklep.Expand(treeKategorieSklep.SelectedItem.RowObject);
                    } else {
                        treeKategorieSklep.AddObject(new Kategorie("Nowa kategoria", IDKategorii++));
                    }
                    break;
                case 3:
                    // Adds a placeholder row whose symbol the user is expected to edit.
                    treeListCenyIndywidualne.AddObject(new TowaryRabaty("symbol lub kod kreskowy towaru"));
                    break;
            }
        }

        /// <summary>
        /// Passed to the ZmianaCeny dialog to report whether a retail-price address is configured.
        /// </summary>
        private bool CzyJestLinkCenDetalicznych() {
            return !String.IsNullOrEmpty(Hurtownia_AdresCenDetalicznych.TextBox);
        }

        /// <summary>
        /// Passed to the ZmianaCeny dialog to report whether a client-price address is configured.
        /// </summary>
        private bool CzyJestLinkCenKlienta() {
            return !String.IsNullOrEmpty(Hurtownia_AdresCenKlienta.TextBox);
        }

        /// <summary>
        /// Shared click handler for three trees; it branches on the selected tab rather than on the
        /// sender. A click on a price column opens a modal ZmianaCeny dialog, and a click on a copy
        /// column runs the matching copy handler.
        /// </summary>
        private void treeListView_CellClick(object sender, CellClickEventArgs e) {
            switch (this.tabControl1.SelectedIndex) {
                case 0:
                    if (e.Column == olvKolumnaZmianaCeny) {
                        ZmianaCeny zmianaCeny = new ZmianaCeny(treeListView.SelectedItem.RowObject as Kategorie, CzyJestLinkCenKlienta(), CzyJestLinkCenDetalicznych());
                        zmianaCeny.ShowDialog();
                        // When NowaCena is null, the row keeps its current price rule.
                        if (zmianaCeny.NowaCena != null) {
                            Kategorie k = treeListView.SelectedItem.RowObject as Kategorie;
                            if (k != null) k.PrzeliczanieCen = zmianaCeny.NowaCena;
                        }
                    } else {
                        // The "skopiuj ceny" hyperlink cell runs the same code as the copy link
                        // above the tree.
                        if (e.Column == this.kategorieHurtowniaKolumnaKopiujCeny) {
                            this.linkLabel4_LinkClicked(null, null);
                        }
                    }
                    break;
                case 1:

                    // Producer rows follow the same pattern, with the copy column delegating to
                    // the producer copy handler.
                    if (e.Column == olvColumnProducentZmianaCeny) {
                        ZmianaCeny zmianaCeny = new ZmianaCeny(treeProducenci.SelectedItem.RowObject as Kategorie, CzyJestLinkCenKlienta(), CzyJestLinkCenDetalicznych());
                        zmianaCeny.ShowDialog();
                        if (zmianaCeny.NowaCena != null) {
                            var prod = treeProducenci.SelectedItem.RowObject as Producenci;
                            if (prod != null) prod.PrzeliczanieCen = zmianaCeny.NowaCena;
                        }
                    } else {
                        if (e.Column == this.kolumnaProducenciKopiowanieCeny) {
                            LinkProducenciSkopiujCeny_LinkClicked(null, null);
                        }
                    }
                    break;
                case 3:
                    // Individual prices have no copy column; only the price cell reacts.
                    if (e.Column == olvColumnCenyIndRabat) {
                        ZmianaCeny zmianaCeny = new ZmianaCeny(treeListCenyIndywidualne.SelectedItem.RowObject as Kategorie, CzyJestLinkCenKlienta(), CzyJestLinkCenDetalicznych());
                        zmianaCeny.ShowDialog();
                        if (zmianaCeny.NowaCena != null) {
                            var rabat = treeListCenyIndywidualne.SelectedItem.RowObject as TowaryRabaty;
                            if (rabat != null) rabat.PrzeliczanieCen = zmianaCeny.NowaCena;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the chosen flattened path, for example "A / B", as the shop category of the
        /// selected wholesaler category. Choosing the empty first entry clears the assignment.
        /// </summary>
        private void cb_Click(object sender, EventArgs e) {
            if (treeListView.SelectedItem != null)
                (treeListView.SelectedItem.RowObject as Kategorie).KategoriaSklepu = (sender as ComboBox).SelectedItem.ToString();
        }

        /// <summary>
        /// Opens the list immediately when the editor gains focus, so one double-click is enough to
        /// choose.
        /// </summary>
        private void cb_GotFocus(object sender, EventArgs e) {
            (sender as ComboBox).DroppedDown = true;
        }

        /// <summary>
        /// Replaces the default text editor of the shop-category column with a fixed drop-down
        /// built from ListaKategoriiNaSklepie.
        /// </summary>
        private void treeListView_CellEditStarting(object sender, CellEditEventArgs e) {
            if (e.Column == kategorieSklep) {
                ComboBox cb = new ComboBox();
                cb.Bounds = e.CellBounds; // ensure that the editor is the same size as the cell
                cb.Font = ((ObjectListView)sender).Font; // use the same font as the list (and hence, the cells)
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Items.AddRange(TabKonfiguracja1.ListaKategoriiNaSklepie.ToArray());
                // Index 0 is the empty entry that OdświeżNazwyKategoriiSklepu always adds, so the
                // list is never empty once that has run. The handler is attached afterwards, so
                // this initial selection does not overwrite the category.
                cb.SelectedIndex = 0;
                e.Control = cb;
                cb.SelectedIndexChanged += new EventHandler(cb_Click);
                cb.GotFocus += new EventHandler(cb_GotFocus);
            }
        }

        /// <summary>
        /// Context-menu "delete" handler. RemoveObject covers a root; the ID search then removes
        /// the node wherever it sits below a root.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e) {
            switch (this.tabControl1.SelectedIndex) {
                case 0:
                    if (treeListView.SelectedItem != null) {
                        var usuwana = treeListView.SelectedItem.RowObject as Kategorie;
                        treeListView.RemoveObject(treeListView.SelectedObject);
                        foreach (var item in treeListView.Roots) {
                            var rootKategorie = (Kategorie)item;
                            // Matching is by ID, which is unique per instance because every node
                            // takes the next IDKategorii.
                            this.PrzeszukajDzieci(rootKategorie, usuwana.ID, treeListView);
                        }
                    }
                    break;
                case 2:
                    if (treeKategorieSklep.SelectedObject != null) {
                        var usuwana = treeKategorieSklep.SelectedItem.RowObject as Kategorie;
                        treeKategorieSklep.RemoveObject(treeKategorieSklep.SelectedObject);
                        foreach (var item in treeKategorieSklep.Roots) {
                            var rootKategorie = (Kategorie)item;
                            this.PrzeszukajDzieci(rootKategorie, usuwana.ID, treeKategorieSklep);
                        }
                    }
                    break;
                case 3:
                    if (treeListCenyIndywidualne.SelectedObject != null) {
                        // Individual price rows are flat, so removing the object is enough.
                        treeListCenyIndywidualne.RemoveObject(treeListCenyIndywidualne.SelectedObject);
                    }
                    break;
            }
        }        

        /// <summary>
        /// Merges the shop's category paths into ListaKategoriiSklepu. Paths are trimmed and
        /// de-duplicated, and empty ones are skipped. For example, "Odzież / Buty" and
        /// "Odzież/Koszule" give one root, Odzież, with children Buty and Koszule.
        /// </summary>
        private void LinkPobierzKategorieZeSklepu_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

            List<string> sciezki = Program.ProviderSklepowy.PobierzListeKateogrii();

            List<string> unikatoweSciezki = new List<string>(1000);
            List<string> scieżkiZPodkategoriami = new List<string>(10000);

            foreach (string scieżka in sciezki) {
                var uscieżka = scieżka.Trim();
                if (!unikatoweSciezki.Contains(uscieżka)) unikatoweSciezki.Add(uscieżka);
            }

            foreach (string s in unikatoweSciezki) {

                if (String.IsNullOrEmpty(s)) continue;

                //kategorie rozdzielone są za pomocą znaku / i używamy ich
                var podkategorie = s.Split('/');
                for (int i = 0; i < podkategorie.Length; i++) podkategorie[i] = podkategorie[i].Trim();
                Kategorie node = null;
                Kategorie kategoria = null;
                foreach (var a in ListaKategoriiSklepu) {
                    // When several roots share a name, the last match is used.
                    if (a.Nazwa == podkategorie[0]) kategoria = a;
                }

                if (kategoria == null)
                    kategoria = new Kategorie(podkategorie[0], IDKategorii++);
                node = kategoria;
                
                //teraz dzieci
                //tworzymy sobie rekursive podkategorii
                //pomijamy pierwszego rodzica
                foreach (string subcat in podkategorie.Skip(1)) {
                    Kategorie innerNode = null;
                    foreach (var a in node.Dzieci) {
                        if (a.Nazwa == subcat) innerNode = a;
                    }

                    // Nodes created here get no Parent, unlike those created while fetching the
                    // offer.
                    if (innerNode == null)
                        innerNode = new Kategorie(subcat, IDKategorii++);

                    if (node.Dzieci.Where(a => a.Nazwa == subcat).Count() == 0)
                        node.Dzieci.Add(innerNode);

                    node = innerNode;
                }

                // The root is appended only when it is new, so reusing an existing root does not
                // duplicate it.
                if (ListaKategoriiSklepu.Where(a => a.Nazwa == podkategorie[0]).Count() == 0)
                    ListaKategoriiSklepu.Add(kategoria);
            }
            // Only the shop tree is rebound. The editor's path list refreshes when tab 0 is next
            // selected.
            InitializeShopCategoryTreeListExample();
        }

        /// <summary>
        /// Binds producers as a flat, non-expandable list sorted by name, with getters and putters
        /// for the name and the do-not-export flag.
        /// </summary>
        private void InitializeProducentTreeListExample() {
            treeProducenci.CanExpandGetter = delegate(object x) {
                return false;
            };

            TreeListView.TreeRenderer renderer = treeListView.TreeColumnRenderer;
            renderer.LinePen = new Pen(Color.Firebrick, 0.5f);
            renderer.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            olvColumnProducent.AspectGetter = delegate(object x) {
                return (x as Producenci).Nazwa;
            };

            olvColumnProducent.AspectPutter = delegate(object x, object newValue) {
                (x as Producenci).Nazwa = newValue.ToString();
            };

            olvColumnProducentNieEksportuj.AspectGetter = delegate(object x) {
                return (x as Producenci).NieEksportuj;
            };

            // The value is parsed from its string form, so "True" and "False" in any letter case
            // are accepted.
            olvColumnProducentNieEksportuj.AspectPutter = delegate(object x, object newValue) {
                (x as Producenci).NieEksportuj = Convert.ToBoolean(newValue.ToString());
            };

            // The price cell shows the ToString text of the producer's price rule.
            olvColumnProducentZmianaCeny.AspectGetter = delegate(object x) {
                return (x as Producenci).PrzeliczanieCen.ToString();
            };
            kolumnaProducenciKopiowanieCeny.AspectGetter = delegate(object x) {
                return "skopiuj ceny";
            };

            ArrayList fullNameCollection = new ArrayList();
            foreach (Producenci director in ListaProducentow.OrderBy(a => a.Nazwa).ToList()) {
                fullNameCollection.Add(director);
            }

            // Assigning Roots replaces the whole displayed set with a freshly sorted copy of the
            // list.
            treeProducenci.Roots = fullNameCollection;
        }

        /// <summary>
        /// Binds individual price rows sorted by Symbol; the symbol is editable in the cell, while
        /// the price opens the dialog.
        /// </summary>
        private void InitializeTowaryRabatyTreeListExample() {
            TreeListView.TreeRenderer renderer = treeListView.TreeColumnRenderer;
            renderer.LinePen = new Pen(Color.Firebrick, 0.5f);
            renderer.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            olvColumnCenyIndSymbol.AspectGetter = delegate(object x) {
                return (x as TowaryRabaty).Symbol;
            };

            olvColumnCenyIndSymbol.AspectPutter = delegate(object x, object newValue) {
                (x as TowaryRabaty).Symbol = newValue.ToString();
            };

            olvColumnCenyIndRabat.AspectGetter = delegate(object x) {
                return (x as TowaryRabaty).PrzeliczanieCen.ToString();
            };

            ArrayList fullNameCollection = new ArrayList();
            foreach (TowaryRabaty director in ListaTowarow.OrderBy(a => a.Symbol).ToList()) {
                fullNameCollection.Add(director);
            }

            treeListCenyIndywidualne.Roots = fullNameCollection;
        }

        /// <summary>
        /// Binds the wholesaler category tree. A node can expand only when it has children, and
        /// children are sorted by name each time they are fetched.
        /// </summary>
        private void InitializeTreeListExample() {
            treeListView.CanExpandGetter = delegate(object x) {
                return (x as Kategorie).Dzieci.Count > 0;
            };

            treeListView.ChildrenGetter = delegate(object x) {
                Kategorie directory = (Kategorie)x;
                System.Collections.IEnumerable ret;
                // If fetching children throws UnauthorizedAccessException, a warning is shown and
                // the node is displayed with no children.
                try {
                    ret = new ArrayList(directory.Dzieci.OrderBy(a => a.Nazwa).ToList());
                } catch (UnauthorizedAccessException e) {
                    MessageBox.Show(this, e.Message, "ObjectListViewDemo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ret = new ArrayList();
                }
                return ret;
            };

            // Sets a dotted red line pen on the renderer that draws this tree's structure lines.
            TreeListView.TreeRenderer renderer = treeListView.TreeColumnRenderer;
            renderer.LinePen = new Pen(Color.Firebrick, 0.5f);
            renderer.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            kategorieHurtownia1.AspectGetter = delegate(object x) {
                return (x as Kategorie).Nazwa;
            };

            kategorieHurtownia1.AspectPutter = delegate(object x, object newValue) {
                (x as Kategorie).Nazwa = newValue.ToString();
            };

            // The shop-category column has a getter only; edits go through the combo box and
            // cb_Click.
            kategorieSklep.AspectGetter = delegate(object x) {
                return (x as Kategorie).KategoriaSklepu;
            };

            olvKolumnaZmianaCeny.AspectGetter = delegate(object x) {
                return (x as Kategorie).PrzeliczanieCen.ToString();
            };
            kategorieHurtowniaKolumnaKopiujCeny.AspectGetter = delegate(object x) {
                return "skopiuj ceny";
            };

            ArrayList directoryCollection = new ArrayList();
            foreach (var director in ListaKategorii.OrderBy(a => a.Nazwa).ToList()) {
                directoryCollection.Add(director);
            }

            treeListView.Roots = directoryCollection;
        }

        /// <summary>
        /// Binds the shop category tree in the same way, with an editable name column.
        /// </summary>
        private void InitializeShopCategoryTreeListExample() {
            treeKategorieSklep.CanExpandGetter = delegate(object x) {
                return (x as Kategorie).Dzieci.Count > 0;
            };

            treeKategorieSklep.ChildrenGetter = delegate(object x) {
                Kategorie directory = (Kategorie)x;
                System.Collections.IEnumerable ret;
                try {
                    ret = new ArrayList(directory.Dzieci.OrderBy(a => a.Nazwa).ToList());
                } catch (UnauthorizedAccessException e) {
                    MessageBox.Show(this, e.Message, "ObjectListViewDemo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ret = new ArrayList();
                }
                return ret;
            };

            TreeListView.TreeRenderer renderer = treeListView.TreeColumnRenderer;
            renderer.LinePen = new Pen(Color.Firebrick, 0.5f);
            renderer.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            olvColumn3.AspectGetter = delegate(object x) {
                return (x as Kategorie).Nazwa;
            };

            olvColumn3.AspectPutter = delegate(object x, object newValue) {
                (x as Kategorie).Nazwa = newValue.ToString();
            };

            ArrayList directoryCollection = new ArrayList();
            foreach (var director in ListaKategoriiSklepu.OrderBy(a => a.Nazwa).ToList()) {
                directoryCollection.Add(director);
            }

            treeKategorieSklep.Roots = directoryCollection;
        }

        /// <summary>
        /// Flattens a shop category subtree into ListaKategoriiNaSklepie, joining names with " / ".
        /// For root A with child B (which has child C) and leaf child D, it adds "A", "A / B", "A /
        /// B / C" and "A / D". Each node appears once.
        /// </summary>
        private void wyciagnijTekstZWierszy(string tekstwejściowy, Kategorie kat, out string tekstWyjściowy) {
            tekstWyjściowy = tekstwejściowy;
            ListaKategoriiNaSklepie.Add(tekstWyjściowy);
            for (int i = 0; i < kat.Dzieci.Count; i++) {
                // Children with their own children recurse, adding their path on entry; leaves are
                // added directly.
                if (kat.Dzieci[i].Dzieci.Count > 0)
                    this.wyciagnijTekstZWierszy(tekstwejściowy + " / " + kat.Dzieci[i].Nazwa, kat.Dzieci[i], out tekstWyjściowy);
                else
                    ListaKategoriiNaSklepie.Add(tekstwejściowy + " / " + kat.Dzieci[i].Nazwa);
            }
        }

        /// <summary>
        /// Rebuilds the path list from the shop tree's current Roots, so unsaved edits in that tree
        /// are included.
        /// </summary>
        private void OdświeżNazwyKategoriiSklepu() {
            ListaKategoriiNaSklepie.Clear();
            // The empty first entry lets a user clear a category's shop assignment and gives the
            // editor a valid index 0.
            ListaKategoriiNaSklepie.Add("");
            string dummy = string.Empty;
            foreach (var item in treeKategorieSklep.Roots)
                this.wyciagnijTekstZWierszy(((Kategorie)item).Nazwa, (Kategorie)item, out dummy);
        }

        /// <summary>
        /// Refreshes the paths whenever the wholesaler category tab is shown, so the editor
        /// reflects shop-tree edits made on tab 2.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            if (tabControl1.SelectedIndex == 0) {
                OdświeżNazwyKategoriiSklepu();
            }
        }

        /// <summary>
        /// Depth-first search below kat for the child with the given ID. At each level it removes
        /// the first match, refreshes the affected rows and rebuilds treeListView. Any exception
        /// during the search or refresh is swallowed.
        /// </summary>
        private void PrzeszukajDzieci(Kategorie kat, int ID, TreeListView drzewo) {
            try {
                if (kat.Dzieci.Count > 0)
                    for (int i = 0; i < kat.Dzieci.Count; i++) {
                        if (kat.Dzieci[i].ID == ID) {
                            kat.Dzieci.RemoveAt(i);
                            drzewo.RefreshObject(kat.Parent);
                            drzewo.RefreshObject(kat);
                            drzewo.RefreshItem(this.treeListView.SelectedItem);
                            this.treeListView.BuildList(true);
                            break;
                        } else
                            if (kat.Dzieci[i].Dzieci.Count > 0)
                            this.PrzeszukajDzieci(kat.Dzieci[i], ID, drzewo);
                    }
            } catch { }
        }

        /// <summary>
        /// Sets the given price rule on the category and, recursively, on all of its descendants.
        /// </summary>
        private void ZastosujCene(Kategorie kategoria, ZmianaCenyProduktu cena) {
            kategoria.PrzeliczanieCen = cena;
            if (kategoria.Dzieci.Count > 0) {
                foreach (var item in kategoria.Dzieci)
                    ZastosujCene(item, cena);
            }
        }        
                
        /// <summary>
        /// Writes four files in sequence. Each one is overwritten, not appended.
        /// </summary>
        public void ZapiszDodatkoweUstawienia() {
            this.ZapiszKategorieHurtowni();
            this.ZapiszKategorieSklepu();
            this.ZapiszProducentówHurtowni();
            this.ZapiszCeny();
        }

        public void ZapiszUstawienia() {
        }

        /// <summary>
        /// Writes the shop tree as kategoria elements. Names are wrapped in CDATA, and nested
        /// levels use numbered podkategoria elements starting at podkategoria1.
        /// </summary>
        private void ZapiszKategorieSklepu() {
            using (StreamWriter plikXML = new StreamWriter(NazwaPlikuXMLZKategoriamiSklepu, append: false, encoding: System.Text.Encoding.UTF8)) {
                plikXML.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<kategorie>");
                foreach (Kategorie item in treeKategorieSklep.Roots) {
                    plikXML.WriteLine(String.Format("\t<kategoria>\n\t\t<nazwa><![CDATA[{0}]]></nazwa>", item.Nazwa));
                    if (item.Dzieci.Count > 0) {
                        foreach (var innitem in item.Dzieci)
                            this.DodajPodkategorieSklepuWXML(innitem, plikXML, 2);
                    }
                    plikXML.WriteLine("\t</kategoria>");
                }
                plikXML.WriteLine("</kategorie>");
            }
        }

        /// <summary>
        /// One line per row in the order
        /// Symbol;CenyKlienta;Oile;PoziomCeny;RodzajZmiany;ZaokraglijDoPelnychZlotych, the same
        /// order the loader splits back. Values are written unquoted, so every ';' in a value
        /// starts a new field on reading.
        /// </summary>
        private void ZapiszCeny() {
            using (StreamWriter plikXML = new StreamWriter(NazwaPlikuXMLZCenamiIndywidualnymi, append: false, encoding: System.Text.Encoding.UTF8)) {
                plikXML.AutoFlush = false;
                foreach (TowaryRabaty item in treeListCenyIndywidualne.Roots) {
                    plikXML.WriteLine(String.Format("{0};{1};{2};{3};{4};{5}", 
                        item.Symbol,
                        item.PrzeliczanieCen.CenyKlienta,
                        item.PrzeliczanieCen.Oile,
                        item.PrzeliczanieCen.PoziomCeny,
                        item.PrzeliczanieCen.RodzajZmiany,
                        item.PrzeliczanieCen.ZaokraglijDoPelnychZlotych));
                }
                plikXML.Flush();
                plikXML.Close();
            }
        }

        /// <summary>
        /// One producer element per root. The numbered placeholders are out of order: {2} is the
        /// name in CDATA and {3} is nieEksportuj.
        /// </summary>
        private void ZapiszProducentówHurtowni() {
            using (StreamWriter plikXML = new StreamWriter(NazwaPlikuXMLZProducentami, append: false, encoding: System.Text.Encoding.UTF8)) {
                //sobie zapisujemy XML z producentami
                plikXML.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<producenci>");
                foreach (Producenci item in treeProducenci.Roots) {
                    plikXML.WriteLine(String.Format("\t<producent opcje=\"{0}\" cena=\"{1}\" nieEksportuj=\"{3}\" zaokraglanie=\"{4}\" poziomCeny=\"{5}\">\r\n\t\t<nazwa><![CDATA[{2}]]></nazwa>\n\t</producent>", item.PrzeliczanieCen.RodzajZmiany, item.PrzeliczanieCen.Oile, item.Nazwa, item.NieEksportuj, item.PrzeliczanieCen.ZaokraglijDoPelnychZlotych, item.PrzeliczanieCen.PoziomCeny));
                }
                plikXML.WriteLine("</producenci>");
            }
        }

        /// <summary>
        /// Writes the wholesaler tree with price attributes on every node. Only kategoriaNaSklepie
        /// is escaped, and names go in CDATA.
        /// </summary>
        private void ZapiszKategorieHurtowni() {
            using (StreamWriter plikXML = new StreamWriter(NazwaPlikuXMLZKategoriami, append: false, encoding: System.Text.Encoding.UTF8)) {
                plikXML.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<kategorie>");
                foreach (Kategorie item in treeListView.Roots) {
                    plikXML.WriteLine(String.Format("\t<kategoria opcje=\"{0}\" cena=\"{1}\" zaokraglanie=\"{4}\" poziomCeny=\"{5}\" kategoriaNaSklepie=\"{2}\">\r\n\t\t<nazwa><![CDATA[{3}]]></nazwa>", item.PrzeliczanieCen.RodzajZmiany, item.PrzeliczanieCen.Oile, System.Security.SecurityElement.Escape(item.KategoriaSklepu), item.Nazwa, item.PrzeliczanieCen.ZaokraglijDoPelnychZlotych, item.PrzeliczanieCen.PoziomCeny));
                    if (item.Dzieci.Count > 0) {
                        int poziom = 2;
                        foreach (var innitem in item.Dzieci) {
                            this.DodajPodkategorieHurtowniWXML(innitem, plikXML, poziom);
                        }
                    }
                    plikXML.WriteLine("\t</kategoria>");
                }
                plikXML.WriteLine("</kategorie>");
            }
            // Runs after the using block has closed the writer, so PrintXML reads the complete
            // file; its output then replaces the file.
            File.WriteAllText(NazwaPlikuXMLZKategoriami,Helpers.Instancja.PrintXML(NazwaPlikuXMLZKategoriami));
        }

        /// <summary>
        /// Indents with poziom tabs and names the element podkategoria(poziom-1). A call with
        /// poziom 2 writes podkategoria1, and its children get poziom 3 and write podkategoria2.
        /// The closing tag is built before poziom is incremented, so it matches its opening tag.
        /// </summary>
        public void DodajPodkategorieSklepuWXML(Kategorie innernode, StreamWriter hurtowniaxml, int poziom) {
            string separator = string.Empty;
            for (int i = 0; i < poziom; i++)
                separator += "\t";
            string poziomString = (poziom - 1).ToString();
            hurtowniaxml.WriteLine(String.Format(separator + "<podkategoria" + poziomString + ">\r\n\t" + separator + "<nazwa><![CDATA[{0}]]></nazwa>", innernode.Nazwa));
            if (innernode.Dzieci.Count > 0) {
                poziom++;
                foreach (var innitem in innernode.Dzieci)
                    this.DodajPodkategorieSklepuWXML(innitem, hurtowniaxml, poziom);
            }
            hurtowniaxml.WriteLine(separator + String.Format("</podkategoria{0}>", poziomString));
        }

        /// <summary>
        /// Same numbering and indentation as the shop variant, plus the price and shop-category
        /// attributes read back by DodajPodkategorieHurtowni.
        /// </summary>
        public void DodajPodkategorieHurtowniWXML(Kategorie innernode, StreamWriter hurtowniaxml, int poziom) {
            string separator = string.Empty;
            for (int i = 0; i < poziom; i++)
                separator += "\t";
            string poziomString = (poziom - 1).ToString();
            hurtowniaxml.WriteLine(
                String.Format(separator + "<podkategoria{4} opcje=\"{0}\" cena=\"{1}\" zaokraglanie=\"{5}\" poziomCeny=\"{6}\" kategoriaNaSklepie=\"{2}\">\r\n\t" + separator + "<nazwa><![CDATA[{3}]]></nazwa>",
                innernode.PrzeliczanieCen.RodzajZmiany,
                innernode.PrzeliczanieCen.Oile,
                System.Security.SecurityElement.Escape(innernode.KategoriaSklepu),
                innernode.Nazwa,
                poziomString,
                innernode.PrzeliczanieCen.ZaokraglijDoPelnychZlotych,
                innernode.PrzeliczanieCen.PoziomCeny
                ));
            if (innernode.Dzieci.Count > 0) {
                poziom++;
                foreach (var innitem in innernode.Dzieci)
                    this.DodajPodkategorieHurtowniWXML(innitem, hurtowniaxml, poziom);
            }
            hurtowniaxml.WriteLine(separator + String.Format("</podkategoria{0}>", poziomString));
        }

        /// <summary>
        /// DTD processing is prohibited and no resolver is set, so a file containing a DOCTYPE
        /// throws an XmlException instead of loading.
        /// </summary>
        private static XDocument WczytajXml(string sciezka) {
            var ustawienia = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
            using (var czytnik = System.Xml.XmlReader.Create(sciezka, ustawienia))
                return XDocument.Load(czytnik);
        }

        /// <summary>
        /// On the first call, reads every saved file that exists into the lists. On every call, it
        /// rebinds all four trees from those lists.
        /// </summary>
        public void WczytajDodatkoweUstawienia() {
            if (odczytajPlikiXML) {
                Konfiguracja.Instancja.Prowajder = this.NazwaProvidera();

                if (File.Exists(NazwaPlikuXMLZKategoriami)) {
                    XDocument document = WczytajXml(NazwaPlikuXMLZKategoriami);
                    // Descendants finds kategoria elements at any depth, but the writer places
                    // them only directly under the root.
                    foreach (XElement kategoria in document.Descendants("kategoria")) {
                        var innerEl = kategoria;
                        int poziom = 1;
                        Kategorie kategoria1 = new Kategorie(innerEl.Element("nazwa").Value, IDKategorii++);
                        kategoria1.KategoriaSklepu = innerEl.Attribute("kategoriaNaSklepie").Value;
                        kategoria1.PrzeliczanieCen.RodzajZmiany = innerEl.Attribute("opcje").Value;
                        kategoria1.PrzeliczanieCen.Oile = Extensions.ParserPrzecinekKropka(innerEl.Attribute("cena").Value);
                        kategoria1.PrzeliczanieCen.ZaokraglijDoPelnychZlotych = Convert.ToBoolean(innerEl.Attribute("zaokraglanie").Value);
                        // A missing poziomCeny attribute makes .Value throw on null, which is
                        // caught so the default is kept. A missing opcje, cena, zaokraglanie or
                        // kategoriaNaSklepie attribute still throws out of the loader.
                        try {
                            kategoria1.PrzeliczanieCen.PoziomCeny = innerEl.Attribute("poziomCeny").Value;
                        } catch { }
                        // Because nesting levels have distinct names, Descendants("podkategoria1")
                        // picks exactly the first level under this category, even though it
                        // searches at any depth.
                        var innerKategorie = innerEl.Descendants("podkategoria" + poziom).ToList();
                        if (innerKategorie != null) {
                            foreach (var innerSubEl in innerKategorie) {
                                DodajPodkategorieHurtowni(innerSubEl, poziom, ref kategoria1);
                            }
                        }
                        // No de-duplication here; the odczytajPlikiXML flag is what prevents
                        // loading the file twice.
                        ListaKategorii.Add(kategoria1);
                    }
                }
                if (File.Exists(NazwaPlikuXMLZKategoriamiSklepu)) {
                    XDocument document = WczytajXml(NazwaPlikuXMLZKategoriamiSklepu);
                    foreach (XElement kategoria in document.Descendants("kategoria")) {
                        var innerEl = kategoria;
                        int poziom = 1;
                        Kategorie ktg = new Kategorie(innerEl.Element("nazwa").Value, IDKategorii++);
                        var innerKategorie = innerEl.Descendants("podkategoria" + poziom).ToList();
                        if (innerKategorie != null) {
                            foreach (var innerSubEl in innerKategorie) {
                                DodajPodkategorieSklepu(innerSubEl, poziom, ref ktg);
                            }
                        }
                        ListaKategoriiSklepu.Add(ktg);
                    }
                }
                if (File.Exists(NazwaPlikuXMLZProducentami)) {
                    XDocument document = WczytajXml(NazwaPlikuXMLZProducentami);
                    foreach (XElement producent in document.Descendants("producent")) {
                        var node = new Producenci(producent.Element("nazwa").Value);
                        node.PrzeliczanieCen.Oile = Extensions.ParserPrzecinekKropka(producent.Attribute("cena").Value);
                        node.PrzeliczanieCen.RodzajZmiany = producent.Attribute("opcje").Value;
                        node.PrzeliczanieCen.ZaokraglijDoPelnychZlotych = Convert.ToBoolean(producent.Attribute("zaokraglanie").Value);
                        node.NieEksportuj = Convert.ToBoolean(producent.Attribute("nieEksportuj").Value);
                        try {
                            node.PrzeliczanieCen.PoziomCeny = producent.Attribute("poziomCeny").Value;
                        } catch { }
                        // A producer whose name already exists is ignored, so the first occurrence
                        // wins.
                        var prod = ListaProducentow.FirstOrDefault(a => a.Nazwa == node.Nazwa);
                        if (prod == null)
                            ListaProducentow.Add(node);
                    }
                }
                if (File.Exists(NazwaPlikuXMLZAtrybutami)) {
                    XDocument document = WczytajXml(NazwaPlikuXMLZAtrybutami);
                    var atrybuty = document.Descendants("atrybut");
                    foreach (XElement atrybut in atrybuty) {
                        // Each attribute is parsed in its own try block, so one bad entry is
                        // logged and skipped without stopping the rest.
                        try {
                            var atrybutString = atrybut.Attribute("nazwa").Value;
                            if (!ListaCech.ContainsKey(atrybutString)) {
                                ListaCech.Add(atrybutString, new List<string>(10000));
                            }
                            var atrybuty_wartosci = atrybut.Descendants("wartosc");
                            foreach (XElement wartoscAtrybutu in atrybuty_wartosci) {
                                var wartoscString = wartoscAtrybutu.Value;
                                if (!ListaCech[atrybutString].Contains(wartoscString))
                                    ListaCech[atrybutString].Add(wartoscString);
                            }
                        } catch (Exception e1) {
                            Log.Error("Wystąpił błąd przy pobieraniu atrybutu: " + e1.Message, e1, true);
                        }
                    }
                }

                if (File.Exists(NazwaPlikuXMLZCenamiIndywidualnymi)) {
                    StreamReader txt = new StreamReader(NazwaPlikuXMLZCenamiIndywidualnymi);
                    while(!txt.EndOfStream) {
                        // Every line must have at least six ';'-separated fields. A shorter line
                        // throws on indexing and stops loading.
                        var linia = txt.ReadLine().Split(';');
                        var towar = new TowaryRabaty(linia[0]);
                        towar.PrzeliczanieCen.CenyKlienta = linia[1];
                        towar.PrzeliczanieCen.Oile = Extensions.ParserPrzecinekKropka(linia[2]);
                        towar.PrzeliczanieCen.PoziomCeny = linia[3];
                        towar.PrzeliczanieCen.RodzajZmiany = linia[4];
                        towar.PrzeliczanieCen.ZaokraglijDoPelnychZlotych = Convert.ToBoolean(linia[5]);
                        ListaTowarow.Add(towar);
                    }
                    txt.Close();
                }

                // Cleared only after all files are read. If loading throws earlier, the next call
                // tries the files again.
                odczytajPlikiXML = false;
            }
            InitializeTreeListExample();
            InitializeProducentTreeListExample();
            InitializeShopCategoryTreeListExample();
            InitializeTowaryRabatyTreeListExample();
        }

        /// <summary>
        /// Builds one wholesaler subcategory and its whole subtree, looking for children under the
        /// next level's element name. The node is attached to its parent only after its own
        /// children are added.
        /// </summary>
        private void DodajPodkategorieHurtowni(System.Xml.Linq.XElement innernode, int poziom, ref Kategorie kategoria) {
            int localpoziom = poziom + 1;

            Kategorie subkategoria = new Kategorie(innernode.Element("nazwa").Value, IDKategorii++);
            subkategoria.KategoriaSklepu = innernode.Attribute("kategoriaNaSklepie").Value;
            subkategoria.PrzeliczanieCen.RodzajZmiany = innernode.Attribute("opcje").Value;
            subkategoria.PrzeliczanieCen.Oile = Extensions.ParserPrzecinekKropka(innernode.Attribute("cena").Value);
            subkategoria.PrzeliczanieCen.ZaokraglijDoPelnychZlotych = Convert.ToBoolean(innernode.Attribute("zaokraglanie").Value);
            try {
                subkategoria.PrzeliczanieCen.PoziomCeny = innernode.Attribute("poziomCeny").Value;
            } catch { }
            subkategoria.Parent = kategoria;
            var innerKategorie = innernode.Descendants("podkategoria" + localpoziom).ToList();
            if (innerKategorie != null) {
                foreach (var innerSubEl in innerKategorie) {
                    DodajPodkategorieHurtowni(innerSubEl, localpoziom, ref subkategoria);
                }
            }
            kategoria.Dzieci.Add(subkategoria);
        }

        /// <summary>
        /// Same recursion for shop categories, which carry only a name and no price attributes.
        /// </summary>
        private void DodajPodkategorieSklepu(System.Xml.Linq.XElement innernode, int poziom, ref Kategorie kategoria) {
            int localpoziom = poziom + 1;

            Kategorie subkategoria = new Kategorie(innernode.Element("nazwa").Value, IDKategorii++);
            subkategoria.Parent = kategoria;
            var innerKategorie = innernode.Descendants("podkategoria" + localpoziom).ToList();
            if (innerKategorie != null) {
                foreach (var innerSubEl in innerKategorie) {
                    DodajPodkategorieSklepu(innerSubEl, localpoziom, ref subkategoria);
                }
            }
            kategoria.Dzieci.Add(subkategoria);
        }

        /// <summary>
        /// Called for each cell because the designer enables UseCellFormatEvents. It shades every
        /// shop-category cell with RGB 245,245,245.
        /// </summary>
        private void treeListView_FormatCell(object sender, FormatCellEventArgs e) {
            if (e.ColumnIndex == this.kategorieSklep.Index) {
                e.SubItem.BackColor = Color.FromArgb(245, 245, 245);
            }
        }
    }
}
