/*
 * Builds and tracks the application's topic navigation. For each topic in a TopicCollection it
 * creates a TopicTreeViewControl, a navigate bar button and a topics menu entry, and keeps the
 * TopicMenuItem wrappers in an ArrayList in the order they were added. AddTopics must run before
 * most other members, because it stores the navigate bar and the topic collection.
 * PanelForDetailForm and ToolbarCall should be set before then, because they are handed to each
 * new tree view. Topic changes go through SetMenuSelect: it lets the old topic and the modules
 * veto the change, then marks exactly one item selected and, when online, saves the choice and
 * restores the tree state. Menu clicks and SetMenuSelect2 only switch the navigate bar's selected
 * button.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using prileno.WinCommonLibC.OutlookStyleNavigateBar;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.WinCommonLibC.Helper;
using prileno.CommonLib.License;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCDesktopFrontend.Controls
{
    public class TopicMenuItemCollection
    {
        /// <summary>
        /// Holds the underlined menu text of the current topic. It starts empty, so the first
        /// SetMenuSelect call with any non-empty name is not short-circuited.
        /// </summary>
        string m_LastSelectedTopic = "";
        /// <summary>
        /// Null until AddTopics runs, so SetMenuSelect2 and the menu click handler depend on
        /// AddTopics having been called.
        /// </summary>
        private NavigateBar m_NavBar;
        /// <summary>
        /// Holds only TopicMenuItem objects, in insertion order. The index-based lookups below rely
        /// on that order.
        /// </summary>
        private ArrayList m_ItemArray;
        private Panel m_PanelForDetailForm;
        private ToolbarCaller m_ToolbarCall;
        private TopicCollection m_TopicCollection;
        private ToolStripMenuItem m_MenuTopics;

        # region "constructors..."

        /// <summary>
        /// Creates an empty list. The navigate bar and topic collection stay null until AddTopics
        /// supplies them.
        /// </summary>
        public TopicMenuItemCollection(ToolbarCaller toolbarCaller)
        {
            m_ItemArray = new ArrayList();
            m_ToolbarCall = toolbarCaller;
        }
        #endregion

        #region "properties"

        public int Count
        {
            get { return m_ItemArray.Count; }
        }

        public Panel PanelForDetailForm
        {
            set { m_PanelForDetailForm = value; }
        }

        public ToolbarCaller ToolbarCall
        {
            set { m_ToolbarCall = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers that change it also change Count and every
        /// selection lookup.
        /// </summary>
        public ArrayList TopicsArray
        {
            get { return m_ItemArray; }
        }

        /// <summary>
        /// Goes through SelectedTopicIndex, which falls back to 0, so with nothing selected this
        /// returns the first topic's tree. With an empty list the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public TopicTreeViewControl ActiveTreeViewControl
        {
            get
            {
                return ((TopicMenuItem)m_ItemArray[this.SelectedTopicIndex]).MenuItemAssignedTreeView;
            }
        }
        #endregion

        /// <summary>
        /// Returns the height of the created menu item, or 0 when the topic is skipped. A Common
        /// topic with at most one node object type is skipped, as is any topic whose tree has no
        /// nodes. The tree view is built first because both checks read from it.
        /// </summary>
        private int AddTopic(Topic topic, ToolStripMenuItem menuTopic)
        {
            TopicTreeViewControl treeView;
            TopicMenuItem menuItem;
            UserControl UserControl;
            ToolStripMenuItem menuStrip;
            NavigateBarButton button;

            treeView = new TopicTreeViewControl(topic, m_PanelForDetailForm, m_ToolbarCall);

            if ((treeView.NodeObjectTypes.ItemArray.Count <= 1) && (topic.TopicType == TopicTypes.Common))
            {
                return 0;
            }

            menuItem = new TopicMenuItem(m_TopicCollection.Images, topic, treeView);

            if (treeView.TreeViewDataItems.Nodes == null || treeView.TreeViewDataItems.Nodes.Count == 0)
            {
                return 0;
            }

            // Added only after both checks, so the list holds only topics that also get a button
            // and a menu entry.
            m_ItemArray.Add(menuItem);

            menuItem.TabStop = false;

            TreeView tree = new TreeView();
            tree.Nodes.Add(topic.Name);

            UserControl = new UserControl();
            treeView.Visible = true;
            treeView.Dock = DockStyle.Fill;
            UserControl.Controls.Add(treeView);

            // The button shows the topic image and is tied to the tree view. Key holds the enum
            // name as text, while Tag holds the TopicTypes value itself.
            button = new NavigateBarButton(topic.Name, m_TopicCollection.Images.Images[topic.ImageIndex]);
            button.RelatedControl = treeView;
            button.Key = topic.TopicType.ToString();
            button.Tag = topic.TopicType;
            button.IsShowCaptionDescription = false;
            button.IsShowCaptionImage = false;
            // Incidents is the only topic whose button is forced to stay displayed.
            if (topic.TopicType == TopicTypes.Incidents)
            {
                button.IsAlwaysDisplayed = true;
            }
            m_NavBar.NavigateBarButtons.Add(button);

            // The menu text keeps its & mnemonic, and the shortcut is derived from that same text.
            // Tag stores the button so that menuItemTopicItem_Click can select it directly.
            menuStrip = new ToolStripMenuItem(topic.NameCharUnderLined, m_TopicCollection.Images.Images[topic.ImageIndex], new EventHandler(menuItemTopicItem_Click),GetShortcutFromTopic(topic.NameCharUnderLined));
            menuStrip.Tag = button;
            menuTopic.DropDownItems.Add(menuStrip);
            m_MenuTopics = menuTopic;
            // AddTopics sums these heights into ph, and that sum decides whether later dependent
            // topics are accepted.
            return menuItem.Height;
        }

        /// <summary>
        /// Uppercases the name, then tests the pairs &amp;A through &amp;Z in alphabetical order,
        /// so the first letter in the alphabet wins, not the first position in the string. For
        /// example, "&amp;Incidents" becomes "&amp;INCIDENTS" and yields Ctrl+Shift+I, while
        /// "x&amp;b &amp;c" yields Ctrl+Shift+B. A null name throws NullReferenceException.
        /// </summary>
        public static Keys GetShortcutFromTopic(string topicName)
        {
            topicName = topicName.ToUpper();

            if (topicName.IndexOf("&A") > -1)
            {
                return Keys.A | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&B") > -1)
            {
                return Keys.B | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&C") > -1)
            {
                return Keys.C | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&D") > -1)
            {
                return Keys.D | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&E") > -1)
            {
                return Keys.E | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&F") > -1)
            {
                return Keys.F | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&G") > -1)
            {
                return Keys.G | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&H") > -1)
            {
                return Keys.H | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&I") > -1)
            {
                return Keys.I | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&J") > -1)
            {
                return Keys.J | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&K") > -1)
            {
                return Keys.K | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&L") > -1)
            {
                return Keys.L | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&M") > -1)
            {
                return Keys.M | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&N") > -1)
            {
                return Keys.N | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&O") > -1)
            {
                return Keys.O | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&P") > -1)
            {
                return Keys.P | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&Q") > -1)
            {
                return Keys.Q | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&R") > -1)
            {
                return Keys.R | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&S") > -1)
            {
                return Keys.S | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&T") > -1)
            {
                return Keys.T | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&U") > -1)
            {
                return Keys.U | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&V") > -1)
            {
                return Keys.V | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&W") > -1)
            {
                return Keys.W | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&X") > -1)
            {
                return Keys.X | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&Y") > -1)
            {
                return Keys.Y | Keys.Control | Keys.Shift;
            }

            if (topicName.IndexOf("&Z") > -1)
            {
                return Keys.Z | Keys.Control | Keys.Shift;
            }

            // A name with no &-letter pair gets the same Ctrl+Shift+Z as a name containing &Z.
            return Keys.Z | Keys.Control | Keys.Shift;
        }

        /// <summary>
        /// Walks the topics in collection order and adds each one unless it is filtered out. Items
        /// topics are skipped unless the license product type is BASIC.
        /// </summary>
        public void AddTopics(TopicCollection topics, ToolStripMenuItem menuTopics, NavigateBar navBar)
        {
            m_NavBar = navBar;
            int ph = 0;

            m_TopicCollection = topics;
            foreach (Topic topic in topics.ItemArray)
            {
                if (ModuleAccessor.License.ProdLicType != ProductType.BASIC && topic.TopicType == TopicTypes.Items)
                {
                    continue;
                }
                // InventLog, RentalItems and Services topics are dropped while ph is still 0,
                // meaning no earlier topic has yet been added with a nonzero height. A Services
                // topic listed first is therefore lost, but one that follows an added topic of
                // height 30 is kept.
                if ((topic.TopicType == TopicTypes.InventLog || topic.TopicType == TopicTypes.RentalItems ||
                     topic.TopicType == TopicTypes.Services)
                    && ph == 0)
                {
                    continue;
                }

                ph += AddTopic(topic, menuTopics);
            }
        }

        /// <summary>
        /// Strips every &amp; from the given text and compares it with each button caption. The
        /// first match becomes the selected button; with no match the selection stays as it was.
        /// </summary>
        public void SetMenuSelect2(string navigateBarText)
        {
            foreach (NavigateBarButton button in m_NavBar.NavigateBarButtons)
            {
                if (button.Caption == navigateBarText.Replace("&", ""))
                {
                    m_NavBar.SelectedButton = button;
                    break;
                }
            }
        }

        /// <summary>
        /// Sender is one of the menu entries built in AddTopic, whose Tag holds its
        /// NavigateBarButton.
        /// </summary>
        private void menuItemTopicItem_Click(object sender, EventArgs e)
        {
            m_NavBar.SelectedButton = (NavigateBarButton) ((ToolStripMenuItem) sender).Tag;
        }

        /// <summary>
        /// Asks each topic's tree view to refresh its icons.
        /// </summary>
        public void UpdateIconSize(IconSize size)
        {
            foreach (TopicMenuItem mItem in m_ItemArray)
            {
                mItem.MenuItemAssignedTreeView.UpdateIconSize();
            }
        }

        /// <summary>
        /// Returns the index of the first selected item. It returns 0 both when none is selected
        /// and when the list is empty, so 0 alone does not prove the first item is selected.
        /// </summary>
        public int SelectedTopicIndex
        {
            get
            {
                for (int i = 0; i < m_ItemArray.Count; i++)
                {
                    if (((TopicMenuItem) m_ItemArray[i]).MenuItemSelected)
                    {
                        return i;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Falls back to the first item's type when none is selected, and throws on an empty list.
        /// </summary>
        public TopicTypes SelectedTopicType
        {
            get
            {
                for (int i = 0; i < m_ItemArray.Count; i++)
                {
                    if (((TopicMenuItem) m_ItemArray[i]).MenuItemSelected)
                    {
                        return ((TopicMenuItem) m_ItemArray[i]).TopicType;
                    }
                }
                return ((TopicMenuItem) m_ItemArray[0]).TopicType;
            }
        }

        /// <summary>
        /// Returns the first index with a matching type, or 0 when none matches.
        /// </summary>
        public int GetTopicIndex(TopicTypes topic)
        {
            for (int i = 0; i < m_ItemArray.Count; i++)
            {
                if (((TopicMenuItem)m_ItemArray[i]).TopicType == topic)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Defaults to the first item's text, so an unknown type selects the first topic. The loop
        /// does not break, so if several items share the type the last one wins. The matched text
        /// is then passed to the string overload.
        /// </summary>
        public bool SetMenuSelect(TopicTypes topicType)
        {
            string menuText = ((TopicMenuItem)m_ItemArray[0]).Topic.NameCharUnderLined;
            for (int i = 0; i < m_ItemArray.Count; i++)
            {
                if (((TopicMenuItem)m_ItemArray[i]).TopicType == topicType)
                {
                    menuText = ((TopicMenuItem)m_ItemArray[i]).Topic.NameCharUnderLined;
                }
            }
            return SetMenuSelect(menuText);
        }

        /// <summary>
        /// Returns true at once when the name equals the current topic. Otherwise, in order: the
        /// current topic may refuse to be left, then the modules may refuse the new topic. Either
        /// refusal returns false before any state changes.
        /// </summary>
        public bool SetMenuSelect(string name)
        {
            if (name == m_LastSelectedTopic)
            {
                return true;
            }
            TopicMenuItem lastTopic = null;
            foreach (TopicMenuItem mitem in m_ItemArray)
            {
                if (mitem.MenuItemText == m_LastSelectedTopic)
                {
                    lastTopic = mitem;
                    if (!mitem.LeaveTopicPossible())
                    {
                        return false;
                    }
                }
            }

            foreach (TopicMenuItem mitem in m_ItemArray)
            {
                if (mitem.MenuItemText == name)
                {
                    if (!ModuleAccessor.NotifyModulesTopicSelect(mitem.Topic))
                    {
                        return false;
                    }
                }
            }

            // The old topic leaves its selected node only after both vetoes have passed, so a
            // refused change leaves that node intact.
            if (lastTopic != null)
            {
                lastTopic.MenuItemAssignedTreeView.LeaveSelectedTreeNode(false);
            }

            foreach (TopicMenuItem mitem in m_ItemArray)
            {
                if (mitem.MenuItemText == name)
                {
                    // When the tree already has a selected node, LoadDetailForm is switched off
                    // just while MenuItemSelected is set, then restored to its earlier value.
                    bool loadDetailFormStatus = mitem.MenuItemAssignedTreeView.LoadDetailForm;
                    if (mitem.MenuItemAssignedTreeView.TreeViewDataItems.SelectedNode != null)
                    {
                        mitem.MenuItemAssignedTreeView.LoadDetailForm = false;
                    }
                    mitem.MenuItemSelected = true;
                    mitem.MenuItemAssignedTreeView.LoadDetailForm = loadDetailFormStatus;
                    m_LastSelectedTopic = name;
                    // Checke Zugriff auf vCC Datenbank
                    bool bOffline = (GetXmlConfiguration.GetValueAsString("RemoteDesktop") == "Offline");
                    if (!bOffline)
                    {
                        UserSettingsDb.SaveUserMenuSelection(vCCUser.GetUserIdentity().FullName, mitem.TopicType);
                        mitem.MenuItemAssignedTreeView.LoadTreeViewStateForUser(false);
                        //get last selected node to update it after TopicSelect event
                        if (mitem.MenuItemAssignedTreeView.TreeViewDataItems.SelectedNode != null)
                        {
                            mitem.MenuItemAssignedTreeView.ResetLastSelectedTreeNode();
                            // Kept for SelectTreeNodeAfterTopicSelect. It is set only online and
                            // only when a node is selected, and it is never cleared, so it can
                            // still refer to an earlier topic.
                            m_LastSelectedTopicItem = mitem;
                        }
                    }
                }
                else
                {
                    mitem.MenuItemSelected = false;
                }
            }
            return true;
        }

        private TopicMenuItem m_LastSelectedTopicItem;

        /// <summary>
        /// Meant to run after SetMenuSelect. It re-raises item selection on the remembered tree,
        /// using the TreeNodeItem stored in the Tag of that tree's selected node.
        /// </summary>
        public void SelectTreeNodeAfterTopicSelect()
        {
            if (m_LastSelectedTopicItem != null)
            {
                m_LastSelectedTopicItem.MenuItemAssignedTreeView.TreeViewItemSelected((TreeNodeItem)m_LastSelectedTopicItem.MenuItemAssignedTreeView.TreeViewDataItems.SelectedNode.Tag);
            }
        }

        public void MenuItemClicked(string name)
        {

        }
    }
}
