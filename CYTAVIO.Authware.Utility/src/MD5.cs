/*
 * Computes the MD5 digest of a whole file as 16 bytes. The file is opened read-only, and both the
 * stream and the hasher are disposed.
 */
using System.IO;

namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 文件校验码
    /// </summary>
    public static class MD5
    {
        /// <summary>
        /// 计算文件的MD5
        /// </summary>
        public static byte[] ComputeFile(string path)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return md5.ComputeHash(stream);
            }
        }
    }
}
