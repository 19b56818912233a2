/*
 * Base for the program's borderless windows. It centers them, keeps them off the taskbar, draws a
 * one-pixel border when PaintBorder is hooked to a Paint event, and lets a window follow the mouse
 * while the left button is held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 窗体基类：无边框窗体，自绘细边框，可按住鼠标左键拖动
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// 边框颜色
        /// </summary>
        private static readonly Color BorderColor = Color.FromArgb(32, 93, 183);

        public FormBase()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
        }

        /// <summary>
        /// 在被绘制的控件四周画细边框
        /// </summary>
        protected void PaintBorder(object sender, PaintEventArgs e)
        {
            Control control = (Control)sender;
            using (Pen pen = new Pen(BorderColor))
            {
                // Width - 1 and Height - 1 keep the right and bottom edges inside the control.
                e.Graphics.DrawRectangle(pen, 0, 0, control.Width - 1, control.Height - 1);
            }
        }

        /// <summary>
        /// 按住鼠标左键时窗口随鼠标移动，松开后停止
        /// </summary>
        /// <param name="handle">要移动的窗口</param>
        protected void SetMove(IntPtr handle)
        {
            Control window = Control.FromHandle(handle);
            // Must be called while the left button is down, e.g. from MouseDown; otherwise nothing
            // happens.
            if (window == null || Control.MouseButtons != MouseButtons.Left) return;
            Point start = Control.MousePosition;
            Point location = window.Location;
            Timer timer = new Timer { Interval = 15 };
            timer.Tick += (o, e) =>
            {
                if (Control.MouseButtons != MouseButtons.Left || window.IsDisposed)
                {
                    timer.Dispose();
                    return;
                }
                Point now = Control.MousePosition;
                // The window keeps its offset from the start point, e.g. start (100,100), location
                // (50,50) and mouse (130,110) give (80,60).
                window.Location = new Point(location.X + now.X - start.X, location.Y + now.Y - start.Y);
            };
            timer.Start();
        }
    }
}
