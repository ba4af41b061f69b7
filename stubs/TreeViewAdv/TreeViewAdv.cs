// Stand-in for TreeViewAdv (Aga.Controls.Tree), which NuGet here does not serve: a plain WinForms
// replacement with only the members this project sets. The project's one tree is created with no
// model (Model = null), so the control shows its columns' headers and no rows.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    public enum ImageScaleMode { Clip, Fit, ScaleDown, ScaleUp, AlwaysScale }

    public class TreeColumn
    {
        public string Header { get; set; }
        public SortOrder SortOrder { get; set; }
        public string TooltipText { get; set; }
        public int Width { get; set; } = 50;
    }

    /// <summary>
    /// This is a bare Control with no painting or node logic, so Model and SelectedNode only store
    /// values. The real TreeViewAdv draws the model's nodes and tracks the selected one.
    /// </summary>
    public class TreeViewAdv : Control
    {
        public BorderStyle BorderStyle { get; set; }
        public object DefaultToolTipProvider { get; set; }
        public Color DragDropMarkColor { get; set; }
        public Color LineColor { get; set; }
        public object Model { get; set; }
        public object SelectedNode { get; set; }
    }
}

namespace Aga.Controls.Tree.NodeControls
{
    public abstract class NodeControl
    {
        public int LeftMargin { get; set; }
        public TreeColumn ParentColumn { get; set; }
    }

    public abstract class BindableControl : NodeControl
    {
        public string DataPropertyName { get; set; }
        public bool IncrementalSearchEnabled { get; set; }
    }

    public abstract class InteractiveControl : BindableControl
    {
        public bool EditEnabled { get; set; }
    }

    public abstract class EditableControl : InteractiveControl
    {
        public bool EditOnClick { get; set; }
    }

    public class NodeTextBox : EditableControl { }

    public class NodeCheckBox : InteractiveControl
    {
        public bool ThreeState { get; set; }
    }

    public class NodeNumericUpDown : EditableControl
    {
        public int DecimalPlaces { get; set; }
        public decimal Increment { get; set; }
        public decimal Maximum { get; set; }
        public decimal Minimum { get; set; }
    }

    public class NodeComboBox : EditableControl
    {
        public List<object> DropDownItems { get; } = new List<object>();
    }

    public class NodeIcon : BindableControl
    {
        public ImageScaleMode ScaleMode { get; set; }
    }

    public class NodeStateIcon : NodeIcon { }
}
