// Stand-in for DevExpress (DevExpress.Utils): the shared option types that the program's forms set.
using System;
using System.Drawing;
using System.IO;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum HorzAlignment { Default, Center }
    public enum VertAlignment { Default, Center }
    public enum WordWrap { Default, NoWrap }
    public enum FormatType { None, Numeric, Custom }

    /// <summary>A point of a report control, in the report's units.</summary>
    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    /// <summary>A column's display format: "{0:N0}" or a plain .NET format such as "N0".</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        internal string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
            if (FormatString.Contains("{")) return string.Format(FormatString, value);
            return value is IFormattable f ? f.ToString(FormatString, null) : value.ToString();
        }
    }

    /// <summary>Look of a control or grid part; the owner applies it when a value changes.</summary>
    public class AppearanceObject
    {
        private readonly Action changed;
        private Font font;
        private Color foreColor;

        internal AppearanceObject(Action changed = null)
        {
            this.changed = changed;
            TextOptions = new TextOptions(changed);
        }

        public Font Font { get { return font; } set { font = value; changed?.Invoke(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; changed?.Invoke(); } }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private readonly Action changed;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        internal TextOptions(Action changed) { this.changed = changed; }

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; changed?.Invoke(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; changed?.Invoke(); } }
        public WordWrap WordWrap { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// A vector image of a bar item. It is kept, not drawn. A .resx holds one as a ResXFileRef to an
    /// .svg file with the type "DevExpress.Utils.Svg.SvgImage, DevExpressStandIn": the resources
    /// build it at run time through the Stream constructor.
    /// </summary>
    public class SvgImage
    {
        public SvgImage(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            Data = copy.ToArray();
        }

        internal byte[] Data { get; }
    }
}
