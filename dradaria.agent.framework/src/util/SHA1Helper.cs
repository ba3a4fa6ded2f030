using System;
using System.Security.Cryptography;
using System.Text;

namespace dradaria.agent.framework.util
{
    public static class SHA1Helper
    {
        /// <summary>
        /// Hex SHA-1 of the file's content.
        /// </summary>
        public static string encodeFile(string path, AgentLog logger)
        {
            using (SHA1 sha1 = SHA1.Create())
            using (System.IO.FileStream stream = System.IO.File.OpenRead(path))
            {
                return BitConverter.ToString(sha1.ComputeHash(stream)).Replace("-", "");
            }
        }

        /// <summary>
        /// Hex SHA-1 of the text's UTF-8 bytes.
        /// </summary>
        public static string encodeString(string text, AgentLog logger)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                return BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }
    }
}
