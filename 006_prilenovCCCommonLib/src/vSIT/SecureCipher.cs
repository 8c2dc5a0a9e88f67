using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace prileno.vSIT2
{
	/// <summary>
	/// The cipher behind vSecureIT2 and vSecureIT: AES-256-CBC with a random IV, followed by an
	/// HMAC-SHA256 over IV and cipher text. Both keys are derived from a password with
	/// Rfc2898DeriveBytes, so the same password always gives the same keys and a wrong password
	/// or foreign data fails with a CryptographicException instead of giving garbage.
	/// </summary>
	internal static class SecureCipher
	{
		private const int IvLength = 16;
		private const int MacLength = 32;
		private const int Iterations = 10000;
		private static readonly byte[] m_Salt = Encoding.UTF8.GetBytes("prileno.vSIT.SecureCipher");

		/// <summary>
		/// Derives the 64 key bytes from a password: 32 for AES, then 32 for the HMAC.
		/// </summary>
		internal static byte[] DeriveKey(string password)
		{
			using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, m_Salt, Iterations, HashAlgorithmName.SHA256))
			{
				return kdf.GetBytes(64);
			}
		}

		/// <summary>
		/// Returns IV + cipher text + HMAC for the UTF-8 bytes of clearText.
		/// </summary>
		internal static byte[] Encrypt(byte[] key, string clearText)
		{
			byte[] clear = Encoding.UTF8.GetBytes(clearText);
			using (Aes aes = Aes.Create())
			{
				aes.Key = GetAesKey(key);
				aes.GenerateIV();
				using (MemoryStream stream = new MemoryStream())
				{
					stream.Write(aes.IV, 0, IvLength);
					using (ICryptoTransform encryptor = aes.CreateEncryptor())
					{
						byte[] cipher = encryptor.TransformFinalBlock(clear, 0, clear.Length);
						stream.Write(cipher, 0, cipher.Length);
					}
					byte[] mac = ComputeMac(key, stream.GetBuffer(), (int)stream.Length);
					stream.Write(mac, 0, MacLength);
					return stream.ToArray();
				}
			}
		}

		/// <summary>
		/// Checks the HMAC and decrypts data written by Encrypt with the same key.
		/// </summary>
		internal static string Decrypt(byte[] key, byte[] data)
		{
			if (data.Length < IvLength + 16 + MacLength)
				throw new CryptographicException("The encrypted data is too short.");

			int signedLength = data.Length - MacLength;
			byte[] mac = ComputeMac(key, data, signedLength);
			int difference = 0;
			for (int i = 0; i < MacLength; i++)
				difference |= mac[i] ^ data[signedLength + i];
			if (difference != 0)
				throw new CryptographicException("The data was not encrypted with this key.");

			using (Aes aes = Aes.Create())
			{
				aes.Key = GetAesKey(key);
				byte[] iv = new byte[IvLength];
				Buffer.BlockCopy(data, 0, iv, 0, IvLength);
				aes.IV = iv;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					byte[] clear = decryptor.TransformFinalBlock(data, IvLength, signedLength - IvLength);
					return Encoding.UTF8.GetString(clear);
				}
			}
		}

		private static byte[] GetAesKey(byte[] key)
		{
			byte[] aesKey = new byte[32];
			Buffer.BlockCopy(key, 0, aesKey, 0, 32);
			return aesKey;
		}

		private static byte[] ComputeMac(byte[] key, byte[] data, int length)
		{
			byte[] macKey = new byte[32];
			Buffer.BlockCopy(key, 32, macKey, 0, 32);
			using (HMACSHA256 hmac = new HMACSHA256(macKey))
			{
				return hmac.ComputeHash(data, 0, length);
			}
		}
	}
}
