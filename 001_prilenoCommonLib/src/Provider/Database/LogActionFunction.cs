/*
 * Callback that receives the user, command type, command text and parameters of a logged database
 * action.
 */
namespace prileno.CommonLib.Provider.Database
{
	public delegate void LogActionFunction(string userName, string commandType, string commandText, string parameter);
}
