/*
 * Reads the first element of array-valued extension entries keyed by an integer id, taken either
 * from a Hashtable the caller passes in or from the shared IDataItemExtensions held by
 * ExtensionAccessor. The Hashtable helpers accept an enum, which is converted to its int value, or
 * a raw int. Their throwError flag chooses between propagating any failure and returning a
 * default: an empty string or 0. GetExtension reads through ExtensionAccessor.Extensions, so that
 * property must be assigned first; otherwise every call ends in the catch and returns an empty
 * string.
 */
using System;
using System.Collections;
using prileno.vCCAPI.Common.Extensions;

namespace prileno.vCCAPI.Common
{
    public static class ExtensionHelper
    {
        /// <summary>
        /// With throwError true, a missing key makes the indexer return null, and GetValue then
        /// throws; the exception is rethrown. With throwError false, ContainsKey guards the lookup,
        /// and other failures return "". Such failures include an empty array
        /// (IndexOutOfRangeException) or a value that is not an Array (InvalidCastException). The
        /// key is the boxed int of the enum, so an enum member worth 5 finds only an entry stored
        /// under int 5, not under a long 5.
        /// </summary>
        public static string GetFirstStringFromExtArray(Hashtable extensions, Enum myEnum, bool throwError)
        {
            try
            {
                if (throwError)
                    return Convert.ToString(GetExtArray(extensions, myEnum).GetValue(0));
                else
                    if (extensions.ContainsKey(Convert.ToInt32(myEnum)))
                        return Convert.ToString(GetExtArray(extensions, myEnum).GetValue(0));
                    else
                        return string.Empty;
            }
            catch (Exception e)
            {
                if (throwError)
                    throw e;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Works like GetFirstStringFromExtArray, but the caller supplies the int key directly.
        /// </summary>
        public static string GetFirstStringFromExtArrayByInt(Hashtable extensions, int extensionId, bool throwError)
        {
            try
            {
                if (throwError)
                    return Convert.ToString(((Array)extensions[extensionId]).GetValue(0));
                else
                    if (extensions.ContainsKey(extensionId))
                        return Convert.ToString(((Array)extensions[extensionId]).GetValue(0));
                    else
                        return string.Empty;
            }
            catch (Exception e)
            {
                if (throwError)
                    throw e;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// The non-throwing mode returns 0 both for a missing key and for a stored 0, so callers
        /// cannot tell the two apart. A first element that is a non-numeric string fails in
        /// Convert.ToInt32. It is rethrown or turned into 0, depending on throwError.
        /// </summary>
        public static int GetFirstInt32FromExtArray(Hashtable extensions, Enum myEnum, bool throwError)
        {
            try
            {
                if (throwError)
                    return Convert.ToInt32(GetExtArray(extensions, myEnum).GetValue(0));
                else
                    //If extension dont exist return '0'
                    if (extensions.ContainsKey(Convert.ToInt32(myEnum)))
                        return Convert.ToInt32(GetExtArray(extensions, myEnum).GetValue(0));
                    else
                        return 0;
            }
            catch (Exception e)
            {
                if (throwError)
                {
                    throw e;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Works like GetFirstInt32FromExtArray, with the int key supplied directly.
        /// </summary>
        public static int GetFirstInt32FromExtArrayByInt(Hashtable extensions, int extensionId, bool throwError)
        {
            try
            {
                if (throwError)
                    return Convert.ToInt32(((Array)extensions[extensionId]).GetValue(0));
                else
                    //If extension dont exist return '0'
                    if (extensions.ContainsKey(extensionId))
                        return Convert.ToInt32(((Array)extensions[extensionId]).GetValue(0));
                    else
                        return 0;
            }
            catch (Exception e)
            {
                if (throwError)
                {
                    throw e;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Has no ContainsKey check: a missing key returns null rather than throwing. A stored
        /// value that is not an Array throws InvalidCastException.
        /// </summary>
        public static Array GetExtArray(Hashtable extensions, Enum myEnum)
        {
            int enumValue = Convert.ToInt32(myEnum);
            return (Array)extensions[enumValue];
        }

        /// <summary>
        /// Get an extension value from a datatem with extension on server side.
        /// </summary>
        /// <param name="ex">Extension name, value from ExtensionsServerBM</param>
        /// <param name="id">Id to object</param>
        /// <returns>First value in extension, if extension not exist Empty is returns.</returns>
        public static string GetExtension(prileno.vCCAPI.Common.Extensions.ExtensionsServerBM ex, int id)
        {
            // Only MACAddress, IPAddress and SubnetMask are read; any other member falls to
            // default and returns "". Each case fetches the extension twice, once for the null
            // test and once to read element 0.
            switch (ex)
            {
#region ExtensionsServerBM.MACAddress
                case prileno.vCCAPI.Common.Extensions.ExtensionsServerBM.MACAddress:
                    try
                    {
                        if (ExtensionAccessor.Extensions.GetDataItemExtensions(id, (int)prileno.vCCAPI.Common.Extensions.ExtensionsServerBM.MACAddress) != null)
                        {
                            // Removes colons and hyphens, so "AA:BB:CC" or "AA-BB-CC" both become
                            // "AABBCC".
                            return (Convert.ToString(ExtensionAccessor.Extensions.GetDataItemExtensions(id, (int)prileno.vCCAPI.Common.Extensions.ExtensionsServerBM.MACAddress)[0])).Replace(":", "").Replace("-", "");
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    catch (Exception)
                    {
                        // Also reached when ExtensionAccessor.Extensions is null or the returned
                        // array is empty.
                        return string.Empty;
                    }
#endregion
#region ExtensionsServerBM.IPAddress
                case prileno.vCCAPI.Common.Extensions.ExtensionsServerBM.IPAddress:
                    try
                    {
                        if (ExtensionAccessor.Extensions.GetDataItemExtensions(id, (int)prileno.vCCAPI.Common.Extensions.ExtensionsServerBM.IPAddress) != null)
                        {
                            return Convert.ToString(ExtensionAccessor.Extensions.GetDataItemExtensions(id, (int)prileno.vCCAPI.Common.Extensions.ExtensionsServerBM.IPAddress)[0]);
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    catch (Exception)
                    {
                        return string.Empty;
                    }
#endregion
#region ExtensionsServerBM.SubnetMask
                case prileno.vCCAPI.Common.Extensions.ExtensionsServerBM.SubnetMask:
                    try
                    {
                        if (ExtensionAccessor.Extensions.GetDataItemExtensions(id, (int)prileno.vCCAPI.Common.Extensions.ExtensionsServerBM.SubnetMask) != null)
                        {
                            return Convert.ToString(ExtensionAccessor.Extensions.GetDataItemExtensions(id, (int)prileno.vCCAPI.Common.Extensions.ExtensionsServerBM.SubnetMask)[0]);
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    catch (Exception)
                    {
                        return string.Empty;
                    }
#endregion
                default:
                    return string.Empty;
            }
        }
    };
}
