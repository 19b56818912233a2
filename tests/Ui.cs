using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: clicks, keys, and answers to the dialogs they open.
    /// </summary>
    internal static class Ui
    {
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Raises the control's Click the way a mouse click does.</summary>
        internal static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        internal static void Click(Form form, string buttonName)
        {
            Click(Field<Control>(form, buttonName));
        }

        /// <summary>Presses a key on the X display with the form's window focused.</summary>
        internal static void PressKey(Form form, string key)
        {
            Process.Start("xdotool", "windowfocus " + form.Handle + " key " + key).WaitForExit();
        }

        /// <summary>Shows the form modally and runs the script inside its message loop.</summary>
        internal static DialogResult ShowDialog(Form form, Func<Task> script)
        {
            Exception error = null;
            form.Shown += async (o, e) =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                try
                {
                    await script();
                }
                catch (Exception ex)
                {
                    error = ex;
                    form.Dispose();
                }
            };
            DialogResult result = DialogResult.Abort;
            try
            {
                result = form.ShowDialog();
            }
            catch (ObjectDisposedException) when (error != null)
            {
                // The form was disposed after the script failed; the script's error is the one to report.
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>Waits inside a form's script, its messages running on.</summary>
        internal static async Task Until(Func<bool> condition, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds) throw new TimeoutException();
                await Task.Delay(50);
            }
        }

        /// <summary>Waits with no form's loop running, handling the messages meanwhile.</summary>
        internal static void PumpUntil(Func<bool> condition, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>
    /// Answers each dialog of type T as it opens, with the action given.
    /// </summary>
    internal sealed class Answerer<T> : IDisposable where T : Form
    {
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly List<T> _seen = new List<T>();

        internal Answerer(Action<T> answer)
        {
            _timer.Tick += (o, e) =>
            {
                foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible && !_seen.Contains(f)).ToList())
                {
                    _seen.Add(form);
                    Notices.Add(Ui.Field<Label>(form, "lblNotice").Text);
                    answer(form);
                }
            };
            _timer.Start();
        }

        /// <summary>The message each dialog showed.</summary>
        internal List<string> Notices { get; } = new List<string>();

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
