// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): the ribbon as a strip along the top of the
// form showing the item links of each visible page group: a button firing the item's ItemClick, the
// caption of a static item, a text box for an edit item. A TwoRows group stacks its items in two rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public enum ShowPageHeadersMode { Default, Show, Hide }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum RibbonPageGroupItemsLayout { Default, OneRow, TwoRows, ThreeRows }

    public class RibbonControl : FlowLayoutPanel, ISupportInitialize
    {
        public RibbonControl() { Dock = DockStyle.Top; AutoSize = true; }

        public BarItem ExpandCollapseItem { get; } = new BarItem();
        public BarItem SearchEditItem { get; } = new BarItem();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public int MaxItemId { get; set; }
        public Utils.DefaultBoolean ShowApplicationButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            // Only groups and items present at EndInit redraw the strip when a Visible or Caption
            // changes later.
            foreach (var group in Pages.SelectMany(p => p.Groups))
            {
                group.Changed = Rebuild;
                foreach (var item in group.ItemLinks) item.Changed = Rebuild;
            }
            Rebuild();
        }

        /// <summary>Lays the strip out again from the visible groups.</summary>
        private void Rebuild()
        {
            SuspendLayout();
            foreach (var old in base.Controls.Cast<Control>().ToList()) old.Dispose();
            // Groups of every page appear side by side with no page headers, unlike DevExpress,
            // which shows only the groups of the selected page.
            foreach (var group in Pages.SelectMany(p => p.Groups).Where(g => g.Visible))
            {
                bool twoRows = group.ItemsLayout == RibbonPageGroupItemsLayout.TwoRows;
                var rows = twoRows ? new Panel { Height = 58 } : null;
                if (twoRows) base.Controls.Add(rows);
                int x = 0, columnWidth = 0;
                for (int i = 0; i < group.ItemLinks.Count; i++)
                {
                    var item = group.ItemLinks[i];
                    var control = CreateControl(item, twoRows);
                    if (!twoRows)
                    {
                        // A group start gets a 16-pixel left gap here, where DevExpress draws a
                        // separator before the item.
                        if (group.ItemLinks.BeginsGroup(item)) control.Margin = new Padding(16, control.Margin.Top, control.Margin.Right, control.Margin.Bottom);
                        base.Controls.Add(control);
                        continue;
                    }
                    // two rows, filled column by column
                    if (i % 2 == 0) { x += columnWidth; columnWidth = 0; }
                    control.Location = new Point(x, i % 2 * 29);
                    rows.Controls.Add(control);
                    columnWidth = Math.Max(columnWidth, control.PreferredSize.Width + 8);
                }
                if (twoRows) rows.Width = x + columnWidth;
            }
            ResumeLayout();
        }

        private static Control CreateControl(BarItem item, bool small)
        {
            if (item is BarStaticItem)
                return new Label { Text = item.Caption, AutoSize = true, Height = 26, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(0, 6, 0, 6) };
            if (item is BarEditItem edit)
            {
                var box = new TextBox { Text = edit.EditValue?.ToString() ?? "", Width = edit.EditWidth > 0 ? edit.EditWidth : 100 };
                box.TextChanged += (s, e) => { if (!Equals(edit.EditValue?.ToString(), box.Text)) edit.EditValue = box.Text; };
                edit.EditValueChanged = () => { if (!box.IsDisposed && box.Text != (edit.EditValue?.ToString() ?? "")) box.Text = edit.EditValue?.ToString() ?? ""; };
                return box;
            }
            // Only Image and LargeImage are shown, so an item's SvgImage is kept but not drawn,
            // unlike DevExpress, which renders it.
            var button = new Button { Text = item.Caption, AutoSize = true, Image = small ? item.ImageOptions.Image : item.ImageOptions.LargeImage ?? item.ImageOptions.Image };
            if (small) button.Height = 26;
            else { button.MinimumSize = new Size(90, 60); button.TextImageRelation = TextImageRelation.ImageAboveText; }
            button.Click += (s, e) => item.PerformClick();
            return button;
        }
    }

    public class RibbonPage
    {
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageGroup
    {
        private bool visible = true;

        public bool AllowTextClipping { get; set; }
        public Utils.DefaultBoolean CaptionButtonVisible { get; set; }
        public RibbonPageGroupItemLinkCollection ItemLinks { get; } = new RibbonPageGroupItemLinkCollection();
        public RibbonPageGroupItemsLayout ItemsLayout { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed?.Invoke(); } }

        /// <summary>Set by the ribbon that shows the group, to lay itself out again.</summary>
        internal Action Changed;
    }

    /// <summary>The items of a group; Add(item, true) puts a gap before the item.</summary>
    public class RibbonPageGroupItemLinkCollection : List<BarItem>
    {
        private readonly HashSet<BarItem> groupStarts = new HashSet<BarItem>();

        public void Add(BarItem item, bool beginGroup)
        {
            Add(item);
            if (beginGroup) groupStarts.Add(item);
        }

        internal bool BeginsGroup(BarItem item) { return groupStarts.Contains(item); }
    }
}
