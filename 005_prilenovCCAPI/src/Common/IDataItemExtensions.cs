using System;
using System.Collections;
using System.Collections.Generic;

namespace prileno.vCCAPI.Common
{
    /// <summary>
    /// Defines the interface for extending a dataitem
    /// </summary>
    public interface IDataItemExtensions
    {
        /// <summary>
        /// Sets a dataitem extension
        /// </summary>
        /// <param name="dataItemId">The dataitem id</param>
        /// <param name="extensionValues">The extension</param>
        void SetDataItemExtensions(int dataItemId, System.Collections.Hashtable extensionValues);

        /// <summary>
        /// Same as the overload above, with additionalId as a further part of the lookup key.
        /// </summary>
        void SetDataItemExtensions(int dataItemId, System.Collections.Hashtable extensionValues, int additionalId);

        /// <summary>
        /// Sets a dataitem extension
        /// </summary>
        /// <param name="dataItemId">The dataitem id</param>
        /// <param name="extensionId">The extension key</param>
        /// <param name="extensionValues">The extension values as an array of strings</param>
        void SetDataItemExtensions(int dataItemId, int extensionId, string[] extensionValues);

        /// <summary>
        /// Values are passed as a string array, so a key can carry several values.
        /// </summary>
        void SetDataItemExtensions(int dataItemId, int extensionId, string[] extensionValues, int additionalId);

        /// <summary>
        /// Gets a dataitem extension
        /// </summary>
        /// <param name="dataItemId">The dataitem id</param>
        /// <param name="extensionId">The extension id</param>
        /// <returns>The extension values as an array of strings</returns>
        string[] GetDataItemExtensions(int dataItemId, int extensionId);

        /// <summary>
        /// The additionalId variant of the single-key read. It must be paired with the additionalId
        /// variant of the write.
        /// </summary>
        string[] GetDataItemExtensions(int dataItemId, int extensionId, int additionalId);

        /// <summary>
        /// Gets a dataitem extension
        /// </summary>
        /// <param name="dataItemId">The dataitem id</param>
        /// <returns>The extension values as an array of strings</returns>
        System.Collections.Hashtable GetDataItemExtensions(int dataItemId);

        /// <summary>
        /// The additionalId variant of reading all extensions. Unlike the other overloads, its name
        /// starts with an underscore.
        /// </summary>
        System.Collections.Hashtable _GetDataItemExtensions(int dataItemId, int additionalId);

        /// <summary>
        /// Gets a dataitem extension
        /// </summary>
        /// <param name="dataItemId">The dataitem id</param>
        /// <param name="extType">HashTable of extension id keys along with the extension values as an array of strings</param>
        System.Collections.Hashtable GetDataItemExtensions(int dataItemId, System.Type extType);
        /// <summary>
        /// Gets a dataitem extension
        /// </summary>
        /// <param name="dataItemId">The dataitem id</param>
        /// <param name="extType">HashTable of extension id keys along with the extension values as an array of strings</param>
        System.Collections.Hashtable GetDataItemExtensions(int dataItemId, System.Type extType,int additionalId);

        /// <summary>
        /// Get dataitem ids filtered by extension
        /// </summary>
        /// <returns>List of dataitemid</returns>
        List<int> GetDataItemsByExtensionValue(int extensionId, string extensionValue);

        /// <summary>
        /// Returns ids of items whose extension extensionId has the value extensionValue,
        /// restricted to additionalId. The value is compared as a string.
        /// </summary>
        List<int> GetDataItemsByExtensionValue(int extensionId, string extensionValue, int additionalId);

    }

    /// <summary>
    /// The numeric values match the numbers in the member comments (0–13), and every value is
    /// explicit. Keep each number paired with its meaning.
    /// </summary>
    public enum DataItemAttributes
    {
        /// <summary>
        /// 0 
        /// </summary>
        FarmAccountname = 0,
        /// <summary>
        /// 1 
        /// Special attribute for retrieval of the decrypted farm account password 
        /// </summary>
        FarmAccountPwd = 1,
        /// <summary>
        /// 2 
        /// </summary>
        MACAddress = 2,
        /// <summary>
        /// 3 
        /// </summary>
        IPAddress = 3,
        /// <summary>
        /// 4 
        /// </summary>
        FQDNName = 4,
        /// <summary>
        /// 5 
        /// Works only if InstallationStarted is true is InstallationInfo-Table 
        /// </summary>
        InstallationStarted = 5,
        /// <summary>
        /// 6 
        /// </summary>
        Serverroles = 6,
        /// <summary>
        /// 7 
        /// </summary>
        InstallationServer = 7,
        /// <summary>
        /// 8 
        /// </summary>
        QueueManagerServiceAvailable = 8,
		/// <summary>
		/// 9
		/// </summary>
		SubnetMask = 9,
        /// <summary>
        /// 10
        /// </summary>
        ITILStage = 10,
        /// <summary>
        /// 11 
        /// </summary>
        NIMachineGroups4Server = 11,
        /// <summary>
        /// 12
        /// </summary>
        Gateway = 12,
        /// <summary>
        ///  13
        /// </summary>
        CitrixVersion =13
    }
}
