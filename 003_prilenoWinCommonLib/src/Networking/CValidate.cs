/*
 * Static checks that decide whether a string looks like a host name, a dotted IPv4 address, a MAC
 * address or an IPv4 subnet mask. The methods share no state, so they can be called in any order.
 * Three of them catch every exception and report it as false, so null input, too few parts or an
 * octet that does not fit a byte simply fail. IsFQDN instead lets its exception reach the caller.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace prileno.WinCommonLib.Networking
{
    public class CValidate
    {
        public CValidate()
        {
        }
        /// <summary>
        /// Returns true when the string holds no character outside ASCII letters, digits, the
        /// umlauts ÄäÜüÖö, dot, underscore and hyphen. An empty string therefore passes, and dot
        /// placement and length are not looked at. A null argument throws from Regex.IsMatch and is
        /// rethrown.
        /// </summary>
        public static bool IsFQDN(string strCheck)
        {
            try
            {
                return !System.Text.RegularExpressions.Regex.IsMatch(strCheck, "[^A-Za-z0-9ÄäÜüÖö._-]");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static bool IsIPAddress(string strAddress)
        {
            byte b;
            bool returnValue;
            string[] strAddressSplitted;
            char chrSingle;
            try
            {
                foreach (char chrSingle_loopVariable in strAddress)
                {
                    chrSingle = chrSingle_loopVariable;
                    if (!Char.IsDigit(chrSingle) && chrSingle != '.')
                        return false;
                }
                strAddressSplitted = strAddress.Split(".".ToCharArray());
                if (strAddressSplitted.Length > 4)
                    return false;

                b = Conversions.ToByte(strAddressSplitted[0]);
                if (b == 0)
                    return false;
                b = Conversions.ToByte(strAddressSplitted[1]);
                b = Conversions.ToByte(strAddressSplitted[2]);
                b = Conversions.ToByte(strAddressSplitted[3]);
                returnValue = true;
            }
            catch (Exception ex)
            {
                returnValue = false;
            }
            // return result        
            return returnValue;
        }
        /// <summary>
        /// Accepts six hex pairs split by ':' or '-', or twelve hex digits with no separator, in
        /// any case, because the input is upper-cased first. A colon anywhere makes ':' the only
        /// separator. A mixed form such as "AA:BB-CC-DD-EE-FF" therefore leaves dashes inside a
        /// part and fails.
        /// </summary>
        public static bool IsMacAddress(string strAddress)
        {
            bool returnValue;
            string[] strAddressSplitted;
            string strSingle;
            char chrSingle;
            try
            {
                strAddress = strAddress.ToUpper();
                // correct format XX-XX-XX-XX-XX-XX
                // correct format XX:XX:XX:XX:XX:XX
                // correct format XXXXXXXXXXXX
                if (strAddress.IndexOf(":") >= 0)
                    strAddressSplitted = strAddress.Split(":".ToCharArray());
                else
                    strAddressSplitted = strAddress.Split("-".ToCharArray());

                // Twelve characters without a separator are cut into six two-character pieces,
                // e.g. "001A2B3C4D5E" becomes 00,1A,2B,3C,4D,5E, so all three formats reach the
                // same checks below.
                if (strAddressSplitted.Length == 1 && strAddress.Length == 12)
                {
                    strAddressSplitted = new string[6];
                    strAddressSplitted[0] = strAddress.Substring(0, 2);
                    strAddressSplitted[1] = strAddress.Substring(2, 2);
                    strAddressSplitted[2] = strAddress.Substring(4, 2);
                    strAddressSplitted[3] = strAddress.Substring(6, 2);
                    strAddressSplitted[4] = strAddress.Substring(8, 2);
                    strAddressSplitted[5] = strAddress.Substring(10, 2);
                }

                if (strAddressSplitted.Length != 6)
                    return false;

                foreach (string strSingle_loopVariable in strAddressSplitted)
                {
                    strSingle = strSingle_loopVariable;
                    // Parts are only limited to at most two characters, so single digits as in
                    // "A-B-C-D-E-F" pass as well.
                    if (strSingle.Length > 2)
                        return false;
                    foreach (char chrSingle_loopVariable in strSingle.ToCharArray())
                    {
                        chrSingle = chrSingle_loopVariable;
                        if ("0123456789ABCDEF".IndexOf(chrSingle) == -1)
                            return false;
                    }
                }
                returnValue = true;
            }
            catch (Exception ex)
            {
                returnValue = false;
            }
            // return result        
            return returnValue;
        }
        public static bool IsSubnetMask(string strAddress)
        {
            byte b;
            bool returnValue;
            string[] strAddressSplitted;
            char chrSingle;
            try
            {
                foreach (char chrSingle_loopVariable in strAddress)
                {
                    chrSingle = chrSingle_loopVariable;
                    if (!Char.IsDigit(chrSingle) && chrSingle != '.')
                        return false;
                }
                strAddressSplitted = strAddress.Split(".".ToCharArray());
                if (strAddressSplitted.Length > 4)
                    return false;

                b = Conversions.ToByte(strAddressSplitted[0]);
                if (b == 0)
                    return false;
                uint mask = (uint)b << 24;
                b = Conversions.ToByte(strAddressSplitted[1]);
                mask |= (uint)b << 16;
                b = Conversions.ToByte(strAddressSplitted[2]);
                mask |= (uint)b << 8;
                b = Conversions.ToByte(strAddressSplitted[3]);
                mask |= b;
                // The ones of a mask must be contiguous from the top bit down.
                uint inv = ~mask;
                if ((inv & (inv + 1)) != 0)
                    return false;
                returnValue = true;
            }
            catch (Exception ex)
            {
                returnValue = false;
            }
            // return result        
            return returnValue;
        }
    }
}
