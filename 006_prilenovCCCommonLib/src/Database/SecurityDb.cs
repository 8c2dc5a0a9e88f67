/*
 * Stores security roles and the accounts assigned to them, and lists the accounts of the
 * username/password logon. A user defined role is written by serializing a SecurityRoleXML built
 * from the role, and ReadRole reads it back by deserializing that XML. Predefined roles come from
 * ModuleAccessor by id, so only assignment rows exist for them, and every assignment query and
 * write carries the @Predefined flag beside the role id. The logon lookups collect rows through
 * AddAssignedRoles, which resolves both kinds into SecurityRole objects and adds each role once.
 * Each call gets a fresh provider from GetDbProvider and closes its connection when done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Principal;
using System.Xml;
using System.Xml.Serialization;
using prileno.CommonLib.Provider.Database;
using prileno.CommonLib.Provider.Directory;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.WinCommonLibC.Controls;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// Verwaltung der Sicherheitsrollen und ihrer Zuweisungen in der Datenbank. A user defined
    /// role is stored with its settings as the XML of a SecurityRoleXML; the predefined roles come
    /// from the modules and only their assignments are stored, marked with @Predefined.
    /// </summary>
    public class SecurityDb
    {
        #region Roles

        /// <summary>
        /// Every row goes through ReadRole, so a row with an empty definition gives a role with the
        /// default settings of a new SecurityRoleXML.
        /// </summary>
        public static ArrayList GetAllRoles()
        {
            ArrayList roles = new ArrayList();
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectSecurityRoles");
            dbProvider.ExecuteReader();
            while (dbProvider.ReadNextRow())
            {
                roles.Add(ReadRole(dbProvider));
            }
            dbProvider.CloseConnection();
            return roles;
        }

        /// <summary>
        /// Returns the stored user defined role, null if it does not exist.
        /// </summary>
        public static SecurityRole GetSingleRole(int roleId)
        {
            // Only the first row is used; no row gives null.
            SecurityRole role = null;
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectSecurityRole");
            dbProvider.AddParameter("@RoleId", DbType.Int32, 4, roleId);
            dbProvider.ExecuteReader();
            if (dbProvider.ReadNextRow())
            {
                role = ReadRole(dbProvider);
            }
            dbProvider.CloseConnection();
            return role;
        }

        /// <summary>
        /// Stores a new user defined role and returns its id.
        /// </summary>
        public static int InsertNewSecurityRole(SecurityRole role)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCInsertSecurityRole");
            dbProvider.AddParameter("@RoleName", DbType.String, 255, role.RoleName);
            dbProvider.AddParameter("@RoleDescription", DbType.String, 1000, role.RoleDescription);
            // RoleDefinition is the serialized XML text, passed as large text.
            dbProvider.AddParameterLargeText("@RoleDefinition", GetRoleDefinition(role));
            dbProvider.AddParamLastUpdateBy();
            // The procedure returns the new id through this output parameter, read after
            // ExecuteNonQuery.
            dbProvider.AddParameter("@RoleId", DbType.Int32, 4, null, ParameterDirection.Output);
            dbProvider.ExecuteNonQuery();
            int roleId = Convert.ToInt32(dbProvider.GetOutputParameter("@RoleId"));
            dbProvider.CloseConnection();
            return roleId;
        }

        /// <summary>
        /// Name, description and the complete serialized definition are overwritten; the
        /// assignments are not touched.
        /// </summary>
        public static void UpdateSecurityRole(SecurityRole role)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCUpdateSecurityRole");
            dbProvider.AddParameter("@RoleId", DbType.Int32, 4, role.RoleId);
            dbProvider.AddParameter("@RoleName", DbType.String, 255, role.RoleName);
            dbProvider.AddParameter("@RoleDescription", DbType.String, 1000, role.RoleDescription);
            dbProvider.AddParameterLargeText("@RoleDefinition", GetRoleDefinition(role));
            dbProvider.AddParamLastUpdateBy();
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        /// <summary>
        /// Deletes a user defined role together with its assignments.
        /// </summary>
        public static void DeleteRole(int roleId)
        {
            // Assignments are removed first, with the predefined flag false, so only rows for the
            // user defined role with this id are deleted; the role row itself follows.
            DeleteAllAssignmentsOfRole(roleId, false);

            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCDeleteSecurityRole");
            dbProvider.AddParameter("@RoleId", DbType.Int32, 4, roleId);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        /// <summary>
        /// All roles (predefined and user defined) assigned to one of the SIDs, usually the
        /// current user's own SID and the SIDs of his groups.
        /// </summary>
        public static ArrayList GetAllRolesForSids(IdentityReferenceCollection sids, string domain)
        {
            // Runs one query per SID and passes the same list each time, so a role assigned to
            // several of the SIDs, for example to the user and to one of his groups, appears once.
            // An empty collection gives an empty list.
            ArrayList roles = new ArrayList();
            foreach (IdentityReference sid in sids)
            {
                IDbProvider dbProvider = GetDbProvider.GetProvider();
                dbProvider.SetCommand("vCCSelectSecurityRolesForSid");
                dbProvider.AddParameter("@Sid", DbType.String, 255, sid.Value);
                AddAssignedRoles(dbProvider, roles);
            }
            return roles;
        }

        /// <summary>
        /// All roles assigned to an account given by name only (a user of the username/password
        /// logon).
        /// </summary>
        public static ArrayList GetAllRolesForUsername(string username)
        {
            // Matches on the account name alone.
            ArrayList roles = new ArrayList();
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectSecurityRolesForUsername");
            dbProvider.AddParameter("@Name", DbType.String, 255, username);
            AddAssignedRoles(dbProvider, roles);
            return roles;
        }

        /// <summary>
        /// Reads the rows RoleId/Predefined of the prepared command and adds each role once.
        /// </summary>
        private static void AddAssignedRoles(IDbProvider dbProvider, ArrayList roles)
        {
            // Rows are first collected into two id lists, and the connection is closed before the
            // roles are resolved, because GetSingleRole opens its own connection for each user
            // defined id.
            List<int> predefinedIds = new List<int>();
            List<int> roleIds = new List<int>();
            dbProvider.ExecuteReader();
            while (dbProvider.ReadNextRow())
            {
                if (dbProvider.GetBooleanFromReader("Predefined"))
                    predefinedIds.Add(dbProvider.GetInt32FromReader("RoleId"));
                else
                    roleIds.Add(dbProvider.GetInt32FromReader("RoleId"));
            }
            dbProvider.CloseConnection();

            // Predefined ids are resolved through ModuleAccessor and added before the user defined
            // ones; an id for which it returns null is skipped.
            foreach (int id in predefinedIds)
            {
                SecurityRole role = ModuleAccessor.GetRole((PredefinedRoles)id);
                // Duplicates are found with ArrayList.Contains, which uses SecurityRole's Equals.
                if (role != null && !roles.Contains(role))
                    roles.Add(role);
            }
            foreach (int id in roleIds)
            {
                // A user defined id whose role row no longer exists gives null and is skipped.
                SecurityRole role = GetSingleRole(id);
                if (role != null && !roles.Contains(role))
                    roles.Add(role);
            }
        }

        private static SecurityRole ReadRole(IDbProvider dbProvider)
        {
            // Starts from an empty SecurityRoleXML, so the four permission sets come from its
            // defaults when the column is null or empty.
            SecurityRoleXML roleXml = new SecurityRoleXML();
            string definition = dbProvider.GetStringFromReader("RoleDefinition");
            if (!string.IsNullOrEmpty(definition))
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are refused and no external resources are resolved while the stored text is
                // read.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(SecurityRoleXML));
                roleXml = (SecurityRoleXML)serializer.Deserialize(XmlReader.Create(new StringReader(definition), readerSettings));
            }
            // Id, name and description come from their own columns; the XML supplies only the four
            // permission sets.
            return new SecurityRole(dbProvider.GetInt32FromReader("RoleId"),
                                    dbProvider.GetStringFromReader("RoleName"),
                                    dbProvider.GetStringFromReader("RoleDescription"),
                                    roleXml.GetSecurityForToolsMenu(),
                                    roleXml.GetSecurityForPreferences(),
                                    roleXml.GetSecurityForObjectTypes(),
                                    roleXml.GetSecurityForFunctions());
        }

        /// <summary>
        /// Copies the role's settings into a SecurityRoleXML and serializes it to a string, the
        /// format ReadRole reads back.
        /// </summary>
        private static string GetRoleDefinition(SecurityRole role)
        {
            SecurityRoleXML roleXml = new SecurityRoleXML();
            roleXml.InitializeSecurityRoleXML(role);
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(SecurityRoleXML)).Serialize(writer, roleXml);
            return writer.ToString();
        }

        #endregion

        #region Assignments

        /// <summary>
        /// The users, groups and computers assigned to the role, as SecurityListViewItem.
        /// </summary>
        public static ArrayList GetAssignmentsForRole(SecurityRole role)
        {
            // @Predefined selects either the predefined or the user defined assignment rows for
            // this id.
            ArrayList assignments = new ArrayList();
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectSecurityRoleAssignments");
            dbProvider.AddParameter("@RoleId", DbType.Int32, 4, role.RoleId);
            dbProvider.AddParameter("@Predefined", DbType.Boolean, 1, role.IsPredefined);
            dbProvider.ExecuteReader();
            while (dbProvider.ReadNextRow())
            {
                // NodeType is stored as an int and cast back to TreeNodeType.
                assignments.Add(new SecurityListViewItem(dbProvider.GetInt32FromReader("ImageIndex"),
                                                         dbProvider.GetStringFromReader("Sid"),
                                                         dbProvider.GetStringFromReader("Domain"),
                                                         dbProvider.GetStringFromReader("Name"),
                                                         dbProvider.GetStringFromReader("DisplayName"),
                                                         dbProvider.GetStringFromReader("Description"),
                                                         dbProvider.GetStringFromReader("DistinguishedName"),
                                                         (TreeNodeType)dbProvider.GetInt32FromReader("NodeType")));
            }
            dbProvider.CloseConnection();
            return assignments;
        }

        /// <summary>
        /// Replaces the assignments of the role by the items of the list view.
        /// </summary>
        public static void InsertNewAssignmentForRole(SecurityRole role, SecurityListView assignments)
        {
            // All existing assignments are deleted, then every item of the list view is inserted,
            // each on its own connection. An empty list view leaves the role with no assignments.
            DeleteAllAssignmentsOfRole(role.RoleId, role.IsPredefined);
            foreach (SecurityListViewItem item in assignments.Items)
            {
                InsertAssignment(role.RoleId, role.IsPredefined, item.ImageIndex, item.Sid, item.Domain, item.Name,
                                 item.DisplayName, item.Description, item.DistinguishedName, item.NodeType);
            }
        }

        public static void DeleteAllAssignmentsOfRole(int roleId, bool predefined)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCDeleteSecurityRoleAssignments");
            dbProvider.AddParameter("@RoleId", DbType.Int32, 4, roleId);
            dbProvider.AddParameter("@Predefined", DbType.Boolean, 1, predefined);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        /// <summary>
        /// Assigns the account to the predefined SuperUser role; used when the authorization is
        /// activated and nobody holds that role yet. An account without SID is one of the
        /// username/password logon.
        /// </summary>
        public static void InsertSuperAdminForFirstLogon(string sid, string domain, string name)
        {
            // name is used as both Name and DisplayName, with image index 0, an empty description
            // and distinguished name, and node type USER.
            InsertAssignment((int)PredefinedRoles.SuperUser, true, 0, sid, domain, name, name, string.Empty, string.Empty, TreeNodeType.USER);
        }

        /// <summary>
        /// Writes every field of one assignment row; both the list view save and the first logon
        /// use it.
        /// </summary>
        private static void InsertAssignment(int roleId, bool predefined, int imageIndex, string sid, string domain, string name,
                                             string displayName, string description, string distinguishedName, TreeNodeType nodeType)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCInsertSecurityRoleAssignment");
            dbProvider.AddParameter("@RoleId", DbType.Int32, 4, roleId);
            dbProvider.AddParameter("@Predefined", DbType.Boolean, 1, predefined);
            dbProvider.AddParameter("@ImageIndex", DbType.Int32, 4, imageIndex);
            dbProvider.AddParameter("@Sid", DbType.String, 255, sid);
            dbProvider.AddParameter("@Domain", DbType.String, 255, domain);
            dbProvider.AddParameter("@Name", DbType.String, 255, name);
            dbProvider.AddParameter("@DisplayName", DbType.String, 255, displayName);
            dbProvider.AddParameter("@Description", DbType.String, 1000, description);
            dbProvider.AddParameter("@DistinguishedName", DbType.String, 1000, distinguishedName);
            dbProvider.AddParameter("@NodeType", DbType.Int32, 4, (int)nodeType);
            dbProvider.AddParamLastUpdateBy();
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        #endregion

        #region Login accounts

        /// <summary>
        /// The users of the username/password logon, i.e. the users with a stored vCCClientUser
        /// value.
        /// </summary>
        public static List<string> GetLoginSingleUsernames()
        {
            List<string> usernames = new List<string>();
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            dbProvider.SetCommand("vCCSelectConfigValueUsers");
            // The config key is the enum member's name, obtained with ToString.
            dbProvider.AddParameter("@ConfigKey", DbType.String, 150, PreferencesTypes.vCCClientUser.ToString());
            dbProvider.ExecuteReader();
            while (dbProvider.ReadNextRow())
            {
                usernames.Add(dbProvider.GetStringFromReader("Username"));
            }
            dbProvider.CloseConnection();
            return usernames;
        }

        /// <summary>
        /// Removes the stored password check of the user, so his next logon sets a new password.
        /// </summary>
        public static void ResetPwdOfUser(string username)
        {
            IDbProvider dbProvider = GetDbProvider.GetProvider();
            // Uses the same vCCClientUser key as GetLoginSingleUsernames, limited to this one
            // user.
            dbProvider.SetCommand("vCCDeleteConfigValue");
            dbProvider.AddParameter("@ConfigKey", DbType.String, 150, PreferencesTypes.vCCClientUser.ToString());
            dbProvider.AddParameter("@Username", DbType.String, 255, username);
            dbProvider.ExecuteNonQuery();
            dbProvider.CloseConnection();
        }

        #endregion
    }
}
