/*
 * Mutable pair of a display name and an integer id, both set by the constructor.
 */
namespace prileno.jalraLiaCommonLib
{
	public class NameWithID
	{
		public string Name;
		public  int   Id;
		
		public NameWithID(string name, int id)
		{
			this.Name = name;
			this.Id   = id;
		}
	}
}
