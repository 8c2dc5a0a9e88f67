namespace prileno.jalraLiaResources
{
	/// <summary>
	/// Extended image ids of the module's tree items; each value is the Id of an ObjectIcon in
	/// ModuleStructure.xml for the item's object type.
	/// </summary>
	public enum ModuleImageIds
	{
		Password			= 1,
		Password_YELLOW		= 2
	}
}
