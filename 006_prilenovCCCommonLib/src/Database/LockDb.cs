/*
 * Reads and writes item locks in the database through stored procedures. Each method gets its own
 * provider from GetDbProvider, adds parameters, executes and closes the connection. Locking,
 * unlocking by id and unlocking by user all go through vCCUpdateItemLockStatus with different
 * parameter values. LoadItemLockStatus copies a stored lock back onto a TreeNodeItem, and
 * GetLockItemsForParent scans the locks under a parent. The lock type comes from NodeObjectType:
 * it is the object type when the type is a category or has dynamic data items, otherwise 0.
 */
using System;
using System.Collections.Generic;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.CommonLib.Provider.Database;
using prileno.vCCAPI;
using prileno.vCCAPI.User;
using System.Data;

namespace prileno.vCCCommonLib.Database
{
      public class LockDb
    {

            public static bool UpdateItemLockStatus(TreeNodeItem item, NodeObjectType type)
            {
                bool bNeedToFinalRunLockCheck = true;

                IDbProvider provider = GetDbProvider.GetProvider();

                provider.SetCommand("vCCUpdateItemLockStatus");

                provider.AddParameter("@LockId", DbType.Int32, 4, item.Id);
                provider.AddParameter("@Locked", DbType.Int32, 4, item.Locked);


                //Are we locking an object?
                int lockType = 0;
                string lockName = string.Empty;
                // Both flags give the same lockType, but only DynamicDataItems also sends a path
                // name. A category-only type sends its object type with an empty @LockName; a
                // plain type sends 0 and an empty name.
                if (type.Category) { lockType = (int)type.ObjectType; }
                if (type.DynamicDataItems) { lockType = (int)type.ObjectType; lockName = GetFullNameOfTreeNodeItem(item); }

                provider.AddParameter("@LockType", DbType.Int32, 4, lockType);
                provider.AddParameter("@LockName", DbType.String, 500, lockName);

                provider.AddParameter("@LockedBy", DbType.String, 50, item.LockedBy);
                provider.AddParameter("@LockedMaschine", DbType.String, 50, Environment.MachineName);
                provider.AddParameter("@ExternalId", DbType.String, 100, item.ExternalIdentifier);
                provider.AddParameter("@ReturnValue", DbType.Boolean, 1, bNeedToFinalRunLockCheck, ParameterDirection.Output);

                provider.AddParamLastUpdateBy();

                provider.ExecuteNonQuery();

                // The output value is read after execution and before the connection is closed.
                bNeedToFinalRunLockCheck = Convert.ToBoolean(provider.GetOutputParameter("@ReturnValue"));

                provider.CloseConnection();

                return bNeedToFinalRunLockCheck;
            }



            /// <summary>
            /// Joins the Text of the item and its ancestors with backslashes but leaves out the
            /// topmost ancestor. For Root &gt; A &gt; B &gt; item, the loop gives "B\item", then
            /// "A\B\item", and Root is skipped because it has no parent. An item whose parent is
            /// the root gives just its own Text, and so does a root item.
            /// </summary>
            private static string GetFullNameOfTreeNodeItem(TreeNodeItem sourceItem)
            {
                string itemFullName = sourceItem.Text;

                TreeNodeItem parentItem = sourceItem;

                while (parentItem.ParentTreeNodeItem != null)
                {
                    parentItem = parentItem.ParentTreeNodeItem;
                    if (parentItem.ParentTreeNodeItem != null)
                    {
                        itemFullName = parentItem.Text + @"\" + itemFullName;
                    }
                }

                return itemFullName;
            }




            public static void UnlockItem(int lockId, int lockType)
            {
                bool bNeedToFinalRunLockCheck = true;

                IDbProvider provider = GetDbProvider.GetProvider();

                provider.SetCommand("vCCUpdateItemLockStatus");

                provider.AddParameter("@LockId", DbType.Int32, 4, lockId);
                provider.AddParameter("@Locked", DbType.Int32, 4, 0);
                provider.AddParameter("@LockType", DbType.Int32, 4, lockType);
                provider.AddParameter("@LockedBy", DbType.String, 50, "");
                provider.AddParameter("@LockedMaschine", DbType.String, 50, string.Empty);
                provider.AddParameter("@ExternalId", DbType.String, 100, "");
                provider.AddParameter("@ReturnValue", DbType.Boolean, 1, bNeedToFinalRunLockCheck, ParameterDirection.Output);

                provider.AddParamLastUpdateBy();

                provider.ExecuteNonQuery();

                provider.CloseConnection();
            }

