using System;
using System.Collections;

namespace prileno.vCCCommonLib.Factory.Security
{
	/// <summary>
	/// A class that represents a security function
	/// </summary>
	[Serializable()]
	public class SecurityFunction : ICloneable
	{
		#region members

		private string m_SecFunctionUniqueId;
		private string m_DisplayText;
		private string m_CategoryName;
		private ArrayList m_ChildFunctions;

		#endregion members

		#region constructors

		/// <summary>
		/// create a new instance of this class
		/// </summary>
		/// <param name="secFunctionUniqueId">id for this function</param>
		public SecurityFunction(string secFunctionUniqueId, string displayText)
		{
			m_SecFunctionUniqueId = secFunctionUniqueId;
			m_DisplayText = displayText;
		}

		#endregion constructors

		#region properties

		/// <summary>
		/// Gets the unique identifier that was used to create this function
		/// </summary>
		public string SecFunctionUniqueId { get { return m_SecFunctionUniqueId; } }

		/// <summary>
		/// Gets the display text of this security function
		/// </summary>
		public string DisplayText {	get { return m_DisplayText; } }

		/// <summary>
		/// Gets or sets the category name for this functions
		/// </summary>
		public string CategoryName { get { return m_CategoryName; } set { m_CategoryName = value; } }

		/// <summary>
		/// Gets or sets a collection of child functions
		/// </summary>
		public ArrayList ChildFunctions { get { return m_ChildFunctions; } set { m_ChildFunctions = value; } }

		#endregion properties

		#region overrides


		#region Equals

		/// <summary>
		/// Check to quale Class Object
		/// </summary>
		/// <param name="obj">The Class Object to check</param>
		/// <returns>true if the Object ist Equal</returns>
		public override bool Equals(object obj)
		{
			// Only the unique id is compared. Display text, category and child functions play no
			// part in equality.
			if (!(obj is SecurityFunction))
				return false;

			SecurityFunction other = (SecurityFunction)obj;
			if (other.SecFunctionUniqueId == this.SecFunctionUniqueId)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Calculation of the HashCode
		/// </summary>
		/// <returns>The calculated HashCode</returns>
		public override int GetHashCode()
		{
			// Reference-based hash code, so equal functions with different instances do not match
			// as hash keys.
			return base.GetHashCode();
		}

		#endregion

		#region Clone

		/// <summary>
		/// Clone the Item
		/// </summary>
		public Object Clone()
		{
			// CategoryName and ChildFunctions are never set by the constructor. Where either is
			// still null, the clone keeps it null.
			SecurityFunction toReturn = new SecurityFunction(SecFunctionUniqueId, (string) DisplayText.Clone());
			toReturn.CategoryName = CategoryName == null ? null : (string) CategoryName.Clone();
			// ArrayList.Clone is shallow, so the clone gets its own list, but that list holds the
			// same child SecurityFunction objects as the original.
			toReturn.ChildFunctions = ChildFunctions == null ? null : (ArrayList) ChildFunctions.Clone();
			return toReturn;
		}

		#endregion Clone

		#endregion overrides
	}
}
