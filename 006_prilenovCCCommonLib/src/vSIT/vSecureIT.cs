using System;
using prileno.vSIT2;

namespace prileno.vSIT
{
	/// <summary>
	/// The older password protection, kept for database connection passwords and for lists
	/// exported in the older form. Its key is derived from the name of this class, so every
	/// installation can read what another one wrote; it is not the key of vSecureIT2, whose
	/// Decrypt therefore rejects this form.
	/// </summary>
	public static class vSecureIT
	{
		private static byte[] m_Key;

		/// <summary>
		/// Encrypts a clear text password into Base64 text. Null and the empty string stay as
		/// they are.
		/// </summary>
		public static string Encrypt(string clearText)
		{
			if (string.IsNullOrEmpty(clearText))
				return clearText;
			return Convert.ToBase64String(SecureCipher.Encrypt(Key, clearText));
		}

		/// <summary>
		/// Decrypts text written by Encrypt; anything else throws a CryptographicException or a
		/// FormatException.
		/// </summary>
		public static string Decrypt(string encrypted)
		{
			if (string.IsNullOrEmpty(encrypted))
				return encrypted;
			return SecureCipher.Decrypt(Key, Convert.FromBase64String(encrypted));
		}

		private static byte[] Key
		{
			get
			{
				if (m_Key == null)
					m_Key = SecureCipher.DeriveKey(typeof(vSecureIT).FullName);
				return m_Key;
			}
		}
	}
}
