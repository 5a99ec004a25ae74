namespace Nap.Util
{
	using System;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// Base-32 encoding (RFC 4648 alphabet, no padding) used to turn identity digests
	/// into names that are safe for directories and registry subkeys.
	/// </summary>
	public class Base32
	{
		private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

		/// <summary>
		/// Encodes the bytes five bits at a time, most significant bit first.
		/// </summary>
		public static string ToBase32String(byte[] bytes)
		{
			StringBuilder text = new StringBuilder((bytes.Length * 8 + 4) / 5);
			int buffer = 0;
			int bits = 0;
			foreach (byte b in bytes)
			{
				buffer = (buffer << 8) | b;
				bits += 8;
				while (bits >= 5)
				{
					bits -= 5;
					text.Append(Alphabet[(buffer >> bits) & 31]);
				}
			}
			if (bits > 0)
			{
				text.Append(Alphabet[(buffer << (5 - bits)) & 31]);
			}
			return text.ToString();
		}

		/// <summary>
		/// Returns the base-32 form of the SHA-1 digest of the UTF-8 text.
		/// </summary>
		public static string GetBase32Hash(string text)
		{
			using (SHA1 sha1 = SHA1.Create())
			{
				return ToBase32String(sha1.ComputeHash(Encoding.UTF8.GetBytes(text)));
			}
		}
	}
}
