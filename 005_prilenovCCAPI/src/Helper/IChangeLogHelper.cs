/*
 * Declares the overloads that write one change-log entry. Every overload takes a topic, a module,
 * a ChangeLogActions value, a resource id and a parameter string.
 */
namespace prileno.vCCAPI.Helper
{
    /// <summary>
    /// The overloads differ in how the changed data item is identified: not at all, by id, by name,
    /// or by id, name, type and external id.
    /// </summary>
    public interface IChangeLogHelper
    {
        void InsertChangeLog(prileno.vCCAPI.TopicTypes topicType, prileno.vCCAPI.Modules.ModuleTypes module, prileno.vCCAPI.Helper.ChangeLogActions action, string changeResourceId, string parameter);
        void InsertChangeLog(int dataItemId, prileno.vCCAPI.TopicTypes topicType, prileno.vCCAPI.Modules.ModuleTypes module, prileno.vCCAPI.Helper.ChangeLogActions action, string changeResourceId, string parameter);
        void InsertChangeLog(string dataItemName, prileno.vCCAPI.TopicTypes topicType, prileno.vCCAPI.Modules.ModuleTypes module, prileno.vCCAPI.Helper.ChangeLogActions action, string changeResourceId, string parameter);
        void InsertChangeLog(int dataItemId, string dataItemName, int dataItemType, string externalId, prileno.vCCAPI.TopicTypes topicType, prileno.vCCAPI.Modules.ModuleTypes module, prileno.vCCAPI.Helper.ChangeLogActions action, string changeResourceId, string parameter);
        /// <summary>
        /// Unlike the others, this overload takes the workstation and user name as arguments.
        /// </summary>
        void InsertChangeLog(prileno.vCCAPI.TopicTypes topicType, prileno.vCCAPI.Modules.ModuleTypes module, prileno.vCCAPI.Helper.ChangeLogActions action, string changeResourceId, string parameter, string workstation, string userName);
    }
}
