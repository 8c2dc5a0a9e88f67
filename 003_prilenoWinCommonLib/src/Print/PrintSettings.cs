using System;
using System.Collections.Generic;
using System.Drawing;

namespace prileno.WinCommonLib.Print
{
    public enum ExcessWidthHandlingType
    {
        ForgetIt,
        PageAndPage,
        WordWrap,
        /// <summary>
        /// A text wider than its column is printed in a smaller font on one line
        /// </summary>
        ScaleFont
    }

    /// <summary>
    /// Holds GDI+ fonts built from one font name and size, so dispose it once printing is done.
    /// </summary>
    public class PrintSettings : IDisposable
    {
        internal const string COL_SEPARATOR = "x";

        /// <summary>
        /// Default Footer size
        /// </summary>
        private const int DEFAULT_FOOTER_FONTSIZE = 6;

        /// <summary>
        /// Default Font Name
        /// </summary>
        private const string DEFAULT_FONTNAME = "Verdana";

        /// <summary>
        /// Default Font Size
        /// </summary>
        private const int DEFAULT_FONTSIZE = 8;

        /// <summary>
        /// How rows wider than the page are handled
        /// </summary>
        public ExcessWidthHandlingType ExcessWidthHandling;

        /// <summary>
        /// Flag to detect redundant calls
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Columns Headers
        /// </summary>
        public List<PrintItem> ColumnHeaders = new List<PrintItem>();

        /// <summary>
        /// Indicates wether to rint or not the Column Headers on each page
        /// </summary>
        public bool ColumnHeadersOnEachPage;

        /// <summary>
        /// Font used to print the footer
        /// </summary>
        internal Font FooterFont;

        /// <summary>
        /// Font Name
        /// </summary>
        private string m_strFontName = DEFAULT_FONTNAME;

        /// <summary>
        /// Font Size
        /// </summary>
        private int m_intFontSize = DEFAULT_FONTSIZE;

        /// <summary>
        /// Header to print on each page
        /// </summary>
        public string Header = string.Empty;

        /// <summary>
        /// Size of the footer font
        /// </summary>
        private int m_intFooterFontSize = DEFAULT_FOOTER_FONTSIZE;

        /// <summary>
        /// Object Font to print the page number in the footer
        /// </summary>
        private Font m_objPageNumberFont = null;

        /// <summary>
        /// DataRows to print
        /// </summary>
        public List<List<PrintItem>> PrintRows = new List<List<PrintItem>>();

        /// <summary>
        /// Font used to print
        /// </summary>
        internal Font PrintFont;

        /// <summary>
        /// Indicates wether the print must contains a footer or not
        /// </summary>
        public bool PrintFooter;

        /// <summary>
        /// Default value for Show the print preview dialog
        /// </summary>
        public bool ShowPrintPreviewDialog;

        /// <summary>
        /// Type of document to print
        /// </summary>
        public DocumentType TypeOfDocument;

        /// <summary>
        /// Object Font to print the page number in the footer
        /// </summary>
        internal Font PageNumberPrintFont
        {
            get
            {
                // Built on first read with the current font name and DEFAULT_FOOTER_FONTSIZE, then
                // reused until Initialize clears it.
                if (m_objPageNumberFont == null)
                {
                    m_objPageNumberFont = new Font(m_strFontName, DEFAULT_FOOTER_FONTSIZE);
                }
                return m_objPageNumberFont;
            }
        }

        /// <summary>
        /// Creates a new PrintSettings object
        /// </summary>
        public PrintSettings()
        {
            Initialize();
        }

        /// <summary>
        /// Creates a new PrintSettings object
        /// </summary>
        /// <param name="FontName">Font's Name</param>
        /// <param name="FontSize">Font's Size</param>
        public PrintSettings(string FontName, int FontSize)
        {
            // A null or empty name keeps the default font name.
            if (!string.IsNullOrEmpty(FontName))
            {
                m_strFontName = FontName;
            }
            // Sizes of 1 or less, including zero and negatives, keep the default of 8 points,
            // since Font rejects sizes that are not positive.
            if (FontSize > 1)
            {
                m_intFontSize = FontSize;
            }
            // Initialize must run after the name and sizes are set, because it builds PrintFont
            // and FooterFont from them.
            Initialize();
        }

