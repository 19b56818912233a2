/*
 * Plain data record for a video file kept locally: identifier, name, paths, size, length, checksum
 * bytes, type, time added, remote file and an upload flag. It holds no logic.
 */
using System;

namespace CYTAVIO.Authware.DataModel
{
    /// <summary>
    /// 本地视频
    /// </summary>
    public class LocalVideo
    {
        public Guid VideoID { get; set; }
        public string VideoName { get; set; }
        public string VideoPath { get; set; }
        public string FileName { get; set; }
        public string SourceFile { get; set; }
        public long FileSize { get; set; }
        public int TimeLength { get; set; }
        public byte[] CheckSum { get; set; }
        public string VideoType { get; set; }
        public DateTime AddTime { get; set; }
        public string RemoteFile { get; set; }
        public bool IsUploaded { get; set; }
    }
}
