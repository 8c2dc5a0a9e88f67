using System;
using prileno.vCCAPI.Common;

namespace prileno.vCCAPI
{
	/// <summary>
	/// An record for describing an object that can be created in a TreeView
	/// </summary>
	public interface INodeObjectType
	{
        /// <summary>
        /// Topictype for object
        /// </summary>
        TopicTypes TopicType { get; }

		/// <summary>
		/// The Type of Object that will be created
		/// </summary>
		ObjectTypes ObjectType { get; }

		/// <summary>
		/// The text that will be used in the new dialog box
		/// </summary>
		string TextForNewItem { get; }

		/// <summary>
		/// The minimum number of objects that can be present on one level in the tree
		/// </summary>
		int MinSize { get; }

		/// <summary>
		/// The maximum number of objects that can be present on one level in the tree
		/// </summary>
		int MaxSize { get; }
	}
}