        /// <summary>
        /// Creates a new PrintSettings with a style
        /// </summary>
        /// <param name="Style">PrintFontStyles</param>
        public PrintSettings(PrintFontStyles Style)
        {
            // For DefaultStyle_6Points this gives 6-point body text and a 5-point footer; every
            // other style gives 8 and 6.
            switch (Style)
            {
                case PrintFontStyles.DefaultStyle_6Points:
                    {
                        m_strFontName = DEFAULT_FONTNAME;
                        m_intFontSize = 6;
                        m_intFooterFontSize = 5;
                        break;
                    }

                default:
                    {
                        m_strFontName = DEFAULT_FONTNAME;
                        m_intFontSize = DEFAULT_FONTSIZE;
                        m_intFooterFontSize = DEFAULT_FOOTER_FONTSIZE;
                        break;
                    }
            }
            Initialize();
        }

        /// <summary>
        /// Frees all resources
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The disposedValue check makes a second Dispose call do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    ColumnHeaders.Clear();
                    PrintRows.Clear();
                    PrintFont.Dispose();
                }
            }
            disposedValue = true;
        }

        /// <summary>
        /// Gets a Font based on the style
        /// </summary>
        /// <param name="Style">Style to apply</param>
        /// <returns>A Font with specific styles</returns>
        public Font GetFont(PrintFontStyles Style)
        {
            // Every call returns a new Font that the settings do not keep, so the caller must
            // dispose it.
            switch (Style)
            {
                // This style and the default case ignore the font name and size set by the
                // constructor.
                case PrintFontStyles.DefaultStyle_6Points:
                    return new Font(DEFAULT_FONTNAME, 6);

                // The adjusted styles use the constructor's font name and size with one added
                // style.
                case PrintFontStyles.AdjustedStyle_Underline:
                    return new Font(m_strFontName, m_intFontSize, System.Drawing.FontStyle.Underline);

                case PrintFontStyles.AdjustedStyle_Bold:
                    return new Font(m_strFontName, m_intFontSize, System.Drawing.FontStyle.Bold);

                case PrintFontStyles.AdjustedStyle_Italic:
                    return new Font(m_strFontName, m_intFontSize, System.Drawing.FontStyle.Italic);

                default:
                    return new Font(DEFAULT_FONTNAME, DEFAULT_FONTSIZE);
            }
        }

        /// <summary>
        /// Initializes all the class' members
        /// </summary>
        private void Initialize()
        {
            ExcessWidthHandling = ExcessWidthHandlingType.WordWrap;
            // Initialize replaces the lists instead of clearing them, so a list read before Reset
            // keeps its items but is no longer the one used for printing.
            ColumnHeaders = new List<PrintItem>();
            ColumnHeadersOnEachPage = true;
            Header = string.Empty;
            PrintRows = new List<List<PrintItem>>();
            PrintFont = new Font(m_strFontName, m_intFontSize);
            FooterFont = new Font(m_strFontName, m_intFooterFontSize, System.Drawing.FontStyle.Italic);
            PrintFooter = true;
            ShowPrintPreviewDialog = true;
            TypeOfDocument = DocumentType.ListHorizontal;

            //modification de la taille de la font de pagenumber
            if (m_objPageNumberFont != null)
            {
                // Drops the cached page-number font so the next read of PageNumberPrintFont builds
                // a new one from the current font name.
                m_objPageNumberFont.Dispose();
                m_objPageNumberFont = null;
            }
        }

        /// <summary>
        /// Resets the PrintSettings with default values
        /// </summary>
        public void Reset()
        {
            // Reset keeps the font name and sizes chosen by the constructor; only the other
            // settings and the fonts built from them return to their defaults.
            Initialize();
        }

        #region " IDisposable Support "

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion " IDisposable Support "
    }
}
