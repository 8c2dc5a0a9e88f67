namespace prileno.WinCommonLib.Print
{
    /// <summary>
    /// Styles of the print fonts: a document style for the PrintSettings constructor, or the style
    /// of one item, which PrintSettings.GetFont turns into a font.
    /// </summary>
    public enum PrintFontStyles
    {
        DefaultStyle_6Points,
        AdjustedStyle_Bold,
        AdjustedStyle_Italic,
        AdjustedStyle_Underline,
        Caption,
        Medium
    }

    /// <summary>
    /// Layout of the rows: Simple prints the items of a row one under another, the lists print them
    /// side by side in columns, ListHorizontal on a landscape page.
    /// </summary>
    public enum DocumentType
    {
        Simple,
        List,
        ListHorizontal
    }

    /// <summary>
    /// Kind of a printed item
    /// </summary>
    public enum RowTypes
    {
        /// <summary>
        /// The item's text
        /// </summary>
        Text,
        /// <summary>
        /// An empty line of the font's height, whatever the text
        /// </summary>
        BlankLine
    }

    /// <summary>
    /// One text to print, a column header or a cell of a row
    /// </summary>
    public class PrintItem
    {
        /// <summary>
        /// Text to print
        /// </summary>
        public string Text;

        /// <summary>
        /// Kind of the item
        /// </summary>
        public RowTypes RowType;

        /// <summary>
        /// Style of the item's font; without one the item is printed in the settings' font
        /// </summary>
        public PrintFontStyles? FontStyle;

        /// <summary>
        /// Creates a text item in the settings' font
        /// </summary>
        /// <param name="Text">Text to print</param>
        public PrintItem(string Text) : this(Text, RowTypes.Text)
        {
        }

        /// <summary>
        /// Creates an item of a kind
        /// </summary>
        /// <param name="Text">Text to print</param>
        /// <param name="RowType">Kind of the item</param>
        public PrintItem(string Text, RowTypes RowType)
        {
            this.Text = Text;
            this.RowType = RowType;
        }

        /// <summary>
        /// Creates a text item in a font style
        /// </summary>
        /// <param name="Text">Text to print</param>
        /// <param name="FontStyle">Style of the font</param>
        public PrintItem(string Text, PrintFontStyles FontStyle) : this(Text, RowTypes.Text)
        {
            this.FontStyle = FontStyle;
        }
    }
}
