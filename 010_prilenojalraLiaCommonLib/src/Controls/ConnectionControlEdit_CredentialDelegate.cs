using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
   /// <summary>
   /// Delegate for creating a dialog to edit a credential
   /// </summary>
   /// <param name="credentialsId">The credential to edit</param>
   /// <returns>True if dialog returned OK</returns>
   public delegate bool ConnectionControlEdit_CredentialDelegate(int credentialsId);
}
