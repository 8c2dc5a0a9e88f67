namespace prileno.jalraLiaCommonLib.Helper;

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Security.Principal;
using prileno.jalraLiaCommonLib.Dialogs;
using prileno.jalraLiaCommonLib.Interfaces;

//********************************************************************
public class UrlmonWrapper
{
	[DllImport("urlmon.dll", CharSet = CharSet.Unicode)]
	static extern int IsValidURL(IntPtr pBC, string szURL, int dwReserved);
	public static bool IsValidURL(string szURL)
	{
		return IsValidURL(IntPtr.Zero, szURL, 0) == 0;
	}
}

public class CryptoHelper
{
	#region Public Methods
	public CryptoHelper()
	{
	}

	public static SPResult EncryptWithPassword(XmlDocument xmlDoc, string fileName)
	{
		SymmetricAlgorithm	alg = GetSymemetrcPasswordProvider(true);

		if (alg == null)
			return SPResult.Cancelled;

		SPResult		result = SPResult.Ok;
		FileStream		fStream = null;
		CryptoStream	cryptoStream = null;

		try
		{
			fStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			cryptoStream = new CryptoStream(fStream, alg.CreateEncryptor(), CryptoStreamMode.Write);

			xmlDoc.Save(cryptoStream);
		}
		catch(Exception)
		{
			result = SPResult.Fail;
		}

		// The crypto stream is closed first so its final block reaches the file.
		if (cryptoStream != null)
			cryptoStream.Close();

		if (fStream != null)
			fStream.Close();

		return result;
	}

	public static SPResult DecryptWithPassword(string fileName, XmlDocument xmlDoc)
	{
		SymmetricAlgorithm alg = GetSymemetrcPasswordProvider(false);

		if (alg == null)
			return SPResult.Cancelled;

		SPResult		result = SPResult.Ok;
		FileStream		fStream = null;
		CryptoStream	cryptoStream = null;

		try
		{
			fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			cryptoStream = new CryptoStream(fStream, alg.CreateDecryptor(), CryptoStreamMode.Read);

			try
			{
				xmlDoc.Load(cryptoStream);

				if (cryptoStream != null)
					cryptoStream.Close();
			}
			catch (Exception)
			{
				result = SPResult.Fail_WrongPassword;
			}
		}
		catch (Exception)
		{
			result = SPResult.Fail;
		}

		if (fStream != null)
			fStream.Close();

		return result;
	}

	public static string mRemoteDecrypt(string strToDecrypt, string strSecret)
	{
		// An empty input, an empty secret or any failure all return the input unchanged.
		if (strToDecrypt == "" || strSecret == "")
			return strToDecrypt;

		try
		{
			RijndaelManaged rijndaelCipher = new RijndaelManaged();
			const int iInit = 16;
			MD5CryptoServiceProvider md5Data = new MD5CryptoServiceProvider();
			byte[] arrgbKey = md5Data.ComputeHash(Encoding.UTF8.GetBytes(strSecret));
			md5Data.Clear();

			// Input is base64 with a 16-byte IV followed by ciphertext. The key is the MD5 of the
			// secret, so 16 bytes.
			byte[] encryptedData = Convert.FromBase64String(strToDecrypt);
			MemoryStream ms = new MemoryStream(encryptedData);

			byte[] arrgbIV = new byte[iInit];
			ms.Read(arrgbIV, 0, iInit);
			rijndaelCipher.IV = arrgbIV;
			rijndaelCipher.Key = arrgbKey;

			CryptoStream cs = new CryptoStream(ms, rijndaelCipher.CreateDecryptor(), CryptoStreamMode.Read);
			byte[] plainText = new byte[ms.Length - iInit + 1];

			int decryptedCount = cs.Read(plainText, 0, plainText.Length);
			cs.Close();
			rijndaelCipher.Clear();

			return Encoding.UTF8.GetString(plainText, 0, decryptedCount);
		}
		catch (Exception) { }

		return strToDecrypt;
	}

	public static SPResult mRemoteAuthenticate(string strToDecrypt, ref string strSecret)
	{
		while (true)
		{
			string decrypted = mRemoteDecrypt(strToDecrypt, strSecret);

			// Prompts until decryption gives one of the two marker strings. strSecret returns the
			// secret that worked.
			if (decrypted == "ThisIsNotProtected" || 
				decrypted == "ThisIsProtected")
				return SPResult.Ok;

			PasswordDialog dlg = new PasswordDialog(false);

			if (dlg.ShowDialog() != DialogResult.OK)
				return SPResult.Cancelled;

			strSecret = dlg.Password;
		}
	}

	public static byte[] EncryptWithPassword(string data)
	{
		SymmetricAlgorithm alg = GetSymemetrcPasswordProvider(true);

		if (alg == null)
			return null;

		MemoryStream inStream = new MemoryStream();
		CryptoStream cryptoStream = new CryptoStream(inStream, alg.CreateEncryptor(), CryptoStreamMode.Write);
		UnicodeEncoding ue = new UnicodeEncoding();
		byte[] bData = ue.GetBytes(data);
		
		cryptoStream.Write(bData, 0, bData.Length);
		// The final padded block must be written before ToArray.
		cryptoStream.FlushFinalBlock();

		inStream.Position = 0;
		byte[] encryptedData = inStream.ToArray();

		cryptoStream.Close();
		inStream.Close();

		return encryptedData;
	}

