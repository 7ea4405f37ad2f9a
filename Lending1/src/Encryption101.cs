/*
 * Converts strings to and from Base64 AES ciphertext. EncryptString uses the class's key field,
 * while DecryptString takes the key as an argument, so a round trip only works when the caller
 * passes the same key text. Both sides use a 16-byte IV of zeros and the library's default CBC
 * mode with PKCS7 padding.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Lending1
{
	public class Encryption101
	{
		public string EncryptString(string plainText)
		{
			byte[] iv = new byte[16];
			byte[] array;

			using (Aes aes = Aes.Create())
			{
				aes.Key = System.Text.Encoding.UTF8.GetBytes(key);
				aes.IV = iv;

				ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
					{
						using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
						{
							streamWriter.Write(plainText);
						}

						// The buffer is read only after the StreamWriter is disposed, which
						// flushes and closes the CryptoStream so the final padded block is
						// included.
						array = memoryStream.ToArray();
					}
				}
			}

			return Convert.ToBase64String(array);
		}

		public string DecryptString(string key, string cipherText)
		{
			byte[] iv = new byte[16];
			byte[] buffer = Convert.FromBase64String(cipherText);

			using (Aes aes = Aes.Create())
			{
				aes.Key = System.Text.Encoding.UTF8.GetBytes(key);
				aes.IV = iv;
				ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

				using (MemoryStream memoryStream = new MemoryStream(buffer))
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
					{
						using (StreamReader streamReader = new StreamReader(cryptoStream))
						{
							return streamReader.ReadToEnd();
						}
					}
				}
			}
		}

		/// <summary>
		/// Set key, (exactly 32 size)
		/// </summary>
		private string key = "PLACEHOLDER_KEY_32_CHARACTERS_00";
	}
}
