/*
 * Encrypts text with Rijndael in CBC mode into base64, and reverses it. Both directions build the
 * same cipher from a key derived from pass phrase, salt, hash algorithm and iteration count.
 * Decrypting therefore needs exactly the parameters used to encrypt.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TosifiInterfaces
{
	/// <summary>
	/// Symmetric (Rijndael, CBC) encryption of text into base64 and back.
	/// </summary>
	public static class Encryption
	{
		public static string Encrypt( string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize )
		{
			using ( ICryptoTransform encryptor = CreateCipher( passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize ).CreateEncryptor() )
			{
				byte[] plainBytes = Encoding.UTF8.GetBytes( plainText );
				// Text is UTF-8 encoded first, and TransformFinalBlock adds the cipher's default
				// PKCS7 padding.
				return Convert.ToBase64String( encryptor.TransformFinalBlock( plainBytes, 0, plainBytes.Length ) );
			}
		}

		public static string Decrypt( string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize )
		{
			using ( ICryptoTransform decryptor = CreateCipher( passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize ).CreateDecryptor() )
			{
				byte[] cipherBytes = Convert.FromBase64String( cipherText );
				return Encoding.UTF8.GetString( decryptor.TransformFinalBlock( cipherBytes, 0, cipherBytes.Length ) );
			}
		}

		/// <summary>
		/// The key is derived from the pass phrase and salt; the init vector's bytes are the IV.
		/// </summary>
		private static RijndaelManaged CreateCipher( string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize )
		{
			var password = new PasswordDeriveBytes( passPhrase, Encoding.ASCII.GetBytes( saltValue ), hashAlgorithm, passwordIterations );
			var cipher = new RijndaelManaged { Mode = CipherMode.CBC };
			// keySize is in bits, so 128 gives 16 key bytes.
			cipher.Key = password.GetBytes( keySize / 8 );
			// The IV is the init vector's ASCII bytes as they are, so it must be exactly 16 bytes
			// (the block size) or the setter throws.
			cipher.IV = Encoding.ASCII.GetBytes( initVector );
			return cipher;
		}
	}
}
