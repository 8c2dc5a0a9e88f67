using System;

namespace prileno.vCCCommonLib.Helper.DifferenceHelper
{
	/// <summary>
	/// Represents something with Count of lines.
	/// Used to compare old and new text.
	/// </summary>
	public interface IDiffList
	{
		/// <summary>
		/// Count of lines in object.
		/// </summary>
		/// <returns>
		/// Count of Lines
		/// </returns>
		int Count();

		/// <summary>
		/// Returns line with specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		IComparable GetByIndex(int index);
	}
}
