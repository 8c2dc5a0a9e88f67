/*
 * Declares a form contract whose only member is the parameterless void MakePublic.
 */
namespace prileno.jalraLiaCommonLib.Controls
{
	public interface ICredentialsForm
	{
		void MakePublic();
	}
}
