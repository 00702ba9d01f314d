using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// Reversible cipher of the stored bank account and routing numbers (BankInformation,
	/// MemberAchInformation). The stored form is the Base64 text of the Triple DES cipher, which is
	/// how the callers tell it from a plain number (an '=' after the first character). The key is
	/// the club's own: 24 key bytes and 8 IV bytes in the file KEY_FILE of the working folder,
	/// made from random bytes the first time a number is encrypted.
	/// </summary>
	public class Security
	{
		private const string KEY_FILE = "ach.key";

		public string EncryptTripleDES(string plainText)
		{
			byte[] key = ReadKey(true);
			using (TripleDES des = TripleDES.Create())
			using (ICryptoTransform enc = des.CreateEncryptor(Part(key, 0, 24), Part(key, 24, 8)))
			{
				byte[] data = Encoding.UTF8.GetBytes(plainText);
				return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
			}
		}

		/// <summary>
		/// Text that is not in the stored form, or that no key of this club opens, is handed back
		/// as it is.
		/// </summary>
		public string DecryptTripleDES(string cipherText)
		{
			if (cipherText == null)
				return null;
			try
			{
				byte[] key = ReadKey(false);
				if (key == null)
					return cipherText;
				using (TripleDES des = TripleDES.Create())
				using (ICryptoTransform dec = des.CreateDecryptor(Part(key, 0, 24), Part(key, 24, 8)))
				{
					byte[] data = Convert.FromBase64String(cipherText);
					return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
				}
			}
			catch (Exception)
			{
				return cipherText;
			}
		}

		private static byte[] ReadKey(bool create)
		{
			if (File.Exists(KEY_FILE))
			{
				byte[] key = File.ReadAllBytes(KEY_FILE);
				if (key.Length != 32)
					throw new CryptographicException(KEY_FILE + " does not hold a key");
				return key;
			}
			if (!create)
				return null;
			byte[] newKey = new byte[32];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
				rng.GetBytes(newKey);
			File.WriteAllBytes(KEY_FILE, newKey);
			return newKey;
		}

		private static byte[] Part(byte[] source, int start, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(source, start, part, 0, length);
			return part;
		}
	}
}