	public static string DecryptWithPassword(byte[] bData)
	{
		SymmetricAlgorithm alg = GetSymemetrcPasswordProvider(false);

		if (alg == null)
			return "";

		MemoryStream outStream = new MemoryStream();
		outStream.Write(bData, 0, bData.Length);
		outStream.Position = 0;

		CryptoStream cryptoStream = new CryptoStream(outStream, alg.CreateDecryptor(), CryptoStreamMode.Read);
		// Plaintext is never longer than ciphertext, so bData.Length is enough.
		byte[] bDecryptedData = new byte[bData.Length];
		
		int nCounter = cryptoStream.Read(bDecryptedData, 0, bDecryptedData.Length);

		cryptoStream.Close();
		outStream.Close();

		UnicodeEncoding uEncoding = new UnicodeEncoding();
		return uEncoding.GetString(bDecryptedData, 0, nCounter);
	}
	#endregion

	#region private Methods
	private static SymmetricAlgorithm GetSymemetrcPasswordProvider(bool bConfirm)
	{
		PasswordDialog dlg = new PasswordDialog(bConfirm);

		if (dlg.ShowDialog() != DialogResult.OK)
			return null;

		UnicodeEncoding unicode = new UnicodeEncoding();
		// Passwords shorter than 256 chars are padded with spaces. The same password always yields
		// the same key and IV, so encrypt and decrypt agree.
		byte[] bPassword = unicode.GetBytes(dlg.Password.PadRight(256));

		SHA1Managed sha1 = new SHA1Managed();
		byte[] bHashPassword = sha1.ComputeHash(bPassword);

		// IV is the first 16 bytes of the 20-byte SHA-1 hash. The 32-byte key is the whole hash
		// followed by its first 12 bytes again.
		byte[] bIV = new byte[16];
		Array.Copy(bHashPassword, 0, bIV, 0, 16);
    
		byte[] bKey = new byte[32];
		Array.Copy(bHashPassword, 0, bKey, 0, 20);
		Array.Copy(bHashPassword, 0, bKey, 20, 12);

		// KeySize is assigned before Key and IV because setting KeySize discards the current key.
		return new RijndaelManaged{KeySize = 256, IV = bIV, Key = bKey};
	}

	public static string TripleDESEncrypt(string password, byte[] binPreSharedKey)
	{
		PasswordDeriveBytes HashKey = 
			new PasswordDeriveBytes(binPreSharedKey, null);
		byte[] IV = new Byte[8];

		byte[] derivedBytes = HashKey.CryptDeriveKey("TripleDES", "SHA1", 168, IV);

		MemoryStream oStream = new MemoryStream();

		TripleDESCryptoServiceProvider TripleDes = new 
			TripleDESCryptoServiceProvider();

		CryptoStream encryptor = new CryptoStream(oStream, 
			TripleDes.CreateEncryptor(derivedBytes, IV), 
			CryptoStreamMode.Write);

		byte[] passwordBytes = Encoding.Unicode.GetBytes(password);
		encryptor.Write(passwordBytes, 0, passwordBytes.Length);
		encryptor.Close();

		return Convert.ToBase64String(oStream.ToArray());
	}
	
	public static Byte[] GetCurrentUserSID()
	{
		WindowsIdentity self = WindowsIdentity.GetCurrent();

		uint cbSize = 0;

		//Check if the token info is valid
		if (!AdvapiWrapper.GetTokenInformation(self.Token,
			TokenInformationClass.TokenUser, null, 0, ref cbSize))
		{
			int dwErrorCode = Marshal.GetLastWin32Error();

			// The first call passes no buffer, so it is expected to fail with 122 and set cbSize
			// to the required size. Any other error is thrown.
			if (dwErrorCode != 122) // Not enough buffer size
				throw new Win32Exception(dwErrorCode);
		}

		byte[] userTokeBytes = new byte[cbSize];

		//Check for an error
		if (!AdvapiWrapper.GetTokenInformation(self.Token,
			TokenInformationClass.TokenUser, userTokeBytes, cbSize, ref cbSize))
		{
			int dwErrorCode = Marshal.GetLastWin32Error();
			throw new Win32Exception(dwErrorCode);
		}

		// TOKEN_USER starts with a SID_AND_ATTRIBUTES (a pointer plus attributes, padded to two
		// pointer widths), and the code takes the SID bytes as following it directly in the same
		// buffer. On 64-bit the header is 16 bytes, so a cbSize of 44 yields a 28-byte SID.
		int headerSize = IntPtr.Size * 2;
		byte[] bSID = new byte[cbSize - (uint)headerSize];
		Array.Copy(userTokeBytes, headerSize, bSID, 0, cbSize - (uint)headerSize);

		return bSID;
	}
	#endregion
}
