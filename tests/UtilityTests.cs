/*
 * Checks the utility library: how LogInfo builds its text and level, how IniFile writes and reads
 * keys, where GetDefaultFilePath looks, and a file's MD5. The path test uses the user's real
 * config file at ConfigFilePath, so it saves that file's text first and restores it afterwards.
 */
using System;
using System.IO;
using System.Text;
using CYTAVIO.Authware.Utility;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// Matches any non-empty bracketed text without ']' followed by "---", so a line like
        /// "[x]---started" passes whatever the bracket holds.
        /// </summary>
        private const string TimePrefix = @"^\[[^\]]+\]---";

        [Fact]
        public void LogInfoFormatting()
        {
            var log = new LogInfo("started");
            Assert.Matches(TimePrefix + "started$", log.Message);
            Assert.Equal(LogInfoLevel.Normal, log.Level);

            // A single int is the level, not a format argument.
            log = new LogInfo("{0} failed", 5);
            Assert.Equal(5, log.Level);
            // The message keeps "{0}" as written, so the pattern escapes the braces.
            Assert.Matches(TimePrefix + @"\{0\} failed$", log.Message);

            log = new LogInfo("{0} failed", "Save");
            // With a string argument the text is formatted and the level is 0.
            Assert.Equal(0, log.Level);
            Assert.Matches(TimePrefix + "Save failed$", log.Message);

            // Braces inside a formatted argument are not read as placeholders.
            Assert.Matches(TimePrefix + @"a\{1\}b$", log.AddLog("{0}", "a{1}b"));
            // Passing false gives the formatted text with no time prefix.
            Assert.Equal("plain a{1}b", log.AddLog("plain {0}", false, "a{1}b"));
            Assert.Throws<FormatException>(() => log.AddLog("{0} {1}", "one"));

            // Null or empty keeps Message, except AddLog(string, bool), which overwrites it.
            Assert.Equal("no time", log.AddLog("no time", false));
            Assert.Equal("no time", log.AddLog(null));
            Assert.Equal("no time", log.AddLog("", "x"));
            Assert.Equal("no time", log.AddLog(null, true, "x"));
            Assert.Null(log.AddLog(null, true));
        }

        [Fact]
        public void IniFileAndDefaultFilePath()
        {
            string file = Path.GetTempFileName();
            // GetTempFileName creates the file, so it is deleted to start from no file at all,
            // where a read gives an empty string.
            File.Delete(file);
            try
            {
                Assert.Equal("", IniFile.IniReadValue(file, "Missing"));
                IniFile.IniWriteValue(file, "Audio", "Mic A");
                IniFile.IniWriteValue(file, "Path", "D:\\rec\\");
                // A second write to Audio replaces the first value, so the read below sees only
                // "Mic B".
                IniFile.IniWriteValue(file, "Audio", "Mic B");
                Assert.Equal("Mic B", IniFile.IniReadValue(file, "Audio"));
                Assert.Equal("D:\\rec\\", IniFile.IniReadValue(file, "Path"));
                Assert.Equal("", IniFile.IniReadValue(file, "Missing"));
            }
            finally
            {
                File.Delete(file);
            }

            string config = Utility.Utility.ConfigFilePath;
            // Null means no config file existed, so the finally block deletes the file instead of
            // writing old text back.
            string saved = File.Exists(config) ? File.ReadAllText(config) : null;
            try
            {
                File.Delete(config);
                Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Utility.Utility.GetDefaultFilePath());
                // The stored value comes back exactly as written, with mixed separators and the
                // trailing backslash.
                IniFile.IniWriteValue(config, Utility.Utility.SaveFilePathConfigName, "/tmp/lessons\\");
                Assert.Equal("/tmp/lessons\\", Utility.Utility.GetDefaultFilePath());
            }
            finally
            {
                if (saved == null) File.Delete(config); else File.WriteAllText(config, saved);
            }
        }

        [Fact]
        public void Md5OfFile()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "abc", Encoding.ASCII);
                // BitConverter gives upper-case bytes joined by dashes, e.g. "90-01-50...";
                // removing the dashes and lowering the case gives the usual hex digest of "abc".
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72",
                    BitConverter.ToString(Utility.MD5.ComputeFile(file)).Replace("-", "").ToLower());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
