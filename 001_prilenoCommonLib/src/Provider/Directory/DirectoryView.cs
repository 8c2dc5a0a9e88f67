/*
 * Node in a browsable directory tree keyed by a distinguished name. Children and the leaf flag are
 * fetched lazily: the first read of Childs or IsLeafe runs a one-level search through the node's
 * DirProvider with its search filter, stores the result and sets a flag so later reads return the
 * stored value. Nodes without a provider use only the children given to them. Children built from
 * a search get this node as parent and share its provider and filter. The display name is derived
 * from the DN, and Level counts the ancestors at construction.
 */
using System;

namespace prileno.CommonLib.Provider.Directory
{
    public class DirectoryView
    {
        #region Private Member

        /// <summary>
        /// Distinguished name of the node, used as the search base; m_Name holds the shorter
        /// display text.
        /// </summary>
        private string m_nodeName;
        private string m_Name;
        private TreeNodeType m_NodeType;

        private DirectoryView[] m_childs;
        private DirectoryView m_parrent;
        private int m_level = 0;
        private bool m_IsLeave = false;
        private DirProvider m_dirProvider;
        private string m_searchFilter = String.Empty;
        private string m_actualSelectedPath = String.Empty;

        /// <summary>
        /// Set once Childs has been loaded or assigned; after that the Childs getter never searches
        /// again.
        /// </summary>
        bool m_dirSyncChilds = false;
        /// <summary>
        /// Same role for IsLeafe: the leaf state is computed once and never refreshed.
        /// </summary>
        bool m_dirSyncLeave = false;

        #endregion

        #region Construktor

        public DirectoryView()
        {
        }

        public DirectoryView(string nodeName, string dispName, TreeNodeType nodeType, DirectoryView[] childs, DirectoryView parrent, DirProvider dirProv, string searchFilter)
        {
            inizializeIt(nodeName, dispName, nodeType, childs, parrent, dirProv, searchFilter);
        }

        public DirectoryView(string nodeName, string dispName, TreeNodeType nodeType, DirectoryView[] childs, DirectoryView parrent)
        {
            inizializeIt(nodeName, dispName, nodeType, childs, parrent, null, null);
        }

        public DirectoryView(string nodeName, string dispName, TreeNodeType nodeType, DirectoryView parrent, DirProvider dirProv, string searchFilter)
        {
            inizializeIt(nodeName, dispName, nodeType, null, parrent, dirProv, searchFilter);
        }

        // wird auf Grund des durchweg bekannten Klassentyps verwendet
        public DirectoryView(string nodeName, TreeNodeType nodeType, DirectoryView parrent, DirProvider dirProv, string searchFilter)
        {
            // The display name is the value of the first DN component, e.g. "Sales" for
            // "OU=Sales,DC=corp".
            inizializeIt(nodeName, DirectoryView.getNameFromPath(nodeName), nodeType, null, parrent, dirProv, searchFilter);
        }

        public DirectoryView(string nodeName, string dispName, TreeNodeType nodeType, DirectoryView parrent)
        {
            inizializeIt(nodeName, dispName, nodeType, null, parrent, null, null);
        }

        private void inizializeIt(string nodeName, string dispName, TreeNodeType nodeType, DirectoryView[] childs, DirectoryView parrent, DirProvider dirProv, string searchFilter)
        {
            this.m_nodeName = nodeName;
            this.m_NodeType = nodeType;
            this.m_childs = childs;
            this.m_parrent = parrent;
            this.m_dirProvider = dirProv;
            this.m_searchFilter = searchFilter;
  
            // Root and domain nodes with a multi-part DN get a path-like name: the DC parts joined
            // by dots, followed by the other parts from the top down, separated by '/'. Example:
            // "OU=Sales,OU=Europe,DC=corp,DC=local" gives "corp.local/Europe/Sales". A single-part
            // name keeps dispName.
            if (nodeType == TreeNodeType.ROOT
                || nodeType == TreeNodeType.DOMAIN)
            {
				this.m_level = 0;

                string[] pathParts = nodeName.Split(',');
                this.m_Name = String.Empty;

                if (pathParts.Length > 1)
                {
                    foreach (string part in pathParts)
                    {
                        string tek = part.ToLower().Trim();
                        // DC 
                        if (tek.StartsWith("dc="))
                        {
                            if (this.m_Name.Length == 0)
                                this.m_Name = tek.Substring(3);
                            else
                                this.m_Name += "." + tek.Substring(3);
                        }
                    }

                    // the rest of the path for Domain only
                    string ouPath = String.Empty;
                    foreach (string part in pathParts)
                    {
                        string tek = part.ToLower().Trim();
                        if (!tek.StartsWith("dc=") && tek.Length > 3)
                        {
                            // Prepending reverses the DN order so the outermost container comes
                            // first; Substring(3) drops a three-character prefix such as "OU="
                            // from the untrimmed part.
                            ouPath = part.Substring(3) + "/" + ouPath;
                        }
                    }
                    if (ouPath.Length > 0)
                        this.m_Name += "/" + ouPath.Substring(0, ouPath.Length - 1);

              
                    }
                else 
                {
                    this.m_Name = dispName;
                }

            }
            else
            {
                this.m_Name = dispName;
            }
            // Level is the number of ancestors, 0 for a node without a parent. It is fixed here,
            // so setting Parrent later does not change it.
            int level = 0;
             for (DirectoryView test = parrent ; test != null; test = test.Parrent)
            {
                level++;
              
            }
             this.m_level = level;
        }

    

