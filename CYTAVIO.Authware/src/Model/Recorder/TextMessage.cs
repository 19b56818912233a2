/*
 * Holds six student messages stored in the config file as StudentName1–6 and StudentMessage1–6.
 * The constructor reads all twelve keys and SaveConfig writes them all back. The indexer turns an
 * entry with no name and no content into null, so null is the only form of an empty slot.
 */
using System;
using CYTAVIO.Authware.Utility;

namespace CYTAVIO.Authware.Model.Recorder
{
    /// <summary>
    /// 一条学生留言
    /// </summary>
    public class TextMessageItem
    {
        /// <summary>
        /// 学生姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 留言内容
        /// </summary>
        public string Content { get; set; }
    }

    /// <summary>
    /// 互动素材：六条学生留言，保存在配置文件中，录课时按 F1–F6 显示
    /// </summary>
    public class TextMessage
    {
        public const int Count = 6;
        private readonly TextMessageItem[] _items = new TextMessageItem[Count];

        /// <summary>
        /// 读取保存的留言
        /// </summary>
        public TextMessage()
        {
            for (int i = 0; i < Count; i++)
            {
                // Missing keys read as empty strings, so unsaved slots become null through the
                // indexer.
                this[i] = new TextMessageItem
                {
                    Name = IniFile.IniReadValue(Utility.Utility.ConfigFilePath, NameKey(i)),
                    Content = IniFile.IniReadValue(Utility.Utility.ConfigFilePath, ContentKey(i))
                };
            }
        }

        /// <summary>
        /// 第index条(从0开始)留言，空的为null；设置姓名和内容都为空的留言即清空
        /// </summary>
        public TextMessageItem this[int index]
        {
            // Indexes outside 0 to 5 throw from the array.
            get { return _items[index]; }
            set
            {
                // An item with only a name or only content is kept.
                bool isEmpty = value == null || (string.IsNullOrEmpty(value.Name) && string.IsNullOrEmpty(value.Content));
                _items[index] = isEmpty ? null : value;
            }
        }

        /// <summary>
        /// 是否有留言
        /// </summary>
        public bool HasMessage
        {
            get { return Array.Exists(_items, item => item != null); }
        }

        /// <summary>
        /// Fixed accessors for slots 1 to 6; each returns null for an empty slot.
        /// </summary>
        public TextMessageItem GetItem1() { return this[0]; }
        public TextMessageItem GetItem2() { return this[1]; }
        public TextMessageItem GetItem3() { return this[2]; }
        public TextMessageItem GetItem4() { return this[3]; }
        public TextMessageItem GetItem5() { return this[4]; }
        public TextMessageItem GetItem6() { return this[5]; }

        /// <summary>
        /// 保存留言
        /// </summary>
        public void SaveConfig()
        {
            for (int i = 0; i < Count; i++)
            {
                // Empty slots are written as empty strings so that older saved text is
                // overwritten. Each write rereads and rewrites the whole file.
                TextMessageItem item = this[i] ?? new TextMessageItem();
                IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, NameKey(i), item.Name ?? string.Empty);
                IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, ContentKey(i), item.Content ?? string.Empty);
            }
        }

        private static string NameKey(int index)
        {
            return "StudentName" + (index + 1);
        }

        private static string ContentKey(int index)
        {
            return "StudentMessage" + (index + 1);
        }
    }
}
