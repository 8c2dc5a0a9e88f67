/*
 * Builds the security view of the signed-in user. The constructor stores the identity and gathers
 * the current Windows user's SID and group SIDs. When authentication is on and no account holds
 * the super-user role, it registers that user as super administrator. InitSecurityRoles must be
 * called afterwards: it loads the user's roles and folds them into one effective SecurityRole,
 * exposed as CurrentRole. InitSecurityOfflineRoles instead sets an empty role flagged for offline
 * work. The IPrincipal members answer role checks from the loaded role list.
 */
using System;
using System.Security.Principal;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Factory;
using System.Collections;
using prileno.WinCommonLibC.Controls;
using System.Windows.Forms;
using prileno.vCCAPI.TabPage;

namespace prileno.vCCCommonLib.User
{
    /// <summary>
    /// Keeps both the full list of roles found for the user and one merged role; the IsInRole
    /// overloads read the list, and CurrentRole returns the merged result.
    /// </summary>
    public class vCCPrincipal : IPrincipal
    {
        private vCCIdentity m_Identity;
        /// <summary>
        /// Effective role, either picked from the list or built by merging it; it is a fresh
        /// SecurityRole when no role was chosen.
        /// </summary>
        private SecurityRole m_securityRole;
        /// <summary>
        /// Every role found for the user; it stays null until InitSecurityRoles assigns it, so
        /// HasAnyRole and IsInRole depend on that call.
        /// </summary>
        private ArrayList m_allRoles;
        /// <summary>
        /// Group SIDs plus the user's own SID, used to look up roles for logons that are not
        /// standalone; the collection is empty when the Windows identity calls are not implemented.
        /// </summary>
        private IdentityReferenceCollection m_SIDs;
        /// <summary>
        /// Remains empty when the platform cannot supply the user SID.
        /// </summary>
        public string UserSid = String.Empty;

        #region Constructor

        public vCCPrincipal(vCCIdentity identity)
        {
            InitConstructor(identity);
        }

        #region Helper Functions

        private void InitConstructor(vCCIdentity identity)
        {
            m_Identity = identity;

            try
            {
                m_SIDs = WindowsIdentity.GetCurrent().Groups;
                // The user's own SID is appended so that roles assigned directly to the user
                // match, not only roles assigned to one of the user's groups.
                m_SIDs.Add(WindowsIdentity.GetCurrent().User);
                UserSid = WindowsIdentity.GetCurrent().User.Value;
            }
            catch (NotImplementedException)
            {
                // Mono has no Windows groups or user SID: no role matches by SID.
                m_SIDs = new IdentityReferenceCollection();
            }

            // In file mode or with authentication switched off, the super-admin bootstrap below is
            // skipped.
            if (GetXmlConfiguration.FileMode)
                return;

            if (!GetPreferences.GetValueAsBoolean(PreferencesTypes.jalraLia_ActivateAuthentication))
                return;

            // First-logon bootstrap: when no account holds the super-user role, the current
            // Windows user is inserted as super admin, so a new database gets an administrator.
            if (SecurityDb.GetAssignmentsForRole(ModuleAccessor.GetRole(PredefinedRoles.SuperUser)).Count < 1)
            {
                SecurityDb.InsertSuperAdminForFirstLogon(WindowsIdentity.GetCurrent().User.Value, identity.Domain, identity.Name);
            }
        }
        #endregion END: Helper Functions

        #endregion END: Constructor

        #region Security-Stuff

