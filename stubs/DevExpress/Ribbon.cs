// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): the ribbon as a strip of buttons along the top
// of the form, one button for each item link of each page group, firing the item's ItemClick.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public enum ShowPageHeadersMode { Default, Show, Hide }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonControl : FlowLayoutPanel, ISupportInitialize
    {
        public RibbonControl() { Dock = DockStyle.Top; }

        public BarItem ExpandCollapseItem { get; } = new BarItem();
        public BarItem SearchEditItem { get; } = new BarItem();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public int MaxItemId { get; set; }
        public Utils.DefaultBoolean ShowApplicationButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            base.Controls.Clear();
            foreach (var page in Pages)
                foreach (var group in page.Groups)
                    foreach (var item in group.ItemLinks)
                    {
                        var button = new Button { Text = item.Caption, Image = item.ImageOptions.LargeImage ?? item.ImageOptions.Image, AutoSize = true, MinimumSize = new Size(90, 60), TextImageRelation = TextImageRelation.ImageAboveText };
                        button.Click += (s, e) => item.PerformClick();
                        base.Controls.Add(button);
                    }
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
        public bool AllowTextClipping { get; set; }
        public Utils.DefaultBoolean CaptionButtonVisible { get; set; }
        public List<BarItem> ItemLinks { get; } = new List<BarItem>();
        public string Name { get; set; }
        public string Text { get; set; }
    }
}
