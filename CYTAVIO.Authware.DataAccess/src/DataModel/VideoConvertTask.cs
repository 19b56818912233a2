using System;

namespace CYTAVIO.Authware.DataModel
{
    /// <summary>
    /// 视频转换任务
    /// </summary>
    public class VideoConvertTask
    {
        public Guid TaskID { get; set; }
        public string SourceFile { get; set; }
        public string TargetPath { get; set; }
        /// <summary>
        /// N 等待, P 转换中, Y 完成
        /// </summary>
        public string State { get; set; }
    }
}
