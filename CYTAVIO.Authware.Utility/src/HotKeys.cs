/*
 * Runs registered callbacks when a key combination is pressed in any window of the program. The
 * first registration installs this object as an application message filter, and removing the last
 * entry uninstalls it. Key-down messages are matched against the list, and a set of held keys
 * stops auto-repeat from running a callback again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 热键回调
    /// </summary>
    public delegate void HotKeyCallBackHandler();

    /// <summary>
    /// 程序热键：按键按下时执行注册的回调。按键由消息过滤器在程序的所有窗口中取得，
    /// 注册热键的窗口关闭后其热键不再生效。
    /// </summary>
    public class HotKeys : IMessageFilter
    {
        private const int WmKeydown = 0x0100;
        private const int WmKeyup = 0x0101;
        private const int WmSyskeydown = 0x0104;
        private const int WmSyskeyup = 0x0105;

        private class HotKey
        {
            public IntPtr Handle;
            public Keys Key;
            public HotKeyCallBackHandler CallBack;
        }

        private readonly List<HotKey> _hotKeys = new List<HotKey>();
        /// <summary>
        /// 已按下还未松开的键：按住不放时重复的按下消息不再执行回调
        /// </summary>
        private readonly HashSet<Keys> _pressedKeys = new HashSet<Keys>();

        /// <summary>
        /// 注册热键
        /// </summary>
        /// <param name="handle">注册热键的窗口</param>
        /// <param name="modifiers">修饰键(Keys.Control、Keys.Shift、Keys.Alt 的组合)，0为无</param>
        /// <param name="key">按键</param>
        /// <param name="callBack">回调</param>
        public void Regist(IntPtr handle, int modifiers, Keys key, HotKeyCallBackHandler callBack)
        {
            if (_hotKeys.Count == 0)
            {
                Application.AddMessageFilter(this);
            }
            // Key and modifiers are stored as one Keys value, e.g. F5 with Control gives F5 |
            // Control.
            _hotKeys.Add(new HotKey { Handle = handle, Key = key | (Keys)modifiers, CallBack = callBack });
        }

        /// <summary>
        /// 注销热键
        /// </summary>
        public void UnRegist(IntPtr handle, HotKeyCallBackHandler callBack)
        {
            // Only entries that match both the window and the callback are removed.
            _hotKeys.RemoveAll(hotKey => hotKey.Handle == handle && hotKey.CallBack == callBack);
            if (_hotKeys.Count == 0)
            {
                Application.RemoveMessageFilter(this);
            }
        }

        /// <summary>
        /// 处理按键消息：按下已注册的热键时执行其回调，返回true表示已处理
        /// </summary>
        public bool ProcessHotKey(Message m)
        {
            Keys keyCode = (Keys)(long)m.WParam & Keys.KeyCode;
            if (m.Msg == WmKeyup || m.Msg == WmSyskeyup)
            {
                _pressedKeys.Remove(keyCode);
                return false;
            }
            if (m.Msg != WmKeydown && m.Msg != WmSyskeydown) return false;
            Keys key = keyCode | Control.ModifierKeys;
            // Entries whose window no longer exists are skipped, so closed windows need not
            // unregister.
            HotKey hotKey = _hotKeys.Find(h => h.Key == key && Control.FromHandle(h.Handle) != null);
            if (hotKey == null) return false;
            // Add fails while the key is still held, so auto-repeat runs the callback once; the
            // message still counts as handled.
            if (_pressedKeys.Add(keyCode))
            {
                hotKey.CallBack();
            }
            // Returning true makes the filter drop the message, so the focused control never
            // receives it.
            return true;
        }

        public bool PreFilterMessage(ref Message m)
        {
            return ProcessHotKey(m);
        }
    }
}
