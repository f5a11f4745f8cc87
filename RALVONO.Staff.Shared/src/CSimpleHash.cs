/*
 * Produces and checks salted hashes stored as one Base64 string. ComputeHash appends the salt to
 * the UTF-8 text and hashes it with the named algorithm: SHA1, SHA256, SHA384 or SHA512, with any
 * other or null name falling back to MD5. It returns Base64 of the digest followed by the salt.
 * VerifyHash decodes such a string, takes everything after the digest length as the salt,
 * recomputes with it and compares the strings, so both calls need the same algorithm name.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace RALVONO.Staff.Shared {

	public class CSimpleHash {
		public static string ComputeHash(string plainText, 
			string hashAlgorithm, 
			byte[] saltBytes )	{
			// With no salt given, a new random one is made: sizeBytes[0] % 4 is 0 to 3, so the
			// salt is 4 to 7 bytes, and GetNonZeroBytes makes every salt byte non-zero. Passing a
			// salt, as VerifyHash does, makes the result repeatable.
			if (saltBytes == null) {
				int minSaltSize = 4;
				int maxSaltSize = 8;

				// Initialize a random number generator.
				RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

				byte[] sizeBytes = new byte[1];
				rng.GetBytes(sizeBytes);
				int saltSize = minSaltSize + sizeBytes[0] % (maxSaltSize - minSaltSize);

				// Allocate a byte array, which will hold the salt.
				saltBytes = new byte[saltSize];
				
				// Fill the salt with random value.
				rng.GetNonZeroBytes(saltBytes);
				rng.Dispose();
			}

			// Convert plain text into a byte array.
			byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

			// Allocate array, which will hold plain text and salt.
			byte[] plainTextWithSaltBytes = new byte[plainTextBytes.Length + saltBytes.Length];

			// Copy plain text bytes into resulting array.
			for (int i=0; i<plainTextBytes.Length ; i++) {
				plainTextWithSaltBytes[i] = plainTextBytes[i];
			}

			// Append salt bytes to the resulting array.
			for (int i=0; i<saltBytes.Length; i++) {
				plainTextWithSaltBytes[plainTextBytes.Length + i] = saltBytes[i];
			}

			// Because we support multiple hashing algorithms, we must define
			// hash object as a common (abstract) base class. We will specify the
			// actual hashing algorithm class later during object creation.
			HashAlgorithm hash;

			// A null name is treated as empty, which falls to the MD5 default, and ToUpper makes
			// the names case-insensitive.
			if (hashAlgorithm == null) {
				hashAlgorithm = "";
			}

			// Initialize appropriate hashing algorithm class.
			switch (hashAlgorithm.ToUpper()) {
				case "SHA1":
					hash = new SHA1Managed();
					break;
				
				case "SHA256":
					hash = new SHA256Managed();
					break;
				
				case "SHA384":
					hash = new SHA384Managed();
					break;

				case "SHA512":
					hash = new SHA512Managed();
					break;

				default:
					hash = new MD5CryptoServiceProvider();
					break;
			}

			// Compute hash value of our plain text with appended salt.
			byte[] hashBytes = hash.ComputeHash(plainTextWithSaltBytes);
			hash.Dispose();

			// Create array which will hold hash and original salt bytes.
			byte[] hashWithSaltBytes = new byte[hashBytes.Length + saltBytes.Length];

			// Copy hash bytes into resulting array.
			for (int i=0; i<hashBytes.Length; i++) {
				hashWithSaltBytes[i] = hashBytes[i];
			}

			// Append salt bytes to the result.
			for (int i=0; i<saltBytes.Length; i++) {
				hashWithSaltBytes[hashBytes.Length + i] = saltBytes[i];
			}

			// Convert result into a base64-encoded string.
			string hashValue = Convert.ToBase64String (hashWithSaltBytes);

			// Return the result.
			return hashValue;
		}

		/// <summary>
		/// A hashString that is not valid Base64 makes Convert.FromBase64String throw a
		/// FormatException instead of returning false.
		/// </summary>
		public static bool VerifyHash(string plainText, string hashAlgorithm, string hashString) {
			// Convert base64-encoded hash value into a byte array.
			byte[] hashWithSaltBytes = Convert.FromBase64String(hashString);

			// We must know size of hash (without salt).
			int hashSizeInBits;

			if (hashAlgorithm == null) {
				hashAlgorithm = "";
			}

			// Initialize appropriate hashing algorithm class.
			switch (hashAlgorithm.ToUpper()) {
				// These sizes must match the algorithms chosen in ComputeHash, since they mark
				// where the digest ends and the salt begins. SHA256 gives 32 bytes, so a 38-byte
				// value holds a 6-byte salt.
				case "SHA1":
					hashSizeInBits = 160;
					break;
				
				case "SHA256":
					hashSizeInBits = 256;
					break;
				
				case "SHA384":
					hashSizeInBits = 384;
					break;

				case "SHA512":
					hashSizeInBits = 512;
					break;

				default:
					hashSizeInBits = 128;
					break;
			}

			// Convert size of hash from bits to bytes.
			int hashSizeInBytes = hashSizeInBits / 8;
			
			// Make sure that the specified hash value is long enough.
			if (hashWithSaltBytes.Length < hashSizeInBytes) {
				// A value exactly the digest length passes this check and gives an empty salt.
				return false;
			}

			// Allocate array to hold original salt bytes retrieved from hash.
			byte[] saltBytes = new byte[hashWithSaltBytes.Length - hashSizeInBytes];

			// Copy salt from the end of the hash to the new array.
			for (int i=0; i<saltBytes.Length; i++) {
				// The recovered salt goes back into ComputeHash, which rebuilds the same
				// digest-plus-salt layout, so equal Base64 strings mean equal bytes.
				saltBytes[i] = hashWithSaltBytes[hashSizeInBytes + i];
			}

			// Compute a new hash string.
			string expectedHashString = ComputeHash(plainText, hashAlgorithm, saltBytes);

			// If the computed hash matches the specified hash,
			// the plain text value must be correct.
			return hashString == expectedHashString;
		}
	}
}
