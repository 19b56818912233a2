/*
 * Shared settings and helpers: the config file beside the program, the key names stored in it, the
 * video save folder, and running a shell command.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 公共配置与方法
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 程序目录下的配置文件
        /// </summary>
        public static readonly string ConfigFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini");
        public const string AudioConfigName = "AudioDevice";
        public const string VideoConfigName = "VideoDevice";
        public const string SaveFilePathConfigName = "SaveFilePath";

        /// <summary>
        /// 暂时无法删除的文件
        /// </summary>
        public static readonly List<string> UsedFileList = new List<string>();

        /// <summary>
        /// 视频保存位置：配置文件中保存的文件夹，没有时为我的文档下的录课视频
        /// </summary>
        public static string GetDefaultFilePath()
        {
            string path = IniFile.IniReadValue(ConfigFilePath, SaveFilePathConfigName);
            // An empty or missing setting falls back to the documents folder; the folder is not
            // created here.
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "录课视频");
            }
            return path;
        }

        /// <summary>
        /// 通过命令行执行命令(如用关联程序打开视频)，不等待结束
        /// </summary>
        public static void ExecuteCommand(string command)
        {
            // cmd.exe from the system folder runs the command quoted after /c, e.g. a b becomes /c
            // "a b". It runs without a window, and the call does not wait for it.
            Process.Start(new ProcessStartInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\cmd.exe", "/c \"" + command + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            });
        }
    }
}
