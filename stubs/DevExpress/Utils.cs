// Stand-in for DevExpress (DevExpress.Utils): the shared option types that the program's forms set.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum HorzAlignment { Default, Center }
    public enum VertAlignment { Default, Center }
    public enum WordWrap { Default, NoWrap }
    public enum FormatType { None, Numeric, Custom }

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
