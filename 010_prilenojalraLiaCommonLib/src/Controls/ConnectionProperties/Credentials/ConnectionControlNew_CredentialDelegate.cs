/*
 * Declares two callback signatures: one maps a bool to an int, the other maps an int id to a bool.
 */
namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.Credentials
{
	public delegate int  ConnectionControlNew_CredentialDelegate(bool initPrivate);
	public delegate bool ConnectionControlEdit_CredentialDelegate(int credentialsId);
}
