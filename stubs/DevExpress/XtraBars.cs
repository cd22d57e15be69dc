// Stand-in for DevExpress (DevExpress.XtraBars): bar items whose ItemClick the ribbon's buttons fire;
// static items show as text and edit items as a text box in the ribbon.
using System;
using System.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItem
    {
        private string caption;

        public string Caption { get { return caption; } set { caption = value; Changed?.Invoke(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public event ItemClickEventHandler ItemClick;

        /// <summary>Set by the ribbon that shows the item, to show a new caption.</summary>
        internal Action Changed;

        public void PerformClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }
    }

    public class BarButtonItem : BarItem { }

    /// <summary>A caption shown as plain text.</summary>
    public class BarStaticItem : BarItem { }

    /// <summary>An editor in the ribbon; EditValue is the text typed into it.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;

        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; EditValueChanged?.Invoke(); }
        }

        /// <summary>Set by the ribbon's text box, to show a new value.</summary>
        internal Action EditValueChanged;
    }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public SvgImage SvgImage { get; set; }
    }
}
