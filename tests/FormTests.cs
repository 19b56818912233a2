/*
 * Each test builds the program's forms directly, drives them through the Ui helpers by control
 * field name, and answers pop-up alerts and confirms with an Answerer, whose Notices hold the
 * messages shown. Recording tests pick device names with VideoRecordTests.SetDevices, write into a
 * temporary folder owned by the test instance, and delete the catalogue rows their recordings add.
 * xUnit builds a new instance for each test, so the constructor and Dispose wrap every test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.Model.Recorder;
using CYTAVIO.Authware.Utility;
using CYTAVIO.Authware.ViewModel;
using Xunit;
using RecordStates = CYTAVIO.Authware.VideoRecord.VideoRecordFfmpeg.RecordStates;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// The program's forms under Xvfb, each job as a user does it. Every test starts with no
    /// saved settings and leaves the program's ini file as it found it.
    /// </summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// The program's own ini file, which the tests write to.
        /// </summary>
        private readonly string _config = Utility.Utility.ConfigFilePath;
        private readonly string _savedConfig;
        /// <summary>
        /// A fresh folder for each instance, so listing it shows only this test's recordings.
        /// </summary>
        private readonly string _saveDir = Path.Combine(Path.GetTempPath(), "authware-" + Guid.NewGuid().ToString("N"));

        public FormTests()
        {
            // Null records that no ini file existed, so Dispose deletes the file instead of
            // rewriting it.
            _savedConfig = File.Exists(_config) ? File.ReadAllText(_config) : null;
            File.Delete(_config);
            Directory.CreateDirectory(_saveDir);
            // Default devices for every test: the UScreenCapture video source and the microphone
            // from VideoRecordTests.
            VideoRecordTests.SetDevices("UScreenCapture", VideoRecordTests.Microphone);
        }

        public void Dispose()
        {
            if (_savedConfig == null) File.Delete(_config); else File.WriteAllText(_config, _savedConfig);
            Directory.Delete(_saveDir, true);
        }

        private static string Saved(string key)
        {
            return IniFile.IniReadValue(Utility.Utility.ConfigFilePath, key);
        }

        private ControllerClassRecord NewRecording(string className, TextMessage textMessage)
        {
            // Fills the model as the set-up dialog would, without showing it; the tests then use
            // the controller's Form and Model.
            var model = new ViewClassRecordAdd { ClassName = className, SavePath = _saveDir, TextMessage = textMessage };
            return new ControllerClassRecord(new FrmClassRecord()) { Model = model };
        }

        /// <summary>
        /// The set-up dialog starts with the default save folder and rejects a blank name with an
        /// alert while staying open. On OK it keeps the name and stores the folder with a trailing
        /// backslash, both in the model and in the ini file.
        /// </summary>
        [Fact]
        public void SetUpDialogNeedsNameAndSavesFolder()
        {
            var model = new ViewClassRecordAdd();
            var form = new FrmClassRecordAdd { Model = model };
            using (var alerts = new Answerer<FrmAlert>(alert => Ui.Click(alert, "PBOK")))
            {
                DialogResult result = Ui.ShowDialog(form, async () =>
                {
                    Assert.Equal(Utility.Utility.GetDefaultFilePath(), Ui.Field<TextBox>(form, "tbSavePath").Text);
                    // Whitespace counts as no name.
                    Ui.Field<TextBox>(form, "tbClassName").Text = "  ";
                    Ui.Click(form, "PBOK");
                    await Ui.Until(() => alerts.Notices.Count == 1);
                    Assert.Equal("请输入录制的视频名称", alerts.Notices[0]);
                    Assert.True(form.Visible);

                    Ui.Field<TextBox>(form, "tbClassName").Text = "Fractions";
                    // Set on the model, not in the box, to check that the binding carries model
                    // changes to the control.
                    model.SavePath = _saveDir;
                    Assert.Equal(_saveDir, Ui.Field<TextBox>(form, "tbSavePath").Text);
                    Ui.Click(form, "PBOK");
                });

                Assert.Equal(DialogResult.OK, result);
            }
            Assert.Equal("Fractions", model.ClassName);
            Assert.Equal(_saveDir + "\\", model.SavePath);
            Assert.Equal(_saveDir + "\\", Saved(Utility.Utility.SaveFilePathConfigName));
            // OK supplies a TextMessage even though none was entered.
            Assert.NotNull(model.TextMessage);
        }

        /// <summary>
        /// The chat panel shows only when the TextMessage has a message; the window is then the
        /// screen's working height less 40, and 233 high otherwise.
        /// </summary>
        [Fact]
        public void RecordingWindowShowsChatOnlyWithStudentMessages()
        {
            var messages = new TextMessage();
            Assert.False(messages.HasMessage);
            foreach (bool withMessages in new[] { false, true })
            {
                // Filling one slot is enough for HasMessage; the same object is reused, so the
                // first pass runs with it still empty.
                if (withMessages) messages[2] = new TextMessageItem { Name = "Ann", Content = "Why?" };
                ControllerClassRecord controller = NewRecording("Chat", messages);
                using (FrmClassRecord form = controller.Form)
                {
                    form.Show();
                    Application.DoEvents();

                    Assert.Equal(withMessages, Ui.Field<Panel>(form, "PNChat").Visible);
                    Assert.Equal(withMessages ? Screen.PrimaryScreen.WorkingArea.Height - 40 : 233, form.Height);
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Without a camera, the big and small size buttons still switch the window between 648×513
        /// and 308×233; the smaller one matches the height of the window without chat.
        /// </summary>
        [Fact]
        public void VideoSizeButtonsWorkWithoutCamera()
        {
            FrmClassRecord form = NewRecording("No camera", null).Form;
            Ui.ShowDialog(form, async () =>
            {
                Ui.Click(form, "PbVideoBig");
                Assert.Equal(new System.Drawing.Size(648, 513), form.Size);
                Assert.True(Ui.Field<Control>(form, "PbVideoSmall").Visible);
                Ui.Click(form, "PbVideoSmall");
                Assert.Equal(new System.Drawing.Size(308, 233), form.Size);
                form.Close();
                await Task.Yield();
            });
        }

        [Fact]
        public void RecordingIsSavedUnderLessonNameAndCatalogued()
        {
            // Holds characters not allowed in file names: stripping <, >, :, the quotes, / and ?
            // gives the file name Lesson 1 AB.avi, while the catalogue keeps the name as typed.
            const string className = "Lesson <1>: \"A/B\"?";
            ControllerClassRecord controller = NewRecording(className, null);
            FrmClassRecord form = controller.Form;
            var recorder = controller.VideoRecorder;

            using (var alerts = new Answerer<FrmAlert>(alert => Ui.Click(alert, "PBOK")))
            {
                DialogResult result = Ui.ShowDialog(form, async () =>
                {
                    // Start, pause, resume with the same pause button, then stop, waiting each
                    // time for the recorder's state; about 3 s are spent running and 1 s paused.
                    Ui.Click(form, "PBVideoDesktopStart");
                    await Ui.Until(() => recorder.RecordState == RecordStates.Running);
                    await Task.Delay(1500);
                    Ui.Click(form, "PBVideoDesktopPause");
                    await Ui.Until(() => recorder.RecordState == RecordStates.Paused);
                    await Task.Delay(1000);
                    Ui.Click(form, "PBVideoDesktopPause");
                    await Ui.Until(() => recorder.RecordState == RecordStates.Running);
                    await Task.Delay(1500);
                    Ui.Click(form, "PBVideoDesktopStop");
                });

                // Stopping closes the window with OK and shows no alert.
                Assert.Equal(DialogResult.OK, result);
                Assert.Empty(alerts.Notices);
            }
            string file = Path.Combine(_saveDir, "Lesson 1 AB.avi");
            Assert.Equal(new[] { file }, Directory.GetFiles(_saveDir));
            // The model's path may hold backslashes and doubled separators, so both are normalised
            // before it is compared with the real path.
            Assert.Equal(file, controller.Model.RecordVideoFilePath.Replace('\\', '/').Replace("//", "/"));
            // Each probe line starts with the stream kind: the file must hold a video stream, then
            // an audio stream.
            Assert.Equal(new[] { "video", "audio" }, VideoRecordTests.Probe(file).Select(line => line.Split(',')[0]));

            var catalogue = new BusinessRule.LocalVideo();
            // The row is deleted before its fields are checked, so a failing assertion leaves no
            // row behind.
            DataModel.LocalVideo video = catalogue.GetVideoList().Single(v => v.VideoPath == controller.Model.RecordVideoFilePath);
            catalogue.DeleteVideoItem(video.VideoID);
            Assert.Equal(className, video.VideoName);
            Assert.Equal("Lesson 1 AB.avi", video.FileName);
            Assert.Equal(new FileInfo(file).Length, video.FileSize);
            Assert.Equal(Utility.MD5.ComputeFile(file), video.CheckSum);
            // Seconds; the range is wide enough for the 3 s running, the 1 s paused and start-up
            // delays.
            Assert.InRange(video.TimeLength, 3, 8);
        }

        /// <summary>Starts a recording through the controller and stops it; gives the microphone it used.</summary>
        private string RecordWithSavedMicrophone(string saved)
        {
            // Written before the controller is created, so the recording sees this saved choice.
            IniFile.IniWriteValue(_config, Utility.Utility.AudioConfigName, saved);
            ControllerClassRecord controller = NewRecording("Microphone", null);
            var recorder = controller.VideoRecorder;

            using (var alerts = new Answerer<FrmAlert>(alert => Ui.Click(alert, "PBOK")))
            {
                // Recording starts straight from the controller, with its form never shown; true
                // means it started.
                Assert.True(controller.BeginRecordClass());
                Ui.PumpUntil(() => recorder.RecordState == RecordStates.Running);
                var recording = Stopwatch.StartNew();
                Ui.PumpUntil(() => recording.ElapsedMilliseconds > 1000);
                // EndRecord, then ConcatFile, in that order; the resulting file is deleted, and
                // only the device choice is returned.
                recorder.EndRecord();
                recorder.ConcatFile();
                Assert.Empty(alerts.Notices);
            }
            File.Delete(recorder.FileName);
            controller.Form.Dispose();
            return recorder.AudioDevice;
        }

        /// <summary>
        /// A saved microphone is used when it is listed, otherwise the first listed one. With none
        /// listed, recording refuses to start, shows one alert, leaves the state Stoped and writes
        /// no file.
        /// </summary>
        [Fact]
        public void MicrophoneIsTheSavedOneWhenListedElseTheFirst()
        {
            VideoRecordTests.SetDevices("UScreenCapture", "Mic A;Mic B");
            Assert.Equal("Mic B", RecordWithSavedMicrophone("Mic B"));
            Assert.Equal("Mic A", RecordWithSavedMicrophone("Unplugged Mic"));

            VideoRecordTests.SetDevices("UScreenCapture", "");
            ControllerClassRecord controller = NewRecording("No microphone", null);
            using (var alerts = new Answerer<FrmAlert>(alert => Ui.Click(alert, "PBOK")))
            {
                Assert.False(controller.BeginRecordClass());
                Assert.Equal(new[] { "未能找到音频输入设备(麦克风)，请安装！" }, alerts.Notices);
            }
            Assert.Equal(RecordStates.Stoped, controller.VideoRecorder.RecordState);
            Assert.Empty(Directory.GetFiles(_saveDir));
            controller.Form.Dispose();
        }

        /// <summary>
        /// F8 starts, F9 pauses and F10 stops even from pause, closing the window with OK and
        /// saving a file named after the lesson.
        /// </summary>
        [Fact]
        public void HotKeysStartPauseAndStop()
        {
            ControllerClassRecord controller = NewRecording("Hot keys", null);
            FrmClassRecord form = controller.Form;
            var recorder = controller.VideoRecorder;

            using (var alerts = new Answerer<FrmAlert>(alert => Ui.Click(alert, "PBOK")))
            {
                DialogResult result = Ui.ShowDialog(form, async () =>
                {
                    // The X window takes keys once it is on the screen.
                    await Task.Delay(500);
                    Ui.PressKey(form, "F8");
                    await Ui.Until(() => recorder.RecordState == RecordStates.Running);
                    await Task.Delay(1000);
                    Ui.PressKey(form, "F9");
                    await Ui.Until(() => recorder.RecordState == RecordStates.Paused);
                    Ui.PressKey(form, "F10");
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.Empty(alerts.Notices);
            }
            Assert.True(File.Exists(Path.Combine(_saveDir, "Hot keys.avi")));
            var catalogue = new BusinessRule.LocalVideo();
            // Removes the catalogue row this recording added.
            catalogue.DeleteVideoItem(catalogue.GetVideoList().Single(v => v.VideoPath == controller.Model.RecordVideoFilePath).VideoID);
        }

        /// <summary>
        /// UScreenCapture is left out of the camera list and the saved microphone is preselected;
        /// OK writes both choices to the ini file, and Cancel writes nothing.
        /// </summary>
        [Fact]
        public void VideoAudioSettingSavesChosenDevicesOnOk()
        {
            VideoRecordTests.SetDevices("Cam 1;UScreenCapture;Cam 2", "Mic A;Mic B");
            IniFile.IniWriteValue(_config, Utility.Utility.AudioConfigName, "Mic B");

            var form = new FrmVideoAudio();
            Assert.Equal(DialogResult.OK, Ui.ShowDialog(form, async () =>
            {
                var cameras = Ui.Field<ComboBox>(form, "cbVideo");
                var microphones = Ui.Field<ComboBox>(form, "cbAudio");
                Assert.Equal(new[] { "Cam 1", "Cam 2" }, cameras.Items.Cast<string>());
                Assert.Equal("Mic B", microphones.SelectedItem);
                cameras.SelectedItem = "Cam 2";
                microphones.SelectedItem = "Mic A";
                Ui.Click(form, "PBOK");
                await Task.Yield();
            }));
            Assert.Equal("Cam 2", Saved(Utility.Utility.VideoConfigName));
            Assert.Equal("Mic A", Saved(Utility.Utility.AudioConfigName));

            form = new FrmVideoAudio();
            Assert.Equal(DialogResult.Cancel, Ui.ShowDialog(form, async () =>
            {
                Ui.Field<ComboBox>(form, "cbAudio").SelectedItem = "Mic B";
                Ui.Click(form, "PBCancel");
                await Task.Yield();
            }));
            Assert.Equal("Mic A", Saved(Utility.Utility.AudioConfigName));
        }

        /// <summary>
        /// Text boxes 0 to 5 map to items 1 to 6. An item with only content still counts, and empty
        /// ones read back as null. Clearing every box, even to a lone space, leaves no message.
        /// </summary>
        [Fact]
        public void StudentMessagesAreEnteredSavedAndLoaded()
        {
            var form = new FrmTextSetting();
            Assert.Equal(DialogResult.OK, Ui.ShowDialog(form, async () =>
            {
                Ui.Field<TextBox[]>(form, "tbNames")[0].Text = "Tom";
                Ui.Field<TextBox[]>(form, "tbContents")[0].Text = "Is 1/2 bigger than 1/3?";
                Ui.Field<TextBox[]>(form, "tbContents")[5].Text = "No name";
                Ui.Click(form, "PBOK");
                await Task.Yield();
            }));
            // Saved explicitly; a new TextMessage then reads back what was saved.
            form.TextMessage.SaveConfig();

            var loaded = new TextMessage();
            Assert.True(loaded.HasMessage);
            Assert.Equal("Tom", loaded.GetItem1().Name);
            Assert.Equal("Is 1/2 bigger than 1/3?", loaded.GetItem1().Content);
            Assert.Null(loaded.GetItem2());
            Assert.Null(loaded.GetItem5());
            Assert.Equal("No name", loaded.GetItem6().Content);

            // A new form opens with the saved texts.
            form = new FrmTextSetting();
            Assert.Equal(DialogResult.OK, Ui.ShowDialog(form, async () =>
            {
                Assert.Equal("Tom", Ui.Field<TextBox[]>(form, "tbNames")[0].Text);
                Assert.Equal("No name", Ui.Field<TextBox[]>(form, "tbContents")[5].Text);
                Ui.Field<TextBox[]>(form, "tbNames")[0].Text = "";
                Ui.Field<TextBox[]>(form, "tbContents")[0].Text = "";
                Ui.Field<TextBox[]>(form, "tbContents")[5].Text = " ";
                Ui.Click(form, "PBOK");
                await Task.Yield();
            }));
            form.TextMessage.SaveConfig();
            Assert.False(new TextMessage().HasMessage);
        }

        /// <summary>
        /// FrmConfirm.Show passes the check box state to the callback and returns the button's
        /// result. FrmClassSelect stays open on OK with no path, and gives the typed path once one
        /// is entered.
        /// </summary>
        [Fact]
        public void ConfirmAndHandoutDialogs()
        {
            bool? checkedValue = null;
            using (new Answerer<FrmConfirm>(confirm =>
            {
                Ui.Field<CheckBox>(confirm, "cbInfo").Checked = true;
                Ui.Click(confirm, "PBOK");
            }))
            {
                Assert.Equal(DialogResult.OK, FrmConfirm.Show("是否要退出？", "不再提示", value => checkedValue = value));
            }
            Assert.True(checkedValue);
            using (new Answerer<FrmConfirm>(confirm => Ui.Click(confirm, "PBCancel")))
            {
                Assert.Equal(DialogResult.Cancel, FrmConfirm.Show("是否要退出？"));
            }

            var select = new FrmClassSelect();
            Assert.Equal(DialogResult.OK, Ui.ShowDialog(select, async () =>
            {
                Ui.Click(select, "PBOK");
                await Task.Yield();
                Assert.True(select.Visible);
                Assert.Equal("", select.SelectedFileName);
                Ui.Field<TextBox>(select, "tbHandoutPath").Text = "/tmp/handout.pdf";
                Ui.Click(select, "PBOK");
            }));
            Assert.Equal("/tmp/handout.pdf", select.SelectedFileName);
        }
    }
}
