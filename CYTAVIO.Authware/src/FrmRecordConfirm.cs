/*
 * Asks whether to save a finished recording and returns the answer as the dialog result: Save
 * gives OK, Cancel and the close button give Cancel. Preview passes VideoPath to
 * Utility.ExecuteCommand without closing, so callers set VideoPath before showing the form.
 */
using System.Windows.Forms;
using CYTAVIO.Authware.Utility;
using CYTAVIO.Authware.Controls;

namespace CYTAVIO.Authware
{
    public partial class FrmRecordConfirm : FormBase
    {
        Label lblNotice;
        ImageButton PBOK;
        ImageButton PBCancel;
        ImageButton PBPreview;
        PictureBox pictureBox4;
        ImageButton PBClose;
        string _videoPath;
        public FrmRecordConfirm()
        {
            InitializeComponent();
            this.Paint += new PaintEventHandler(PaintBorder);
            PBClose.Click +=(o,e)=>
                {
                    // When the form is shown with ShowDialog, setting DialogResult to anything but
                    // None closes it.
                    this.DialogResult = DialogResult.Cancel;
                };
            PBOK.Click += (o, e) =>
            {
                this.DialogResult = DialogResult.OK;
            };
            PBCancel.Click += (o, e) =>
            {
                this.DialogResult = DialogResult.Cancel;
            };
            PBPreview.Click += (o, e) =>
            {
                // With no path set, preview does nothing and the dialog stays open.
                if (!string.IsNullOrEmpty(VideoPath))
                {
                    Utility.Utility.ExecuteCommand(VideoPath);
                }
            };
        }

        /// <summary>
        /// VideoPath
        /// </summary>
        public string VideoPath
        {
            get { return _videoPath; }
            set { _videoPath = value; }
        }
    }
}
