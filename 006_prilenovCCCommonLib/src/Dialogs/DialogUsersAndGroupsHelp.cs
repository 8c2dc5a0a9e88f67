/*
 * Turns a tree browser, an optional result list and three radio buttons, all supplied by the
 * caller's form, into a picker for users, groups or computers. The constructor takes over the
 * controls and builds the tree, either from the trusted domains plus an optional local-machine
 * node or from the given views, then attaches the event handlers. Expanding or selecting a domain
 * node starts a BackgroundWorker that resolves the domain's provider off the UI thread and sends
 * the finished node back through ProgressChanged, where it takes the place of a temporary wait
 * node. Selecting any other node fills the list through GetSecurityObjects, which reads local
 * accounts through Win32 calls or runs LDAP searches through the node's provider;
 * SearchSecurityItem runs the same query with a name prefix. Every worker is kept in one list so
 * that closing the form can ask the busy ones to cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Security.Principal;
using prileno.vCCAPI.Resources;

using prileno.CommonLib;
using prileno.CommonLib.Provider.Directory;

using prileno.WinCommonLibC.Controls;
using prileno.WinCommonLibC.Helper;

using prileno.vCCCommonLib;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.ExceptionHandler;

using prileno.Win32APICommonLib;

namespace prileno.vCCCommonLib.Dialogs
{
    /// <summary>
    /// Not a control itself: the UI lives in the controls passed to the constructor, and the fields
    /// below are the state shared by all the handlers attached to them.
    /// </summary>
    public class DialogUsersAndGroupsHelp
    {
        /// <summary>
        /// Created in InitADTree; CreateDomainConnectThread adds each worker it starts and nothing
        /// removes them, so dialogForm_FormClosing can walk every worker started during the
        /// dialog's lifetime.
        /// </summary>
        private List<BackgroundWorker> m_domainThreads;
        /// <summary>
        /// Null when the constructor gets no list panel; TreeView_AfterSelect then only enables or
        /// disables the add button and does not load objects.
        /// </summary>
        internal SecurityListView m_listViewAD;
        /// <summary>
        /// Created alongside m_listViewAD but never placed on a panel here; SearchSecurityItem
        /// fills it and passes it to DialogUserAndGroupList when more than one object matches.
        /// </summary>
        internal SecurityListView m_multipleFoundView;
        internal ADBrowser m_adBrowser;
        /// <summary>
        /// The current filter mode. The radio buttons change it, and GetSecurityObjects reads it to
        /// decide whether to query groups, users, both, or computers.
        /// </summary>
        internal ADBrowseType m_adBrowseType;
        private Boolean m_includeLocalMachine;
        private Boolean m_multiSelect;
        /// <summary>
        /// The root node whose name matches the current user's domain. It is expanded once on Shown
        /// and cleared on its first BeforeExpand, so the select flag is passed only for that first
        /// connect.
        /// </summary>
        private TreeNode m_userDomain;

        /// <summary>
        /// Passed with the provider to the root DirectoryView built in backgroundWorker_DoWork. It
        /// matches organizational units, containers and builtInDomain objects.
        /// </summary>
        internal string m_searchFilter = "(|(objectClass=organizationalUnit)" +
                                        "(objectClass=Container)(objectClass=builtInDomain))";

        Form dialogForm;
        Button buttonAddSelected;
        RadioButton radioButtonUserOnly;
        RadioButton radioButtonGroupOnly;
        RadioButton radioButtonUserGroup;

        /// <summary>
        /// panelListView may be null, and then no list view is built. The radio buttons are used
        /// for every browse type except Computers, so they must be non-null in those cases. A null
        /// givenDomains means that all trusted domains are browsed.
        /// </summary>
        public DialogUsersAndGroupsHelp(Form securityForm, Button addButton, Panel panelListView, Panel panelADBrowser,
            RadioButton rbGroupOnly, RadioButton rbUserOnly, RadioButton rbUserGroup,
            Boolean multiSelect, Boolean includeLocalMachine, ADBrowseType browseType, DirectoryView[] givenDomains)
        {
            dialogForm = securityForm;
            buttonAddSelected = addButton;
            m_multiSelect = multiSelect;
            m_includeLocalMachine = includeLocalMachine;
            m_adBrowseType = browseType;

            if (panelListView != null)
            {
                InitListView(panelListView);
            }

            InitADTree(panelADBrowser, givenDomains);

            //init radio buttons
            radioButtonGroupOnly = rbGroupOnly;
            radioButtonUserOnly = rbUserOnly;
            radioButtonUserGroup = rbUserGroup;

            // Only UserAndGroups lets the user switch modes. Each Tag carries the ADBrowseType
            // that radioButton_CheckedChanged reads back. Computers leaves the buttons untouched,
            // and any other type hides them, which fixes the mode to the one passed in.
            switch (browseType)
            {
                case ADBrowseType.UserAndGroups:
                    radioButtonUserGroup.Checked = true;

                    // Checked is set before the handlers are attached, so the initial check does
                    // not fire radioButton_CheckedChanged and does not trigger a reload before the
                    // tree is ready.
                    radioButtonGroupOnly.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
                    radioButtonGroupOnly.Tag = ADBrowseType.GroupOnly;
                    radioButtonUserOnly.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
                    radioButtonUserOnly.Tag = ADBrowseType.UserOnly;
                    radioButtonUserGroup.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
                    radioButtonUserGroup.Tag = ADBrowseType.UserAndGroups;

                    radioButtonGroupOnly.Text = Configuration.GetResources.Res("DialogUsersAndGroups.radioButtonGroupOnly.Text");
                    radioButtonUserOnly.Text = Configuration.GetResources.Res("DialogUsersAndGroups.radioButtonUserOnly.Text");
                    radioButtonUserGroup.Text = Configuration.GetResources.Res("DialogUsersAndGroups.radioButtonUserGroup.Text");

                    break;
                case ADBrowseType.Computers:
                    break;
                default:
                    radioButtonGroupOnly.Visible = false;
                    radioButtonUserOnly.Visible = false;
                    radioButtonUserGroup.Visible = false;
                    break;
            }
        }

        private void InitListView(Panel panelListView)
        {
            // Both list views get the same three column headers. The search view is forced to
            // single selection so that the choice dialog in SearchSecurityItem yields at most one
            // item.
            m_listViewAD = new SecurityListView(Configuration.GetResources.Res("DialogAuthorization.ListViewHeader.Name"),
                Configuration.GetResources.Res("DialogAuthorization.ListViewHeader.Domain"),
                Configuration.GetResources.Res("DialogAuthorization.ListViewHeader.Description"));

            m_multipleFoundView = new SecurityListView(Configuration.GetResources.Res("DialogAuthorization.ListViewHeader.Name"),
                Configuration.GetResources.Res("DialogAuthorization.ListViewHeader.Domain"),
                Configuration.GetResources.Res("DialogAuthorization.ListViewHeader.Description"));
            m_multipleFoundView.MultiSelect = false;

            m_listViewAD.MultiSelect = m_multiSelect;
            panelListView.Controls.Add(m_listViewAD);

            m_listViewAD.SelectedIndexChanged += new EventHandler(m_listViewAD_SelectedIndexChanged);
            m_listViewAD.ColumnClick += new ColumnClickEventHandler(m_listViewAD_ColumnClick);
            // The closing handler is attached here, so it is hooked only when a list panel was
            // supplied.
            dialogForm.FormClosing += new FormClosingEventHandler(dialogForm_FormClosing);

            // Stays disabled until m_listViewAD_SelectedIndexChanged sees at least one selected
            // item.
            buttonAddSelected.Enabled = false;
        }

        private void InitADTree(Panel panelADBrowser, DirectoryView[] childs)
        {
            if (childs == null)
            {   //browse all domains
                DsDomainTrust[] domainTrusts = IdentityHelp.AllTrustedDomains;
                ArrayList listTrust = new ArrayList();
                // Trusts whose DNS name is empty or only whitespace are dropped. The DNS name is
                // the only identifier a domain node gets, and it is also what gets compared with
                // the user's domain.
                foreach (DsDomainTrust trust in domainTrusts)
                    if (trust.DnsDomainName.Trim().Length > 0)
                        listTrust.Add(trust);
                domainTrusts = (DsDomainTrust[])listTrust.ToArray(typeof(DsDomainTrust));

                // The browser starts with no roots; the local node and one node per remaining
                // trust are added one by one below.
                childs = new DirectoryView[0];
                m_adBrowser = new ADBrowser(childs, Configuration.GetResources.ResError("DialogAuthorization.adBrowser.ErrorText"),
                    Configuration.GetResources.Res("DialogUsersAndGroups.adBrowser.DomainConnection.Text"));

                //add local machine object if member server or WS
                if (m_includeLocalMachine && m_adBrowseType != ADBrowseType.Computers)
                {
                    // The display name MachineName + " (local)" is the key that GetSecurityObjects
                    // uses to recognise the local node, so both strings must stay identical.
                    TreeNode addedNode = m_adBrowser.AddAnotherRootNode(new DirectoryView(
                        "", Environment.MachineName + " (local)", TreeNodeType.COMPUTER, null));
                    m_adBrowser.TreeView.SelectedNode = addedNode;
                }

                //add one tree node for every domain trust
                foreach (DsDomainTrust trustDomain in domainTrusts)
                {
                    // A domain node carries only its DNS name and no provider; the provider is
                    // resolved later by a background worker when the node is expanded or selected.
                    DirectoryView domView = new DirectoryView("", trustDomain.DnsDomainName,
                        TreeNodeType.DOMAIN, null);
                    TreeNode newNode = m_adBrowser.AddAnotherRootNode(domView, null);

                    //if current machine is connected to a domain, desired domain will
                    //be expanded when form is loading
                    if (trustDomain.DnsDomainName.Trim().ToUpper().Equals(
                        ((vCCIdentity)Thread.CurrentPrincipal.Identity).Domain.ToUpper()))
                    {
                        // The comparison trims and upper-cases the trust name and upper-cases the
                        // identity's domain, so "corp" and "CORP" match. It assumes
                        // Thread.CurrentPrincipal.Identity is a vCCIdentity; any other identity
                        // type makes the cast throw.
                        m_userDomain = newNode;
                        // Shown fires once the form is displayed, so the expansion, and the worker
                        // it starts through BeforeExpand, happens only after the dialog is
                        // visible.
                        this.dialogForm.Shown += new EventHandler(DialogUsersAndGroups_Load);
                    }
                }
            }
            else
            {   //browse given domains
                // Given views become the roots as they are, with no local node and no automatic
                // expansion of the user's domain.
                m_adBrowser = new ADBrowser(childs, Configuration.GetResources.ResError("DialogAuthorization.adBrowser.ErrorText"),
                    Configuration.GetResources.Res("DialogUsersAndGroups.adBrowser.DomainConnection.Text"));
            }

            m_domainThreads = new List<BackgroundWorker>();

            // Handlers are attached only after the initial roots and the preselected local node
            // exist, so that preselection does not raise AfterSelect or load a list during
            // construction.
            m_adBrowser.TreeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            m_adBrowser.TreeView.BeforeExpand += new TreeViewCancelEventHandler(TreeView_BeforeExpand);
            m_adBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            panelADBrowser.Controls.Add(m_adBrowser);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button that loses the check and for the one that
            // gains it; only the newly checked button changes the mode.
            if (((RadioButton)sender).Checked == true)
            {
                m_adBrowseType = (ADBrowseType)((RadioButton)sender).Tag;
                // Reloads the list for the current node in the new mode; with no node selected
                // there is nothing to reload.
                if (m_adBrowser.TreeView.SelectedNode != null)
                    TreeView_AfterSelect(null, new TreeViewEventArgs(m_adBrowser.TreeView.SelectedNode));
            }
        }

        private void m_listViewAD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The add button is enabled exactly when at least one list item is selected.
            if (m_listViewAD.SelectedItems.Count > 0)
            {
                buttonAddSelected.Enabled = true;
            }
            else
            {
                buttonAddSelected.Enabled = false;
            }
        }

        private void m_listViewAD_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Each click installs a fresh comparer for the clicked column. Assigning
            // ListViewItemSorter makes the WinForms ListView sort again at once.
            m_listViewAD.ListViewItemSorter = new ListViewItemComparer(e.Column);
        }

        private void DialogUsersAndGroups_Load(object sender, EventArgs e)
        {
            // Expand raises BeforeExpand, which still sees m_userDomain and therefore starts the
            // connect with select set to true.
            if (m_userDomain != null) m_userDomain.Expand();
        }

        private void dialogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancellation is only requested through CancelAsync; exceptions are logged per worker
            // so that one failure does not stop the loop for the rest.
            if (m_domainThreads != null && m_domainThreads.Count > 0)
            {
                foreach (BackgroundWorker item in m_domainThreads)
                {
                    try
                    {
                        if (item != null && item.IsBusy)
                        {
                            item.CancelAsync();
                        }
                    }
                    catch (Exception exc)
                    {
                        TraceHelper.Write(exc);
                    }
                }
            }
        }

        // DomainNode expands for the first time; wait for AD-Connect
        private void TreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // The node is compared by reference. Only the first expansion of the user's domain
            // asks for the result to be selected; clearing the field makes every later expansion a
            // plain expand.
            if (m_userDomain != null && e.Node == m_userDomain)
            {
                CreateDomainConnectThread(e.Node, true, true);
                m_userDomain = null;
            }
            else
            {
                // For nodes that are not of type DOMAIN, CreateDomainConnectThread does nothing,
                // so ordinary expansions start no worker.
                CreateDomainConnectThread(e.Node, true, false);
            }
        }

        /// <summary>
        /// A background thread for trying to connect to an domain will be created.
        /// Tree will be updated if domain is available.
        /// </summary>
        private void CreateDomainConnectThread(TreeNode node, Boolean expand, Boolean select)
        {
            // Every tree node's Tag must be a DirectoryView, because the cast throws otherwise.
            DirectoryView tag = (DirectoryView)node.Tag;

            // Only DOMAIN nodes connect. The node the worker later adds is ROOT or ERROR, so
            // expanding it again does not start another connect.
            if (tag.NodeType == TreeNodeType.DOMAIN)
            {
                //create a temporary node...
                TreeNode replaceNode = m_adBrowser.AddAnotherRootNode(new DirectoryView(
                    String.Empty,
                    tag.Name, TreeNodeType.WAIT, null), node);

                //...and load active directory in background
                BackgroundWorker backWorker = new BackgroundWorker();
                // ReportProgress throws InvalidOperationException unless this is set, and
                // backgroundWorker_DoWork depends on ReportProgress to deliver its result.
                backWorker.WorkerReportsProgress = true;
                // CancelAsync in dialogForm_FormClosing throws InvalidOperationException unless
                // the worker supports cancellation.
                backWorker.WorkerSupportsCancellation = true;

                backWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);

                // ProgressChanged is raised through the synchronization context captured when
                // RunWorkerAsync is called. Called here from a UI event, that lets the handler
                // touch the tree directly.
                backWorker.ProgressChanged += new ProgressChangedEventHandler(backWorker_ProgressChanged);
                m_domainThreads.Add(backWorker);
                // The provider is looked up by the node's display text, not by the Tag's name. The
                // WAIT node is carried along so that the result can be attached in its place.
                backWorker.RunWorkerAsync(new DomainThreadHelper(m_adBrowser, replaceNode, node.Text, expand, select));
            }
        }

        void backWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the two-element array built in backgroundWorker_DoWork: index 0 holds
            // the finished DirectoryView and index 1 holds the DomainThreadHelper.
            object[] args = e.UserState as object[];
            DirectoryView domainView = args[0] as DirectoryView;
            DomainThreadHelper helper = args[1] as DomainThreadHelper;

            // The finished ROOT or ERROR view is added with the WAIT node as the second argument;
            // it is expanded only when the caller asked for expansion, and the select flag is
            // passed through.
            TreeNode addedNode = helper.AdBrowser.AddAnotherRootNode(domainView, helper.ReplaceNode);
            if (helper.Expand == true) helper.AdBrowser.ExpandNode(addedNode, helper.Select);
        }

        /// <summary>
        /// worker thread wrapper
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DirectoryView objWithChilds = null;
            DirProvider directoryProvider;

            // Runs on a thread-pool thread and touches no controls; it only resolves the provider
            // for the node name and builds a DirectoryView.
            DomainThreadHelper args = (DomainThreadHelper)e.Argument;
            string nodeName = args.NodeName;

            try
            {
                directoryProvider = Configuration.GetDirProvider.GetProvider(nodeName);
                objWithChilds = new DirectoryView(directoryProvider.DirRoot, TreeNodeType.ROOT,
                    null, directoryProvider, m_searchFilter);
            }
            catch (Exception exc)
            {
                // On any failure the domain still shows up in the tree, as an ERROR node labelled
                // "name (text)" using the not-configured resource text, and a warning with hints
                // is logged.
                String naString = Configuration.GetResources.ResError("DialogAuthorization.adBrowser.NotConfigured");
                vCCException.LogError(vCCExceptionType.Warning, exc, vCCExceptionSource.vCC,
                    "Error connecting to Active Directory '" + nodeName + "'",
                    "Check domain availability, DNS configuration, user rights to browse domain");

                objWithChilds = new DirectoryView("", nodeName + " (" + naString + ")",
                    TreeNodeType.ERROR, null);
            }

            if (objWithChilds != null)
            {
                BackgroundWorker backWorker = (BackgroundWorker)sender;
                // The result travels through ReportProgress rather than e.Result, because only
                // ProgressChanged is handled; the value 100 is not read anywhere.
                backWorker.ReportProgress(100, new object[] { objWithChilds, args });
            }
        }

        /// <summary>
        /// Also called directly by radioButton_CheckedChanged with a null sender, to reload the
        /// current node after the mode changes.
        /// </summary>
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            buttonAddSelected.Enabled = false;

            // Without a list view the dialog picks tree nodes themselves, so the add button just
            // reflects whether a node is selected.
            if (m_listViewAD == null)
            {
                if (m_adBrowser.TreeView.SelectedNode == null)
                {
                    buttonAddSelected.Enabled = false;
                    return;
                }
                buttonAddSelected.Enabled = true;
                return;
            }

            // A null prefix means a plain browse: the list is filled with the objects directly
            // under the node.
            GetSecurityObjects(m_listViewAD, null, e.Node);
        }

        /// <summary>
        /// Return the selected Security Object. If more than one object is found DialogUserAndGroupList will be showing.
        /// </summary>
        /// <param name="searchText">Object which one wants to search</param>
        /// <returns>SecurityListViewItem</returns>
        internal SecurityListViewItem SearchSecurityItem(String searchText, Form parent)
        {
            // Returns null for empty text without searching. The search scope is the currently
            // selected tree node, and the cursor is reset in finally even if the query throws.
            SecurityListViewItem selectedItem = null;

            if (searchText.Length > 0)
            {
                parent.Cursor = Cursors.WaitCursor;
                try { GetSecurityObjects(m_multipleFoundView, searchText, m_adBrowser.TreeView.SelectedNode); }
                finally { parent.Cursor = Cursors.Default; }

                // No match shows an information box and returns null; one match is returned
                // without asking; several matches open a modal list, and a result comes back only
                // on OK with exactly one item selected.
                if (m_multipleFoundView.Items.Count < 1)
                {
                    MessageBox.Show(Configuration.GetResources.Res("DialogUsersAndGroups.MessageBox.NoItemsFound"),
                        ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (m_multipleFoundView.Items.Count == 1)
                {
                    selectedItem = (SecurityListViewItem)m_multipleFoundView.Items[0];
                }
                else
                {   //more than one item found; show item list
                    DialogUserAndGroupList dialogListItem = new DialogUserAndGroupList(m_multipleFoundView);

                    if (dialogListItem.ShowDialog(parent) == DialogResult.OK
                        && m_multipleFoundView.SelectedItems.Count == 1)
                    {
                        selectedItem = (SecurityListViewItem)m_multipleFoundView.SelectedItems[0];
                    }
                }
            }

            return selectedItem;
        }

        /// <summary>
        /// fills the given security listview with user and group objects
        /// </summary>
        /// <returns>true if filling was successful otherwise false</returns>
        internal Boolean GetSecurityObjects(SecurityListView listToFill, String startsWith, TreeNode currentNode)
        {
            // The target list is cleared first, so it is empty even when the method later fails.
            // false is returned only when local enumeration or a directory search throws; a domain
            // node, a null Tag or a node without a provider all return true.
            DirectoryView dirInfo = (DirectoryView)currentNode.Tag;

            listToFill.Items.Clear();
            Boolean searchFilter = (startsWith != null && startsWith.Length > 0);
            string start = string.Empty;
            string groupSearchSample;
            string pcSearchSample;
            string userSearchSample;
            
            if (searchFilter)
            {
                // The lower-cased prefix is used for local prefix matching, while the LDAP filters
                // get the escaped original text.
                start = startsWith.ToLower();
                string escaped = EscapeLdapFilterValue(startsWith);
                // The wildcard is appended after escaping, so a '*' typed by the user stays
                // literal. For "ab" this gives "(|(sAMAccountName=ab*)(cn=ab*)(name=ab*))".
                string queryString =
                "(|(sAMAccountName=" + escaped + "*)" +
                "(cn=" + escaped + "*)" +
                "(name=" + escaped + "*))";

                string upnQueryString =
                "(|(sAMAccountName=" + escaped + "*)" +
                "(cn=" + escaped + "*)" +
                "(name=" + escaped + "*)" +
                "(userPrincipalName=" + escaped + "*))";

                string pcQueryString =
                "(|(cn=" + escaped + "*)" +
                "(name=" + escaped + "*)" +
                "(userPrincipalName=" + escaped + "*))";

                groupSearchSample = "(&(objectClass=group)" + queryString + ")";
                // Computer accounts also have objectClass=user, and objectCategory=person keeps
                // them out of the user results. Users additionally match on userPrincipalName.
                userSearchSample = "(&(objectClass=user)(objectCategory=person)" + upnQueryString + ")";
                pcSearchSample = "(&(objectClass=computer)" + pcQueryString + ")";
            }
            else
            {
                // Without text the filters select only by class, and the OneLevel scope below
                // keeps them to the node's direct children.
                groupSearchSample = "(objectClass=group)";
                userSearchSample = "(&(objectClass=user)(objectCategory=person))";
                pcSearchSample = "(objectClass=computer)";
            }

            if (dirInfo != null)
            {
                // The local node is recognised only by the display name set in InitADTree, not by
                // its node type.
                if (dirInfo.Name.Equals(Environment.MachineName + " (local)"))
                {   //local machine groups and users
                    try
                    {
                        if (m_adBrowseType == ADBrowseType.GroupOnly
                            || m_adBrowseType == ADBrowseType.UserAndGroups)
                        {
                            LocalGroupInfo[] groups = vWin32API.getAllLocalGroups();

                            foreach (LocalGroupInfo lginfo in groups)
                            {
                                if (lginfo != null)
                                {
                                    // Case-insensitive prefix match: local groups match on the
                                    // name only, while users below match on the name or the full
                                    // name.
                                    if (searchFilter && !lginfo.Name.ToLower().StartsWith(start))
                                        continue;

                                    SecurityListViewItem lvItem = new SecurityListViewItem(0,
                                        lginfo.Sid, Environment.MachineName + ".domain.local",
                                        lginfo.Name, lginfo.Name, lginfo.Comment, String.Empty, TreeNodeType.GROUP);

                                    listToFill.Items.Add(lvItem);
                                }
                            }
                        }

                        if (m_adBrowseType == ADBrowseType.UserOnly
                            || m_adBrowseType == ADBrowseType.UserAndGroups)
                        {
                            LocalUserInfo[] users = vWin32API.getAllLocalUsers();

                            foreach (LocalUserInfo luinfo in users)
                            {
                                if (luinfo != null)
                                {
                                    if (searchFilter && 
                                        !luinfo.Name.ToLower().StartsWith(start) &&
                                        !luinfo.FullName.ToLower().StartsWith(start))
                                        continue;

                                    // A user "adm" with the full name "Admin Account" is shown as
                                    // "adm (Admin Account)"; with an empty full name it is shown
                                    // as just "adm".
                                    String subItemname = luinfo.FullName.Equals(String.Empty) ? String.Empty : " (" + luinfo.FullName + ")";
                                    SecurityListViewItem lvItem = new SecurityListViewItem(0, luinfo.Sid,
                                        Environment.MachineName + ".domain.local",
                                        luinfo.Name, luinfo.Name + subItemname, luinfo.Comment, String.Empty, TreeNodeType.USER);


                                    listToFill.Items.Add(lvItem);
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Logged as a warning; any items added before the failure stay in the
                        // list.
                        vCCException.LogError(vCCExceptionType.Warning, exc, vCCExceptionSource.vCC,
                            "Error enumerate local users/groups", true);

                        return false;
                    }
                }

                else if (dirInfo.NodeType == TreeNodeType.DOMAIN)
                {
                    // Selecting a domain node only starts a connect without expanding or
                    // selecting, so the list stays empty for that node.
                    CreateDomainConnectThread(currentNode, false, false);
                }

                else if (dirInfo.DirectoryProvider != null)
                {   //other users and groups
                    try
                    {
                        // Computers mode queries computers only. Otherwise groups are loaded
                        // before users, so groups come first until a column sort is applied.
                        if (m_adBrowseType == ADBrowseType.Computers)
                        {
                            // SubTree when searching and OneLevel when browsing. A positive count
                            // means the provider is positioned on a first result;
                            // getNewComputerObject reads that current result, and
                            // SetNextSearchObject moves on to the next one until it returns false.
                            if (dirInfo.DirectoryProvider.SearchDirObject(pcSearchSample, dirInfo.NodeName,
                                (searchFilter ? DirSearchType.SubTree : DirSearchType.OneLevel),
                                "description", "distinguishedName", "Name", "canonicalName", "objectSid") > 0)
                            {
                                do
                                {
                                    SecurityListViewItem lvItem = getNewComputerObject(dirInfo.DirectoryProvider);
                                    listToFill.Items.Add(lvItem);
                                }
                                while (dirInfo.DirectoryProvider.SetNextSearchObject() == true);
                            }
                        }
                        else
                        {
                            //load group objects
                            if (m_adBrowseType != ADBrowseType.UserOnly)
                            {
                                // This attribute list names every attribute getNewGroupObject
                                // reads, and the user and computer queries do the same for their
                                // readers; a new read there should be added to the matching list.
                                if (dirInfo.DirectoryProvider.SearchDirObject(groupSearchSample, dirInfo.NodeName,
                                    (searchFilter ? DirSearchType.SubTree : DirSearchType.OneLevel),
                                    "sAMAccountName", "description", "distinguishedName", "canonicalName", "objectSid") > 0)
                                {
                                    do
                                    {
                                        SecurityListViewItem lvItem = getNewGroupObject(dirInfo.DirectoryProvider);
                                        listToFill.Items.Add(lvItem);
                                    }
                                    while (dirInfo.DirectoryProvider.SetNextSearchObject() == true);
                                }
                            }
                            //load user object
                            if (m_adBrowseType != ADBrowseType.GroupOnly)
                            {
                                if (dirInfo.DirectoryProvider.SearchDirObject(userSearchSample, dirInfo.NodeName,
                                    (searchFilter ? DirSearchType.SubTree : DirSearchType.OneLevel),
                                    "canonicalName", "sAMAccountName", "sn", "givenName", "distinguishedName", "mail", "userPrincipalName",
                                    "description", "objectSid") > 0)
                                {
                                    do
                                    {
                                        SecurityListViewItem lvItem = getNewUserObject(dirInfo.DirectoryProvider);
                                        listToFill.Items.Add(lvItem);
                                    } while (dirInfo.DirectoryProvider.SetNextSearchObject() == true);
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Logged as an error that names the node; items added before the failure
                        // remain in the list.
                        vCCException.LogError(vCCExceptionType.Error, exc, vCCExceptionSource.vCC,
                            "Error searching AD-objects",
                            "AD-node:" + dirInfo.NodeName,
                            true);

                        return false;
                    }
                }
            }

            return true;
        }

        private static string EscapeLdapFilterValue(string value)
        {
            // Escapes the five characters that are special in LDAP filter values as a backslash
            // followed by two hex digits and leaves every other character as it is. For example,
            // "a*(b" becomes "a\2a\28b".
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        private SecurityListViewItem getNewUserObject(DirProvider prov)
        {
            string canonicalName;
            String name;
            string firstName, lastName;

            // Complete UserName of a Domain User
            canonicalName = prov.GetStringForSearchObject("canonicalName");
            // Keeps the text before the first '/', which is the domain part: "corp/Users/klee"
            // becomes "corp". A value with no '/', or with '/' at position 0, is kept whole.
            if (canonicalName.IndexOf("/") > 0)
                canonicalName = canonicalName.Substring(0, canonicalName.IndexOf("/"));
                    
            name = String.Empty;
            lastName = prov.GetStringForSearchObject("sn");
            firstName = prov.GetStringForSearchObject("givenName");

            // Builds the suffix for the display name. With sn "Lee" and givenName "Kim" the
            // account "klee" is shown as "klee (Lee Kim)"; with only one of the two set, that one
            // alone goes in the brackets; with neither set, nothing is appended.
            if (lastName.Length > 0 || firstName.Length > 0)
            {
                name = " (";
                if (firstName.Equals(String.Empty))
                    name = name + lastName + ")";
                else if (lastName.Equals(String.Empty))
                    name = name + firstName + ")";
                else
                    name += lastName + " " + firstName + ")";
            }

            // Uses the longer SecurityListViewItem overload, which also takes mail and
            // userPrincipalName; groups and computers use the shorter one.
            return new SecurityListViewItem(0, prov.GetSidStringForSearchObject("objectSid"), canonicalName,
                prov.GetStringForSearchObject("sAMAccountName"), prov.GetStringForSearchObject("sAMAccountName") + name,
                prov.GetStringForSearchObject("description"), prov.GetStringForSearchObject("distinguishedName"),
                prov.GetStringForSearchObject("mail"), prov.GetStringForSearchObject("userPrincipalName"), TreeNodeType.USER);
        }

        private SecurityListViewItem getNewGroupObject(DirProvider prov)
        {
            string canonicalName = prov.GetStringForSearchObject("canonicalName");
            if (canonicalName.IndexOf("/") > 0)
                canonicalName = canonicalName.Substring(0, canonicalName.IndexOf("/"));

            // The account name serves as both the name and the display text, with no bracketed
            // suffix.
            return new SecurityListViewItem(0, prov.GetSidStringForSearchObject("objectSid"),
                canonicalName, prov.GetStringForSearchObject("sAMAccountName"),
                prov.GetStringForSearchObject("sAMAccountName"), prov.GetStringForSearchObject("description"),
                prov.GetStringForSearchObject("distinguishedName"), TreeNodeType.GROUP);
        }

        private SecurityListViewItem getNewComputerObject(DirProvider prov)
        {
            string canonicalName = prov.GetStringForSearchObject("canonicalName");
            if (canonicalName.IndexOf("/") > 0)
                canonicalName = canonicalName.Substring(0, canonicalName.IndexOf("/"));

            // Computers use the name attribute in place of sAMAccountName for both the name and
            // the display text.
            return new SecurityListViewItem(0, prov.GetSidStringForSearchObject("objectSid"),
                canonicalName, prov.GetStringForSearchObject("name"),
                prov.GetStringForSearchObject("name"), prov.GetStringForSearchObject("description"),
                prov.GetStringForSearchObject("distinguishedName"), TreeNodeType.COMPUTER);
        }
    }

    /// <summary>
    /// Carries what backWorker_ProgressChanged needs: it is passed to RunWorkerAsync, and DoWork
    /// sends it back inside UserState unchanged, reading only NodeName itself.
    /// </summary>
    public class DomainThreadHelper
    {
        public ADBrowser AdBrowser;
        public TreeNode ReplaceNode;
        public String NodeName;

        public Boolean Expand;
        public Boolean Select;

        internal DomainThreadHelper(ADBrowser brow, TreeNode repNode, String nodeName, Boolean expand, Boolean select)
        {
            this.AdBrowser = brow;
            this.ReplaceNode = repNode;
            this.NodeName = nodeName;

            this.Expand = expand;
            this.Select = select;
        }
    }
}