        #endregion "Construktor"

        #region Public Property

        public bool IsFirstChild
        {
            // Nodes are compared by NodeName against the parent's Childs, so reading this can
            // trigger the parent's lazy child search. A node without a parent counts as both first
            // and last child.
            get{
                if (Parrent == null)
                    return true;

                // AttrNode1 = Der erste Knoten eines Typs in seiner Parrent-Childs-Collection?
                if (Parrent.Childs[0].NodeName.Equals(this.NodeName))
                    return true;

                return false;
            }
        }


        public bool IsLastChild
        {
            // Same test, against the last entry of the parent's Childs.
            get{
                if (Parrent == null)
                    return true;

                // AttrNode1 = Der letzte Knoten eines Typs in seiner Parrent-Childs-Collection?
                if (Parrent.Childs[Parrent.Childs.Length -1].NodeName.Equals(this.NodeName))
                    return true;

                

                return false;
            }
        }

        public bool IsLeafe
        {
            get
            {
                if (!m_dirSyncLeave)
                {
                    if (this.m_dirProvider != null)
                    {
                        // Any object found one level below with the filter makes the node a
                        // non-leaf.
                        if (this.m_dirProvider.SearchDirObject(this.m_searchFilter, this.m_nodeName, DirSearchType.OneLevel, null, false) > 0)
                            this.m_IsLeave = false; 
                        else
                            this.m_IsLeave = true;
                    }
                    else
                    {
                        // Without a provider, only a null Childs counts as a leaf, so an empty
                        // array marks a node as non-leaf.
                        if (this.Childs == null)
                            this.m_IsLeave = true;
                        else
                            this.m_IsLeave = false;
                    }
                    m_dirSyncLeave = true;
                }
                return this.m_IsLeave;
            }
        }


        public DirectoryView Parrent
        {
            get
            {
                return this.m_parrent;
            }
            set
            {
                this.m_parrent = value;
            }
        }


        /// <summary>
        /// Return Parrent on specific Level
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public DirectoryView ParrentOnLevel(int level)
        {
            // Walks toward the root until it finds the node with the given level, so level must
            // lie between 0 and this node's own Level.
            DirectoryView tek = this;
            while (tek.Level != level)
            {
                tek = tek.Parrent;
            }

            return tek;
        }

        public int Level
        {
            get
            {
                return this.m_level;
            }
        }

