using System;
using System.Security.Principal;

namespace prileno.vSIT2
{
	/// <summary>
	/// Protects the passwords the program stores. One of the Initialize methods sets the key of
	/// the session: the Windows account (Initialize), a password of the environment
	/// (InitializeWithPwd), a console user and password (InitializeWithUserPwd) or the standard
	/// password (InitializeWithStandardPwd). SetClearTextPassword / GetClearTextPassword work with
	/// that key; Encrypt / Decrypt give the portable text form used for exports, backups and the
	/// database, which every installation can read.
	/// </summary>
	public static class vSecureIT2
	{
		/// <summary>
		/// The standard password is the name of this class, so it protects against reading at a
		/// glance only; the program offers it as the "clear text" protection mode.
		/// </summary>
		private static readonly string m_StandardPassword = typeof(vSecureIT2).FullName;

		private static byte[] m_SessionKey;
		private static byte[] m_PortableKey;

		#region Initialize

		/// <summary>
		/// Keys the session to the current Windows account (its SID). Mono has no SIDs, so there
		/// the account is named by domain and user name.
		/// </summary>
		public static void Initialize()
		{
			string account;
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				account = WindowsIdentity.GetCurrent().User.Value;
			}
			else
			{
				account = Environment.UserDomainName + "\\" + Environment.UserName;
			}
			m_SessionKey = SecureCipher.DeriveKey(account);
		}

		/// <summary>
		/// Keys the session to the standard password.
		/// </summary>
		public static void InitializeWithStandardPwd()
		{
			m_SessionKey = SecureCipher.DeriveKey(m_StandardPassword);
		}

		/// <summary>
		/// Keys the session to the given password.
		/// </summary>
		public static void InitializeWithPwd(string pwd)
		{
			m_SessionKey = SecureCipher.DeriveKey(pwd);
		}

		/// <summary>
		/// Keys the session to the given user name and password together.
		/// </summary>
		public static void InitializeWithUserPwd(string user, string pwd)
		{
			m_SessionKey = SecureCipher.DeriveKey(user + "\0" + pwd);
		}

		#endregion

		#region Session key

		/// <summary>
		/// Encrypts a clear text password with the session key. Null stays null.
		/// </summary>
		public static byte[] SetClearTextPassword(string clearText)
		{
			if (clearText == null)
				return null;
			return SecureCipher.Encrypt(SessionKey, clearText);
		}

		/// <summary>
		/// Decrypts a password encrypted with the session key. Null stays null; data of another
		/// key throws a CryptographicException.
		/// </summary>
		public static string GetClearTextPassword(byte[] password)
		{
			if (password == null)
				return null;
			return SecureCipher.Decrypt(SessionKey, password);
		}

		private static byte[] SessionKey
		{
			get
			{
				if (m_SessionKey == null)
					throw new InvalidOperationException("vSecureIT2 is not initialized.");
				return m_SessionKey;
			}
		}

		#endregion

		#region Portable text form

		/// <summary>
		/// Encrypts a clear text password into Base64 text with the portable key. Null and the
		/// empty string stay as they are.
		/// </summary>
		public static string Encrypt(string clearText)
		{
			if (string.IsNullOrEmpty(clearText))
				return clearText;
			return Convert.ToBase64String(SecureCipher.Encrypt(PortableKey, clearText));
		}

		/// <summary>
		/// Decrypts text written by Encrypt. Text of the older vSecureIT form throws a
		/// CryptographicException.
		/// </summary>
		public static string Decrypt(string encrypted)
		{
			if (string.IsNullOrEmpty(encrypted))
				return encrypted;
			return SecureCipher.Decrypt(PortableKey, Convert.FromBase64String(encrypted));
		}

		private static byte[] PortableKey
		{
			get
			{
				if (m_PortableKey == null)
					m_PortableKey = SecureCipher.DeriveKey(m_StandardPassword);
				return m_PortableKey;
			}
		}

		#endregion
	}
}
