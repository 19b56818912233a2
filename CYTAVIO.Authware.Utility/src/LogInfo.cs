/*
 * Builds a log entry holding a message, a numeric level and a creation time. Each constructor
 * stamps LogDate with the local time, and those given a message pass it through an AddLog overload
 * that sets Message. The overloads differ in two ways: whether the text gets a "[time]---" prefix,
 * and whether it is first expanded with string.Format.
 */
using System;

namespace CYTAVIO.Authware.Utility
{
    [System.Diagnostics.DebuggerStepThrough]
    public class LogInfo
    {
        public LogInfo()
        {
            LogDate = System.DateTime.Now;
        }
        /// <summary>
        /// Level comes from LogInfoLevel.Normal, and the message is always prefixed with the time.
        /// </summary>
        public LogInfo(string message)
        {
            LogDate = System.DateTime.Now;
            Level = LogInfoLevel.Normal;
            AddLog(message, true);
        }
        public LogInfo(string message, int level)
        {
            LogDate = System.DateTime.Now;
            Level = level;
            AddLog(message, true);
        }
        public LogInfo(string message, int level,params object[] parameter)
        {
            LogDate = System.DateTime.Now;
            Level = level;
            AddLog(message,true, parameter);
        }
        /// <summary>
        /// Level is never assigned here, so it keeps the int default of 0.
        /// </summary>
        public LogInfo(string message, params object[] parameter)
        {
            LogDate = System.DateTime.Now;
            AddLog(message, true, parameter);
        }
        /// <summary>
        /// 日志记录的时间
        /// </summary>
        public System.DateTime LogDate
        {
            get;
            set;
        }

        /// <summary>
        /// 日志内容
        /// </summary>
        public string Message
        {
            get;
            set;
        }

        /// <summary>
        /// 错误的发生等级
        /// </summary>
        public int Level
        {
            get;
            set;
        }
        /// <summary>
        /// 添加错误日志
        /// </summary>
        /// <param name="isAddTime">是否加注时间</param>
        public string AddLog(string message,bool isAddTime)
        {
            // A null or empty message is stored as given and replaces any earlier Message.
            if (!string.IsNullOrEmpty(message))
            {
                if (isAddTime)
                {
                    // The prefix uses the time of this call rather than LogDate, in the current
                    // culture's default format; "disk full" becomes "[<now>]---disk full".
                    Message = string.Format("[{0}]---{1}", System.DateTime.Now.ToString(), message);
                }
                else
                {
                    Message = message;
                }
            }
            else
            {
                Message = message;
            }
            return Message;
        }
        public string AddLog(string message)
        {
            // Unlike the bool overload, a null or empty message leaves the previous Message
            // unchanged.
            if (!string.IsNullOrEmpty(message))
            {
                Message = string.Format("[{0}]---{1}", System.DateTime.Now.ToString(), message);
            }
            return Message;
        }
        /// <summary>
        /// 使用格式化参数的方式来添加错误日志
        /// </summary>
        public string AddLog(string message, params object[] parameter)
        {
            if (!string.IsNullOrEmpty(message))
            {
                // The message is a composite format string, so "{0} failed" with "save" gives
                // "save failed". A placeholder index beyond the arguments makes string.Format
                // throw FormatException.
                string tempInfo = string.Format(message, parameter);
                Message = string.Format("[{0}]---{1}", System.DateTime.Now.ToString(), tempInfo);

            }
            return Message;
        }

        /// <summary>
        /// 使用格式化参数的方式来添加错误日志,并判断是否添加系统前缀
        /// </summary>
        /// <param name="isAddTime">是否加注系统时间</param>
        public string AddLog(string message, bool isAddTime,params object[] parameter)
        {
            // A null or empty message keeps the previous Message.
            if (!string.IsNullOrEmpty(message))
            {
                if (isAddTime)
                {
                    string tempInfo = string.Format(message, parameter);
                    Message = string.Format("[{0}]---{1}", System.DateTime.Now.ToString(), tempInfo);
                }
                else
                {
                    // Formats the text without adding the time prefix.
                    Message =string.Format( message, parameter);
                }
            }
            return Message;
        }
    }
}
