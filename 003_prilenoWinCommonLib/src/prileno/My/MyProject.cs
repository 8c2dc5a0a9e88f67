namespace prileno.My
{
    /// <summary>
    /// The Visual Basic "My" project object that the converted code calls (My.MyProject.Computer).
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal static class MyProject
    {
        private static Microsoft.VisualBasic.Devices.Computer m_Computer;

        /// <summary>
        /// The local computer: its file system, network, clock and so on
        /// </summary>
        internal static Microsoft.VisualBasic.Devices.Computer Computer
        {
            get
            {
                if (object.ReferenceEquals(m_Computer, null))
                {
                    m_Computer = new Microsoft.VisualBasic.Devices.Computer();
                }
                return m_Computer;
            }
        }
    }
}
