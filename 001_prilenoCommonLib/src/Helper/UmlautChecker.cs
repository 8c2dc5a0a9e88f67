/*
 * Escapes German text for HTML and URLs. CheckForUmlaute swaps ä, ö, ü in both cases and ß for
 * their HTML named entities. ToURLEncodedHexString percent-encodes each character outside ASCII
 * letters, digits and a small set of allowed punctuation, using the character's UTF-8 bytes.
 */
using System;
using System.Text;

namespace prileno.CommonLib.Helper
{
	/// <summary>
	/// Zusammenfassung für UmlautChecker.
	/// </summary>
	public class UmlautChecker
	{
		public UmlautChecker()
		{
		}

		/// <summary>
		/// Only these seven characters change; an ampersand already in the text is left as it is.
		/// </summary>
		public static string CheckForUmlaute(string str)
		{
			string tek = str;

			tek = tek.Replace("ä", "&auml;");
			tek = tek.Replace("Ä", "&Auml;");
			tek = tek.Replace("ö", "&ouml;");
			tek = tek.Replace("Ö", "&Ouml;");
			tek = tek.Replace("ü", "&uuml;");
			tek = tek.Replace("Ü", "&Uuml;");
			tek = tek.Replace("ß", "&szlig;");
			return tek;
		}

        public static string ToURLEncodedHexString(string s)
        {
            // Turn string into char array
            char[] chars = s.ToCharArray();

            // create a StringBuilder to hold the result
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < chars.Length; i++)
            {
                bool needToEncode = NeedToEncode(chars[i]);
                if (needToEncode)
                {
                    // Example: "ä" has the UTF-8 bytes C3 A4 and becomes "%c3%a4", since
                    // Convert.ToString gives lowercase hex; a space becomes "%20".
                    string encodedString = ToHexString(chars[i]);
                    sb.Append(encodedString);
                }
                else
                {
                    sb.Append(chars[i]);
                }
            }

            return sb.ToString();
        }

        private static bool NeedToEncode(char chr)
        {
            string reservedChars = "$-_.+!*'(),@=&";

            // Any character above 127 is encoded, even a letter, because char.IsLetterOrDigit
            // alone would keep letters such as ä.
            if (chr > 127)
                return true;
            if (char.IsLetterOrDigit(chr) || reservedChars.IndexOf(chr) >= 0)
                return false;

            return true;
        }

        private static string ToHexString(char chr)
        {
            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
            Byte[] encodedBytes = utf8.GetBytes(chr.ToString());

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < encodedBytes.Length; i++)
            {
                // The hex digits are zero-padded, so a byte below 0x10 still gives two digits,
                // e.g. a tab becomes "%09".
                sb.AppendFormat("%{0}", Convert.ToString(encodedBytes[i], 16).PadLeft(2, '0'));
            }

            return sb.ToString();
        }

    }




}
