/*
 * Lets the user pick a camera and a microphone by name. Devices are listed when the form loads and
 * the name saved in the config file is preselected. OK writes each selected name back under its
 * key before closing; Cancel and Close write nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Controls;
using CYTAVIO.Authware.Properties;
using CYTAVIO.Authware.Utility;
using CYTAVIO.Authware.VideoRecord;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 音视频设置：选择录课使用的摄像头和麦克风
    /// </summary>
    public class FrmVideoAudio : FormBase
    {
        private PictureBox pictureBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox cbVideo;
        private ComboBox cbAudio;
        private ImageButton PBOK;
        private ImageButton PBCancel;
        private ImageButton PBClose;

        public FrmVideoAudio()
        {
            InitializeComponent();
            Paint += PaintBorder;
            Load += (o, e) =>
            {
                // The saved device is selected; without one that is listed, the first device.
                FillDevices(cbVideo, EquipmentManager.GetVideoInputDevice(), Utility.Utility.VideoConfigName);
                FillDevices(cbAudio, EquipmentManager.GetAudioInputDevice(), Utility.Utility.AudioConfigName);
            };
            PBOK.Click += (o, e) =>
            {
                SaveDevice(cbVideo, Utility.Utility.VideoConfigName);
                SaveDevice(cbAudio, Utility.Utility.AudioConfigName);
                DialogResult = DialogResult.OK;
            };
            PBCancel.Click += (o, e) => DialogResult = DialogResult.Cancel;
            PBClose.Click += (o, e) => DialogResult = DialogResult.Cancel;
        }

        private static void FillDevices(ComboBox comboBox, List<Equipment> devices, string configName)
        {
            // Only names are listed, so the selection is saved and restored by name, not by
            // position.
            devices.ForEach(device => comboBox.Items.Add(device.Name));
            // IndexOf returns -1 for a missing or empty saved name, which clears the selection;
            // with duplicate names the first one is chosen.
            comboBox.SelectedIndex = comboBox.Items.IndexOf(IniFile.IniReadValue(Utility.Utility.ConfigFilePath, configName));
            if (comboBox.SelectedIndex < 0 && comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        private static void SaveDevice(ComboBox comboBox, string configName)
        {
            // With no devices nothing is selected, and the previously saved value stays.
            if (comboBox.SelectedItem != null)
            {
                IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, configName, (string)comboBox.SelectedItem);
            }
        }

        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox { Image = Resources.NoticeInfomation, Location = new Point(12, 12), Size = new Size(30, 30) };
            label1 = new Label { Text = "音视频设置", AutoSize = true, Location = new Point(52, 20), Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134) };
            label2 = new Label { Text = "摄像头：", AutoSize = true, Location = new Point(46, 72) };
            label3 = new Label { Text = "麦克风：", AutoSize = true, Location = new Point(46, 112) };
            cbVideo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 68), Size = new Size(250, 22), Name = "cbVideo" };
            cbAudio = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 108), Size = new Size(250, 22), Name = "cbAudio" };
            PBCancel = new ImageButton
            {
                NormalImage = Resources.ButtonCancle, Text = "取   消", ForeColor = Color.White, Cursor = Cursors.Hand,
                Location = new Point(46, 154), Size = new Size(140, 36), Name = "PBCancel"
            };
            PBOK = new ImageButton
            {
                NormalImage = Resources.ButtonOK, Text = "确   定", ForeColor = Color.White, Cursor = Cursors.Hand,
                Location = new Point(230, 154), Size = new Size(140, 36), Name = "PBOK"
            };
            PBClose = new ImageButton { NormalImage = Resources.ButtonClose, Cursor = Cursors.Hand, Location = new Point(382, 12), Size = new Size(26, 26), Name = "PBClose" };
            ClientSize = new Size(420, 210);
            Controls.AddRange(new Control[] { pictureBox1, label1, label2, label3, cbVideo, cbAudio, PBCancel, PBOK, PBClose });
            Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ForeColor = Color.FromArgb(51, 51, 51);
            Name = "FrmVideoAudio";
            Text = "FrmVideoAudio";
        }
    }
}
