using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace GameDataEditor {
	[System.Serializable]
	public class GDECrypto
	{
		/// <summary>
		/// The encyption/decryption key length.
		/// </summary>
		public const int KEY_LENGTH = 256;
		
		/// <summary>
		/// The salt.
		/// </summary>
		public byte[] Salt;
		
		/// <summary>
		/// The initialization vector.
		/// </summary>
		public byte[] IV;
		
		/// <summary>
		/// The password used to encrypt/decrypt.
		/// </summary>
		public string Pass;
		
		/// <summary>
		/// Decrypt the specified cipherTextBytes.
		/// </summary>
		/// <param name="cipherTextBytes">
		/// Cipher text as bytes.
		/// </param>
		public string Decrypt (byte[] cipherTextBytes)
		{
			string plainText = string.Empty;
			
			try {
				
				// The key is 256 / 8 = 32 bytes, derived from Pass and Salt.
				Rfc2898DeriveBytes pass = new Rfc2898DeriveBytes (this.Pass, this.Salt);
				byte[] keyBytes = pass.GetBytes (GDECrypto.KEY_LENGTH / 8);
				// CBC padding means the plaintext is never longer than the ciphertext; byteCount
				// trims the unused tail.
				byte[] plainTextBytes = new byte[cipherTextBytes.Length];
				
				using (RijndaelManaged symmetricKey = new RijndaelManaged()) {
					symmetricKey.Mode = CipherMode.CBC;
					
					using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor (keyBytes, this.IV)) {
						using (MemoryStream memoryStream = new MemoryStream (cipherTextBytes)) {
							using (CryptoStream cryptoStream = new CryptoStream (memoryStream, decryptor, CryptoStreamMode.Read)) {
									
								int byteCount = cryptoStream.Read (plainTextBytes, 0, plainTextBytes.Length);
								plainText = Encoding.UTF8.GetString(plainTextBytes, 0, byteCount);
								
							}
						}
					}
				}
			} catch (Exception exc) {
				// Failures are logged, not thrown, so the caller gets back whatever plainText
				// held.
				Debug.LogException(exc);
			}
			
			return plainText;
		}
	}
}
