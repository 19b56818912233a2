/*
 * Edits the six stored student messages. The constructor loads saved values into the name and
 * content boxes, and OK writes the trimmed text into the same TextMessage, exposes it through
 * TextMessage and closes. The config file is not written here, and TextMessage stays null after
 * Cancel or Close.
 */
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Controls;
using CYTAVIO.Authware.Model.Recorder;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 互动素材设置：六条学生留言(姓名、内容)
    /// </summary>
    public class FrmTextSetting : FormBase
    {
        private PictureBox pictureBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private readonly TextBox[] tbNames = new TextBox[TextMessage.Count];
        private readonly TextBox[] tbContents = new TextBox[TextMessage.Count];
        private ImageButton PBOK;
        private ImageButton PBCancel;
        private ImageButton PBClose;

        public FrmTextSetting()
        {
            InitializeComponent();
            Paint += PaintBorder;
            TextMessage saved = new TextMessage();
            for (int i = 0; i < TextMessage.Count; i++)
            {
                // Empty entries are null and leave their boxes blank.
                if (saved[i] != null)
                {
                    tbNames[i].Text = saved[i].Name;
                    tbContents[i].Text = saved[i].Content;
                }
            }
            PBOK.Click += (o, e) =>
            {
                for (int i = 0; i < TextMessage.Count; i++)
                {
                    // A row with both boxes empty becomes null through the indexer.
                    saved[i] = new TextMessageItem { Name = tbNames[i].Text.Trim(), Content = tbContents[i].Text.Trim() };
                }
                TextMessage = saved;
                DialogResult = DialogResult.OK;
            };
            PBCancel.Click += (o, e) => DialogResult = DialogResult.Cancel;
            PBClose.Click += (o, e) => DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 确定后输入的留言
        /// </summary>
        public TextMessage TextMessage { get; private set; }

        /// <summary>
        /// Row i sits at 80 + 34 × i, so the sixth row is at 250, above the buttons at 295.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox { Image = Resources.NoticeInfomation, Location = new Point(12, 12), Size = new Size(30, 30) };
            label1 = new Label { Text = "互动素材设置", AutoSize = true, Location = new Point(52, 20), Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134) };
            label2 = new Label { Text = "学生姓名", AutoSize = true, Location = new Point(90, 56) };
            label3 = new Label { Text = "留言内容", AutoSize = true, Location = new Point(200, 56) };
            Controls.AddRange(new Control[] { pictureBox1, label1, label2, label3 });
            for (int i = 0; i < TextMessage.Count; i++)
            {
                int top = 80 + i * 34;
                Controls.Add(new Label { Text = "F" + (i + 1), AutoSize = true, Location = new Point(40, top + 4) });
                tbNames[i] = new TextBox { Location = new Point(90, top), Size = new Size(100, 23), MaxLength = 20, Name = "tbName" + (i + 1) };
                tbContents[i] = new TextBox { Location = new Point(200, top), Size = new Size(300, 23), MaxLength = 200, Name = "tbContent" + (i + 1) };
                Controls.Add(tbNames[i]);
                Controls.Add(tbContents[i]);
            }
            PBCancel = new ImageButton
            {
                NormalImage = Resources.ButtonCancle, Text = "取   消", ForeColor = Color.White, Cursor = Cursors.Hand,
                Location = new Point(90, 295), Size = new Size(140, 36), Name = "PBCancel"
            };
            PBOK = new ImageButton
            {
                NormalImage = Resources.ButtonOK, Text = "确   定", ForeColor = Color.White, Cursor = Cursors.Hand,
                Location = new Point(300, 295), Size = new Size(140, 36), Name = "PBOK"
            };
            PBClose = new ImageButton { NormalImage = Resources.ButtonClose, Cursor = Cursors.Hand, Location = new Point(502, 12), Size = new Size(26, 26), Name = "PBClose" };
            Controls.AddRange(new Control[] { PBCancel, PBOK, PBClose });
            ClientSize = new Size(540, 350);
            Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ForeColor = Color.FromArgb(51, 51, 51);
            Name = "FrmTextSetting";
            Text = "FrmTextSetting";
        }
    }
}
