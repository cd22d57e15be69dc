// Stand-in for DevExpress (DevExpress.XtraReports.UI): a report is bands of labels, QR codes and
// pictures. It is drawn to page bitmaps: the top margin band, the report header once, the page
// header on every page, the detail band once per row of the data member (once when there is no
// data source), the report footer once, and the bottom margin band; ShowPreviewDialog shows the
// pages in a modal preview window.
//
// Sizes and places are in report units, Dpi units per inch: 254 for ReportUnit.TenthsOfAMillimeter,
// 100 for HundredthsOfAnInch (a control's own Dpi wins when set). A label takes its text from
// DataBindings.Add("Text", null, "table.COLUMN"[, "{0:format}"]): a null source means the report's
// DataSource (a DataSet, or a DataTable); in the detail band a column of the data member table is
// read from the current row, any other table gives its first row.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraReports.UI
{
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter }

    public class XtraReport : Component, ISupportInitialize
    {
        private float dpi;

        public List<Band> Bands { get; } = new List<Band>();
        public float Dpi
        {
            get { return dpi > 0 ? dpi : ReportUnit == ReportUnit.TenthsOfAMillimeter ? 254f : 100f; }
            set { dpi = value; }
        }
        public Margins Margins { get; set; } = new Margins(0, 0, 0, 0);
        /// <summary>Page size in report units; 0 means A4.</summary>
        public int PageHeight { get; set; }
        public int PageWidth { get; set; }
        /// <summary>The page's width and height in report units, A4 when not set.</summary>
        internal float PageWidthF => PageWidth > 0 ? PageWidth : Dpi * 210 / 25.4f;
        internal float PageHeightF => PageHeight > 0 ? PageHeight : Dpi * 297 / 25.4f;
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public ReportUnit ReportUnit { get; set; }
        public float SnapGridSize { get; set; }
        public string Version { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        public void ShowPreviewDialog()
        {
            using (var preview = new ReportPreviewForm(this)) preview.ShowDialog();
        }

        /// <summary>Draws the report's pages at the given pixels per inch (what the preview shows).</summary>
        public Bitmap[] RenderPages(float pixelsPerInch)
        {
            return new ReportPainter(this, pixelsPerInch).Paint();
        }

        /// <summary>The data member's table: DataSource itself, or its table DataMember (the first when none is named).</summary>
        internal DataTable DetailTable
        {
            get
            {
                if (DataSource is DataTable table) return table;
                if (DataSource is DataSet set)
                    return string.IsNullOrEmpty(DataMember) ? set.Tables.Cast<DataTable>().FirstOrDefault() : set.Tables[DataMember];
                return null;
            }
        }
    }

    public abstract class Band : XRControl
    {
        public float HeightF { get; set; }
        public List<XRControl> Controls { get; } = new List<XRControl>();
    }

    public class TopMarginBand : Band { }
    public class ReportHeaderBand : Band { }
    public class PageHeaderBand : Band { }
    public class DetailBand : Band { }
    public class ReportFooterBand : Band { }
    public class BottomMarginBand : Band { }

    public class XRControlStyle
    {
        public bool UseFont { get; set; }
        public bool UseTextAlignment { get; set; }
        public bool UseBorders { get; set; }
    }

    /// <summary>Where a control's property takes its value: a column "table.COLUMN" of a data source.</summary>
    public class XRBinding
    {
        internal XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
        }

        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        public void Add(string propertyName, object dataSource, string dataMember) { Add(propertyName, dataSource, dataMember, null); }

        /// <summary>formatString is a composite format such as "{0:dd.MM.yyyy}" or "{0:N2}".</summary>
        public void Add(string propertyName, object dataSource, string dataMember, string formatString)
        {
            Add(new XRBinding(propertyName, dataSource, dataMember, formatString));
        }

        public XRBinding this[string propertyName] { get { return this.FirstOrDefault(b => b.PropertyName == propertyName); } }
    }

    public class XRControl
    {
        public string Name { get; set; }
        /// <summary>Units per inch of LocationFloat, SizeF and HeightF; 0 takes the report's.</summary>
        public float Dpi { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public Font Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public BorderSide Borders { get; set; }
        public string Text { get; set; }
        public XRControlStyle StylePriority { get; } = new XRControlStyle();
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

        /// <summary>Draws the control into its rectangle on the page, in pixels.</summary>
        internal virtual void Draw(ReportPainter painter, RectangleF box, DataRow row) { }
    }

    public class XRLabel : XRControl
    {
        /// <summary>When false, line breaks in the text are shown as spaces. Long lines wrap either way.</summary>
        public bool Multiline { get; set; }

        internal override void Draw(ReportPainter painter, RectangleF box, DataRow row)
        {
            string text = painter.TextOf(this, row);
            if (!Multiline) text = text.Replace("\r\n", " ").Replace('\n', ' ');
            painter.DrawText(text, this, painter.Inset(box, Padding), TextAlignment);
            painter.DrawBorders(box, Borders);
        }
    }

    /// <summary>Draws Text as the Symbology's code, fitted into the box when AutoModule, else Module units a module.</summary>
    public class XRBarCode : XRControl
    {
        public TextAlignment Alignment { get; set; }
        public bool AutoModule { get; set; }
        public float Module { get; set; }
        public bool ShowText { get; set; } = true;
        public BarCodeGeneratorBase Symbology { get; set; }

        internal override void Draw(ReportPainter painter, RectangleF box, DataRow row)
        {
            string text = painter.TextOf(this, row);
            var inner = painter.Inset(box, Padding);
            if (ShowText)
            {
                float line;
                using (var font = painter.FontFor(this)) line = font.GetHeight();
                painter.DrawText(text, this, new RectangleF(inner.X, inner.Bottom - line, inner.Width, line), TextAlignment.MiddleCenter);
                inner.Height -= line;
            }
            if (Symbology != null && text.Length > 0)
            {
                var modules = Symbology.Encode(text);
                int rows = modules.GetLength(0), cols = modules.GetLength(1);
                float size = AutoModule
                    ? Math.Max(1f, (float)Math.Floor(Math.Min(inner.Width / cols, inner.Height / rows)))
                    : Math.Max(1f, painter.Px(Module, Dpi));
                var at = Point.Round(ReportPainter.Align(inner, new SizeF(size * cols, size * rows), Alignment).Location);
                for (int y = 0; y < rows; y++)
                    for (int x = 0; x < cols; x++)
                        if (modules[y, x]) painter.Graphics.FillRectangle(Brushes.Black, at.X + x * size, at.Y + y * size, size, size);
            }
            painter.DrawBorders(box, Borders);
        }
    }

    public class XRPictureBox : XRControl
    {
        public ImageSource ImageSource { get; set; }
        public Image Image
        {
            get { return ImageSource?.Image; }
            set { ImageSource = value == null ? null : new ImageSource(value, false); }
        }
        public ImageSizeMode Sizing { get; set; }

        internal override void Draw(ReportPainter painter, RectangleF box, DataRow row)
        {
            var image = Image;
            if (image != null)
            {
                var g = painter.Graphics;
                g.SetClip(box);
                if (Sizing == ImageSizeMode.StretchImage) g.DrawImage(image, box);
                else if (Sizing == ImageSizeMode.ZoomImage)
                {
                    float zoom = Math.Min(box.Width / image.Width, box.Height / image.Height);
                    g.DrawImage(image, ReportPainter.Align(box, new SizeF(image.Width * zoom, image.Height * zoom), TextAlignment.MiddleCenter));
                }
                else g.DrawImage(image, box.X, box.Y, image.Width * painter.PixelsPerInch / image.HorizontalResolution, image.Height * painter.PixelsPerInch / image.VerticalResolution);
                g.ResetClip();
            }
            painter.DrawBorders(box, Borders);
        }
    }

    /// <summary>Lays a report's bands out on pages and draws them.</summary>
    internal class ReportPainter
    {
        private readonly XtraReport report;
        private readonly List<Bitmap> pages = new List<Bitmap>();
        private readonly float pageWidth, pageHeight, left, topMargin, bottomMargin;
        private float y, bodyTop;

        internal ReportPainter(XtraReport report, float pixelsPerInch)
        {
            this.report = report;
            PixelsPerInch = pixelsPerInch;
            float dpi = report.Dpi;
            pageWidth = Px(report.PageWidthF, dpi);
            pageHeight = Px(report.PageHeightF, dpi);
            left = Px(report.Margins.Left, dpi);
            topMargin = Math.Max(Px(report.Margins.Top, dpi), HeightOf(Find<TopMarginBand>()));
            bottomMargin = Math.Max(Px(report.Margins.Bottom, dpi), HeightOf(Find<BottomMarginBand>()));
        }

        internal float PixelsPerInch { get; }
        internal Graphics Graphics { get; private set; }

        /// <summary>Report units at dpi units per inch (0: the report's) to pixels.</summary>
        internal float Px(float value, float dpi) { return value * PixelsPerInch / (dpi > 0 ? dpi : report.Dpi); }

        internal Bitmap[] Paint()
        {
            var table = report.DetailTable;
            var rows = table == null ? new DataRow[] { null } : table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToArray();
            StartPage(true);
            foreach (var row in rows) Place(Find<DetailBand>(), row);
            Place(Find<ReportFooterBand>(), null);
            EndPage();
            return pages.ToArray();
        }

        private T Find<T>() where T : Band { return report.Bands.OfType<T>().FirstOrDefault(); }

        private float HeightOf(Band band) { return band == null ? 0 : Px(band.HeightF, band.Dpi); }

        /// <summary>A new page with its top margin, the report header on the first page, and the page header.</summary>
        private void StartPage(bool first)
        {
            var page = new Bitmap(Math.Max(1, (int)Math.Ceiling(pageWidth)), Math.Max(1, (int)Math.Ceiling(pageHeight)));
            page.SetResolution(PixelsPerInch, PixelsPerInch);
            pages.Add(page);
            Graphics = Graphics.FromImage(page);
            Graphics.Clear(Color.White);
            Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            DrawBand(Find<TopMarginBand>(), 0, null);
            y = topMargin;
            if (first) { DrawBand(Find<ReportHeaderBand>(), y, null); y += HeightOf(Find<ReportHeaderBand>()); }
            DrawBand(Find<PageHeaderBand>(), y, null);
            y += HeightOf(Find<PageHeaderBand>());
            bodyTop = y;
        }

        private void EndPage()
        {
            DrawBand(Find<BottomMarginBand>(), pageHeight - bottomMargin, null);
            Graphics.Dispose();
        }

        /// <summary>Puts a band under the last one; on a new page when it does not fit and the page already holds a body band.</summary>
        private void Place(Band band, DataRow row)
        {
            if (band == null) return;
            float height = HeightOf(band);
            if (y + height > pageHeight - bottomMargin && y > bodyTop)
            {
                EndPage();
                StartPage(false);
            }
            DrawBand(band, y, row);
            y += height;
        }

        private void DrawBand(Band band, float top, DataRow row)
        {
            if (band == null) return;
            foreach (var control in band.Controls)
            {
                float dpi = control.Dpi;
                var box = new RectangleF(left + Px(control.LocationFloat.X, dpi), top + Px(control.LocationFloat.Y, dpi),
                    Px(control.SizeF.Width, dpi), Px(control.SizeF.Height, dpi));
                control.Draw(this, box, row);
            }
        }

        /// <summary>The control's Text, or the value its "Text" binding reads, formatted.</summary>
        internal string TextOf(XRControl control, DataRow row)
        {
            var binding = control.DataBindings["Text"];
            if (binding == null) return control.Text ?? "";
            object value = ValueOf(binding, row);
            if (value == null || value is DBNull) return "";
            return string.IsNullOrEmpty(binding.FormatString) ? Convert.ToString(value) : string.Format(binding.FormatString, value);
        }

        private object ValueOf(XRBinding binding, DataRow row)
        {
            string member = binding.DataMember ?? "";
            int dot = member.LastIndexOf('.');
            string tableName = dot < 0 ? null : member.Substring(0, dot), column = member.Substring(dot + 1);
            var source = binding.DataSource ?? report.DataSource;
            DataTable table = source as DataTable;
            if (source is DataSet set) table = tableName == null ? report.DetailTable : set.Tables[tableName];
            if (table == null || !table.Columns.Contains(column)) return null;
            if (row != null && row.Table == table) return row[column];
            var first = table.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted);
            return first?[column];
        }

        /// <summary>The control's font (Arial 9.75 pt when none) in pixels.</summary>
        internal Font FontFor(XRControl control)
        {
            var font = control.Font ?? new Font("Arial", 9.75f);
            return new Font(font.FontFamily, font.SizeInPoints * PixelsPerInch / 72f, font.Style, GraphicsUnit.Pixel);
        }

        internal RectangleF Inset(RectangleF box, PaddingInfo padding)
        {
            float l = Px(padding.Left, padding.Dpi), r = Px(padding.Right, padding.Dpi), t = Px(padding.Top, padding.Dpi), b = Px(padding.Bottom, padding.Dpi);
            return new RectangleF(box.X + l, box.Y + t, Math.Max(0, box.Width - l - r), Math.Max(0, box.Height - t - b));
        }

        internal void DrawText(string text, XRControl control, RectangleF box, TextAlignment alignment)
        {
            int column = (int)alignment % 3, line = (int)alignment / 3;
            using (var font = FontFor(control))
            using (var format = new StringFormat { Alignment = (StringAlignment)column, LineAlignment = (StringAlignment)line, Trimming = StringTrimming.Character })
                Graphics.DrawString(text, font, Brushes.Black, box, format);
        }

        internal void DrawBorders(RectangleF box, BorderSide sides)
        {
            if (sides == BorderSide.None) return;
            var g = Graphics;
            if ((sides & BorderSide.Left) != 0) g.DrawLine(Pens.Black, box.Left, box.Top, box.Left, box.Bottom);
            if ((sides & BorderSide.Top) != 0) g.DrawLine(Pens.Black, box.Left, box.Top, box.Right, box.Top);
            if ((sides & BorderSide.Right) != 0) g.DrawLine(Pens.Black, box.Right, box.Top, box.Right, box.Bottom);
            if ((sides & BorderSide.Bottom) != 0) g.DrawLine(Pens.Black, box.Left, box.Bottom, box.Right, box.Bottom);
        }

        /// <summary>Places a size inside a box as the alignment says.</summary>
        internal static RectangleF Align(RectangleF box, SizeF size, TextAlignment alignment)
        {
            int column = (int)alignment % 3, line = (int)alignment / 3;
            return new RectangleF(box.X + (box.Width - size.Width) * column / 2, box.Y + (box.Height - size.Height) * line / 2, size.Width, size.Height);
        }
    }

    /// <summary>The modal preview: the pages one under another, scrolled; small pages are enlarged.</summary>
    internal class ReportPreviewForm : XtraForm
    {
        private readonly Bitmap[] pages;
        /// <summary>The report shown.</summary>
        public readonly XtraReport Report;

        internal ReportPreviewForm(XtraReport report)
        {
            Report = report;
            float width96 = report.PageWidthF * 96 / report.Dpi;
            pages = report.RenderPages(96 * Math.Max(1f, Math.Min(3f, 600 / width96)));
            Text = "Baskı Önizleme";
            StartPosition = FormStartPosition.CenterScreen;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.DimGray };
            foreach (var page in pages)
                panel.Controls.Add(new PictureBox { Image = page, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(20, 20, 20, 0) });
            Controls.Add(panel);
            var screen = Screen.PrimaryScreen.WorkingArea;
            int pageW = pages.Length > 0 ? pages[0].Width : 400, totalH = pages.Sum(p => p.Height + 20) + 40;
            ClientSize = new Size(Math.Min(pageW + 60, screen.Width - 40), Math.Min(totalH, screen.Height - 80));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var page in pages) page.Dispose();
            base.Dispose(disposing);
        }
    }
}
