/*
 * Runs the topmost class-recording window: a camera preview in PBVideo, a toolbar that starts,
 * pauses and stops recording through the ControllerClassRecord, and an optional chat panel
 * rendered in an embedded browser. Load picks one of two layouts based on whether the controller's
 * model has text messages, and _hasTextString records that choice for the size buttons and the
 * F1–F6 student-message hotkeys. Controller must be assigned before the form loads, because Load,
 * the button and hotkey handlers, the timers and OnClosing all read it. Hotkeys are registered
 * against the window handle in the constructor, reach their handlers through WndProc, and are
 * unregistered in OnClosing.
 */
using System;
using System.Windows.Forms;
using CYTAVIO.Authware.VideoRecord;
using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.Utility;
using CYTAVIO.Authware.Controls;
using CYTAVIO.Authware.Properties;
using System.Drawing;

namespace CYTAVIO.Authware
{
    public partial class FrmClassRecord : FormBase
    {
        /// <summary>
        /// Owns the camera preview: Load sets it up at 640x480 into PBVideo, a camera change closes
        /// and reopens it, the size handlers refit it, and OnClosing disposes it.
        /// </summary>
        private readonly Capture _cap = new Capture();

        private HotKeys _hKey = new HotKeys();
        private FormLogo frmLogo = new FormLogo();
        /// <summary>
        /// Limit on the recorder's RecordTime, checked on every RecordTimer tick; once reached,
        /// recording is ended automatically.
        /// </summary>
        private const int MaxVideoTime = 2400;

