// Stand-in for the ADSI type library (activeds.tlb, imported as namespace vActiveDs): the COM
// interfaces of Active Directory objects that DirProviderLDAP and GlobalDirEntryLDAP read. There is
// no directory service behind it: NameTranslateClass finds no name and says so with the error ADSI
// gives for an unknown name; the interfaces are only ever reached through casts of
// DirectoryEntry.NativeObject, which no ADSI object backs here.
namespace vActiveDs
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	/// <summary>
	/// An Active Directory user object.
	/// </summary>
	public interface IADsUser
	{
		bool AccountDisabled { get; set; }
		bool IsAccountLocked { get; set; }
		object Get(string bstrName);
		void SetInfo();
		void SetPassword(string NewPassword);
		void ChangePassword(string bstrOldPassword, string bstrNewPassword);
	}

	/// <summary>
	/// Translates directory names between formats (ADS_NAME_INITTYPE_*, ADS_NAME_TYPE_*).
	/// </summary>
	public interface IADsNameTranslate
	{
		void Init(int lnSetType, string bstrADsPath);
		void Set(int lnSetType, string bstrADsPath);
		string Get(int lnFormatType);
	}

	/// <summary>
	/// The name translator. No directory answers here, so no name is ever found: Set and Get fail
	/// with ERROR_DS_NAME_ERROR_NOT_FOUND as ADSI does for a name it cannot find.
	/// </summary>
	public class NameTranslateClass : IADsNameTranslate
	{
		private const int E_DS_NAME_ERROR_NOT_FOUND = unchecked((int)0x80072114);

		public void Init(int lnSetType, string bstrADsPath)
		{
		}

		public void Set(int lnSetType, string bstrADsPath)
		{
			throw new COMException("Name translation: Could not find the name or insufficient right to see name. (" + bstrADsPath + ")", E_DS_NAME_ERROR_NOT_FOUND);
		}

		public string Get(int lnFormatType)
		{
			throw new COMException("Name translation: Could not find the name or insufficient right to see name.", E_DS_NAME_ERROR_NOT_FOUND);
		}
	}

	/// <summary>
	/// The ntSecurityDescriptor of a directory object.
	/// </summary>
	public interface SecurityDescriptor
	{
		object DiscretionaryAcl { get; }
	}

	/// <summary>
	/// An access control list; enumerates IADsAccessControlEntry items.
	/// </summary>
	public interface IADsAccessControlList : IEnumerable
	{
	}

	public interface IADsAccessControlEntry
	{
		int AceType { get; }
		string ObjectType { get; }
		string Trustee { get; }
	}

	/// <summary>
	/// IADsLargeInteger: a 64-bit directory value in two 32-bit halves.
	/// </summary>
	public class LargeIntegerClass
	{
		public int HighPart { get; set; }
		public int LowPart { get; set; }
	}
}
