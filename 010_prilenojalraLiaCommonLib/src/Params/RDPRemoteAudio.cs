/*
 * Declares three remote audio choices, with Redirect as the zero value.
 */
namespace prileno.jalraLiaCommonLib.Params
{
   public enum RDPRemoteAudio
   {
      Redirect,
      PlayOnServer,
      None,
   }
}
