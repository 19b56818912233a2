/*
 * Shows a modal prompt after a course video is processed, letting the user end recording, continue
 * recording or preview the video. It has a public constructor and no static Show, so the caller
 * creates it, sets VideoPath, shows it and disposes it. The end and close buttons and Escape give
 * Cancel, while the continue button, Enter and Space give OK.
 */
using System;
using System.Windows.Forms;
using CYTAVIO.Authware.Utility;

namespace CYTAVIO.Authware
{
    public partial class FrmContinueRecordConfirm : FormBase
    {
        private string videoPath;

        public string VideoPath
        {
            get { return videoPath; }
            set { videoPath = value; }
        }

        public FrmContinueRecordConfirm()
        {
            //
            // Windows Form 设计器支持所必需的
            //
            this.InitializeComponent();
            this.Paint += new PaintEventHandler(this.PaintBorder);
            this.PBClose.Click += new EventHandler(this.FormCancel);
            this.PBCancel.Click += new EventHandler(this.FormCancel);
            this.PBContinueRecord.Click += new EventHandler(this.FormContinue);
            KeyUp += delegate(object o, KeyEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        DialogResult = DialogResult.Cancel;
                        Close();
                        break;
                    case Keys.Return:
                    case Keys.Space:
                        DialogResult = DialogResult.OK;
                        Close();
                        break;
                    default:
                        break;
                }
            };
            // Previewing keeps the dialog open; an unset or empty path makes the click do nothing.
            PBPreview.Click += delegate(object o, EventArgs e)
            {
                if (!String.IsNullOrEmpty(VideoPath))
                {
                    Utility.Utility.ExecuteCommand(VideoPath);
                }

            };
        }
        private void FormContinue(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult closes it, so no Close call is needed.
            DialogResult = DialogResult.OK;
        }
        private void FormCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
