/*
 * Reads and writes key=value lines of a single-section config file. Every call reads the whole
 * file, and each write rewrites it completely.
 */
using System.Collections.Generic;
using System.IO;

namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 配置文件读写：一个固定节的ini文件，每行一个 key=value
    /// </summary>
    public static class IniFile
    {
        private const string Section = "[Config]";

        /// <summary>
        /// 读取配置值，没有时返回空字符串
        /// </summary>
        public static string IniReadValue(string filePath, string key)
        {
            if (!File.Exists(filePath)) return string.Empty;
            foreach (string line in File.ReadAllLines(filePath))
            {
                int index = line.IndexOf('=');
                // Keys are compared after trimming, and a line that starts with '=' or has none is
                // skipped; the first matching line wins.
                if (index > 0 && line.Substring(0, index).Trim() == key)
                {
                    return line.Substring(index + 1).Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 写入配置值
        /// </summary>
        public static void IniWriteValue(string filePath, string key, string value)
        {
            // A new file starts with the section header; an existing file is kept as it is, header
            // included.
            List<string> lines = File.Exists(filePath)
                ? new List<string>(File.ReadAllLines(filePath))
                : new List<string> { Section };
            int index = lines.FindIndex(line => line.Split('=')[0].Trim() == key);
            if (index < 0)
            {
                // An unknown key is appended after the last line.
                lines.Add(key + "=" + value);
            }
            else
            {
                lines[index] = key + "=" + value;
            }
            File.WriteAllLines(filePath, lines);
        }
    }
}
