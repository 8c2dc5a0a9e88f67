/*
 * Builds and runs the desktop's navigation pane. BuildNavigationPane creates one tree-view panel
 * for each topic that qualifies, and pairs it with a nav-bar button and a Topics menu entry. Panel
 * changes go through TopicItemClick once m_DesktopInitialized is set. Clicking a nav item or menu
 * entry re-selects the tree's current node, or its first node, so the details are refreshed.
 * CreateAdministrationMenu rebuilds the administration menu and toolbar for the selected panel's
 * topic type, and drop-down toolbar buttons fill their popups by reflection into an add-on
 * assembly.
 */
#region using lines
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCDesktopFrontend.Controls;
using prileno.WinCommonLibC.Helper;
#endregion

namespace prileno.vCCDesktop
{
  internal partial class Desktop : Form, IDesktop
  {
    #region protected/private methods
    private void navigationPane1_PanelChanging(object sender, PanelChangingEventArgs e)
    {
      // Until the desktop is initialized, every panel change is allowed without asking
      // TopicItemClick.
      if (m_DesktopInitialized == false)
        return;

      // checks, if it's allowed to change the selected panel
      if ((e.NewPanel.Controls[0] as TopicTreeViewControl != null) &&
          TopicItemClick(((TopicTreeViewControl)e.NewPanel.Controls[0]).TopicType) == false)
      {
        // Only panels hosting a TopicTreeViewControl can be vetoed; cancelling keeps the
        // previously selected panel shown.
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Reads the panel already selected by the click and repeats the refresh done in
    /// topicItem_Click.
    /// </summary>
    private void navigationPane1_ItemClick(object sender, EventArgs e)
    {
      //if the selected panel is a treeViewcontrol all treeview items should be reloaded! 
      if (navigationPane1.SelectedPanel.Controls[0] is TopicTreeViewControl)
      {
        TopicTreeViewControl _Control = (TopicTreeViewControl)navigationPane1.SelectedPanel.Controls[0];
        // With no selection the first root node is taken; BuildNavigationPane only adds panels
        // whose tree has at least one node.
        if (_Control.TreeViewDataItems.SelectedNode == null)
        {
          _Control.TreeViewDataItems.SelectedNode = _Control.TreeViewDataItems.Nodes[0];
        }

        // Each node's Tag holds a TreeNodeItem, which is handed back to the control so it reloads
        // that item.
        TreeNodeItem _TreeNodeItem = (TreeNodeItem)_Control.TreeViewDataItems.SelectedNode.Tag;
        _Control.TreeViewItemSelected(_TreeNodeItem);
      }
    }

    /// <summary>
    /// Layout is suspended while panels and buttons are added, and resumed once at the end.
    /// </summary>
    private void BuildNavigationPane()
    {
      navigationPane1.SuspendLayout();
      navigationPane1.Dock = DockStyle.Fill;

      //clear sidebar items
      buttonItemTopics.SubItems.Clear();

      //create the treeviews
      m_TopicCollection = new TopicCollection();

      foreach (Topic item in m_TopicCollection.ItemArray)
      {
        // The control gets the shared panelDetails and a ToolbarCaller wrapping CustomizeToolbar.
        TopicTreeViewControl _TreeCtrl = new TopicTreeViewControl(item, panelDetails, new ToolbarCaller(CustomizeToolbar));
        _TreeCtrl.Dock = DockStyle.Fill;

        //only create these sidebar items in the other cases this childs are short cut
        //buttons for the parent treeview
        if (_TreeCtrl.NodeObjectTypes.ItemArray.Count > 1 || item.TopicType != TopicTypes.AdministrationTopic)
        {
          // A topic gets a panel if it is not the administration topic or its tree has more than
          // one node object type, and only if its tree has nodes. For example, an administration
          // topic with one node object type gets none.
          if (_TreeCtrl.TreeViewDataItems.Nodes != null && _TreeCtrl.TreeViewDataItems.Nodes.Count != 0)
          {
            ButtonItem _ButtonItem = new ButtonItem(item.Name);

            // A shared option group lets only one nav-bar button be checked at a time.
            _ButtonItem.OptionGroup = "navBar";
            _ButtonItem.Text = item.Name;
            _ButtonItem.Tag = item.TopicType;
            _ButtonItem.Image = ModuleAccessor.GetImage24FromModule(item.FromModule, item.ImagePath);
            _ButtonItem.Cursor = Cursors.Hand;

            NavigationPanePanel _Panel = new NavigationPanePanel();
            // The topic type on the panel's Tag is what CreateAdministrationMenu reads to pick its
            // items.
            _Panel.Tag = item.TopicType;
            _Panel.Size = new System.Drawing.Size(198, 417);
            _Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            _Panel.Controls.Add(_TreeCtrl);

            // ParentItem ties the panel to its button; topicItem_Click checks that button to show
            // the panel.
            _Panel.ParentItem = _ButtonItem;
            this.navigationPane1.Controls.Add(_Panel);

            // While no panel is selected, the button is checked, so the first panel added becomes
            // the initial selection.
            if (navigationPane1.SelectedPanel == null)
            {
              _ButtonItem.Checked = true;
            }
            navigationPane1.Items.Add(_ButtonItem);

            //all top topist items are added to the window menu for topics
            ButtonItem _TopicButtonItem = new ButtonItem(item.Name);

            // The menu entry uses the underlined-name text and a 16 px image, while the nav bar
            // uses a 24 px image.
            _TopicButtonItem.Text = item.NameCharUnderLined;
            _TopicButtonItem.Image = ModuleAccessor.GetImage16FromModule(item.FromModule, item.ImagePath);
            _TopicButtonItem.Click += topicItem_Click;
            // Storing the panel in the Tag lets topicItem_Click reach it without a lookup.
            _TopicButtonItem.Tag = _Panel;
            this.buttonItemTopics.SubItems.Add(_TopicButtonItem);
          }
        }
      }

      navigationPane1.ResumeLayout();
    }

    private void topicItem_Click(object sender, EventArgs e)
    {
      // The sender is a Topics menu entry from BuildNavigationPane, whose Tag is its panel.
      NavigationPanePanel _Panel = (NavigationPanePanel)((ButtonItem)sender).Tag;
      // check the selected item in the nav bar
      ((ButtonItem)_Panel.ParentItem).Checked = true;

      //if the selected panel is a treeViewcontrol all treeview items should be reloaded! 
      if (_Panel.Controls[0] is TopicTreeViewControl)
      {
        TopicTreeViewControl _Control = (TopicTreeViewControl)_Panel.Controls[0];
        if (_Control.TreeViewDataItems.SelectedNode == null)
        {
          _Control.TreeViewDataItems.SelectedNode = _Control.TreeViewDataItems.Nodes[0];
        }

        TreeNodeItem _TreeNodeItem = (TreeNodeItem)_Control.TreeViewDataItems.SelectedNode.Tag;
        _Control.TreeViewItemSelected(_TreeNodeItem);
      }
    }

    private void ReadIconSize()
    {
      // The stored integer is cast to IconSize; any value other than the two known sizes leaves
      // both buttons unchecked.
      m_IconSize = (IconSize)ProfileData.GetValueAsInt32(ProfileKeys.CommonIconSize);
      switch (m_IconSize)
      {
        case IconSize.Size16x16:
          buttonItem16x16.Checked = true;
          break;
        case IconSize.Size24x24:
          buttonItem24x24.Checked = true;
          break;
        default:
          return;
      }
    }

    /// <summary>
    /// Rebuilds the menu and toolbar from scratch on each call, for the topic of the currently
    /// selected panel.
    /// </summary>
    public void CreateAdministrationMenu()
    {
      try
      {
        //remove all administration items
        while (barAdminToolbar.Items.Count > 1)
        {
          // Removing index 0 until one item is left keeps the last toolbar item; new buttons are
          // inserted before it at the end of the loop.
          barAdminToolbar.Items.RemoveAt(0);
        }

        //clear admin menu
        buttonItemAdministration.SubItems.Clear();

        // With no nav items there is no selected panel whose Tag could be read.
        if (navigationPane1.Items.Count == 0)
        {
          buttonItemAdministration.Enabled = false;
          return;
        }

        m_AdministrationMenuItems = new AdministrationMenuItemCollection((TopicTypes)navigationPane1.SelectedPanel.Tag);
        if (m_AdministrationMenuItems.ItemArray.Count > 0)
        {
          buttonItemAdministration.Enabled = true;

          foreach (AdministrationMenuItem item in m_AdministrationMenuItems.ItemArray)
          {
            //only show parents here!
            if (string.IsNullOrEmpty(item.ParentMenuItemText))
            {
              // ShowInToolbar values below 3, or 4, put a top-level item into the menu; 3 leaves
              // it out of the menu, but it still gets a toolbar button.
              if (item.ShowInToolbar < 3 || item.ShowInToolbar == 4)
              {
                ButtonItem _TempMenuItem = new ButtonItem(item.MenuText);
                _TempMenuItem.Text = item.MenuText;
                _TempMenuItem.Image = ModuleAccessor.GetImage16FromModule(item.FromModule, item.IconPath);
                _TempMenuItem.BeginGroup = item.BeginGroup;
                _TempMenuItem.Tag = item;

                if (string.IsNullOrEmpty(item.StartFunction) == false)
                {
                  _TempMenuItem.Click += ContextMenuAddOnItem_Clicked;
                }

                if (string.IsNullOrEmpty(item.Shortcut) == false)
                {
                  // The shortcut name is parsed case-insensitively; an unknown name throws, and
                  // the catch disables the whole menu.
                  _TempMenuItem.Shortcuts.Add((eShortcut)Enum.Parse(typeof(eShortcut), item.Shortcut, true));
                }

                buttonItemAdministration.SubItems.Add(_TempMenuItem);

                if (string.IsNullOrEmpty(item.MenuText) == false)
                {
                  // Children are matched by ParentMenuItemText equal to the parent's MenuText,
                  // giving a single level of nesting.
                  foreach (AdministrationMenuItem folder in m_AdministrationMenuItems.ItemArray)
                  {
                    if (folder.ParentMenuItemText == item.MenuText)
                    {
                      ButtonItem _TempSubItem = new ButtonItem(folder.MenuText);
                      _TempSubItem.Text = folder.MenuText;
                      _TempSubItem.Image = ModuleAccessor.GetImage16FromModule(folder.FromModule, folder.IconPath);
                      // The sub item's tag is the child menu item, so a click
                      // handler reading the tag sees the child's settings.
                      _TempSubItem.Tag = folder;

                      if (string.IsNullOrEmpty(folder.StartFunction) == false)
                      {
                        _TempSubItem.Click += ContextMenuAddOnItem_Clicked;
                      }

                      _TempMenuItem.SubItems.Add(_TempSubItem);
                    }
                  }
                }
              }
              #region toolbar items
              // Every top-level item reaches this point, whatever its ShowInToolbar value.
              ButtonItem _ToolbarItem = new ButtonItem(item.MenuText);
              _ToolbarItem.Text = item.MenuText;
              // Removing ampersands drops accelerator markers, so "&Users" shows as "Users".
              _ToolbarItem.Tooltip = item.MenuText.Replace("&", string.Empty);
              _ToolbarItem.Image = ModuleAccessor.GetImage16FromModule(item.FromModule, item.IconPath);
              _ToolbarItem.Tag = item;

              if (item.ButtonType == ToolbarButtonType.DropDownButton)
              {
                ((PopupItem)_ToolbarItem).PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(adminItem_PopupOpen);

                // add a dymmy item, this is necessary because otherwise this button can't be expanded as menu item
                _ToolbarItem.SubItems.Add(new ButtonItem(" "));
              }

              if (string.IsNullOrEmpty(item.StartFunction) == false)
              {
                _ToolbarItem.Click += ContextMenuAddOnItem_Clicked;
              }

              // The toolbar grows 21 px for each button added.
              barAdminToolbar.Width += 21;
              barAdminToolbar.Items.Insert(barAdminToolbar.Items.Count - 1, _ToolbarItem);
              #endregion
            }
          }
          CustomizeItem _Item = new CustomizeItem();
          _Item.CustomizeItemVisible = false;
        }
        else
        {
          buttonItemAdministration.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        // Any failure is logged and the menu disabled, but toolbar items inserted before the
        // failure stay.
        vCCException.LogError(vCCExceptionType.DesktopError, ex, vCCExceptionSource.Desktop, GetResources.ResError("Desktop.CreateAdministrationMenu.Text"), true);
        buttonItemAdministration.Enabled = false;
      }
      finally
      {
        // Runs after the early return and after errors too, so the toolbar is always resized to
        // its current items.
        barAdminToolbar.RecalcSize();
        barAdminToolbar.RecalcLayout();
      }
    }

    // only invoked for addOns toolbars buttonitems in the administration toolbar which provide here DLLs as addOns
    private void adminItem_PopupOpen(object sender, PopupOpenEventArgs e)
    {
      // The cast sits outside the try so the catch can put the button text into its message.
      ButtonItem _Sender = (ButtonItem)sender;

      try
      {
        Cursor = Cursors.WaitCursor;

        // The item is found by the button's Text, which CreateAdministrationMenu set to the item's
        // MenuText.
        AdministrationMenuItem _ButtonItem = m_AdministrationMenuItems.GetItem(_Sender.Text);

        #region AdditionalMenu
        // Load the assembly into the current application domain
        Assembly QueryLoadAssembly = Assembly.LoadFrom(_ButtonItem.AssemblyName);

        // Create an instance of the add-on class
        object QueryObj = QueryLoadAssembly.CreateInstance(_ButtonItem.ClassFullName, true);

        // Get the type of the add-on class
        Type addOnType = QueryLoadAssembly.GetType(_ButtonItem.ClassFullName, true);

        //call the method to create a popup menu
        MethodInfo miPopup = addOnType.GetMethod(_ButtonItem.StartFunction + "Popup");
        // The add-on method's name is StartFunction plus "Popup", so "ShowUsers" calls
        // "ShowUsersPopup", with the button as its only argument. Any failure to load, create or
        // find it is caught and logged.
        miPopup.Invoke(QueryObj, new object[] { sender });
        #endregion
      }
      catch (Exception ex)
      {
        vCCException.LogError(vCCExceptionType.DesktopError, ex, vCCExceptionSource.Desktop, GetResources.ResError("Dialog.Error.Title"),
          string.Format(GetResources.ResError("MenuAddOn.ShowDialog.Error"), _Sender.Text), true);
      }
      finally
      {
        // The wait cursor is reset whether or not the add-on call succeeded.
        Cursor = Cursors.Default;
      }
    }
    #endregion
  }

}
