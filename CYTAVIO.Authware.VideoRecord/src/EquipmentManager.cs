/*
 * Lists DirectShow video or audio input devices as Equipment entries with trimmed names, leaving
 * out two screen-capture filters by name. Both public methods share GetDeviceCollection, which
 * disposes each device after reading it.
 */
using System;
using System.Collections.Generic;
using DirectShowLib;

namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// 监视器设备管理器
    /// </summary>
    public sealed class EquipmentManager
    {



        /// <summary>
        /// 视频设备
        /// </summary>
        /// <returns></returns>
        public static List<Equipment> GetVideoInputDevice()
        {
            return GetDeviceCollection(DirectShowLib.FilterCategory.VideoInputDevice);
        }

        /// <summary>
        /// 获得设备管理
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        private static List<Equipment> GetDeviceCollection(Guid deviceType)
        {
            List<Equipment> list = new List<Equipment>();

            DsDevice[] capDevices;
            capDevices = DsDevice.GetDevicesOfCat(deviceType);

            // Index keeps the position in the full enumeration, so a skipped device leaves a gap:
            // with device 0 skipped, the first entry has Index 1, matching the position
            // ShowCapture looks up.
            for (int index = 0; index < capDevices.Length; index++)
            {
                DsDevice d = capDevices[index];

                if (d.Name.Trim() != "Bytescout Screen Capturing Filter" && d.Name.Trim() != "UScreenCapture" )
                {
                    list.Add(new Equipment() { Index = index, Name = d.Name.Trim() });
                }
                // Releases the device's moniker once its name is read.
                d.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取声音列表
        /// </summary>
        /// <returns></returns>
        public static List<Equipment> GetAudioInputDevice()
        {
            return GetDeviceCollection(DirectShowLib.FilterCategory.AudioInputDevice);
        }
      

       

    }
}
