/*
 * Shows a dialog for choosing a handout document (doc, docx, ppt, pptx or pdf) and hands back its
 * path. The read-only text box holds the chosen path. Clicking OK or pressing Enter copies its
 * trimmed text into SelectedFileName, and closes with DialogResult.OK only when that text is
 * non-empty. The close image, the cancel image and Escape close with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYTAVIO.Authware
{
    public class FrmClassSelect : FormBase
    {
        private PictureBox PBSelectHandout;
        private PictureBox PBClose;
        private PictureBox PBCancel;
        private PictureBox PBOK;
        private TextBox tbHandoutPath;
        private Label label3;
        private PictureBox pictureBox1;
        private IContainer components = null;

        public FrmClassSelect()
        {
            InitializeComponent();
            Paint += PaintBorder;
            PBSelectHandout.Click += (o,e) => {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "文档文件(*.doc,*.docx,*.ppt,*.pptx,*.pdf)|*.doc;*.docx;*.ppt;*.pptx;*.pdf;";
                dialog.FilterIndex = 1;
                // Cancelling the file dialog leaves the previous path in the box.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    tbHandoutPath.Text = dialog.FileName;
                }
                dialog.Dispose();
            };
            PBClose.Click += (o,e) => { DialogResult = DialogResult.Cancel; Close();};
            PBCancel.Click += (o,e) => { DialogResult = DialogResult.Cancel; Close(); };
            PBOK.Click += FormOK;
            // The box is read-only, but KeyUp still fires while it has focus, so Escape and Enter
            // act as cancel and confirm.
            tbHandoutPath.KeyUp += KeyUpOperation;
        }

        /// <summary>
        /// Set only by FormOK.
        /// </summary>
        public string SelectedFileName { get; set; }
        private void FormOK(object sender, EventArgs e)
        {
            SelectedFileName = tbHandoutPath.Text.Trim();
            // An empty or whitespace path keeps the dialog open, though SelectedFileName has
            // already been overwritten with the empty string.
            if (!string.IsNullOrEmpty(SelectedFileName))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void KeyUpOperation(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                case Keys.Return:
                    FormOK(sender, new EventArgs());
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PBSelectHandout = new PictureBox();
            this.PBClose = new PictureBox();
            this.PBCancel = new PictureBox();
            this.PBOK = new PictureBox();
            this.tbHandoutPath = new TextBox();
            this.label3 = new Label();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)(this.PBSelectHandout)).BeginInit();
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            ((ISupportInitialize)(this.PBCancel)).BeginInit();
            ((ISupportInitialize)(this.PBOK)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // PBSelectHandout
            // 
            this.PBSelectHandout.Cursor = Cursors.Hand;
            this.PBSelectHandout.Image = Properties.Resources.ButtonSelectFile;
            this.PBSelectHandout.Location = new Point(392, 72);
            this.PBSelectHandout.Name = "PBSelectHandout";
            this.PBSelectHandout.Size = new Size(68, 22);
            this.PBSelectHandout.TabIndex = 32;
            this.PBSelectHandout.TabStop = false;
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Properties.Resources.ButtonClose;
            this.PBClose.Location = new Point(474, 14);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabIndex = 31;
            this.PBClose.TabStop = false;
            // 
            // PBCancel
            // 
            this.PBCancel.Cursor = Cursors.Hand;
            this.PBCancel.Image = Properties.Resources.ButtonCancle;
            this.PBCancel.Location = new Point(269, 120);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.Size = new Size(140, 42);
            this.PBCancel.TabIndex = 29;
            this.PBCancel.TabStop = false;
            // 
            // PBOK
            // 
            this.PBOK.Cursor = Cursors.Hand;
            this.PBOK.Image = Properties.Resources.ButtonOK;
            this.PBOK.Location = new Point(92, 120);
            this.PBOK.Name = "PBOK";
            this.PBOK.Size = new Size(140, 42);
            this.PBOK.TabIndex = 28;
            this.PBOK.TabStop = false;
            // 
            // tbHandoutPath
            // 
            this.tbHandoutPath.BackColor = Color.White;
            this.tbHandoutPath.BorderStyle = BorderStyle.FixedSingle;
            this.tbHandoutPath.Location = new Point(69, 72);
            this.tbHandoutPath.Name = "tbHandoutPath";
            this.tbHandoutPath.ReadOnly = true;
            this.tbHandoutPath.Size = new Size(317, 21);
            this.tbHandoutPath.TabIndex = 24;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(44, 31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(203, 12);
            this.label3.TabIndex = 27;
            this.label3.Text = "选择您要打开的讲义，推荐使用PDF：";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.NoticeInfomation;
            this.pictureBox1.Location = new Point(12, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(26, 29);
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // FrmClassSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 194);
            this.Controls.Add(this.PBSelectHandout);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.tbHandoutPath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox1);
            this.Name = "FrmClassSelect";
            this.Text = "FrmClassSelect";
            ((ISupportInitialize)(this.PBSelectHandout)).EndInit();
            ((ISupportInitialize)(this.PBClose)).EndInit();
            ((ISupportInitialize)(this.PBCancel)).EndInit();
            ((ISupportInitialize)(this.PBOK)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
