// Stand-in for MSTSCLib (the type library of the Remote Desktop ActiveX control, mstscax.dll):
// the two settings interfaces that AxMsRdpClient hands out, with the members the code sets.
namespace MSTSCLib
{
    /// <summary>
    /// Advanced settings of the Remote Desktop client (AxMsRdpClient.AdvancedSettings2).
    /// </summary>
    public interface IMsRdpClientAdvancedSettings
    {
        /// <summary>
        /// Write-only, as in the ActiveX: the password is never read back.
        /// </summary>
        string ClearTextPassword { set; }

        /// <summary>
        /// The TCP port the client connects to; 3389 unless set.
        /// </summary>
        int RDPPort { get; set; }

        /// <summary>
        /// Connects to the console session of the server instead of a new session.
        /// </summary>
        bool ConnectToServerConsole { get; set; }

        /// <summary>
        /// Scales the remote desktop to the control.
        /// </summary>
        bool SmartSizing { get; set; }
    }

    /// <summary>
    /// Settings that start a program in the remote session (AxMsRdpClient.SecuredSettings).
    /// </summary>
    public interface IMsTscSecuredSettings
    {
        string StartProgram { get; set; }
        string WorkDir { get; set; }
    }
}
