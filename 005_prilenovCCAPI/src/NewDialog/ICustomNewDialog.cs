using System.Windows.Forms;
using System.Collections.Generic;

namespace prileno.vCCAPI.NewDialog
{
    /// <summary>
    /// Defines an generic interface for new dialog that inherit from CustomNewDialogControl
    /// </summary>
    public interface ICustomNewDialog
    {
        /// <summary>
        /// Start the new dialog
        /// </summary>
        /// <returns>Windows forms dialog result</returns>
        DialogResult StartDialog();
        /// <summary>
        /// Generic NewDialogData
        /// </summary>
        NewDialogData NewData
        {
            get;
            set;
        }
        /// <summary>
        /// The node-type of the item to create
        /// </summary>
        INodeObjectType NodeObjectType
        {
            get;
            set;
        }
        /// <summary>
        /// The treenode for the new item
        /// </summary>
        ITreeNodeItem CurrentTreeNodeItem
        {
            get;
            set;
        }
        /// <summary>
        /// The validate event-handler (used for module validation of new data)
        /// Handler will be fired during CreateNewItem for each created item 
        /// While the event fires the ValidateNewData property of each NewDialogData object will be initialized with the module result
        /// </summary>
        ValidateNewData ValidateNewData
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Defines interface for NewDialog (CustomNewDialogControl) on change deployment channel
    /// </summary>
    public interface ICustomNewDialogChangeDeployment
    {
        /// <summary>
        /// Change the deployment type to deployment-adapter
        /// </summary>
        bool ChangeDeployment { get; set; }
    }

    /// <summary>
    /// Defines interface for NewDialog (CustomNewDialogControl) on change subtype channel
    /// </summary>
    public interface ICustomNewDialogChangeSubType
    {
        /// <summary>
        /// Set when the dialog changes the subtype of the new item.
        /// </summary>
        bool ChangeSubType { get; set; }
    }

    /// <summary>
    /// Defines interface for NewDialog (CustomNewDialogControl) when creating an item that is copy the item
    /// </summary>
    public interface ICustomNewDialogCopy
    {
        /// <summary>
        /// Set or get wether the new will be created by copy one to the new
        /// </summary>
        bool CreateOnCopyItem { get; set; }
        /// <summary>
        /// Set the id of the dataitem to copy
        /// </summary>
        int IdToCopy { get; set; }
    }

    /// <summary>
    /// Defines an interface of NewDialog-Module (CustomNewDialogControl) that support creating many itmes in one step
    /// </summary>
    public interface ICustomNewDialogList
    {
        /// <summary>
        /// Set this property to true if the object-creation should create more than one item based on a list
        /// </summary>
        bool CreateByList { get; set; }
        /// <summary>
        /// The list with cretad NewDialogData objects
        /// </summary>
        List<NewDialogData> NewDialogDataList { get; set; }
    }
}
