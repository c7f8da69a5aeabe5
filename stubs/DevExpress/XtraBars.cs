// Stand-in for DevExpress XtraBars and XtraTab (no registry serves DevExpress): bars are tool strips, bar items their buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    public class Bar : ToolStrip
    {
        public Bar() { GripStyle = ToolStripGripStyle.Hidden; }
    }

    /// <summary>
    /// An empty component here, whereas in DevExpress the BarManager creates and manages the bars
    /// of its form.
    /// </summary>
    public class BarManager : Component { }

    public class PopupMenu : Component, ISupportInitialize
    {
        public BarManager Manager { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Carries no data here, whereas DevExpress's ItemClickEventArgs gives the clicked Item and
    /// Link.
    /// </summary>
    public class ItemClickEventArgs : EventArgs { }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemLink
    {
        private readonly BarItem _item;
        private ToolStripSeparator _separator;
        internal BarItemLink(BarItem item) { _item = item; }
        public bool BeginGroup
        {
            get { return _separator != null; }
            set
            {
                ToolStrip bar = _item.Item.Owner;
                if (value && _separator == null) bar.Items.Insert(bar.Items.IndexOf(_item.Item), _separator = new ToolStripSeparator());
                else if (!value && _separator != null) { bar.Items.Remove(_separator); _separator = null; }
            }
        }
    }

    /// <summary>One item of a bar: a button when it has an image or is clicked, else a caption.</summary>
    public class BarItem
    {
        public BarItem(Bar bar, int index, string caption, Image image, bool isButton)
        {
            Item = isButton ? (ToolStripItem)new ToolStripButton(caption, image) { TextImageRelation = TextImageRelation.ImageBeforeText } : new ToolStripLabel(caption);
            Item.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs());
            bar.Items.Insert(Math.Min(index, bar.Items.Count), Item);
            Links = new List<BarItemLink> { new BarItemLink(this) };
        }
        public ToolStripItem Item { get; }
        public string Caption { get { return Item.Text; } set { Item.Text = value; } }
        public bool Enabled { get { return Item.Enabled; } set { Item.Enabled = value; } }
        public BorderStyles Border { get; set; }
        public List<BarItemLink> Links { get; }
        public event ItemClickEventHandler ItemClick;
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraTabPage : TabPage { }
}
