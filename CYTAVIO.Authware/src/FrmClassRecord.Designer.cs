using System.ComponentModel;
using System.Windows.Forms;
using CYTAVIO.Authware.Controls;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    partial class FrmClassRecord
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmClassRecord));
            this.tipDesktop = new System.Windows.Forms.ToolTip(this.components);
            this.PBVideoDesktopStart = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBVideoDesktopStop = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBVideoDesktopPause = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBShowVideo = new System.Windows.Forms.PictureBox();
            this.PbVideoBig = new CYTAVIO.Authware.Controls.ImageButton();
            this.PbVideoSmall = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBVideoMin = new System.Windows.Forms.PictureBox();
            this.PBVideo = new System.Windows.Forms.PictureBox();
            this.LbTime = new System.Windows.Forms.Label();
            this.PbExit = new System.Windows.Forms.PictureBox();
            this.PbState = new System.Windows.Forms.PictureBox();
            this.PbMenu = new System.Windows.Forms.PictureBox();
            this.RecordTimer = new System.Windows.Forms.Timer(this.components);
            this.TimerState = new System.Windows.Forms.Timer(this.components);
            this.PbStateStart = new System.Windows.Forms.PictureBox();
            this.PbStateNormal = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TimerDelay = new System.Windows.Forms.Timer(this.components);
            this.CBCamList = new System.Windows.Forms.ComboBox();
            this.PNChat = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.PBTeacherText = new CYTAVIO.Authware.Controls.ImageButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PBVideoDesktopStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBVideoDesktopStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBVideoDesktopPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBShowVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbVideoBig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbVideoSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBVideoMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbStateStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbStateNormal)).BeginInit();
            this.panel1.SuspendLayout();
            this.PNChat.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTeacherText)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // PBVideoDesktopStart
            // 
            this.PBVideoDesktopStart.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PBVideoDesktopStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBVideoDesktopStart.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBVideoDesktopStart.DisableImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopStart.DisableImage")));
            this.PBVideoDesktopStart.DownImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopStart.DownImage")));
            this.PBVideoDesktopStart.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopStart.HoverImage")));
            this.PBVideoDesktopStart.Location = new System.Drawing.Point(86, 2);
            this.PBVideoDesktopStart.Name = "PBVideoDesktopStart";
            this.PBVideoDesktopStart.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopStart.NormalImage")));
            this.PBVideoDesktopStart.Size = new System.Drawing.Size(24, 24);
            this.PBVideoDesktopStart.TabIndex = 2;
            this.PBVideoDesktopStart.TabStop = false;
            this.tipDesktop.SetToolTip(this.PBVideoDesktopStart, "开始录制");
            this.PBVideoDesktopStart.Visible = false;
            // 
            // PBVideoDesktopStop
            // 
            this.PBVideoDesktopStop.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PBVideoDesktopStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBVideoDesktopStop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBVideoDesktopStop.DisableImage = null;
            this.PBVideoDesktopStop.DownImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopStop.DownImage")));
            this.PBVideoDesktopStop.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopStop.HoverImage")));
            this.PBVideoDesktopStop.Location = new System.Drawing.Point(150, 2);
            this.PBVideoDesktopStop.Name = "PBVideoDesktopStop";
            this.PBVideoDesktopStop.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopStop.NormalImage")));
            this.PBVideoDesktopStop.Size = new System.Drawing.Size(24, 24);
            this.PBVideoDesktopStop.TabIndex = 2;
            this.PBVideoDesktopStop.TabStop = false;
            this.tipDesktop.SetToolTip(this.PBVideoDesktopStop, "停止录制");
            this.PBVideoDesktopStop.Visible = false;
            // 
            // PBVideoDesktopPause
            // 
            this.PBVideoDesktopPause.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PBVideoDesktopPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBVideoDesktopPause.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBVideoDesktopPause.DisableImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopPause.DisableImage")));
            this.PBVideoDesktopPause.DownImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopPause.DownImage")));
            this.PBVideoDesktopPause.Enabled = false;
            this.PBVideoDesktopPause.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopPause.HoverImage")));
            this.PBVideoDesktopPause.Location = new System.Drawing.Point(118, 2);
            this.PBVideoDesktopPause.Name = "PBVideoDesktopPause";
            this.PBVideoDesktopPause.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBVideoDesktopPause.NormalImage")));
            this.PBVideoDesktopPause.Size = new System.Drawing.Size(24, 24);
            this.PBVideoDesktopPause.TabIndex = 2;
            this.PBVideoDesktopPause.TabStop = false;
            this.tipDesktop.SetToolTip(this.PBVideoDesktopPause, "暂停录制");
            this.PBVideoDesktopPause.Visible = false;
            // 
            // PBShowVideo
            // 
            this.PBShowVideo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PBShowVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBShowVideo.Image = ((System.Drawing.Image)(resources.GetObject("PBShowVideo.Image")));
            this.PBShowVideo.Location = new System.Drawing.Point(181, 2);
            this.PBShowVideo.Name = "PBShowVideo";
            this.PBShowVideo.Size = new System.Drawing.Size(24, 24);
            this.PBShowVideo.TabIndex = 3;
            this.PBShowVideo.TabStop = false;
            this.tipDesktop.SetToolTip(this.PBShowVideo, "显示视频");
            this.PBShowVideo.Visible = false;
            // 
            // PbVideoBig
            // 
            this.PbVideoBig.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PbVideoBig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PbVideoBig.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PbVideoBig.DisableImage = ((System.Drawing.Image)(resources.GetObject("PbVideoBig.DisableImage")));
            this.PbVideoBig.DownImage = ((System.Drawing.Image)(resources.GetObject("PbVideoBig.DownImage")));
            this.PbVideoBig.HoverImage = ((System.Drawing.Image)(resources.GetObject("PbVideoBig.HoverImage")));
            this.PbVideoBig.Location = new System.Drawing.Point(211, 2);
            this.PbVideoBig.Name = "PbVideoBig";
            this.PbVideoBig.NormalImage = ((System.Drawing.Image)(resources.GetObject("PbVideoBig.NormalImage")));
            this.PbVideoBig.Size = new System.Drawing.Size(24, 24);
            this.PbVideoBig.TabIndex = 6;
            this.PbVideoBig.TabStop = false;
            this.tipDesktop.SetToolTip(this.PbVideoBig, "放大视频");
            this.PbVideoBig.Visible = false;
            // 
            // PbVideoSmall
            // 
            this.PbVideoSmall.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PbVideoSmall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PbVideoSmall.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PbVideoSmall.DisableImage = ((System.Drawing.Image)(resources.GetObject("PbVideoSmall.DisableImage")));
            this.PbVideoSmall.DownImage = ((System.Drawing.Image)(resources.GetObject("PbVideoSmall.DownImage")));
            this.PbVideoSmall.HoverImage = ((System.Drawing.Image)(resources.GetObject("PbVideoSmall.HoverImage")));
            this.PbVideoSmall.Location = new System.Drawing.Point(211, 2);
            this.PbVideoSmall.Name = "PbVideoSmall";
            this.PbVideoSmall.NormalImage = ((System.Drawing.Image)(resources.GetObject("PbVideoSmall.NormalImage")));
            this.PbVideoSmall.Size = new System.Drawing.Size(24, 24);
            this.PbVideoSmall.TabIndex = 7;
            this.PbVideoSmall.TabStop = false;
            this.tipDesktop.SetToolTip(this.PbVideoSmall, "缩小视频");
            this.PbVideoSmall.Visible = false;
            // 
            // PBVideoMin
            // 
            this.PBVideoMin.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PBVideoMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBVideoMin.Image = ((System.Drawing.Image)(resources.GetObject("PBVideoMin.Image")));
            this.PBVideoMin.Location = new System.Drawing.Point(181, 2);
            this.PBVideoMin.Name = "PBVideoMin";
            this.PBVideoMin.Size = new System.Drawing.Size(24, 24);
            this.PBVideoMin.TabIndex = 3;
            this.PBVideoMin.TabStop = false;
            this.tipDesktop.SetToolTip(this.PBVideoMin, "关闭视频");
            this.PBVideoMin.Visible = false;
            // 
            // PBVideo
            // 
            this.PBVideo.Image = global::CYTAVIO.Authware.Properties.Resources.DefautVideo;
            this.PBVideo.Location = new System.Drawing.Point(4, 4);
            this.PBVideo.Name = "PBVideo";
            this.PBVideo.Size = new System.Drawing.Size(300, 200);
            this.PBVideo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PBVideo.TabIndex = 0;
            this.PBVideo.TabStop = false;
            // 
            // LbTime
            // 
            this.LbTime.AutoSize = true;
            this.LbTime.Location = new System.Drawing.Point(26, 9);
            this.LbTime.Name = "LbTime";
            this.LbTime.Size = new System.Drawing.Size(53, 12);
            this.LbTime.TabIndex = 4;
            this.LbTime.Text = "00:00:00";
            // 
            // PbExit
            // 
            this.PbExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PbExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PbExit.Image = ((System.Drawing.Image)(resources.GetObject("PbExit.Image")));
            this.PbExit.Location = new System.Drawing.Point(280, 2);
            this.PbExit.Name = "PbExit";
            this.PbExit.Size = new System.Drawing.Size(24, 24);
            this.PbExit.TabIndex = 3;
            this.PbExit.TabStop = false;
            // 
            // PbState
            // 
            this.PbState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PbState.Image = ((System.Drawing.Image)(resources.GetObject("PbState.Image")));
            this.PbState.Location = new System.Drawing.Point(5, 7);
            this.PbState.Name = "PbState";
            this.PbState.Size = new System.Drawing.Size(14, 14);
            this.PbState.TabIndex = 2;
            this.PbState.TabStop = false;
            // 
            // PbMenu
            // 
            this.PbMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PbMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PbMenu.Image = ((System.Drawing.Image)(resources.GetObject("PbMenu.Image")));
            this.PbMenu.Location = new System.Drawing.Point(250, 2);
            this.PbMenu.Name = "PbMenu";
            this.PbMenu.Size = new System.Drawing.Size(24, 24);
            this.PbMenu.TabIndex = 3;
            this.PbMenu.TabStop = false;
            // 
            // RecordTimer
            // 
            this.RecordTimer.Interval = 1000;
            // 
            // TimerState
            // 
            this.TimerState.Interval = 500;
            this.TimerState.Tick += new System.EventHandler(this.TimerState_Tick);
            // 
            // PbStateStart
            // 
            this.PbStateStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PbStateStart.Image = ((System.Drawing.Image)(resources.GetObject("PbStateStart.Image")));
            this.PbStateStart.Location = new System.Drawing.Point(5, 7);
            this.PbStateStart.Name = "PbStateStart";
            this.PbStateStart.Size = new System.Drawing.Size(14, 14);
            this.PbStateStart.TabIndex = 5;
            this.PbStateStart.TabStop = false;
            // 
            // PbStateNormal
            // 
            this.PbStateNormal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PbStateNormal.Image = ((System.Drawing.Image)(resources.GetObject("PbStateNormal.Image")));
            this.PbStateNormal.Location = new System.Drawing.Point(5, 7);
            this.PbStateNormal.Name = "PbStateNormal";
            this.PbStateNormal.Size = new System.Drawing.Size(14, 14);
            this.PbStateNormal.TabIndex = 5;
            this.PbStateNormal.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.PbVideoSmall);
            this.panel1.Controls.Add(this.PbVideoBig);
            this.panel1.Controls.Add(this.PBVideoDesktopStop);
            this.panel1.Controls.Add(this.PbStateNormal);
            this.panel1.Controls.Add(this.PBVideoDesktopPause);
            this.panel1.Controls.Add(this.PbStateStart);
            this.panel1.Controls.Add(this.PBVideoDesktopStart);
            this.panel1.Controls.Add(this.LbTime);
            this.panel1.Controls.Add(this.PbState);
            this.panel1.Controls.Add(this.PbMenu);
            this.panel1.Controls.Add(this.PbExit);
            this.panel1.Controls.Add(this.PBVideoMin);
            this.panel1.Controls.Add(this.PBShowVideo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(1, 207);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(306, 27);
            this.panel1.TabIndex = 6;
            // 
            // TimerDelay
            // 
            this.TimerDelay.Enabled = true;
            this.TimerDelay.Interval = 5000;
            // 
            // CBCamList
            // 
            this.CBCamList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBCamList.FormattingEnabled = true;
            this.CBCamList.Location = new System.Drawing.Point(44, 158);
            this.CBCamList.Name = "CBCamList";
            this.CBCamList.Size = new System.Drawing.Size(121, 20);
            this.CBCamList.TabIndex = 7;
            this.CBCamList.Visible = false;
            // 
            // PNChat
            // 
            this.PNChat.Controls.Add(this.webBrowser1);
            this.PNChat.Controls.Add(this.panel4);
            this.PNChat.Controls.Add(this.panel3);
            this.PNChat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PNChat.Location = new System.Drawing.Point(1, 234);
            this.PNChat.Name = "PNChat";
            this.PNChat.Size = new System.Drawing.Size(306, 433);
            this.PNChat.TabIndex = 8;
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowNavigation = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 40);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(306, 264);
            this.webBrowser1.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.PBTeacherText);
            this.panel4.Controls.Add(this.textBox1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 304);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(306, 129);
            this.panel4.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "Ctrl+Enter 快捷发表";
            // 
            // PBTeacherText
            // 
            this.PBTeacherText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBTeacherText.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBTeacherText.DisableImage = null;
            this.PBTeacherText.DownImage = ((System.Drawing.Image)(resources.GetObject("PBTeacherText.DownImage")));
            this.PBTeacherText.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBTeacherText.ForeColor = System.Drawing.Color.White;
            this.PBTeacherText.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBTeacherText.HoverImage")));
            this.PBTeacherText.Location = new System.Drawing.Point(156, 86);
            this.PBTeacherText.Name = "PBTeacherText";
            this.PBTeacherText.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBTeacherText.NormalImage")));
            this.PBTeacherText.Size = new System.Drawing.Size(140, 36);
            this.PBTeacherText.TabIndex = 19;
            this.PBTeacherText.TabStop = false;
            this.PBTeacherText.Text = "发表";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(10, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(286, 68);
            this.textBox1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(306, 40);
            this.panel3.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(93)))), ((int)(((byte)(183)))));
            this.label1.Location = new System.Drawing.Point(44, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "课堂交流";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(19, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // FrmClassRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.ClientSize = new System.Drawing.Size(308, 668);
            this.Controls.Add(this.CBCamList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PBVideo);
            this.Controls.Add(this.PNChat);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Name = "FrmClassRecord";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "启明录课助手-正在录课";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.PBVideoDesktopStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBVideoDesktopStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBVideoDesktopPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBShowVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbVideoBig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbVideoSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBVideoMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbStateStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbStateNormal)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.PNChat.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTeacherText)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private ToolTip tipDesktop;
        private PictureBox PBVideo;
        private ImageButton PBVideoDesktopStart;
        private ImageButton PBVideoDesktopStop;
        private ImageButton PBVideoDesktopPause;
        private PictureBox PBShowVideo;
        private Label LbTime;
        private PictureBox PbExit;
        private PictureBox PbState;
        private PictureBox PBVideoMin;
        private PictureBox PbMenu;
        private Timer RecordTimer;
        private Timer TimerState;
        private PictureBox PbStateStart;
        private PictureBox PbStateNormal;
        private Panel panel1;
        private Timer TimerDelay;
        private ComboBox CBCamList;
        private ImageButton PbVideoBig;
        private ImageButton PbVideoSmall;
        private long _tickTime = 0;
        private Panel PNChat;

        private Panel panel3;
        private PictureBox pictureBox1;
        private Label label1;
        private Panel panel4;
        private TextBox textBox1;
        private ImageButton PBTeacherText;
        private Label label2;
        private WebBrowser webBrowser1;
        private const string ChatHtml = @"
