/*
 * Plain holder of remote desktop connection settings that TSCForm.ConnectIt copies field by field
 * into its client.
 */
namespace prileno.WinCommonLib.Networking
{
    //***********************************************************************
    // Method :    RDPParameters
    // Purpose:    Structure for remote desktop parameters
    //***********************************************************************
    public class RDPParameters
    {
        public string Domain;
        public string Password;
        public string Program;
        public string Servername;
        public string Username;
        public string WorkingDirectory;
        public int PortNumber;

        /// <summary>
        /// Strings start empty rather than null, and the port starts at 0, which ConnectIt reads as
        /// leave the client's port unchanged.
        /// </summary>
        public RDPParameters()
        {
            Domain = string.Empty;
            Password = string.Empty;
            Program = string.Empty;
            Servername = string.Empty;
            Username = string.Empty;
            WorkingDirectory = string.Empty;
            PortNumber = 0;
        }
    }
}
