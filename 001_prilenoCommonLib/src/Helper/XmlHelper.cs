using System;
using System.Xml;

namespace prileno.CommonLib.Helper
{
	/// <summary>
	/// Reads typed values from the child elements of an XML node and escapes text for XML.
	/// A missing child gives the type's empty value.
	/// </summary>
	public static class XmlHelper
	{
		/// <summary>
		/// Inner text of the first child element with the given name, or String.Empty if there is none.
		/// </summary>
		public static string GetStringFromXmlChild(XmlNode node, string childName)
		{
			XmlNode child = node.SelectSingleNode(childName);
			if (child == null)
				return String.Empty;

			return child.InnerText;
		}

		/// <summary>
		/// "true"/"1" give true, a missing or empty child gives false.
		/// </summary>
		public static bool GetBoolFromXmlChild(XmlNode node, string childName)
		{
			string value = GetStringFromXmlChild(node, childName).Trim();
			if (value.Length == 0)
				return false;

			return XmlConvert.ToBoolean(value.ToLower());
		}

		/// <summary>
		/// A missing or empty child gives 0.
		/// </summary>
		public static int GetInt32FromXmlChild(XmlNode node, string childName)
		{
			string value = GetStringFromXmlChild(node, childName).Trim();
			if (value.Length == 0)
				return 0;

			return XmlConvert.ToInt32(value);
		}

		/// <summary>
		/// Escapes the five characters that XML reserves, e.g. "A &amp; B" for "A & B".
		/// </summary>
		public static string ReplaceSpecialChars(string text)
		{
			return text.Replace("&", "&amp;")
				.Replace("<", "&lt;")
				.Replace(">", "&gt;")
				.Replace("\"", "&quot;")
				.Replace("'", "&apos;");
		}

		/// <summary>
		/// Reverses ReplaceSpecialChars.
		/// </summary>
		public static string ReplaceSpecialCharsBack(string text)
		{
			return text.Replace("&lt;", "<")
				.Replace("&gt;", ">")
				.Replace("&quot;", "\"")
				.Replace("&apos;", "'")
				.Replace("&amp;", "&");
		}
	}
}