<!DOCTYPE html>
<html xmlns=""http://www.w3.org/1999/xhtml"">
	<head>
		<title></title>

		<meta charset=""gb2312"" />
		<style type=""text/css"">
			body {
				margin: 0;
				font-size: 12px;
				line-height: 20px;
				width: 100%;
				background-color: #e5e5e5;
			}

			.student {
				padding: 10px 3px;
                margin: 0px 8px;
				border-bottom: 1px dashed #6c6c6c;
			}

			.student .title {
				font-weight: bold;
				font-size: 14px;
				color: #205dB7;
			}

			.teacher {
				padding: 10px 3px;
                margin: 0px 8px;
				border-bottom: 1px dashed #6c6c6c;
			}

			.teacher .title {
				font-weight: bold;
				font-size: 14px;
				color: #509328;
			}

			.content { color: #6c6c6c; }
		</style>
		<script type=""text/javascript"">
			var id = 0;

			function htmlText(s) {
				return String(s).replace(/&/g, ""&amp;"").replace(/</g, ""&lt;"").replace(/>/g, ""&gt;"").replace(/""/g, ""&quot;"").replace(/'/g, ""&#39;"");
			}

			function appendStudent(userName, message) {
				id++;
				var sid = ""c"" + id;
				var content = ""<div class=\""student\"" id=\"""" + sid + ""\""><div class=\""title\"">"" + htmlText(userName) + ""：</div><div class=\""content\"">　　"" + htmlText(message) + ""</div></div>"";
				document.body.innerHTML = window.document.body.innerHTML + content;
				scollToId(sid);
			}

			function appednTeacher(message) {
				id++;
				var sid = ""c"" + id;
				var content = ""<div class=\""teacher\"" id=\"""" + sid + ""\""><div class=\""title\"">直播老师：</div><div class=\""content\"">　　"" + htmlText(message) + ""</div></div>"";
				document.body.innerHTML = window.document.body.innerHTML + content;
				scollToId(sid);
			}

			function scollToId(sid) {
				var obj = document.getElementById(sid);
				var top = obj.offsetTop;
				window.scrollTo(0, top);
			}
		</script>
	</head>
	<body>
</body>
</html>

";
    }
}
