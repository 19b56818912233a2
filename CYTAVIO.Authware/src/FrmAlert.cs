/*
 * Modal message box with an icon, title, message and OK button. Show builds, displays and disposes
 * it, returning OK when it is closed by the button or by Enter, Space or Escape.
 */
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Controls;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 提示信息窗体
    /// </summary>
    public class FrmAlert : FormBase
    {
        private PictureBox pictureBox1;
        private Label label1;
        private Label lblNotice;
        private ImageButton PBOK;

        /// <summary>
        /// Private so that instances come only from Show.
        /// </summary>
        private FrmAlert(string message)
        {
            InitializeComponent();
            lblNotice.Text = message;
            Paint += PaintBorder;
            // Setting DialogResult closes the modal form and becomes Show's return value.
            PBOK.Click += (o, e) => DialogResult = DialogResult.OK;
            KeyUp += (o, e) =>
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space || e.KeyCode == Keys.Escape)
                {
                    DialogResult = DialogResult.OK;
                }
            };
        }

        /// <summary>
        /// 模态显示提示信息
        /// </summary>
        public static DialogResult Show(string message, IWin32Window owner)
        {
            // The using block disposes the form after ShowDialog returns, since closed modal forms
            // are only hidden.
            using (FrmAlert frmAlert = new FrmAlert(message))
            {
                frmAlert.TopMost = true;
                return frmAlert.ShowDialog(owner);
            }
        }

        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox { Image = Resources.NoticeInfomation, Location = new Point(14, 14), Size = new Size(30, 30) };
            label1 = new Label { Text = "提示", AutoSize = true, Location = new Point(52, 21) };
            lblNotice = new Label { Location = new Point(52, 58), Size = new Size(330, 48) };
            PBOK = new ImageButton
            {
                NormalImage = Resources.ButtonOK, Text = "确   定", ForeColor = Color.White, Cursor = Cursors.Hand,
                Location = new Point(130, 114), Size = new Size(140, 36), Name = "PBOK"
            };
            ClientSize = new Size(400, 170);
            Controls.AddRange(new Control[] { pictureBox1, label1, lblNotice, PBOK });
            Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ForeColor = Color.FromArgb(51, 51, 51);
            Name = "FrmAlert";
            Text = "FrmAlert";
        }
    }
}
