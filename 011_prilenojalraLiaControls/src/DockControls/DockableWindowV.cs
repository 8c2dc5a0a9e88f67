namespace prileno.jalraLiaControls.DockControls
{
    #region Using Directives
    using System.Windows.Forms;
    using TD.SandDock;
    #endregion

    /// <summary>
    /// DockableWindow with some extended properties, which are need for the jalraLia.
    /// </summary>
    public class DockableWindowV : DockableWindow
    {
        #region Properties

        /// <summary>
        /// This tab can close with the escape key in every case.
        /// </summary>
        public bool CloseOnEscapeAlways
        {
            // Both options are independent, and either one alone is enough to close on Escape.
            get { return this.m_closeOnEscapeAlways; }
            set { this.m_closeOnEscapeAlways = value; }
        }

        #endregion

        #region Fields
        /// <summary>
        /// This tab can close with the escape key in every case.
        /// </summary>
        private bool m_closeOnEscapeAlways;
        /// <summary>
        /// This tab can close with the escape key, when the tab is floating.
        /// </summary>
        private bool m_closeOnEscapeWhenFloating;
        #endregion      

        #region Public access on the Properties
        /// <summary>
        /// This tab can close with the escape key, when the tab is floating.
        /// </summary>
        public bool CloseOnEscapeWhenFloating
        {
            get { return this.m_closeOnEscapeWhenFloating; }
            set { this.m_closeOnEscapeWhenFloating = value; }
        }
        #endregion

        #region Events Functions
        /// <summary>
        /// Handled to process the escape key.
        /// </summary>
        /// <param name="msg">The command to process.</param>
        /// <param name="keyData">First code.</param>
        /// <returns>If the message will be used or not.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the window when CloseOnEscapeAlways is set, or when
            // CloseOnEscapeWhenFloating is set and the window floats. Otherwise the base class
            // handles the key.
            if (keyData == Keys.Escape)
            {
                if (this.m_closeOnEscapeAlways == true ||
                    (this.m_closeOnEscapeWhenFloating == true &&
                     this.DockSituation == DockSituation.Floating))
                {
                    this.Close();
                    // It returns false after closing, which reports the key as not processed.
                    return false;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
    }
}
