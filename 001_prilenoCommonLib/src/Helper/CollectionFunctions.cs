namespace prileno.CommonLib.Helper
{
	/// <summary>
	/// Functions on collections and arrays.
	/// </summary>
	public static class CollectionFunctions
	{
		/// <summary>
		/// True when both arrays hold the same bytes in the same order, or both are null.
		/// </summary>
		public static bool CompareByteArrays(byte[] first, byte[] second)
		{
			if (first == null || second == null)
				return first == second;

			if (first.Length != second.Length)
				return false;

			for (int i = 0; i < first.Length; i++)
			{
				if (first[i] != second[i])
					return false;
			}
			return true;
		}
	}
}