        public FrmClassRecord()
        {
            InitializeComponent();
            // Display changes are made only on OS major versions below 6; OnClosing reverses them
            // under the same test.
            if (Environment.OSVersion.Version.Major < 6)
            {
                Windows.CloseDirect3DAndDraw();
                Windows.DisableHardWareAccel();
            }
            // Runs after InitializeComponent because every handler attaches to designer-created
            // controls; reading Handle for hotkey registration creates the window handle at this
            // point.
            RegistEvents();
        }
        void RegistEvents()
        {
            Paint += PaintBorder;
            PBVideo.Paint += PaintBorder;

            Load += (o, e) =>
            {
                if (Controller.Model.TextMessage == null
                        || !Controller.Model.TextMessage.HasMessage)
                {
                    PNChat.Visible = false;
                    // Chat is hidden, so the window keeps only the 233 pixels used by the preview
                    // and the toolbar.
                    Height=233;
                    // Anchors the window 20 pixels from the bottom-right corner of the primary
                    // screen's working area; the resize handlers repeat this formula so the window
                    // stays in that corner after a size change.
                    this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height - 20;
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width - 20;
                }
                else
                {
                    frmLogo.Top = 30;
                    frmLogo.Left = 30;
                    this.Top =20;
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width - 20;
                    this.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height-40;
                    PNChat.Height = Height - 233;
                    // Only assignment of _hasTextString; it enables the F1–F6 handlers, makes the
                    // four video-size handlers return early, and stops PbMenu from offering size
                    // buttons.
                    _hasTextString = true;
                }
                frmLogo.Show();
                // Preview is set up before the combo box is filled, because selecting an item
                // raises SelectedIndexChanged, which closes and reopens the capture.
                _cap.SetupCapture(640,480, PBVideo, this.Handle);
                //获取摄像头列表
                var list = EquipmentManager.GetVideoInputDevice();
                //获取配置文件中保存的摄像头数
                string savedCameraName = IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.VideoConfigName);
                // Tag keeps the device list so SelectedIndexChanged can map a combo index to a
                // device; items are added in list order, so both indexes match.
                CBCamList.Tag = list;
                int i = 0;
                foreach (var device in list)
                {
                    CBCamList.Items.Add(device.Name);
                    if (device.Name == savedCameraName)
                    {
                        // If several devices share the saved name, the last match wins; each
                        // assignment raises SelectedIndexChanged and switches the camera.
                        CBCamList.SelectedIndex = i;
                    }
                    i++;
                }
                // Falls back to the first device when no saved name matches; with no devices
                // nothing is selected and no camera is opened.
                if (CBCamList.SelectedIndex == -1 && CBCamList.Items.Count > 0)
                {
                    CBCamList.SelectedIndex = 0;
                }

                // Set last; until the document finishes loading, Document may be null or lack the
                // script functions, which the chat handlers guard against.
                webBrowser1.DocumentText = ChatHtml;
            };
            CBCamList.SelectedIndexChanged += (o, e) =>
            {
                //选中时关闭当前的摄像头，并开启新的摄像头
                try
                {
                    // A failed close is only written to the console, so the switch to the new
                    // camera still goes ahead.
                    _cap.CloseCapture();
                }
                catch
                {
                    Console.WriteLine("关闭摄像头失败");
                }
                try
                {
                    // Relies on Tag holding the List<Equipment> set in Load; any failure here is
                    // shown to the user as the full exception text.
                    int deviceIndex = ((System.Collections.Generic.List<Equipment>)CBCamList.Tag)[CBCamList.SelectedIndex].Index;
                    _cap.ShowCapture(deviceIndex, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            };

            RecordTimer.Tick += (o, e) => TimerChange();

            PBVideo.MouseDown += (o, e) => SetMove(this.Handle);
            MouseDown += (o, e) => SetMove(this.Handle);

            panel1.MouseDown += (o, e) => SetMove(this.Handle);

            //事件加载
            PBVideoDesktopStart.Click += (o, e) => BeginRecordClass();
            PBVideoDesktopPause.Click += (o, e) => PauseRecordClass();
            PBVideoDesktopStop.Click += (o, e) => EndRecordClass();

            // Collapses the window to the toolbar alone; does nothing in chat mode.
            PBVideoMin.Click += (o, e) =>
            {
                if (_hasTextString)
                {
                    return;
                }
                PBVideo.Visible = false;
                PBVideoMin.Visible = false;
                PBShowVideo.Visible = true;
                // Height becomes panel1's 27 pixels; the preview is reset to 300x200 and the
                // enlarge button offered, so showing the video again starts from the small layout.
                this.Height = panel1.Height;
                this.Width= 308;
                PBVideo.Size = new Size(300, 200);
                PbVideoBig.Visible = true;
                PbVideoSmall.Visible = false;
                _cap.ResizeVideo();
                this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height - 20;
                this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width - 20;
            };

            // Restores the 233-pixel compact layout; PBVideo needs no resize here because
            // collapsing already reset it to 300x200.
            PBShowVideo.Click += (s, e) =>
            {
                if (_hasTextString)
                {
                    return;
                }
                PBVideo.Visible = true;
                PBVideoMin.Visible = true;
                PBShowVideo.Visible = false;
                Height = 233;
                this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height-20;
                this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width - 20;
            };

            PbVideoBig.Click += (s, e) =>
            {
                if (_hasTextString)
                {
                    return;
                }
                // 648x513 fits the 640x480 preview; ResizeVideo runs after PBVideo is resized so
                // the capture fills the new size.
                Size = new Size(648, 513);
                PBVideo.Size =new Size(640, 480);
                PBVideo.Visible = true;
                _cap.ResizeVideo();
                PbVideoBig.Visible = false;
                PbVideoSmall.Visible = true;
                this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height - 20;
                this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width - 20;
            };

            PbVideoSmall.Click += (s, e) =>
            {
                if (_hasTextString)
                {
                    return;
                }
                Size = new Size(308, 233);
                PBVideo.Size = new Size(300, 200);
                PBVideo.Visible = true;
                _cap.ResizeVideo();
                PbVideoBig.Visible = true;
                PbVideoSmall.Visible = false;
                Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height - 20;
                this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width - 20;
            };

            PbExit.Click += (s, e) =>
            {
                // While recording or paused, confirming ends the recording instead of calling
                // Close, since OnClosing cancels any close outside the Normal state;
                // EndRecordClass sets DialogResult, which closes the form when it is shown as a
                // dialog.
                if (Controller.VideoRecorder.RecordState !=
                    VideoRecordFfmpeg.RecordStates.Normal)
                {
                    if (FrmConfirm.Show("正在录制课程，是否要退出？")
                        == DialogResult.OK)
                    {
                        EndRecordClass();
                    }
                }
                else
                {
                    if (FrmConfirm.Show("是否要退出？") == DialogResult.OK)
                    {
                        Close();
                    }
                }
            };
            // Shows the toolbar buttons for a while; TimerDelay hides them again after its 5000 ms
            // interval.
            PbMenu.Click += (s, e) =>
            {
                PBVideoDesktopPause.Visible = true;
                PBVideoDesktopStart.Visible = true;
                PBVideoDesktopStop.Visible = true;
                // Height below 100 means collapsed (27), above 300 means enlarged (513), so the
                // matching restore button is offered.
                if (!_hasTextString)
                {
                    //高度大于100则显示最小化按钮
                    if (Height < 100)
                    {
                        PBShowVideo.Visible = true;
                    }
                    else
                    {
                        PBVideoMin.Visible = true;
                    }

                    // 高度大于300显示缩小按钮
                    if (Height > 300)
                    {
                        PbVideoSmall.Visible = true;

                    }
                    else
                    {
                        PbVideoBig.Visible = true;
                    }
                }
                // TimerDelay is also enabled by the designer, so its first tick after load hides
                // the buttons and switches itself off.
                TimerDelay.Enabled = true;
            };

            TimerDelay.Tick += (s, e) =>
            {
                PBVideoDesktopPause.Visible = false;
                PBVideoDesktopStart.Visible = false;
                PBVideoDesktopStop.Visible = false;
                PBShowVideo.Visible = false;
                PBVideoMin.Visible = false;
                PbVideoBig.Visible = false;
                PbVideoSmall.Visible = false;
                TimerDelay.Enabled = false;
            };

            // Trimmed text is appended as a teacher message through the page's appednTeacher
            // script; whitespace-only input is not sent, but the box is cleared either way.
            PBTeacherText.Click += (s, e) =>
            {
                var text = textBox1.Text.Trim();

                if (!string.IsNullOrEmpty(text))
                {
                    var document = webBrowser1.Document;

                    if (document != null)
                        document.InvokeScript("appednTeacher", new object[] { text });
                }

                textBox1.Clear();
            };

            // Ctrl+Enter does the same as the send button; on KeyUp the multiline box already
            // holds the newline from Enter, and Trim removes it before sending.
            textBox1.KeyUp += (s, e) =>
                {
                    if (e.Control)
                    {
                        if (e.KeyCode == Keys.Return)
                        {

                            var text = textBox1.Text.Trim();

                            if (!string.IsNullOrEmpty(text))
                            {
                                var document = webBrowser1.Document;

                                if (document != null)
                                    document.InvokeScript("appednTeacher", new object[] { text });
                            }

                            textBox1.Clear();
                        }
                    }
                };

            //添加热建事件 F10
            _hKey.Regist(Handle, 0, Keys.F10, EndRecordClass);
            //添加热建事件 F9
            _hKey.Regist(Handle, 0, Keys.F9, PauseRecordClass);
            //添加热建事件 F8
            _hKey.Regist(Handle, 0, Keys.F8, BeginRecordClass);
            //学生留言事件
            _hKey.Regist(Handle, 0, Keys.F1, ShowStudentText1);
            // F1 to F6 map in order to GetItem1 to GetItem6; all use the same handle whose
            // messages WndProc forwards to _hKey.
            _hKey.Regist(Handle, 0, Keys.F2, ShowStudentText2);
            _hKey.Regist(Handle, 0, Keys.F3, ShowStudentText3);
            _hKey.Regist(Handle, 0, Keys.F4, ShowStudentText4);
            _hKey.Regist(Handle, 0, Keys.F5, ShowStudentText5);
            _hKey.Regist(Handle, 0, Keys.F6, ShowStudentText6);
        }


        /// <summary>
        /// Appends student message 1 to the chat only in chat mode; a null item is ignored, and
        /// script errors are swallowed so a hotkey press never raises.
        /// </summary>
        void ShowStudentText1()
        {

            if (!_hasTextString) return;
            var m = Controller.Model.TextMessage.GetItem1();
            if (m == null) return;
            try
            {
                var document = webBrowser1.Document;

                if (document != null)
                    document.InvokeScript("appendStudent", new[] { m.Name, m.Content });
            }
            catch
            {

            }
        }

        void ShowStudentText2()
        {
            if (!_hasTextString) return;
            var m = Controller.Model.TextMessage.GetItem2();
            if (m == null) return;
            try
            {
                var document = webBrowser1.Document;

                if (document != null)
                    document.InvokeScript("appendStudent", new[] { m.Name, m.Content });
            }
            catch
            {

            }
        }

        void ShowStudentText3()
        {
            if (!_hasTextString) return;
            var m = Controller.Model.TextMessage.GetItem3();
            if (m == null) return;
            try
            {
                var document = webBrowser1.Document;

                if (document != null)
                    document.InvokeScript("appendStudent", new[] { m.Name, m.Content });
            }
            catch
            {

            }
        }

        void ShowStudentText4()
        {
            if (!_hasTextString) return;
            var m = Controller.Model.TextMessage.GetItem4();
            if (m == null) return;
            try
            {
                var document = webBrowser1.Document;

                if (document != null)
                    document.InvokeScript("appendStudent", new[] { m.Name, m.Content });
            }
            catch
            {

            }
        }

        void ShowStudentText5()
        {
            if (!_hasTextString) return;
            var m = Controller.Model.TextMessage.GetItem5();
            if (m == null) return;
            try
            {
                var document = webBrowser1.Document;

                if (document != null)
                    document.InvokeScript("appendStudent", new[] { m.Name, m.Content });
            }
            catch
            {

            }
        }

        void ShowStudentText6()
        {
            if (!_hasTextString) return;
            var m = Controller.Model.TextMessage.GetItem6();
            if (m == null) return;
            try
            {
                var document = webBrowser1.Document;
                
                if (document != null)
                    document.InvokeScript("appendStudent", new[] { m.Name, m.Content });
            }
            catch
            {

            }
        }

        private ControllerClassRecord _controller;
        private Size _recordSize;
        private bool _isBegin;
        private bool _hasTextString;
        /// <summary>
        /// Getter is private and the setter public, so the form's owner injects the controller; it
        /// has to be set before Load.
        /// </summary>
        public ControllerClassRecord Controller
        {
            private get { return _controller; }
            set { _controller = value; }
        }
        public Size RecordSize
        {
            get { return _recordSize; }
            private set { _recordSize = value; }
        }
        /// <summary>
        /// 录制课程
        /// </summary>
        void BeginRecordClass()
        {
            // _isBegin is set before the state check and before knowing whether
            // Controller.BeginRecordClass succeeds, and nothing in this class clears it, so only
            // the first call on a form instance can start a recording.
            if (_isBegin)
            {
                return;
            }
            _isBegin = true;
            if (Controller.VideoRecorder.RecordState == VideoRecordFfmpeg.RecordStates.Normal)
            {
                //处理键盘按下的时间
                Application.DoEvents();
                //启动录制
                if (Controller.BeginRecordClass())
                {
                    // Captures the primary screen's working-area size when recording starts,
                    // exposed through the public RecordSize getter.
                    RecordSize = Screen.PrimaryScreen.WorkingArea.Size;
                    //时间计时器
                    RecordTimer.Enabled = true;
                    RecordTimer.Start();
                }
            }
        }

        void PauseRecordClass()
        {
            Controller.PauseRecordClass();
        }

        void EndRecordClass()
        {
            // Does nothing in the Normal state; otherwise a progress window is shown and this form
            // hidden while Controller.EndRecordClass runs on the UI thread, then the timer stops
            // and DialogResult OK is set.
            if (Controller.VideoRecorder.RecordState != VideoRecordFfmpeg.RecordStates.Normal)
            {
                FrmFileLoadProcess frmProcess = new FrmFileLoadProcess("正在保存视频中...");
                frmProcess.Show();
                this.Hide();
                Controller.EndRecordClass();
                RecordTimer.Stop();
                RecordTimer.Enabled = false;
                frmProcess.Close();
                DialogResult = DialogResult.OK;
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        void TimerChange()
        {
            var time = Controller.VideoRecorder.RecordTime;
            // RecordTime is treated as seconds from midnight: 3725 gives 01:02:05.
            LbTime.Text = new DateTime().AddSeconds(time).ToString("HH:mm:ss");
            // Checked after the label update; EndRecordClass stops RecordTimer, so the alert is
            // raised only once.
            if (Controller.VideoRecorder.RecordTime >= MaxVideoTime)
            {
                EndRecordClass();
                FrmAlert.Show("老师，您好！课程时长已达４５分钟上限，系统自动停止，请保存此节再继续录像。",this);
            }
        }
        /// <summary>
        /// 加载图片状态
        /// </summary>
        /// <param name="status"></param>
        public void LoadStateImage(VideoRecordFfmpeg.RecordStates status)
        {
            //设置按钮的状态
            switch (status)
            {
                // Idle: pausing is disabled, the blink timer stops and the normal icon stays
                // visible.
                case VideoRecordFfmpeg.RecordStates.Normal:
                    PBVideoDesktopStart.Enabled = true;
                    PBVideoDesktopPause.Enabled = false;
                    PBVideoDesktopStop.Enabled = true;
                    TimerState.Enabled = false;
                    PbStateNormal.Visible = true;
                    break;
                case VideoRecordFfmpeg.RecordStates.Start:
                    PBVideoDesktopStart.Enabled = false;
                    PBVideoDesktopPause.Enabled = true;
                    PBVideoDesktopStop.Enabled = true;
                    tipDesktop.SetToolTip(PBVideoDesktopPause, "暂停录制");
                    tipDesktop.SetToolTip(PBVideoDesktopStart, "正在录制");
                    // Recording: TimerState starts blinking the status icon and the normal icon is
                    // hidden until its ticks show it again.
                    TimerState.Enabled = true;
                    PbStateNormal.Visible = false;
                    break;
                // Paused: the pause button's tooltip changes to resume, blinking stops and the
                // normal icon is shown.
                case VideoRecordFfmpeg.RecordStates.Pause:
                    PBVideoDesktopStart.Enabled = false;
                    PBVideoDesktopPause.Enabled = true;
                    PBVideoDesktopStop.Enabled = true;
                    tipDesktop.SetToolTip(PBVideoDesktopPause, "取消暂停");
                    TimerState.Enabled = false;
                    PbStateNormal.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// The window closes only in the Normal state; hotkeys are unregistered, display settings
        /// restored, video and audio stopped, the camera disposed and the logo form closed.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            //窗口关闭时停止摄像头
            if (Controller.VideoRecorder.RecordState == VideoRecordFfmpeg.RecordStates.Normal)
            {
                // 解注册快捷键处理
                _hKey.UnRegist(Handle, BeginRecordClass);
                _hKey.UnRegist(Handle, PauseRecordClass);
                _hKey.UnRegist(Handle, EndRecordClass);
                _hKey.UnRegist(Handle, ShowStudentText1);
                _hKey.UnRegist(Handle, ShowStudentText2);
                _hKey.UnRegist(Handle, ShowStudentText3);
                _hKey.UnRegist(Handle, ShowStudentText4);
                _hKey.UnRegist(Handle, ShowStudentText5);
                _hKey.UnRegist(Handle, ShowStudentText6);
                base.OnClosing(e);
                if (Environment.OSVersion.Version.Major < 6)
                {
                    Windows.OpenDirect3DAndDraw();
                    Windows.EnableHardWareAccel();
                }
                Controller.StopVideoAndAudio();
                Windows.KillPps();
                _cap.Dispose();
                frmLogo.Close();
            }
            else
            {
                //在录制过程中不允许关闭
                e.Cancel = true;
            }
        }

        /// <summary>
        /// With the 500 ms interval, _tickTime % 4 == 1 shows the start icon on ticks 1, 5, 9 and
        /// so on: 500 ms on, 1500 ms off; the counter is never reset, so the phase continues across
        /// pauses.
        /// </summary>
        private void TimerState_Tick(object sender, EventArgs e)
        {
            _tickTime++;
            if (_tickTime % 4 == 1)
            {
                PbStateNormal.Visible = false;
                PbStateStart.Visible = true;
            }
            else
            {
                PbStateNormal.Visible = true;
                PbStateStart.Visible = false;
            }
        }

        /// <summary>
        /// Every message is offered to _hKey before normal processing, which is how the registered
        /// hotkeys reach their handlers.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //处理热件反映
            _hKey.ProcessHotKey(m);
            base.WndProc(ref m);
        }
    }
}