        public DirectoryView[] Childs
        {
            get
            {
            
                if (!m_dirSyncChilds)
                {
                    if (this.m_dirProvider != null)
                    {
                        // Slashes in the DN are escaped for the search base. The second replace
                        // collapses a slash that was already escaped, so "OU=A/B" becomes
                        // "OU=A\/B" and an input of "OU=A\/B" stays "OU=A\/B" instead of gaining a
                        // second backslash.
                        string searchBase = this.m_nodeName.Replace("/", @"\/");
                        searchBase = searchBase.Replace(@"\\/", @"\/");

                        // The hit count sizes the array; the do/while then reads the hits one by
                        // one through the provider's search cursor.
                        int childCount = m_dirProvider.SearchDirObject(this.m_searchFilter, searchBase, DirSearchType.OneLevel, new string[]{"objectClass","Name"});
                        // With no hits, m_childs keeps what it held before: null unless children
                        // were passed to a constructor.
                        if ( childCount > 0 )
                        {
                            this.m_childs = new DirectoryView[childCount];
                            int i = 0;
                            do
                            {
                                System.Collections.Specialized.StringCollection objClasses = prileno.CommonLib.Helper.Helper.StringCollectionToUpper(this.m_dirProvider.GetStringCollectionForSearchObject("objectClass"));
                      
                                if (this.m_dirProvider is DirProviderLDAP)
                                {
                                    TreeNodeType nodeType = TreeNodeType.OU;
                                    // COMPUTER is checked before USER because Active Directory
                                    // computer objects also carry the user class; objects that
                                    // match none of the classes are shown as OU.
                                    if (objClasses.Contains("COMPUTER"))
                                        nodeType = TreeNodeType.COMPUTER;
                                    else if (objClasses.Contains("USER"))
                                        nodeType = TreeNodeType.USER;
                                    else if (objClasses.Contains("ORGANIZATIONALUNIT"))
                                        nodeType = TreeNodeType.OU;
                                    else if (objClasses.Contains("GROUP"))
                                        nodeType = TreeNodeType.GROUP;
                                    else if (objClasses.Contains("DOMAIN"))
                                        nodeType = TreeNodeType.DOMAIN;
                                    else
                                        nodeType = TreeNodeType.OU;

                                    this.m_childs[i] = new DirectoryView(this.m_dirProvider.GetDirPathForSearchObject(),
                                        this.m_dirProvider.GetStringForSearchObject("Name"),
                                        nodeType,
                                        this,
                                        this.m_dirProvider,
                                        this.m_searchFilter);
                                }
                                else
                                {
                                    // Non-LDAP providers only tell groups (groupOfUniqueNames)
                                    // apart from containers; everything else becomes an OU.
                                    TreeNodeType nodeType = TreeNodeType.OU;
                                    if (objClasses.Contains("ORGANIZATIONALUNIT"))
                                        nodeType = TreeNodeType.OU;
                                    else if (objClasses.Contains("GROUPOFUNIQUENAMES"))
                                        nodeType = TreeNodeType.GROUP;
                                    else
                                        nodeType = TreeNodeType.OU;

                                    string dn = this.m_dirProvider.GetDirPathForSearchObject();
                                    // The display name is the value of the first DN component,
                                    // e.g. "Admins" from "cn=Admins,ou=x".
                                    this.m_childs[i] = new DirectoryView(dn,
                                        dn.Split(',')[0].Split('=')[1],
                                        nodeType,
                                        this,
                                        this.m_dirProvider,
                                        this.m_searchFilter);
                                }

                                i++;
                            } while (this.m_dirProvider.SetNextSearchObject());
                        }

                    }
                    // Set even when the search found nothing or there is no provider, so the
                    // search runs at most once per node.
                    m_dirSyncChilds = true;
                }

                return this.m_childs;                
            }
            set
            {
                this.m_childs = value;
                // Assigned children are treated as final; the getter will not replace them with a
                // search.
                m_dirSyncChilds = true;
            }
        }

        public TreeNodeType NodeType
        {
            get
            {
                return this.m_NodeType;
            }
            set
            {
                this.m_NodeType = value;
            }
        }

        public string NodeName
        {
            get
            {
                return this.m_nodeName;
            }
            set
            {
                this.m_nodeName = value;
            }
        }


        /// <summary>
        /// Displayvalue for view, maybe only part of NodeName
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                this.m_Name = value;
            }
        }


        /// <summary>
        /// Needed if Childs where searched
        /// </summary>
        public DirProvider DirectoryProvider
        {
            get{
                return m_dirProvider;
            }
            set
            {
                this.m_dirProvider = value;
            }
        }

        /// <summary>
        /// Filter used for Search
        /// </summary>
        public string SearchFilter
        {
            get
            {
                return m_searchFilter;
            }
            set
            {
                this.m_searchFilter = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns the value of the first DN component by skipping a three-character prefix such as
        /// "OU=". Without a comma, everything after the prefix is returned; null or text shorter
        /// than three characters comes back unchanged.
        /// </summary>
        public static string getNameFromPath(string path)
        {
            if (path == null || path.Length < 3)
                return path;

            if (path.IndexOf(",") > 0)
                return path.Substring(3, path.IndexOf(",") - 3);
            
            return path.Substring(3);
        }
    }

}
