/*
 * Internal, since no access modifier is given, with codes 1, -1 and -2.
 */
namespace prileno.vCCCommonLib.Helper.DifferenceHelper
{
	#region enum DiffStatus
    enum DiffStatus
    {
        Matched = 1,
        NoMatch = -1,
        Unknown = -2,
    }
	#endregion
}
