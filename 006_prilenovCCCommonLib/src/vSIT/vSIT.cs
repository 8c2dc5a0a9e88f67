namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// Encrypts and decrypts the passwords of database connection strings through the vSIT
	/// library (vSecureIT), whose text form ConnectionProperties.PasswordBase64 reads back.
	/// </summary>
	public static class vSIT
	{
		/// <summary>
		/// Returns the encrypted Base64 text of a clear text password.
		/// </summary>
		public static string Encrypt(string clearText)
		{
			return global::prileno.vSIT.vSecureIT.Encrypt(clearText);
		}

		/// <summary>
		/// Returns the clear text of a password encrypted by Encrypt.
		/// </summary>
		public static string Decrypt(string encrypted)
		{
			return global::prileno.vSIT.vSecureIT.Decrypt(encrypted);
		}
	}
}
