/*
 * Holds log level constants; only Normal, with value 1, exists.
 */
namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 日志等级
    /// </summary>
    public static class LogInfoLevel
    {
        public const int Normal = 1;
    }
}
