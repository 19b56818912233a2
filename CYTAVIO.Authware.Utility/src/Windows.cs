/*
 * Changes display settings in the local machine registry: DirectDraw emulation on or off, and the
 * hardware acceleration level of the primary video adapter. It also ends processes named pps.
 * Every registry write goes through SetValue, which logs failures to Trace instead of throwing, so
 * callers continue even when a write is refused.
 */
using System.Diagnostics;
using Microsoft.Win32;

namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 系统显示设置：录制时关闭 DirectDraw/Direct3D 加速与显卡硬件加速，结束后恢复
    /// </summary>
    public static class Windows
    {
        private const string DirectDrawKey = @"SOFTWARE\Microsoft\DirectDraw";
        private const string EmulationOnly = "EmulationOnly";
        private const string VideoDeviceMapKey = @"HARDWARE\DEVICEMAP\VIDEO";
        private const string AccelerationLevel = "Acceleration.Level";
        /// <summary>
        /// 硬件加速级别：5为无加速
        /// </summary>
        private const int NoAcceleration = 5;

        /// <summary>
        /// 关闭 DirectDraw 与 Direct3D 加速
        /// </summary>
        public static void CloseDirect3DAndDraw()
        {
            // EmulationOnly 1 forces software emulation; 0 restores acceleration.
            SetValue(DirectDrawKey, EmulationOnly, 1);
        }

        /// <summary>
        /// 打开 DirectDraw 与 Direct3D 加速
        /// </summary>
        public static void OpenDirect3DAndDraw()
        {
            SetValue(DirectDrawKey, EmulationOnly, 0);
        }

        /// <summary>
        /// 关闭显卡硬件加速
        /// </summary>
        public static void DisableHardWareAccel()
        {
            string key = GetVideoDeviceKey();
            // Without a primary adapter entry nothing is changed.
            if (key != null)
            {
                SetValue(key, AccelerationLevel, NoAcceleration);
            }
        }

        /// <summary>
        /// 恢复显卡完全硬件加速
        /// </summary>
        public static void EnableHardWareAccel()
        {
            string key = GetVideoDeviceKey();
            if (key != null)
            {
                // Level 0 is full acceleration.
                SetValue(key, AccelerationLevel, 0);
            }
        }

        /// <summary>
        /// 结束名为 pps 的进程
        /// </summary>
        public static void KillPps()
        {
            foreach (Process process in Process.GetProcessesByName("pps"))
            {
                // Each process is killed on its own, so one failure does not stop the rest.
                try
                {
                    process.Kill();
                }
                catch
                {
                    Trace.WriteLine("无法结束进程 pps");
                }
            }
        }

        /// <summary>
        /// 主显卡的设置项，如 SYSTEM\CurrentControlSet\Control\Video\{...}\0000；没有时为null
        /// </summary>
        private static string GetVideoDeviceKey()
        {
            using (RegistryKey map = Registry.LocalMachine.OpenSubKey(VideoDeviceMapKey))
            {
                // The stored value is a kernel registry path. Stripping the \Registry\Machine\
                // prefix (case-insensitive) makes it usable with Registry.LocalMachine, and any
                // other form yields null.
                string path = map == null ? null : map.GetValue(@"\Device\Video0") as string;
                const string machine = @"\Registry\Machine\";
                return path != null && path.StartsWith(machine, System.StringComparison.OrdinalIgnoreCase)
                    ? path.Substring(machine.Length)
                    : null;
            }
        }

        private static void SetValue(string keyPath, string name, int value)
        {
            try
            {
                // CreateSubKey opens the key or creates it, and the value is always written as a
                // DWORD.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
                {
                    key.SetValue(name, value, RegistryValueKind.DWord);
                }
            }
            catch (System.Exception ex)
            {
                // 没有管理员权限时无法修改
                Trace.WriteLine(ex.Message);
            }
        }
    }
}
