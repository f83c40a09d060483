/*
 * Computes a file's MD5 digest, either as raw bytes or as the text the updater compares against
 * the manifest HashCode values. Both methods return null when the file does not exist.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Update
{
    public class HashFileHelper
    {
        /// <summary>
        /// 获取文件的MD5值
        /// </summary>
        /// <param name="fileName">包含路径的文件名</param>
        /// <returns>MD5对象</returns>
        public static byte[] GetHashFileByte(string fileName)
        {
            if (!File.Exists(fileName)) return null;

            // The whole file is read into memory before hashing.
            byte[] buf = File.ReadAllBytes(fileName);
            byte[] hash = MD5.Create().ComputeHash(buf);
            return hash;
        }

        /// <summary>
        /// 获取文件的MD5值
        /// </summary>
        /// <param name="fileName">包含路径的文件名</param>
        /// <returns>MD5字符串，文件不存在时为null</returns>
        public static string GetHashFileString(string fileName)
        {
            byte[] bt = GetHashFileByte(fileName);
            // BitConverter gives uppercase hex pairs joined by hyphens; the caller compares this
            // text exactly against the trimmed manifest value.
            return bt == null ? null : BitConverter.ToString(bt, 0, bt.Length);
        }
    }
}
