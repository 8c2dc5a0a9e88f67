using System;

namespace prileno.vCCAPI.TabPage
{
    /// <summary>
    /// Single printable line for a TabPage.
    /// </summary>
    public class TabPagePrintLine
    {
        /// <summary>
        /// Chooses how a normal line is rendered: as a plain line or as a chapter heading.
        /// </summary>
        public enum LineOptions
        {
            /// <summary>
            /// Normal line
            /// </summary>
            IsNormalLine,

            /// <summary>
            /// Line should display as an chapter
            /// </summary>
            IsChapterLine
        };

        private string m_Parameter;
        private string m_Value;
        /// <summary>
        /// A header line keeps its text in Value with an empty Parameter, which is the reverse of a
        /// chapter line.
        /// </summary>
        private bool m_IsHeaderLine;
        private LineOptions m_LineOptions;

        /// <summary>
        /// Parameter
        /// </summary>
        public string Parameter
        {
            get
            {
                return m_Parameter;
            }
            set
            {
                m_Parameter = value;
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        /// <summary>
        /// Is header line for print lines
        /// </summary>
        public bool IsHeaderLine
        {
            get
            {
                return m_IsHeaderLine;
            }
            set
            {
                m_IsHeaderLine = value;
            }
        }

        /// <summary>
        /// Line style
        /// </summary>
        public LineOptions LineOption
        {
            get
            {
                return m_LineOptions;
            }
            set
            {
                m_LineOptions = value;
            }
        }

        /// <summary>
        /// Create header line for print tabpage
        /// </summary>
        public TabPagePrintLine(string headerline)
        {
            // Header lines leave LineOption at its default, IsNormalLine, because the option is
            // never assigned here.
            m_IsHeaderLine = true;
            m_Parameter = string.Empty;
            m_Value = headerline;
        }

        /// <summary>
        /// Create tabpage print line
        /// </summary>
        public TabPagePrintLine(string parameter, string val)
        { 
            // m_Value keeps its default of null when val is null, so Value can still return null
            // for a normal line.
            m_LineOptions = LineOptions.IsNormalLine;
            m_IsHeaderLine = false;
            m_Parameter = parameter;
            // A null val is not stored, so the field stays unassigned rather than being set to an
            // empty string.
            if (val != null)
            {
                m_Value = val;
            }
        }

        /// <summary>
        /// Create tabpage print line
        /// </summary>
        public TabPagePrintLine(string printline, LineOptions option)
        {
            // Chapter and normal lines built here keep their text in Parameter, and Value is set
            // to an empty string.
            m_LineOptions = option;
            m_IsHeaderLine = false;
            m_Parameter = printline;
            m_Value = string.Empty;

        }
    }
}
