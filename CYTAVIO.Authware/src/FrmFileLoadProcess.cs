/*
 * Borderless top-most window that shows a centered message while work runs. Its one-pixel padding
 * keeps the drawn border visible.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 处理中提示窗体(如保存视频时)
    /// </summary>
    public class FrmFileLoadProcess : FormBase
    {
        private Label lblMessage;

        public FrmFileLoadProcess(string message)
        {
            InitializeComponent();
            lblMessage.Text = message;
            Paint += PaintBorder;
        }

        private void InitializeComponent()
        {
            lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            ClientSize = new Size(300, 80);
            Controls.Add(lblMessage);
            Padding = new Padding(1);
            Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ForeColor = Color.FromArgb(51, 51, 51);
            Name = "FrmFileLoadProcess";
            Text = "FrmFileLoadProcess";
            TopMost = true;
        }
    }
}
