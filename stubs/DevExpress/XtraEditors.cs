// Stand-in for DevExpress (DevExpress.XtraEditors): editors and forms, each built on its WinForms kin.
// No type here may share a name with a WinForms type (Label, Panel, TextBox...), because the forms
// import both namespaces.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Only Font is copied from Appearance here. A DevExpress SimpleButton also applies its other
    /// Appearance settings, such as ForeColor and BackColor.
    /// </summary>
    public enum ImageLocation { Default, MiddleCenter, MiddleRight }
    public enum LabelAutoSizeMode { Default, None }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }

        public FormIconOptions IconOptions { get; }

        public class FormIconOptions
        {
            private readonly Form form;
            private Image image;
            internal FormIconOptions(Form form) { this.form = form; }

            public Icon Icon { get { return form.Icon; } set { form.Icon = value; } }

            public Image Image
            {
                get { return image; }
                set { image = value; if (value is Bitmap b) form.Icon = System.Drawing.Icon.FromHandle(b.GetHicon()); }
            }
        }
    }

    /// <summary>A captioned frame around its controls.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public bool FireScrollEventOnMouseWheel { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;

        public SimpleButton()
        {
            Appearance = new AppearanceObject(() => { if (Appearance.Font != null) Font = Appearance.Font; });
            ImageOptions = new SimpleButtonImageOptions(this);
        }

        public AppearanceObject Appearance { get; }
        public SimpleButtonImageOptions ImageOptions { get; }

        /// <summary>MiddleRight puts the image after the text; otherwise the image sits above it.</summary>
        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                TextImageRelation = value == ImageLocation.MiddleRight ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageAboveText;
            }
        }
    }

    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton button;
        internal SimpleButtonImageOptions(SimpleButton button) { this.button = button; }

        public Image Image { get { return button.Image; } set { button.Image = value; } }
        public ImageLocation Location { get { return button.ImageLocation; } set { button.ImageLocation = value; } }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(ApplyAppearance);
        }

        public AppearanceObject Appearance { get; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }

        private void ApplyAppearance()
        {
            if (Appearance.Font != null) Font = Appearance.Font;
            if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
            bool middle = Appearance.TextOptions.VAlignment == VertAlignment.Center;
            // Only Center counts in each direction. HorzAlignment.Far and VertAlignment.Bottom
            // fall back to left and top here, while a DevExpress LabelControl puts the text at the
            // right or bottom.
            TextAlign = Appearance.TextOptions.HAlignment == HorzAlignment.Center
                ? (middle ? ContentAlignment.MiddleCenter : ContentAlignment.TopCenter)
                : (middle ? ContentAlignment.MiddleLeft : ContentAlignment.TopLeft);
        }
    }

    /// <summary>Two panels side by side; SplitterPosition is the width of the first.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        public int SplitterPosition { get { return SplitterDistance; } set { SplitterDistance = value; } }
        public new void BeginInit() { }
        public new void EndInit() { }
    }

    /// <summary>Bound through DataSource/DisplayMember/ValueMember; CheckedItems holds the checked rows.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl() { CheckOnClick = true; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