        public void InitSecurityRoles()
        {
            // Without authentication, every module role is loaded and the first super-admin role
            // becomes current; if no role is super admin, the current role stays a fresh
            // SecurityRole.
            if (GetXmlConfiguration.FileMode || !GetPreferences.GetValueAsBoolean(PreferencesTypes.jalraLia_ActivateAuthentication))
            {
                this.m_allRoles = ModuleAccessor.GetAllRoles();
                this.m_securityRole = new SecurityRole();
                foreach (SecurityRole sr in m_allRoles)
                {
                    if (sr.IsSuperAdmin)
                    {
                        this.m_securityRole = sr;
                        break;
                    }
                }
                return;
            }

            // Standalone username/password logons have no Windows SIDs to match, so their roles
            // are looked up by user name instead.
            if (m_Identity.vCCAuthType != vCCAuthType.StandaloneUsernamePassword)
                this.m_allRoles = SecurityDb.GetAllRolesForSids(m_SIDs, m_Identity.Domain);
            else
                this.m_allRoles = SecurityDb.GetAllRolesForUsername(m_Identity.Name);

            this.m_securityRole = new SecurityRole();
            foreach (SecurityRole sr in m_allRoles)
            {
                if (sr.IsSuperAdmin)
                {
                    this.m_securityRole = sr;
                    break;
                }
            }

            // A super-admin role overrides all others; with no roles, the current role stays an
            // empty SecurityRole.
            if (this.m_securityRole.IsSuperAdmin || m_allRoles.Count <= 0)
                return;

            // Get all topics an object types for this topics
            ArrayList topics = ModuleAccessor.GetTopics(new TopicCollection());
            // Builds one tree view per topic; the trees are used only to mark object types and
            // child items for predefined roles.
            TriStateTreeView[] trVs = new TriStateTreeView[topics.Count];
            int c = 0;
            foreach (Topic t in topics)
            {
                trVs[c] = TreeNodeHelper.CreateAuthTriStateTreeView(t.TopicType);
                c++;
            }

            // if one role set, no additionell roles to check
            if (m_allRoles.Count == 1)
            {
                // A single role is used as it is, with no cloning or merging.
                m_securityRole = m_allRoles[0] as SecurityRole;
                if (m_securityRole.IsPredefined)
                {
                    foreach (TriStateTreeView trV in trVs)
                    {
                        foreach (SecurityObjectType sort in m_securityRole.SecurityForObjectTypes)
                        {
                            TreeNodeHelper.SearchAndSetObjectType(trV.Nodes, sort.TypeId);
                        }

                        foreach (TreeNode tn in trV.Nodes)
                        {
                            if (tn.Nodes != null)
                                TreeNodeHelper.SetSecurityForChildItems(tn.Nodes, m_securityRole);
                        }
                    }
                }
                return;
            }

            // more then one role to handle..., reset role for full rights
            this.m_securityRole = new SecurityRole();
            foreach (SecurityRole sr in m_allRoles)
            {
                // if the role is a predefined one, mark the accordingly tabs
                SecurityRole tempRole = (SecurityRole)sr.Clone();
                if (tempRole.IsPredefined)
                {
                    foreach (TriStateTreeView trV in trVs)
                    {
                        foreach (SecurityObjectType sort in tempRole.SecurityForObjectTypes)
                        {
                            TreeNodeHelper.SearchAndSetObjectType(trV.Nodes, sort.TypeId);
                        }

                        foreach (TreeNode tn in trV.Nodes)
                        {
                            if (tn.Nodes != null)
                                TreeNodeHelper.SetSecurityForChildItems(tn.Nodes, tempRole);
                        }
                    }
                }

                // clone each object
                foreach (SecurityObjectType sor in tempRole.SecurityForObjectTypes)
                {
                    // A new object type is taken whole; an existing one is only ever raised to
                    // FULL tab access here, never lowered.
                    if (!m_securityRole.ContainsObjectType(sor.TypeId))
                        m_securityRole.SecurityForObjectTypes.Add(sor);
                    else
                    {
                        // create security
                        if (sor.TabPageRestriction == TabPageSecurityTypes.FULL)
                            m_securityRole.GetSecurityForObjectType(sor).TabPageRestriction = TabPageSecurityTypes.FULL;
                    }

                    // create security -> Data Items
                    if (m_securityRole.GetSecurityForObjectType(sor).SecurityForDataItems.Count > 0)
                    {
                        // An empty data-item list is treated as no restriction, so it clears the
                        // merged restrictions. Example: role A limits a type to items {1} and role
                        // B has no list, so the result has no list. If A has {1} and B has {2},
                        // the result is {1, 2}.
                        if (tempRole.GetSecurityForObjectType(sor).SecurityForDataItems.Count == 0)
                            m_securityRole.GetSecurityForObjectType(sor).SecurityForDataItems.Clear();
                        else
                        {
                            foreach (SecurityDataItem sdi in tempRole.GetSecurityForObjectType(sor).SecurityForDataItemsAll)
                            {
                                if (!m_securityRole.GetSecurityForObjectType(sor).SecurityForDataItemsAll.Contains(sdi))
                                    m_securityRole.GetSecurityForObjectType(sor).SecurityForDataItemsAll.Add(sdi);
                            }
                        }
                    }
                }

                // clone all others

                // Tools Menu
                foreach (SecurityToolsMenu sort in tempRole.SecurityForToolsMenu)
                {
                    // For a tools-menu set not already present, its entries are appended to the
                    // merged menu of the same topic, with no duplicate check on the entries.
                    if (!m_securityRole.SecurityForToolsMenu.Contains(sort))
                    {
                        SecurityToolsMenu mergedMenu = m_securityRole.GetSecurityForTopic(sort.ForTopic);
                        foreach (string s in sort.MenuEntry)
                        {
                            mergedMenu.MenuEntry.Add(s);
                        }
                    }
                }
                
                // Functions
                foreach(SecurityFunction sfun in tempRole.SecurityForFunctions)
                {
                    // Functions here and preferences below are merged as a set union, using
                    // Contains to skip entries already present.
                    if (!m_securityRole.SecurityForFunctions.Contains(sfun))
                        m_securityRole.SecurityForFunctions.Add(sfun);
                }

                // Preferences
                foreach (String pref in tempRole.SecurityForPreferences)
                {
                    if (!m_securityRole.SecurityForPreferences.Contains(pref))
                        m_securityRole.SecurityForPreferences.Add(pref);
                }

            }

        }

        public void InitSecurityOfflineRoles()
        {
            // Offline mode gets an empty role with only WorkOffline set; m_allRoles is left as it
            // was.
            m_securityRole = new SecurityRole();
            m_securityRole.WorkOffline = true;
        }


        /// <summary>
        /// Gets the current role of the current principal
        /// </summary>
        public SecurityRole CurrentRole
        {
            get { return m_securityRole; }
        }

        public bool HasAnyRole
        {
            // Reads the list filled by InitSecurityRoles, so that call must come first.
            get { if (m_allRoles.Count > 0) return true; else return false; }
        }

        #endregion

        #region IPrincipal-Stuff

        public IIdentity Identity
        {
            get { return m_Identity; }
        }

        public bool IsInRole(string role)
        {
            foreach (SecurityRole sr in m_allRoles)
            {
                // Compares names case-insensitively by lowering both sides, and checks every
                // loaded role rather than only the merged one.
                if (role.ToLower().Equals(sr.RoleName.ToLower()))
                    return true;
            }
            return false;
        }

        public bool IsInRole(PredefinedRoles role)
        {
            // A super-admin current role counts as a member of every predefined role.
            if (CurrentRole.IsSuperAdmin) return true;

            foreach (SecurityRole sr in m_allRoles)
            {
                // The cast to SecurityRolePredefined runs only when IsPredefined is true, because
                // the && stops evaluation otherwise.
                if (sr.IsPredefined && ((SecurityRolePredefined)sr).Role == role)
                    return true;
            }
            return false;
        }

        #endregion

    }
}