            /// <summary>
            /// Sends LockId -1 and LockType 0 together with the given user and the local machine
            /// name; the output is ignored.
            /// </summary>
            public static void UpdateItemUnlockByUser(string userToUnlock)
            {
                bool bNeedToFinalRunLockCheck = true;

                IDbProvider provider = GetDbProvider.GetProvider();

                provider.SetCommand("vCCUpdateItemLockStatus");

                provider.AddParameter("@LockId", DbType.Int32, 4, -1);
                provider.AddParameter("@Locked", DbType.Int32, 4, false);
                provider.AddParameter("@LockType", DbType.Int32, 4, 0);
                provider.AddParameter("@LockedBy", DbType.String, 50, userToUnlock);
                provider.AddParameter("@LockedMaschine", DbType.String, 50, Environment.MachineName);
                provider.AddParameter("@ExternalId", DbType.String, 100, "");
                provider.AddParameter("@ReturnValue", DbType.Boolean, 1, bNeedToFinalRunLockCheck, ParameterDirection.Output);

                provider.AddParamLastUpdateBy();

                provider.ExecuteNonQuery();

                provider.CloseConnection();
            }

            /// <summary>
            /// The item is updated in place: its lock fields are overwritten from the first row
            /// returned, or reset when no row exists. Only id, lock type and external id identify
            /// the lock; no name is sent here.
            /// </summary>
            public static void LoadItemLockStatus(ref TreeNodeItem item, NodeObjectType type)
            {
                IDbProvider provider = GetDbProvider.GetProvider();

                provider.SetCommand("vCCLoadItemLockStatus");

                provider.AddParameter("@LockId", DbType.Int32, 4, item.Id);



                //Are we locking an object?
                int lockType = 0;
                if (type.Category) { lockType = (int)type.ObjectType; }
                if (type.DynamicDataItems) { lockType = (int)type.ObjectType; }

                provider.AddParameter("@LockType", DbType.Int32, 4, lockType);

                provider.AddParameter("@ExternalId", DbType.String, 100, item.ExternalIdentifier);
                provider.ExecuteReader();

                if (provider.ReadNextRow())
                {
                    item.Locked = true;
                    item.LockedDateTime = provider.GetDateTimeFromReader("LockedTime");
                    item.LockedBy = provider.GetStringFromReader("LockedBy");
                    item.LockedMachine = provider.GetStringFromReader("LockedMaschine");

                    string currentUser = vCCUser.GetUserIdentity().FullName;

                    // String == is an ordinal, case-sensitive comparison against the current
                    // user's FullName.
                    if (currentUser == item.LockedBy)
                    {
                        item.LockedByCurrentUser = true;
                    }
                    else
                    {
                        item.LockedByCurrentUser = false;
                    }
                }
                else
                {
                    item.Locked = false;
                    // An unlocked item gets the current time as LockedDateTime, not an empty
                    // value.
                    item.LockedDateTime = DateTime.Now;
                    item.LockedBy = string.Empty;
                    item.LockedByCurrentUser = false;
                    item.LockedMachine = string.Empty;
                }
                provider.CloseConnection();
            }

            /// <summary>
            /// For a locked item, returns "user (time / machine)", with the time in the DateTime's
            /// default string form. Returns an empty string otherwise.
            /// </summary>
            public static string GetLockDescriptionForItem(TreeNodeItem treeNodeItem)
            {
                string tooltip = string.Empty;

                if (treeNodeItem.Locked)
                {
                    return string.Format(@"{0} ({1} / {2})", treeNodeItem.LockedBy, treeNodeItem.LockedDateTime, treeNodeItem.LockedMachine);
                }

                return string.Empty;
            }


            public static DataSet GetAllLockedItems()
            {
                IDbProvider provider = GetDbProvider.GetProvider();

                provider.SetCommand("vCCGetAllLockedItems");
                DataSet ds = provider.ExecuteDataSet();
                provider.CloseConnection();
                return ds;
            }


          

            /// <summary>
            /// Appends to the caller's list the Id of each row locked by userLoggedOn, and returns
            /// true as soon as a row locked by anyone else appears. Reading stops at that row. For
            /// rows me(3), other, me(7), the list gains only 3 and the result is true. The result
            /// is false when there are no rows or every row belongs to the user. The list is never
            /// cleared.
            /// </summary>
            public static bool GetLockItemsForParent(List<int> lockedByUser, int parentId, ObjectTypes objectType, string userLoggedOn) 
            {
                bool somebodyElseHasLockedItemsInTheSubTree = false;
                IDbProvider provider = GetDbProvider.GetProvider();
                provider.SetCommand("vCCGetLockItemsForParent");
                provider.AddParameter("@ParentId", DbType.Int32, 4, parentId);
                provider.AddParameter("@ObjectType", DbType.Int32, 4, (int)objectType);
                provider.ExecuteReader();
                while (provider.ReadNextRow())
                {
                    if (provider.GetStringFromReader("LockedBy") == userLoggedOn)
                    {
                        lockedByUser.Add(provider.GetInt32FromReader("Id"));
                    }
                    else
                    {
                        somebodyElseHasLockedItemsInTheSubTree = true; break;
                    }
                }
                provider.CloseConnection();
             
                return somebodyElseHasLockedItemsInTheSubTree;

            }


            public static void DeleteLockById(int id)
            {
                IDbProvider provider = GetDbProvider.GetProvider();
                provider.SetCommand("vCCDeleteLockById");
                provider.AddParameter("@Id", DbType.Int32, 4, id);
                provider.ExecuteNonQuery();
                provider.CloseConnection();

            }
    }
}
