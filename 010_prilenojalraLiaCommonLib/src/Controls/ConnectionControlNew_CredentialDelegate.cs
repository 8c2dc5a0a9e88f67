using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
   /// <summary>
   /// Delegate for creating dialog to create a new credential
   /// </summary>
   /// <param name="initPrivate">If true will preselect private radio button</param>
   /// <returns>The id of the credential created</returns>
   public delegate int ConnectionControlNew_CredentialDelegate(bool initPrivate);
}
