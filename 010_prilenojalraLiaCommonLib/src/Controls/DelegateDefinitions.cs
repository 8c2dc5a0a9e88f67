/*
 * Declares a void callback that takes a bool, plus a bool-to-int and an int-to-bool callback
 * signature.
 */
using prileno.vCCAPI;
using prileno.jalraLiaCommonLib.Interfaces;

namespace prileno.jalraLiaCommonLib.Controls
{
	public delegate void CredentialsControlCanOK(bool bCanOK);
	public delegate int  FolderControlNew_CredentialDelegate(bool initPrivate);
	public delegate bool FolderControlEdit_CredentialDelegate(int credentialsId);
}
