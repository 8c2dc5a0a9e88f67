/*
 * Callback signatures that take a connection document, a connection id, a list of ids with a
 * Hashtable of error messages and a user object, or the outcome of one session operation with its
 * return code and a lastItem flag.
 */
using System.Collections;
using System.Collections.Generic;

using prileno.jalraLiaCommonLib.Interfaces;

namespace prileno.jalraLiaCommonLib
{
	public delegate void ConnectionManagerEventHandlerDelegate(IConnectionDocument connDoc);

	public delegate void SessionListChangedDelegate(int connId);
	public delegate void SessionWatcherRefreshCompletedDelegate(List<int> connIds,
				Hashtable errorMessages, object userParam);

	public delegate void OperationCompletedDelegate(int connId, string itemName, 
		SMOperation operation, SMReturnCode retCode, string errorMessage, bool needConnect, bool lastItem);

}
