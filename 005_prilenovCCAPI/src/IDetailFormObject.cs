using System.Collections;
using prileno.vCCAPI.TabPage;

namespace prileno.vCCAPI
{
	/// <summary>
	/// Interface for a Detail form object
	/// </summary>
	public interface IDetailFormObject
	{
		/// <summary>
		/// The treeview control that opened the detailform
		/// </summary>
		ITopicTreeView TreeViewControl { get; }

		/// <summary>
		/// The treeview node that opened the detailform
		/// </summary>
		ITreeNodeItem TreeNodeItem { get; }

		/// <summary>
		/// Notify the tabpagehandler that a attribute in tabpages notify change
		/// </summary>
		void NotifyTabPagesAtrributeChanged();

		/// <summary>
		/// Tabpagetypes this detailform is using
		/// </summary>
		ArrayList TabPageTypes { get; }
		
		/// <summary>
		/// Select tabpage for with the type
		/// </summary>
		/// <param name="tabPageType">The tabpagetype you would like to see</param>
		void SelectTabPage(ITabPageType tabPageType);

		/// <summary>
		/// Description to use when presenting the object in a handybox
		/// </summary>
		string Description { get; }
	}
}
