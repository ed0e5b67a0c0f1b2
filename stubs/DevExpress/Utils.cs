// Stand-in for DevExpress (not served): XtraForm, its icon options, the shared enums and the popup menu items, as LogicalFiddler uses them.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// An SVG icon; the stand-in draws none.
    /// </summary>
    public class SvgImage
    {
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
    }

    public class FormIconOptions
    {
        public Utils.Svg.SvgImage SvgImage { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// A popup menu entry; shown as a ToolStripMenuItem whose click is raised with this item as sender.
    /// </summary>
    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click = null)
        {
            Caption = caption;
            if (click != null)
                Click += click;
        }

        public string Caption { get; set; }

        public event EventHandler Click;

        internal virtual ToolStripMenuItem ToToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption);
            item.Click += (s, e) => Click?.Invoke(this, e);
            return item;
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        private bool _checked;

        public DXMenuCheckItem(string caption, bool check) : base(caption)
        {
            _checked = check;
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChanged;

        internal override ToolStripMenuItem ToToolStripItem()
        {
            var item = base.ToToolStripItem();
            item.Checked = Checked;
            item.CheckOnClick = true;
            item.CheckedChanged += (s, e) => Checked = item.Checked;
            return item;
        }
    }
}
