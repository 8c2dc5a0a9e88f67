/*
 * Fixed numbers 0 to 13 for built-in roles. Every prefix except SuperUser has an Admin member and
 * a ReadOnly member.
 */
namespace prileno.vCCCommonLib.Factory.Security
{
	/// <summary>
	/// PredefinedRoles.
	/// </summary>
	public enum PredefinedRoles
	{
		SuperUser	= 0,
		vAPAdmin	= 1,
		vAPReadOnly	= 2,
		vIMAdmin	= 3,
		vIMReadOnly = 4,
		vIRAdmin	= 5,
		vIRReadOnly = 6,
		vAPOperator = 7,
		vTAAdmin	= 8,
		vTAReadOnly = 9,
		vWAAdmin	= 10,
		vWAReadOnly	= 11,
		vPDAdmin	= 12,
		vPDReadOnly	= 13
	}
}
