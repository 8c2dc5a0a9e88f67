using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using prileno.vCCAPI.Preferences;
using prileno.vCCAPI.Resources;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Dialogs;

namespace prileno.jalraLiaControls.SettingsTabs
{
  public partial class IconAdministration : UserControl, IPreferencesTabPage, IPreferencesTabPageHelpTopic
  {
    // Records if the user has made any changes in the tab
    private bool m_HasChanges = false;

    public IconAdministration()
    {
      InitializeComponent();
      // Runs after InitializeComponent so the localized texts and images replace the designer's
      // placeholder texts.
      LoadResources();

      // Add the event handlers
      listViewEx1.SelectedIndexChanged += new EventHandler(listViewEx1_SelectedIndexChanged);
      listViewEx1.DoubleClick += new EventHandler(listViewEx1_DoubleClick);
      buttonItemAdd.Click += new EventHandler(buttonItemAdd_Click);
      buttonItemDelete.Click += new EventHandler(buttonItemDelete_Click);
      buttonItemEdit.Click += new EventHandler(buttonItemEdit_Click);
    }

    #region API functions

    /// <summary>
    /// Returns the title of the tab
    /// </summary>
    public string Title
    {
      get
      {
        return Properties.Resources.IconAdministration_Options_Title;
      }
    }

    /// <summary>
    /// Will be called when the user clicks Ok or Apply
    /// If false is returned the Dialog will abort the closing process
    /// </summary>
    /// <returns></returns>
    public bool SavePreferences()
    {
      // Nothing is written when the user made no change.
      if (m_HasChanges)
      {
        // Make sure there is no empty field
            foreach (IconParams icon in myList)
            {
                // Null and empty names both get the default name "Icon".
                if (string.IsNullOrEmpty(icon.Name))
                {
                    icon.Name = "Icon";
                }
            }

        // Save these icons
        StoreManager.StoreProvider.OpenConnection();
        // The store is written first so that the tree view icons reloaded below come from the new
        // icon set.
        StoreManager.StoreProvider.SetIcons(myList);
        StoreManager.StoreProvider.CloseConnection();

        // The icons have been saved so we now need to reload the icons for the tree view control
        // using the new icon library
        StoreManager.SetExtendedIconsForTreeview();

        // Redraw the treeview so all the selected icons are repainted
        TabPages.MenuHandler.TopicTreeViewControl.RedrawTree();
      }
      // Always true, so this tab never aborts the closing of the dialog.
      return true;
    }

    /// <summary>
    /// Will be called when the dialog intializes the controls
    /// </summary>
    /// <returns></returns>
    public bool LoadPreferences()
    {
      IconsLoad();
      return true;
    }

    /// <summary>
    /// Will be called when the dialog wants to know, if changes have been made by the user
    /// </summary>
    /// <returns></returns>
    public bool HasChanged()
    {
      return m_HasChanges;
    }

    /// <summary>
    /// Returns the help topic ID of the help entry for the page
    /// </summary>
    public int HelpTopicId
    {
      get
      {
        return (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_PREFERENCES_ENV_ICONS;
      }
    }
    #endregion

    #region "privates"

    #region "control initialization"

    /// <summary>
    /// Gets all resources for the additional icons administration
    /// </summary>
    private void LoadResources()
    {
      buttonItemAdd.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAdd);
      buttonItemDelete.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Delete);
      buttonItemEdit.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonEdit);

      buttonItemAdd.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Add);
      buttonItemDelete.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Delete);
      buttonItemEdit.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Edit);
    }

    /// <summary>
    /// Loads the list of the application icons
    /// </summary>
    public bool IconsLoad()
    {
      // Get all available icons from the database
      StoreManager.StoreProvider.OpenConnection();
      myList = StoreManager.StoreProvider.GetIcons();
      StoreManager.StoreProvider.CloseConnection();
      
      // Show the list in the list view
      ShowIconList();

      return true;
    }

    #endregion

    #region "eventhandling"

    /// <summary>
    /// Forward the double click to the "edit" button
    /// </summary>
    void listViewEx1_DoubleClick(object sender, EventArgs e)
    {
      // The edit handler reads SelectedItems[0], so it must only run while the edit button is
      // enabled.
      if (!buttonItemEdit.Enabled)
        return;
      this.buttonItemEdit_Click(null, null);
    }

    #endregion

    #region "Tree functions"

    /// <summary>
    /// Fills the list view control with the icons
    /// </summary>
    private void ShowIconList()
    {
      myList.Sort();

      listViewEx1.Items.Clear();
      foreach (IconParams icon in myList)
      {
        // Make sure the 24x24 images have been created
        icon.RecreateImage24();
        
        imageList1.Images.Add(icon.GetImage24());

                // Count - 1 is the index of the image just added for this icon.
                ListViewItem newItem = new ListViewItem(icon.Name, imageList1.Images.Count - 1);
                newItem.Tag = icon;

                listViewEx1.Items.Add(newItem);
      }

      // This will do the disable if there are no items
      listViewEx1_SelectedIndexChanged(null, null);
    }

    #endregion

    #region "menu handlers"

    void buttonItemAdd_Click(object sender, EventArgs e)
    {
      CustomIconDialog dialog = new CustomIconDialog(new IconParams());

      if (dialog.ShowDialog() == DialogResult.OK)
      {
        // The icon only joins the working list; nothing reaches the store until SavePreferences.
        myList.Add(dialog.IconData);

        // We're done
        m_HasChanges = true;
      }
      ShowIconList();
    }

    /// <summary>
    /// Only reachable while an item is selected, since the button is disabled otherwise;
    /// SelectedItems[0] relies on that, and MultiSelect is off so there is exactly one.
    /// </summary>
    void buttonItemDelete_Click(object sender, EventArgs e)
    {
      // Delete the parameter set
      this.myList.Remove((IconParams)listViewEx1.SelectedItems[0].Tag);

      // Show the changed list
      ShowIconList();
      m_HasChanges = true;
    }

    void buttonItemEdit_Click(object sender, EventArgs e)
    {
      IconParams tmpIcon = (IconParams)listViewEx1.SelectedItems[0].Tag;

      // New icon selected
      CustomIconDialog dialog = new CustomIconDialog(tmpIcon);

      if (dialog.ShowDialog() == DialogResult.OK)
      {
        for (int i=0;i<myList.Count;i++)
        {
          // Matched by Id rather than by reference, because the dialog may return a different
          // object; if no Id matches, nothing is replaced but the tab still counts as changed.
          if (myList[i].Id == tmpIcon.Id)
          {
            myList[i] = dialog.IconData;
            break;
          }
        }

        // We're done
        m_HasChanges = true;
      }
      ShowIconList();
    }

    /// <summary>
    /// Also called with null arguments after every rebuild, to disable Edit and Delete when nothing
    /// is selected.
    /// </summary>
    void listViewEx1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Check if an item is selected (if yes, the edit and delete buttons can be enabled)
      if ((listViewEx1.Items.Count > 0)
            && (listViewEx1.SelectedItems.Count > 0)
         )
      {
        buttonItemDelete.Enabled = true;
        buttonItemEdit.Enabled = true;
      } 
      else 
      {
        buttonItemDelete.Enabled = false;
        buttonItemEdit.Enabled = false;
      }
    }
    #endregion

    #endregion

    /// <summary>
    /// Working copy filled by IconsLoad; SavePreferences writes the whole list back.
    /// </summary>
    List<IconParams> myList = new List<IconParams>();
  }
}
