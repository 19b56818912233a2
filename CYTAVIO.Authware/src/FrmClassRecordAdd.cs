/*
 * Dialog that collects a course video name and a save folder before recording starts. Both are
 * kept on the view model in Model: the name and path text boxes are bound to it when the form
 * loads, and the folder browser and the interactive-material dialog write back into it.
 * Confirming, by button or Enter, checks the name, creates the folder if needed, adds a trailing
 * backslash, writes the path to the ini config and closes with OK. Model must be assigned before
 * the form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Model.Recorder;
using CYTAVIO.Authware.ViewModel;
using ImageButton = CYTAVIO.Authware.Controls.ImageButton;
using CYTAVIO.Authware.Utility;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 添加录制课程窗体界面
    /// </summary>
    public class FrmClassRecordAdd : FormBase
    {
        private IContainer components;//非用户代码
        private TextBox tbClassName;//课程名称
        private ImageButton PBCancel;
        private ImageButton PBOK;
        private Label label1;
        private PictureBox pictureBox1;
        private Label label2;
        private TextBox tbSavePath;//保存路径
        private ImageButton PBSelectPath;//选择路径
        private Label label5;
        /// <summary>
        /// Sits off-screen at (-1000,-1000) and takes focus just before the form closes with OK.
        /// </summary>
        private TextBox tbNoUse;
        /// <summary>
        /// 音视频设置
        /// </summary>
        private ImageButton PBAVSetting;
        private ImageButton PBClose;
        private ImageButton PBTextSetting;//互动素材设置
        /// <summary>
        /// 录播课视图模型
        /// </summary>
        private ViewClassRecordAdd model;


        public FrmClassRecordAdd()
        {
            components = null;
            InitializeComponent();
            this.Paint += new PaintEventHandler(PaintBorder);
            // Load binds to Model and sets its properties, so a null Model throws here.
            this.Load += delegate(object o, EventArgs e)
            {
                tbClassName.DataBindings.Add("Text", Model, "ClassName", false, DataSourceUpdateMode.OnPropertyChanged);
                tbSavePath.DataBindings.Add("Text", Model, "SavePath", false, DataSourceUpdateMode.OnPropertyChanged);
                // The default path is set only after the text box is bound to SavePath.
                Model.SavePath = Utility.Utility.GetDefaultFilePath();
                // Each load starts with a fresh TextMessage; it is replaced only when the material
                // dialog returns OK.
                Model.TextMessage = new TextMessage();
            };

            PBSelectPath.Click += delegate(object o, EventArgs e)
            {
                // tbSavePath is read-only, so this browser is the only way the user can change the
                // path.
                tbSavePath.Focus();
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                // The browser opens at the current path, and a cancelled browse leaves the path
                // unchanged.
                fbd.SelectedPath = Model.SavePath;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    Model.SavePath = fbd.SelectedPath;
                }
                fbd.Dispose();
            };
            //close form
            PBClose.Click += delegate(object o, EventArgs e)
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            };
            //cancel form
            PBCancel.Click += delegate(object o, EventArgs e)
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            };
            //确认事件
            PBOK.Click += new EventHandler(FormOK);
            //提交按键事件
            tbClassName.KeyUp += new KeyEventHandler(KeyUpOperation);

            //音视频设置事件
            PBAVSetting.Click += new EventHandler(delegate(object o, EventArgs e) {
                FrmVideoAudio dia = new FrmVideoAudio();
                DialogResult dr = dia.ShowDialog();
                if (dr == System.Windows.Forms.DialogResult.OK || dr == System.Windows.Forms.DialogResult.Cancel)
                {
                    dia.Dispose();
                }
            });
            //互动素材设置
            PBTextSetting.Click += delegate(object o, EventArgs e) {
                FrmTextSetting dia = new FrmTextSetting();
                if (dia.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Model.TextMessage = dia.TextMessage;
                    // Saved as soon as the material dialog returns OK, even if this form is later
                    // cancelled.
                    Model.TextMessage.SaveConfig();
                }
                dia.Dispose();
            };

        }
        /// <summary>
        /// 视图模型
        /// </summary>
        public ViewClassRecordAdd Model
        {
            get { return model; }
            set { model = value; }
        }
        /// <summary>
        /// 确认按键事件
        /// </summary>
        private void FormOK(Object sender, EventArgs e)
        {
            // A blank or whitespace-only name shows an alert and leaves the form open.
            if (tbClassName.Text.Trim().Length == 0)
            {
                FrmAlert.Show("请输入录制的视频名称", this);
            }
            else
            {
                if (!System.IO.Directory.Exists(Model.SavePath))
                {
                    System.IO.Directory.CreateDirectory(Model.SavePath);
                }
                // Leaves exactly one trailing backslash: "D:\Video" and "D:\Video\\" both become
                // "D:\Video\".
                Model.SavePath = Model.SavePath.TrimEnd('\\') + "\\";

                //写保存路径
                Utility.IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, Utility.Utility.SaveFilePathConfigName, Model.SavePath);
                tbNoUse.Focus();
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 键盘触发快捷键
        /// </summary>
        private void KeyUpOperation(Object sender, KeyEventArgs e)
        {

            // Escape cancels just as the Cancel and close buttons do.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same check as the OK button, so a blank name still only shows the
                // alert.
                FormOK(sender, new EventArgs());
            }

        }
        /// <summary>
        /// 组件回收
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls; the three lower buttons have TabStop off, so Tab moves only
        /// between the text boxes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmClassRecordAdd));
            tbNoUse = new System.Windows.Forms.TextBox();
            this.PBSelectPath = new CYTAVIO.Authware.Controls.ImageButton();
            this.tbSavePath = new System.Windows.Forms.TextBox();
            this.tbClassName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.PBCancel = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBOK = new CYTAVIO.Authware.Controls.ImageButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PBAVSetting = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBClose = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBTextSetting = new CYTAVIO.Authware.Controls.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBAVSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBTextSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // tbNoUse
            // 
            tbNoUse.Location = new System.Drawing.Point(-1000, -1000);
            tbNoUse.Name = "tbNoUse";
            tbNoUse.Size = new System.Drawing.Size(100, 21);
            tbNoUse.TabIndex = 27;
            // 
            // PBSelectPath
            // 
            this.PBSelectPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBSelectPath.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBSelectPath.DisableImage = null;
            this.PBSelectPath.DownImage = ((System.Drawing.Image)(resources.GetObject("PBSelectPath.DownImage")));
            this.PBSelectPath.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBSelectPath.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBSelectPath.HoverImage")));
            this.PBSelectPath.Location = new System.Drawing.Point(363, 143);
            this.PBSelectPath.Name = "PBSelectPath";
            this.PBSelectPath.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBSelectPath.NormalImage")));
            this.PBSelectPath.Size = new System.Drawing.Size(72, 36);
            this.PBSelectPath.TabIndex = 25;
            this.PBSelectPath.TabStop = false;
            this.PBSelectPath.Text = "浏览...";
            // 
            // tbSavePath
            // 
            this.tbSavePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSavePath.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbSavePath.Location = new System.Drawing.Point(198, 114);
            this.tbSavePath.Name = "tbSavePath";
            this.tbSavePath.ReadOnly = true;
            this.tbSavePath.Size = new System.Drawing.Size(237, 23);
            this.tbSavePath.TabIndex = 24;
            // 
            // tbClassName
            // 
            this.tbClassName.BackColor = System.Drawing.Color.White;
            this.tbClassName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbClassName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbClassName.Location = new System.Drawing.Point(198, 78);
            this.tbClassName.MaxLength = 50;
            this.tbClassName.Name = "tbClassName";
            this.tbClassName.Size = new System.Drawing.Size(237, 23);
            this.tbClassName.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(46, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(133, 14);
            this.label5.TabIndex = 20;
            this.label5.Text = "视频文件保存位置：";
            // 
            // PBCancel
            // 
            this.PBCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBCancel.DisableImage = null;
            this.PBCancel.DownImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.DownImage")));
            this.PBCancel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBCancel.ForeColor = System.Drawing.Color.White;
            this.PBCancel.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.HoverImage")));
            this.PBCancel.Location = new System.Drawing.Point(31, 195);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.NormalImage")));
            this.PBCancel.Size = new System.Drawing.Size(140, 36);
            this.PBCancel.TabIndex = 19;
            this.PBCancel.TabStop = false;
            this.PBCancel.Text = "取  消";
            // 
            // PBOK
            // 
            this.PBOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBOK.DisableImage = null;
            this.PBOK.DownImage = ((System.Drawing.Image)(resources.GetObject("PBOK.DownImage")));
            this.PBOK.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBOK.ForeColor = System.Drawing.Color.White;
            this.PBOK.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBOK.HoverImage")));
            this.PBOK.Location = new System.Drawing.Point(326, 195);
            this.PBOK.Name = "PBOK";
            this.PBOK.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBOK.NormalImage")));
            this.PBOK.Size = new System.Drawing.Size(140, 36);
            this.PBOK.TabIndex = 18;
            this.PBOK.TabStop = false;
            this.PBOK.Text = "下 一 步";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(46, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 14);
            this.label2.TabIndex = 15;
            this.label2.Text = "课程视频文件名称：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(56, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "课程设置";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 30);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // PBAVSetting
            // 
            this.PBAVSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBAVSetting.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBAVSetting.DisableImage = null;
            this.PBAVSetting.DownImage = ((System.Drawing.Image)(resources.GetObject("PBAVSetting.DownImage")));
            this.PBAVSetting.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBAVSetting.ForeColor = System.Drawing.Color.White;
            this.PBAVSetting.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBAVSetting.HoverImage")));
            this.PBAVSetting.Location = new System.Drawing.Point(180, 195);
            this.PBAVSetting.Name = "PBAVSetting";
            this.PBAVSetting.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBAVSetting.NormalImage")));
            this.PBAVSetting.Size = new System.Drawing.Size(140, 36);
            this.PBAVSetting.TabIndex = 28;
            this.PBAVSetting.TabStop = false;
            this.PBAVSetting.Text = "音视频设置";
            // 
            // PBClose
            // 
            this.PBClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBClose.DisableImage = null;
            this.PBClose.DownImage = ((System.Drawing.Image)(resources.GetObject("PBClose.DownImage")));
            this.PBClose.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBClose.HoverImage")));
            this.PBClose.Location = new System.Drawing.Point(459, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBClose.NormalImage")));
            this.PBClose.Size = new System.Drawing.Size(26, 26);
            this.PBClose.TabIndex = 35;
            this.PBClose.TabStop = false;
            // 
            // PBTextSetting
            // 
            this.PBTextSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBTextSetting.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBTextSetting.DisableImage = null;
            this.PBTextSetting.DownImage = ((System.Drawing.Image)(resources.GetObject("PBTextSetting.DownImage")));
            this.PBTextSetting.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBTextSetting.ForeColor = System.Drawing.Color.White;
            this.PBTextSetting.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBTextSetting.HoverImage")));
            this.PBTextSetting.Location = new System.Drawing.Point(31, 147);
            this.PBTextSetting.Name = "PBTextSetting";
            this.PBTextSetting.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBTextSetting.NormalImage")));
            this.PBTextSetting.Size = new System.Drawing.Size(140, 37);
            this.PBTextSetting.TabIndex = 28;
            this.PBTextSetting.TabStop = false;
            this.PBTextSetting.Text = "互动素材设置";
            // 
            // FrmClassRecordAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 267);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.PBTextSetting);
            this.Controls.Add(this.PBAVSetting);
            this.Controls.Add(tbNoUse);
            this.Controls.Add(this.PBSelectPath);
            this.Controls.Add(this.tbSavePath);
            this.Controls.Add(this.tbClassName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Name = "FrmClassRecordAdd";
            this.Text = "FrmClassRecordAdd";
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBAVSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBTextSetting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
