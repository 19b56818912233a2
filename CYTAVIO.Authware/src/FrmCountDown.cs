/*
 * Shows a 3-second countdown before recording and closes itself with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 录制开始前的倒计时，结束后自动关闭
    /// </summary>
    public class FrmCountDown : FormBase
    {
        /// <summary>
        /// 倒计时秒数
        /// </summary>
        private const int Seconds = 3;
        private int _count = Seconds;
        private Label lblNotice;
        private Label lblCount;
        private Timer timer;

        public FrmCountDown()
        {
            InitializeComponent();
            Paint += PaintBorder;
            // Counting starts once the form is visible; the ticks show 2 and 1, and the third tick
            // closes the form.
            Shown += (o, e) => timer.Start();
            timer.Tick += (o, e) =>
            {
                _count--;
                if (_count > 0)
                {
                    lblCount.Text = _count.ToString();
                    return;
                }
                timer.Dispose();
                DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Padding of 1 keeps the docked labels off the drawn border.
        /// </summary>
        private void InitializeComponent()
        {
            timer = new Timer { Interval = 1000 };
            lblNotice = new Label { Text = "录制即将开始", Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.BottomCenter };
            lblCount = new Label
            {
                Text = Seconds.ToString(), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("宋体", 48F, FontStyle.Bold, GraphicsUnit.Point, 134), ForeColor = Color.FromArgb(32, 93, 183)
            };
            ClientSize = new Size(220, 160);
            Controls.Add(lblCount);
            Controls.Add(lblNotice);
            Padding = new Padding(1);
            Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ForeColor = Color.FromArgb(51, 51, 51);
            Name = "FrmCountDown";
            Text = "FrmCountDown";
            TopMost = true;
        }
    }
}
