// Stand-in for ObjectListView (BrightIdeasSoftware), which NuGet here does not serve: a small
// working WinForms replacement built on ListView, with only the members this project calls.
// Rows come from Roots and ChildrenGetter, cells from each column's AspectGetter; a click on the
// first column of a row with children expands or collapses it, a double click edits an editable
// cell (CellEditStarting may hand in its own editor) and AspectPutter writes the value back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);
    public delegate void AspectPutterDelegate(object rowObject, object newValue);
    public delegate bool CanExpandGetterDelegate(object model);
    public delegate IEnumerable ChildrenGetterDelegate(object model);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public class OLVColumn : ColumnHeader
    {
        public AspectGetterDelegate AspectGetter { get; set; }
        public AspectPutterDelegate AspectPutter { get; set; }
        public bool IsEditable { get; set; } = true;
        public bool CheckBoxes { get; set; }
        public bool Groupable { get; set; }
        public bool Searchable { get; set; }
        /// <summary>
        /// Sortable and SortOrder are only stored; a header click does not sort here, unlike
        /// ObjectListView.
        /// </summary>
        public bool Sortable { get; set; }
        public bool Hyperlink { get; set; }
        public bool AutoCompleteEditor { get; set; }
        public AutoCompleteMode AutoCompleteEditorMode { get; set; }
        public SortOrder SortOrder { get; set; }
        public string ToolTipText { get; set; }
        public string TooltipText { get; set; }
        public string Header { get { return Text; } set { Text = value; } }

        public object GetValue(object rowObject)
        {
            return AspectGetter == null ? null : AspectGetter(rowObject);
        }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject) { RowObject = rowObject; }
        public object RowObject { get; }
        public int Poziom { get; set; }
    }

    public class CellClickEventArgs : EventArgs
    {
        public OLVColumn Column { get; set; }
        public int ColumnIndex { get; set; }
        public OLVListItem Item { get; set; }
        public object Model { get { return Item == null ? null : Item.RowObject; } }
    }

    public class CellEditEventArgs : EventArgs
    {
        public OLVColumn Column { get; set; }
        public object RowObject { get; set; }
        public OLVListItem ListViewItem { get; set; }
        public Rectangle CellBounds { get; set; }
        public Control Control { get; set; }
        public object Value { get; set; }
        public bool Cancel { get; set; }
    }

    public class FormatCellEventArgs : EventArgs
    {
        public OLVColumn Column { get; set; }
        public int ColumnIndex { get; set; }
        public OLVListItem Item { get; set; }
        public ListViewItem.ListViewSubItem SubItem { get; set; }
        public object Model { get { return Item.RowObject; } }
    }

    public class ObjectListView : ListView, System.ComponentModel.ISupportInitialize
    {
        public enum CellEditActivateMode { None, SingleClick, DoubleClick, F2Only }
        public enum ColumnSelectBehaviour { None, InlineMenu, Submenu, ModelDialog }

        protected readonly List<object> obiekty = new List<object>();

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public CellEditActivateMode CellEditActivation { get; set; }
        /// <summary>
        /// These options are only stored here and nothing reads them, unlike ObjectListView, where
        /// for example EmptyListMsg is drawn over an empty list and UseFiltering turns on
        /// filtering.
        /// </summary>
        public string EmptyListMsg { get; set; }
        public Font EmptyListMsgFont { get; set; }
        public bool IsSimpleDragSource { get; set; }
        public bool IsSimpleDropSink { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowCommandMenuOnRightClick { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseCellFormatEvents { get; set; }
        public bool UseExplorerTheme { get; set; }
        public bool UseFiltering { get; set; }
        public bool UseHotItem { get; set; }
        public bool UseHyperlinks { get; set; }
        // The stand-in draws through the plain ListView and holds its rows itself.
        public new bool OwnerDraw { get; set; }
        public new bool VirtualMode { get; set; }

        public event EventHandler<CellClickEventArgs> CellClick;
        public event CellEditEventHandler CellEditStarting;
        public event EventHandler<FormatCellEventArgs> FormatCell;

        public OLVListItem SelectedItem { get { return SelectedItems.Count == 0 ? null : (OLVListItem)SelectedItems[0]; } }
        public object SelectedObject { get { return SelectedItem == null ? null : SelectedItem.RowObject; } }

        public void BeginInit() { }
        public void EndInit() { }

        public virtual void AddObject(object model)
        {
            obiekty.Add(model);
            BuildList(true);
        }

        public virtual void RemoveObject(object model)
        {
            obiekty.Remove(model);
            BuildList(true);
        }

        /// <summary>
        /// Ignores its argument and rebuilds every row, unlike ObjectListView, which refreshes only
        /// the rows showing that model. RefreshItem below does the same.
        /// </summary>
        public void RefreshObject(object model)
        {
            BuildList(true);
        }

        public void RefreshItem(OLVListItem item)
        {
            BuildList(true);
        }

        public void BuildList(bool zachowajZaznaczenie)
        {
            var zaznaczony = SelectedObject;
            BeginUpdate();
            Items.Clear();
            foreach (var wiersz in Wiersze())
            {
                var item = new OLVListItem(wiersz.Key) { Poziom = wiersz.Value, UseItemStyleForSubItems = false };
                for (int i = 0; i < Columns.Count; i++)
                {
                    var tekst = TekstKomorki(wiersz.Key, i, wiersz.Value);
                    if (i == 0) item.Text = tekst; else item.SubItems.Add(tekst);
                }
                Items.Add(item);
                if (UseCellFormatEvents && FormatCell != null)
                    for (int i = 0; i < Columns.Count; i++)
                        FormatCell(this, new FormatCellEventArgs { Column = Columns[i] as OLVColumn, ColumnIndex = i, Item = item, SubItem = item.SubItems[i] });
                if (zachowajZaznaczenie && wiersz.Key == zaznaczony) item.Selected = true;
            }
            EndUpdate();
        }

        /// <summary>Rows in display order with their depth.</summary>
        protected virtual IEnumerable<KeyValuePair<object, int>> Wiersze()
        {
            return obiekty.Select(o => new KeyValuePair<object, int>(o, 0));
        }

        protected virtual string TekstKomorki(object model, int kolumna, int poziom)
        {
            var olv = Columns[kolumna] as OLVColumn;
            var wartosc = olv == null ? null : olv.GetValue(model);
            // A check box column is shown as the text [x] or [ ] and toggled by a click in
            // OnMouseClick, whereas ObjectListView draws a check box.
            if (olv != null && olv.CheckBoxes) return wartosc is bool && (bool)wartosc ? "[x]" : "[ ]";
            return wartosc == null ? "" : wartosc.ToString();
        }

        protected virtual bool KliknieciePierwszejKolumny(OLVListItem item) { return false; }

        int KolumnaPod(int x)
        {
            int lewa = 0;
            foreach (ColumnHeader kolumna in Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex))
            {
                if (x >= lewa && x < lewa + kolumna.Width) return kolumna.Index;
                lewa += kolumna.Width;
            }
            return -1;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var item = GetItemAt(e.X, e.Y) as OLVListItem;
            var indeks = KolumnaPod(e.X);
            if (item == null || indeks < 0) return;
            var kolumna = Columns[indeks] as OLVColumn;
            if (indeks == 0 && KliknieciePierwszejKolumny(item)) return;
            if (kolumna != null && kolumna.CheckBoxes && kolumna.AspectPutter != null)
            {
                var wartosc = kolumna.GetValue(item.RowObject);
                kolumna.AspectPutter(item.RowObject, !(wartosc is bool && (bool)wartosc));
                RefreshObject(item.RowObject);
            }
            CellClick?.Invoke(this, new CellClickEventArgs { Column = kolumna, ColumnIndex = indeks, Item = item });
            if (CellEditActivation == CellEditActivateMode.SingleClick) Edytuj(item, indeks);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var item = GetItemAt(e.X, e.Y) as OLVListItem;
            var indeks = KolumnaPod(e.X);
            if (item != null && indeks >= 0 && CellEditActivation == CellEditActivateMode.DoubleClick) Edytuj(item, indeks);
        }

        void Edytuj(OLVListItem item, int indeks)
        {
            var kolumna = Columns[indeks] as OLVColumn;
            if (kolumna == null || !kolumna.IsEditable || kolumna.CheckBoxes) return;
            var wartosc = kolumna.GetValue(item.RowObject);
            var args = new CellEditEventArgs
            {
                Column = kolumna, RowObject = item.RowObject, ListViewItem = item, Value = wartosc,
                CellBounds = item.SubItems[indeks].Bounds,
                Control = new TextBox { Text = wartosc == null ? "" : wartosc.ToString() }
            };
            if (indeks == 0) args.CellBounds = new Rectangle(args.CellBounds.X, args.CellBounds.Y, kolumna.Width, args.CellBounds.Height);
            CellEditStarting?.Invoke(this, args);
            if (args.Cancel || args.Control == null) return;
            var edytor = args.Control;
            edytor.Bounds = args.CellBounds;
            Controls.Add(edytor);
            edytor.Focus();
            bool zakonczone = false;
            Action zakoncz = () =>
            {
                if (zakonczone) return;
                zakonczone = true;
                if (kolumna.AspectPutter != null)
                    kolumna.AspectPutter(item.RowObject, edytor is ComboBox ? ((ComboBox)edytor).SelectedItem : edytor.Text);
                Controls.Remove(edytor);
                RefreshObject(item.RowObject);
            };
            edytor.Leave += (s, e) => zakoncz();
            edytor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) zakoncz(); };
        }
    }

    public class TreeListView : ObjectListView
    {
        readonly HashSet<object> rozwiniete = new HashSet<object>();

        public class TreeRenderer
        {
            public Pen LinePen { get; set; } = new Pen(Color.Gray);
        }

        public TreeRenderer TreeColumnRenderer { get; } = new TreeRenderer();
        public CanExpandGetterDelegate CanExpandGetter { get; set; }
        public ChildrenGetterDelegate ChildrenGetter { get; set; }

        public IEnumerable Roots
        {
            get { return obiekty.ToList(); }
            set
            {
                obiekty.Clear();
                if (value != null) obiekty.AddRange(value.Cast<object>());
                BuildList(true);
            }
        }

        bool MaDzieci(object model)
        {
            return CanExpandGetter != null && CanExpandGetter(model) && ChildrenGetter != null;
        }

        IEnumerable<object> Dzieci(object model)
        {
            return MaDzieci(model) ? ChildrenGetter(model).Cast<object>() : Enumerable.Empty<object>();
        }

        protected override IEnumerable<KeyValuePair<object, int>> Wiersze()
        {
            return obiekty.SelectMany(o => Widoczne(o, 0));
        }

        IEnumerable<KeyValuePair<object, int>> Widoczne(object model, int poziom)
        {
            yield return new KeyValuePair<object, int>(model, poziom);
            if (rozwiniete.Contains(model))
                foreach (var dziecko in Dzieci(model).SelectMany(d => Widoczne(d, poziom + 1)))
                    yield return dziecko;
        }

        protected override string TekstKomorki(object model, int kolumna, int poziom)
        {
            var tekst = base.TekstKomorki(model, kolumna, poziom);
            if (kolumna != 0) return tekst;
            var znak = MaDzieci(model) ? (rozwiniete.Contains(model) ? "- " : "+ ") : "  ";
            // The tree is drawn as text, four spaces per level with a "+" or "-" mark, and
            // TreeColumnRenderer's LinePen is never used, unlike TreeListView, which draws
            // connecting lines and expand glyphs.
            return new string(' ', poziom * 4) + znak + tekst;
        }

        protected override bool KliknieciePierwszejKolumny(OLVListItem item)
        {
            if (!MaDzieci(item.RowObject)) return false;
            if (rozwiniete.Contains(item.RowObject)) Collapse(item.RowObject); else Expand(item.RowObject);
            return true;
        }

        public void Expand(object model)
        {
            if (MaDzieci(model)) rozwiniete.Add(model);
            BuildList(true);
        }

        public void Collapse(object model)
        {
            rozwiniete.Remove(model);
            BuildList(true);
        }

        public void ExpandAll()
        {
            var doRozwiniecia = new Stack<object>(obiekty);
            while (doRozwiniecia.Count > 0)
            {
                var model = doRozwiniecia.Pop();
                if (!MaDzieci(model)) continue;
                rozwiniete.Add(model);
                foreach (var dziecko in Dzieci(model)) doRozwiniecia.Push(dziecko);
            }
            BuildList(true);
        }

        public void CollapseAll()
        {
            rozwiniete.Clear();
            BuildList(true);
        }

        /// <summary>Expands the ancestors of a model so its row is shown.</summary>
        public void EnsureModelVisible(object model)
        {
            foreach (var korzen in obiekty) RozwinDo(korzen, model);
            BuildList(true);
            var item = Items.Cast<OLVListItem>().FirstOrDefault(i => i.RowObject == model);
            if (item != null) item.EnsureVisible();
        }

        bool RozwinDo(object wezel, object szukany)
        {
            if (wezel == szukany) return true;
            foreach (var dziecko in Dzieci(wezel))
                if (RozwinDo(dziecko, szukany))
                {
                    rozwiniete.Add(wezel);
                    return true;
                }
            return false;
        }
    }
}
