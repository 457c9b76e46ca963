/*
 * Turns a string into the lowercase hex text of its SHA-256 digest, computed over the string's
 * UTF-8 bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Phish_COP
{
    class HashMaker
    {
        public string ComputeSha256Hash(string rawData)
        {
            // Create a SHA256   
            using (SHA256 sha256Hash = SHA256.Create())
            {
                // ComputeHash - returns byte array  
                byte[] bytes = sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(rawData));

                // Convert byte array to a string   
                StringBuilder builder = new StringBuilder();
                // The 32 digest bytes each become two lowercase hex digits, so 0x0A becomes "0a"
                // and the result is 64 characters long.
                for (int i = 0; i < bytes.Length; i++)
                {
                    builder.Append(bytes[i].ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
