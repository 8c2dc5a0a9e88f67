/*
 * Wraps the security-group stored procedures. Each method takes a fresh provider from
 * GetDbProvider, sets the procedure and its parameters, runs it, and closes the connection in a
 * finally block, so the connection is closed even when the call throws. The two readers turn a
 * flat row set, one row per group member or ident, into one SecurityGroup per group. They rely on
 * all rows of a group arriving next to each other.
 */
using System;
using System.Collections.Generic;
using prileno.CommonLib.Provider.Database;
using System.Data;
using prileno.vCCAPI.TabPage;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Database
{
    public class PermissionsDb
    {
        public static int AddSecurityGroup(SecurityGroup group)
        {
            IDbProvider iProvider = GetDbProvider.GetProvider();
            try
            {
                iProvider.SetCommand("vConsoleSecurityAddGroup");
                // @GroupId goes in as 0 and comes back as the new id. It is read only when the
                // call reports affected rows; otherwise the method returns whatever Id the group
                // already had.
                iProvider.AddParameter("@GroupId", DbType.Int32, 4, 0,ParameterDirection.InputOutput);
                iProvider.AddParameter("@Groupname", DbType.String, 50, group.Groupname);
                iProvider.AddParameter("@Description", DbType.String, 255, group.Description);
                
                if (iProvider.ExecuteNonQuery() > 0)
                    group.Id = Convert.ToInt32(iProvider.GetOutputParameter("@GroupId").ToString());

                return group.Id;
            }
            finally
            {
                iProvider.CloseConnection();
            }
        }

        public static void DeleteSecurityGroup(int groupId)
        {
            IDbProvider iProvider = GetDbProvider.GetProvider();
            try
            {
                iProvider.SetCommand("vConsoleSecurityDeleteGroup");
                iProvider.AddParameter("@GroupId", DbType.Int32, 4, groupId);
                iProvider.ExecuteNonQuery();
            }
            finally
            {
                iProvider.CloseConnection();
            }
        }

        public static void UpdateSecurityGroup(SecurityGroup group)
        {
            IDbProvider iProvider = GetDbProvider.GetProvider();
            try
            {
                iProvider.SetCommand("vConsoleSecurityUpdateGroup");
                iProvider.AddParameter("@GroupId", DbType.Int32, 4, group.Id);
                iProvider.AddParameter("@Groupname", DbType.String, 50, group.Groupname);
                iProvider.AddParameter("@Description", DbType.String, 255, group.Description);
                iProvider.ExecuteNonQuery();
            }
            finally
            {
                iProvider.CloseConnection();
            }
        }

        public static List<SecurityGroup> GetAllSecurityGroups()
        {
            List<SecurityGroup> result = new List<SecurityGroup>();
            IDbProvider iProvider = GetDbProvider.GetProvider();

            try
            {
                // curGroupId starts at -1 so the first row always opens a group, and a new group
                // starts whenever GroupId changes. For example, rows (1, alice), (1, bob), (2, no
                // user) give group 1 with two users and group 2 with none. If a group's rows were
                // not adjacent, that group would appear twice.
                int curGroupId = -1;
                SecurityGroup curGroup = null;
                iProvider.SetCommand("vConsoleSelectAllSecurityGroups");
                iProvider.ExecuteReader();
                while(iProvider.ReadNextRow())
                {
                    int gId = iProvider.GetInt32FromReader("GroupId");
                    if (gId != curGroupId)
                    {
                        curGroupId = gId;
                        curGroup = new SecurityGroup();
                        curGroup.Id = gId;
                        curGroup.Groupname = iProvider.GetStringFromReader("Groupname");
                        curGroup.Description = iProvider.GetStringFromReader("Description");
                        result.Add(curGroup);
                        curGroup.GroupUsers = new List<SecurityGroupUser>();
                    }
                    string userName = iProvider.GetStringFromReader("Username");
                    // A row with an empty Username adds no user, so a group whose only row is like
                    // that ends with an empty GroupUsers list.
                    if (!string.IsNullOrEmpty(userName))
                    {
                        SecurityGroupUser user = new SecurityGroupUser();
                        user.Id = iProvider.GetInt32FromReader("UserId");
                        user.Domain = iProvider.GetStringFromReader("Domain");
                        user.SID = iProvider.GetStringFromReader("SID");
                        user.Username = iProvider.GetStringFromReader("Username");
                        curGroup.GroupUsers.Add(user);
                    }
                }
            }
            finally
            {
                iProvider.CloseConnection();
            }
            return result;
        }

        public static List<SecurityGroup> GetSecurityAssignmentsForItem(int objectType, int id)
        {
            List<SecurityGroup> result = new List<SecurityGroup>();
            IDbProvider iProvider = GetDbProvider.GetProvider();

            try
            {
                int curGroupId = -1;
                SecurityGroup curGroup = null;
                iProvider.SetCommand("vConsoleSelectSecurityGroupsForItem");
                // Only the item id goes to the procedure. Rows are grouped by GroupId exactly as
                // in GetAllSecurityGroups, collecting ident strings instead of users.
                iProvider.AddParameter("@DataId", DbType.Int32, 4, id);
                iProvider.ExecuteReader();
                while (iProvider.ReadNextRow())
                {
                    int gId = iProvider.GetInt32FromReader("GroupId");
                    if (gId != curGroupId)
                    {
                        curGroupId = gId;
                        curGroup = new SecurityGroup();
                        curGroup.Id = gId;
                        curGroup.Groupname = iProvider.GetStringFromReader("Groupname");
                        curGroup.Description = iProvider.GetStringFromReader("Description");
                        result.Add(curGroup);
                        curGroup.SecurityIdents = new List<string>();
                    }
                    string ident = iProvider.GetStringFromReader("SecurityIdent");
                    if (!string.IsNullOrEmpty(ident))
                    {
                        curGroup.SecurityIdents.Add(ident);
                    }
                }
            }
            finally
            {
                iProvider.CloseConnection();
            }
            return result;
        }

        public static void UpdateSecurityIdentsOfGroup(int itemId, int groupId, List<string> idents)
        {
            IDbProvider iProvider = GetDbProvider.GetProvider();
            try
            {
                iProvider.SetCommand("vConsoleSecurityUpdateIdentsForGroup");
                iProvider.AddParameter("@DataId", DbType.Int32, 4, itemId);
                iProvider.AddParameter("@GroupId", DbType.Int32, 4, groupId);

                // A comma follows each ident, so Read and Write become "Read,Write," and an empty
                // list sends an empty string. The parameter is sized for 4000 characters.
                string identsString = string.Empty;
                foreach (string ident in idents)
                    identsString += ident + ",";
                
                iProvider.AddParameter("@Idents", DbType.String, 4000, identsString);
                iProvider.ExecuteNonQuery();
            }
            finally
            {
                iProvider.CloseConnection();
            }
        }
    }
}
