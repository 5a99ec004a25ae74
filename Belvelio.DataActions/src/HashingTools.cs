/*
 * Hashes the UTF-8 bytes of a string with MD5 and returns the digest as lowercase hexadecimal
 * text.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Belvelio.DataActions
{
    public class HashingTools
    {
        static public string GetMD5Hash(string input)
        {
            MD5 md5Hasher = new MD5CryptoServiceProvider();
            byte[] encp = Encoding.UTF8.GetBytes(input);
            encp = md5Hasher.ComputeHash(encp);
            StringBuilder sb = new StringBuilder();
            // Each of the 16 digest bytes becomes two hex digits, so the result always has 32
            // characters.
            foreach (byte encriptedByte in encp)
                sb.Append(encriptedByte.ToString("x2").ToLower());
            return sb.ToString();
        }
    
    }
}
