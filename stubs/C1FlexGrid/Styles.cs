// Stand-in for C1.Win.C1FlexGrid (the ComponentOne FlexGrid for WinForms): the cell styles, the
// named style collection (with the designer's "Name{Key:Value;...}" style strings) and the enums
// the callers use.
namespace C1.Win.C1FlexGrid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;

    public enum CellStyleEnum
    {
        GrandTotal,
        Subtotal0
    }

    public enum TextAlignEnum
    {
        LeftCenter
    }

    public enum AggregateEnum
    {
        /// <summary>Only the group rows (nodes) with their captions.</summary>
        None,
        /// <summary>Removes the group rows made by Subtotal.</summary>
        Clear
    }

    [Flags]
    public enum SortFlags
    {
        Ascending = 1,
        Descending = 2
    }

    [Flags]
    public enum TreeStyleFlags
    {
        Lines = 1,
        Symbols = 2,
        ButtonBar = 4,
        Leaf = 8
    }

    public enum SelectionModeEnum
    {
        Cell,
        CellRange,
        Row
    }

    public enum AllowSortingEnum
    {
        None,
        SingleColumn
    }

    public enum AllowDraggingEnum
    {
        None,
        Columns
    }

    public enum AllowResizingEnum
    {
        None,
        Columns
    }

    public enum AllowMergingEnum
    {
        None,
        /// <summary>The caption of a group row runs across the empty cells to its right.</summary>
        Nodes
    }

    public enum HighLightEnum
    {
        Never,
        Always,
        WithFocus
    }

    public enum FocusRectEnum
    {
        None,
        Light
    }

    public enum DrawModeEnum
    {
        Normal,
        OwnerDraw
    }

    public enum ShowButtonsEnum
    {
        WithFocus,
        Always
    }

    /// <summary>Border of the cells of a style.</summary>
    public class CellBorder
    {
        public Color Color { get; set; }
    }

    /// <summary>
    /// A named cell style. Unset values (empty colours, null font) come from the next style in
    /// the cell, row, column, built-in order.
    /// </summary>
    public class CellStyle
    {
        private TextAlignEnum? m_textAlign;

        internal CellStyle(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public Font Font { get; set; }

        public TextAlignEnum TextAlign
        {
            get { return m_textAlign ?? TextAlignEnum.LeftCenter; }
            set { m_textAlign = value; }
        }

        internal bool HasTextAlign
        {
            get { return m_textAlign.HasValue; }
        }

        public CellBorder Border { get; } = new CellBorder();

        /// <summary>Maps cell values to the text that is shown for them.</summary>
        public IDictionary DataMap { get; set; }

        public Type DataType { get; set; }

        /// <summary>Takes the values this style leaves unset from another style.</summary>
        internal void FillFrom(CellStyle other)
        {
            if (BackColor.IsEmpty) BackColor = other.BackColor;
            if (ForeColor.IsEmpty) ForeColor = other.ForeColor;
            if (Font == null) Font = other.Font;
            if (!HasTextAlign && other.HasTextAlign) TextAlign = other.TextAlign;
            if (Border.Color.IsEmpty) Border.Color = other.Border.Color;
            if (DataMap == null) DataMap = other.DataMap;
            if (DataType == null) DataType = other.DataType;
        }
    }

    /// <summary>The styles of a grid by name, with the built-in ones.</summary>
    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> m_styles = new Dictionary<string, CellStyle>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Makes the built-in styles and applies the given style definitions to them.</summary>
        /// <param name="styleDefinitions">Entries "Name{Key:Value;...}" separated by tabs, or null.</param>
        public CellStyleCollection(string styleDefinitions)
        {
            Add("Normal").BackColor = SystemColors.Window;
            Normal.ForeColor = SystemColors.WindowText;
            Normal.Border.Color = SystemColors.ControlDark;
            Add("Fixed").BackColor = SystemColors.Control;
            Fixed.ForeColor = SystemColors.ControlText;
            Add("Frozen").BackColor = Color.Beige;
            CellStyle grandTotal = Add("GrandTotal");
            grandTotal.BackColor = Color.Black;
            grandTotal.ForeColor = Color.White;
            for (int level = 0; level <= 5; level++)
            {
                CellStyle subtotal = Add("Subtotal" + level);
                subtotal.BackColor = level == 0 ? SystemColors.ControlDarkDark : (level == 1 ? SystemColors.ControlDark : SystemColors.Control);
                subtotal.ForeColor = level < 2 ? Color.White : SystemColors.ControlText;
            }
            if (string.IsNullOrEmpty(styleDefinitions)) return;
            foreach (string entry in styleDefinitions.Split('\t'))
            {
                int open = entry.IndexOf('{');
                int close = entry.LastIndexOf('}');
                if (open <= 0 || close < open) continue;
                CellStyle style = Add(entry.Substring(0, open).Trim());
                foreach (KeyValuePair<string, string> property in C1FlexGrid.ParseProperties(entry.Substring(open + 1, close - open - 1)))
                {
                    ApplyProperty(style, property.Key, property.Value);
                }
            }
        }

        /// <summary>Sets one property of a style definition; values that cannot be read are left out.</summary>
        private static void ApplyProperty(CellStyle style, string key, string value)
        {
            try
            {
                switch (key)
                {
                    case "BackColor":
                        style.BackColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(value);
                        break;
                    case "ForeColor":
                        style.ForeColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(value);
                        break;
                    case "Font":
                        style.Font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);
                        break;
                    case "TextAlign":
                        style.TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), value);
                        break;
                    case "Border":
                        // Style,Width,Color,Direction
                        string[] parts = value.Split(',');
                        if (parts.Length > 2) style.Border.Color = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(parts[2].Trim());
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>The style of that name, or null.</summary>
        public CellStyle this[string name]
        {
            get
            {
                CellStyle style;
                return m_styles.TryGetValue(name, out style) ? style : null;
            }
        }

        public CellStyle this[CellStyleEnum style]
        {
            get { return this[style.ToString()]; }
        }

        public CellStyle Normal
        {
            get { return this["Normal"]; }
        }

        public CellStyle Fixed
        {
            get { return this["Fixed"]; }
        }

        public CellStyle Frozen
        {
            get { return this["Frozen"]; }
        }

        /// <summary>Adds a style of that name; an existing style of that name is returned as it is.</summary>
        public CellStyle Add(string name)
        {
            CellStyle style = this[name];
            if (style == null)
            {
                style = new CellStyle(name);
                m_styles.Add(name, style);
            }
            return style;
        }
    }
}
