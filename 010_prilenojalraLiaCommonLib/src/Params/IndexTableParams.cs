namespace prileno.jalraLiaCommonLib.Params
{
	/// <summary>
	/// One row of the index table: where an item sits in the tree and what kind it is.
	/// </summary>
	public class IndexTableParams
	{
		public int Id;
		public int ParentId;
		public int OrderNum;
		public string Type = string.Empty;
	}
}
