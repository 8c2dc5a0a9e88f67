using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace prileno.WinCommonLib.Print
{
    /// <summary>
    /// Lays out the header, column headers, rows and footer of a PrintSettings on the pages of a
    /// PrintDocument and prints them, through the print preview dialog or on the default printer.
    /// </summary>
    public class PrintFunctions
    {
        /// <summary>
        /// Settings being printed
        /// </summary>
        private PrintSettings m_Settings;

        /// <summary>
        /// Index of the next row to print
        /// </summary>
        private int m_intRowIndex;

        /// <summary>
        /// Number of the page being printed
        /// </summary>
        private int m_intPageNumber;

        /// <summary>
        /// Prints the datas of the settings
        /// </summary>
        /// <param name="Settings">What to print and how</param>
        public void PrintDatas(PrintSettings Settings)
        {
            m_Settings = Settings;
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = Settings.Header;
                document.DefaultPageSettings.Landscape = Settings.TypeOfDocument == DocumentType.ListHorizontal;
                document.BeginPrint += Document_BeginPrint;
                document.PrintPage += Document_PrintPage;
                if (Settings.ShowPrintPreviewDialog)
                {
                    using (PrintPreviewDialog dialog = new PrintPreviewDialog())
                    {
                        dialog.Document = document;
                        dialog.ShowDialog();
                    }
                }
                else
                {
                    document.Print();
                }
            }
        }

        /// <summary>
        /// Each run (the preview, then a print from it) starts again at the first row and page.
        /// </summary>
        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            m_intRowIndex = 0;
            m_intPageNumber = 0;
        }

        /// <summary>
        /// Prints one page: the header, the column headers (on the first page only unless
        /// ColumnHeadersOnEachPage), the rows that fit above the footer, and the footer.
        /// </summary>
        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            RectangleF bounds = e.MarginBounds;
            float y = bounds.Top;
            float bottom = bounds.Bottom;
            m_intPageNumber++;

            if (m_Settings.Header.Length > 0)
            {
                y += PrintCell(g, new PrintItem(m_Settings.Header, PrintFontStyles.AdjustedStyle_Bold), new RectangleF(bounds.X, y, bounds.Width, 0), true);
            }
            if (m_intPageNumber == 1 || m_Settings.ColumnHeadersOnEachPage)
            {
                y += PrintRow(g, m_Settings.ColumnHeaders, bounds, y, true);
            }
            if (m_Settings.PrintFooter)
            {
                bottom -= Math.Max(m_Settings.FooterFont.GetHeight(g), m_Settings.PageNumberPrintFont.GetHeight(g));
            }

            float rowsTop = y;
            while (m_intRowIndex < m_Settings.PrintRows.Count)
            {
                List<PrintItem> row = m_Settings.PrintRows[m_intRowIndex];
                float height = PrintRow(g, row, bounds, y, false);
                // A row taller than a whole page is printed cut rather than moved on for ever.
                if (y + height > bottom && y > rowsTop)
                {
                    break;
                }
                PrintRow(g, row, bounds, y, true);
                y += height;
                m_intRowIndex++;
            }

            if (m_Settings.PrintFooter)
            {
                using (StringFormat rightAligned = new StringFormat())
                {
                    rightAligned.Alignment = StringAlignment.Far;
                    g.DrawString(DateTime.Now.ToString("g"), m_Settings.FooterFont, Brushes.Black, bounds.X, bottom);
                    g.DrawString(m_intPageNumber.ToString(), m_Settings.PageNumberPrintFont, Brushes.Black, new RectangleF(bounds.X, bottom, bounds.Width, bounds.Bottom - bottom), rightAligned);
                }
            }
            e.HasMorePages = m_intRowIndex < m_Settings.PrintRows.Count;
        }

        /// <summary>
        /// Measures a row and, when draw is set, prints it at y. Simple documents put the items one
        /// under another over the whole width, lists side by side in columns of equal width.
        /// </summary>
        /// <returns>Height of the row</returns>
        private float PrintRow(Graphics g, List<PrintItem> row, RectangleF bounds, float y, bool draw)
        {
            float height = 0;
            bool simple = m_Settings.TypeOfDocument == DocumentType.Simple;
            float width = simple || row.Count == 0 ? bounds.Width : bounds.Width / row.Count;
            for (int i = 0; i < row.Count; i++)
            {
                if (simple)
                {
                    height += PrintCell(g, row[i], new RectangleF(bounds.X, y + height, width, 0), draw);
                }
                else
                {
                    height = Math.Max(height, PrintCell(g, row[i], new RectangleF(bounds.X + i * width, y, width, 0), draw));
                }
            }
            return height;
        }

        /// <summary>
        /// Measures an item in the cell's width and, when draw is set, prints it there. A text wider
        /// than the cell wraps (WordWrap), is printed in a font scaled down to fit (ScaleFont), or is
        /// cut at the cell's edge (ForgetIt, and PageAndPage, which no caller sets).
        /// </summary>
        /// <returns>Height of the item</returns>
        private float PrintCell(Graphics g, PrintItem item, RectangleF cell, bool draw)
        {
            Font styleFont = item.FontStyle.HasValue ? m_Settings.GetFont(item.FontStyle.Value) : null;
            Font scaledFont = null;
            Font font = styleFont ?? m_Settings.PrintFont;
            StringFormat format = new StringFormat();
            try
            {
                float height = font.GetHeight(g);
                if (item.RowType == RowTypes.BlankLine)
                {
                    return height;
                }
                switch (m_Settings.ExcessWidthHandling)
                {
                    case ExcessWidthHandlingType.WordWrap:
                        height = Math.Max(height, g.MeasureString(item.Text, font, (int)cell.Width).Height);
                        break;

                    case ExcessWidthHandlingType.ScaleFont:
                        float textWidth = g.MeasureString(item.Text, font).Width;
                        if (textWidth > cell.Width)
                        {
                            scaledFont = new Font(font.FontFamily, font.Size * cell.Width / textWidth, font.Style);
                            font = scaledFont;
                            height = font.GetHeight(g);
                        }
                        format.FormatFlags = StringFormatFlags.NoWrap;
                        break;

                    default:
                        format.FormatFlags = StringFormatFlags.NoWrap;
                        break;
                }
                if (draw)
                {
                    g.DrawString(item.Text, font, Brushes.Black, new RectangleF(cell.X, cell.Y, cell.Width, height), format);
                }
                return height;
            }
            finally
            {
                format.Dispose();
                if (scaledFont != null)
                {
                    scaledFont.Dispose();
                }
                if (styleFont != null)
                {
                    styleFont.Dispose();
                }
            }
        }
    }
}
