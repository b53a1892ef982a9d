/*
 * Hashes a file's contents with MD5, reading it as a stream, and returns the digest without
 * separators.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Zenrotro
{
    public static class CalcMD5
    {
        /// <summary>
        /// 文件的MD5, as upper-case hex.
        /// </summary>
        public static string MD5File(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                // BitConverter joins bytes with dashes, e.g. "0A-1B"; removing them leaves "0A1B",
                // 32 characters for MD5's 16 bytes.
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
            }
        }
    }
}
