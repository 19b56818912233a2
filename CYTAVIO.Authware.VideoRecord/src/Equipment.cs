namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// 音视频设备
    /// </summary>
    public class Equipment
    {
        /// <summary>
        /// 设备在完整设备列表中的位置
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string Name { get; set; }
    }
}
