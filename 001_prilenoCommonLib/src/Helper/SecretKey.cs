using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace prileno.CommonLib.Helper
{
	/// <summary>
	/// Symmetric encryption (AES) of short texts such as stored passwords, with the library's own
	/// key. The result is Base64, so it can stand inside a connection string or an XML value.
	/// </summary>
	public static class SecretKey
	{
		private const string KEY_PHRASE = "prileno.CommonLib.SecretKey";
		private static readonly byte[] KEY_SALT = Encoding.UTF8.GetBytes("prileno.CommonLib");

		/// <summary>
		/// Encrypts UTF-8 text; a new random IV leads the cipher text.
		/// </summary>
		public static string EncryptData(string clearText)
		{
			using (Rijndael aes = CreateCipher())
			{
				aes.GenerateIV();
				using (MemoryStream ms = new MemoryStream())
				{
					ms.Write(aes.IV, 0, aes.IV.Length);
					using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] data = Encoding.UTF8.GetBytes(clearText);
						cs.Write(data, 0, data.Length);
					}
					return Convert.ToBase64String(ms.ToArray());
				}
			}
		}

		/// <summary>
		/// Reverses EncryptData. Text that was not made by EncryptData throws.
		/// </summary>
		public static string DecryptData(string cipherText)
		{
			byte[] data = Convert.FromBase64String(cipherText);
			using (Rijndael aes = CreateCipher())
			{
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(data, iv, iv.Length);
				aes.IV = iv;
				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
					{
						cs.Write(data, iv.Length, data.Length - iv.Length);
					}
					return Encoding.UTF8.GetString(ms.ToArray());
				}
			}
		}

		private static Rijndael CreateCipher()
		{
			Rijndael aes = new RijndaelManaged();
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			aes.Key = new Rfc2898DeriveBytes(KEY_PHRASE, KEY_SALT, 1000).GetBytes(32);
			return aes;
		}
	}
}
