/*
 * Turns a topic, module, action, resource id and parameter into a ChangeLogItem and hands it to
 * LogsDb.InsertChangeLog. The three short overloads pass zero or empty data item fields to the
 * nine-argument one, which stamps the machine name and the current thread's user. The
 * seven-argument overload takes the workstation and user from the caller instead. Both paths build
 * the item through CreateItem, which sets the fields every entry shares.
 */
using System;
using System.Threading;
using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.User;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// Writes change log entries (ChangeLogItem) through LogsDb; the user and workstation are the
	/// current ones unless given.
	/// </summary>
	public class ChangeLogHelper : IChangeLogHelper
	{
		public void InsertChangeLog(TopicTypes topicType, ModuleTypes module, ChangeLogActions action, string changeResourceId, string parameter)
		{
			// With no data item, the entry gets DataItemId 0, DataItemName "", DataItemType 0 and
			// ExternalIdentifier "".
			InsertChangeLog(0, string.Empty, 0, string.Empty, topicType, module, action, changeResourceId, parameter);
		}

		public void InsertChangeLog(int dataItemId, TopicTypes topicType, ModuleTypes module, ChangeLogActions action, string changeResourceId, string parameter)
		{
			InsertChangeLog(dataItemId, string.Empty, 0, string.Empty, topicType, module, action, changeResourceId, parameter);
		}

		public void InsertChangeLog(string dataItemName, TopicTypes topicType, ModuleTypes module, ChangeLogActions action, string changeResourceId, string parameter)
		{
			InsertChangeLog(0, dataItemName, 0, string.Empty, topicType, module, action, changeResourceId, parameter);
		}

		public void InsertChangeLog(int dataItemId, string dataItemName, int dataItemType, string externalId, TopicTypes topicType, ModuleTypes module, ChangeLogActions action, string changeResourceId, string parameter)
		{
			// The user is read on each call, so the name depends on the principal of the thread
			// that logs.
			ChangeLogItem item = CreateItem(topicType, module, action, changeResourceId, parameter, Environment.MachineName, GetCurrentUserName());
			item.DataItemId = dataItemId;
			item.DataItemName = dataItemName;
			item.DataItemType = dataItemType;
			item.ExternalIdentifier = externalId;
			LogsDb.InsertChangeLog(item);
		}

		/// <summary>
		/// The data item fields are not set on this path, so they keep whatever ChangeLogItem
		/// starts with.
		/// </summary>
		public void InsertChangeLog(TopicTypes topicType, ModuleTypes module, ChangeLogActions action, string changeResourceId, string parameter, string workstation, string userName)
		{
			LogsDb.InsertChangeLog(CreateItem(topicType, module, action, changeResourceId, parameter, workstation, userName));
		}

		private static ChangeLogItem CreateItem(TopicTypes topicType, ModuleTypes module, ChangeLogActions action, string changeResourceId, string parameter, string workstation, string userName)
		{
			ChangeLogItem item = new ChangeLogItem();
			item.TopicType = (int)topicType;
			item.ModuleType = (int)module;
			item.ActionType = (int)action;
			item.ResourceId = changeResourceId;
			item.Parameter = parameter;
			item.Workstation = workstation;
			item.Username = userName;
			return item;
		}

		private static string GetCurrentUserName()
		{
			// A vCCIdentity supplies its FullName; any other identity falls back to Identity.Name.
			if (Thread.CurrentPrincipal.Identity is vCCIdentity)
				return ((vCCIdentity)Thread.CurrentPrincipal.Identity).FullName;
			return Thread.CurrentPrincipal.Identity.Name;
		}
	}
}
