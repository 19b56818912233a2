/*
 * Runs class recording for one form. The constructor links the form and controller to each other
 * and routes the ffmpeg recorder's state and error events back to the form. BeginRecordClass
 * starts recording, PauseRecordClass switches between recording and paused, and EndRecordClass
 * finishes the file and adds a database row. Model must be set before BeginRecordClass or
 * EndRecordClass is called, because both read its SavePath and ClassName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYTAVIO.Authware.VideoRecord;
using CYTAVIO.Authware.ViewModel;
using CYTAVIO.Authware.Utility;
using CYTAVIO.Authware.BusinessRule;
using CYTAVIO.Authware.DataModel;
using System.IO;

namespace CYTAVIO.Authware.Controller
{
    public class ControllerClassRecord
    {
        public VideoRecordFfmpeg VideoRecorder;
        private FrmClassRecord form;
        public FrmClassRecord Form 
        {
            get { return form; }
            set { form = value; }
        }

        private ViewClassRecordAdd model;
        public ViewClassRecordAdd Model
        {
            get { return model; }
            set { model = value; }
        }

        /// <summary>
        /// Sets form.Controller so the form can call back into this controller. The event handlers
        /// use the Form property, not the constructor argument.
        /// </summary>
        public ControllerClassRecord(FrmClassRecord form)
        {
            Form = form;
            form.Controller = this;
            VideoRecorder = new VideoRecordFfmpeg();
            VideoRecorder.RecordStateChanged += status =>
            {
                // Pumps pending messages before checking disposal, so a form closed in the
                // meantime is skipped rather than invoked.
                Application.DoEvents();
                if (Form.IsDisposed || Form.Disposing)
                    return;
                // Recorder events may be raised off the UI thread, so Invoke moves the call onto
                // the form's thread.
                if (Form.InvokeRequired)
                {
                    Form.Invoke(new LoadStateImageInvoke(Form.LoadStateImage), status);
                }
                else
                {
                    Form.LoadStateImage(status);
                }
            };
            // Unlike the state handler, this one shows the alert without first checking whether
            // the form is disposed.
            VideoRecorder.RecordError += msg =>
            {
                if (Form.InvokeRequired)
                {
                    Form.Invoke(new ControlInvoke(()=>FrmAlert.Show(msg, Form)));
                }
                else
                    FrmAlert.Show(msg, Form);
            };
        }

        public bool BeginRecordClass()
        {
            string path = Model.SavePath;
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            Model.SavePath = path;
            VideoRecorder.SavePath = path;
            //设置音频设备            
            List<Equipment> audioList = EquipmentManager.GetAudioInputDevice();
            if (audioList.Count == 0)
            {
                FrmAlert.Show("未能找到音频输入设备(麦克风)，请安装！", Form);
                return false;
            }
            string audioDevice = IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.AudioConfigName);
            // An empty value or "0" means no device is configured. It then matches only a device
            // whose trimmed name is blank, so the first device is normally used.
            if (string.IsNullOrEmpty(audioDevice) || audioDevice == "0")
                audioDevice = "";
            bool exist = false;
            foreach (Equipment eq in audioList)
            {
                if (eq.Name.Trim() == audioDevice.Trim())
                {
                    exist = true;
                    break;
                }
            }
            if (!exist)//如果配置的设备不存在,使用第一个设备
            {
                audioDevice = audioList[0].Name;
            }

            // The modal countdown blocks until it closes, so recording starts only after it.
            FrmCountDown countDown = new FrmCountDown();
            countDown.ShowDialog();
            countDown.Dispose();
            VideoRecorder.AudioDevice = audioDevice;
            VideoRecorder.BeginRecord();
            return true;
        }

        public bool PauseRecordClass()
        {
            // Pausing ends the current recording and resuming begins a new one. Any other state
            // does nothing, and the method still returns true.
            if (VideoRecorder.RecordState == VideoRecordFfmpeg.RecordStates.Recording)
            {
                VideoRecorder.EndRecord();
            }
            else if (VideoRecorder.RecordState == VideoRecordFfmpeg.RecordStates.RecordingPause)
            {
                VideoRecorder.BeginRecord();
            }
            return true;
        }

        public bool EndRecordClass()
        {
            // ConcatFile runs after EndRecord, and both run before the move, so the move uses the
            // recorder's final FileName.
            VideoRecorder.EndRecord();
            VideoRecorder.ConcatFile();
            // For example, ClassName "Math: 1/2" gives "Math 12.avi" under SavePath.
            string saveFilePath = Model.SavePath + "\\" + ReplaceFileNameChar(Model.ClassName) + ".avi";
            try
            {
                // File.Move throws if the target already exists. In that case the catch keeps the
                // recorder's own file path instead.
                File.Move(VideoRecorder.FileName, saveFilePath);
                Model.RecordVideoFilePath = saveFilePath;
            }
            catch
            {
                Model.RecordVideoFilePath = VideoRecorder.FileName;
            }

            // The size, checksum and stored paths all come from whichever path was kept above.
            FileInfo fInfo = new FileInfo(Model.RecordVideoFilePath);
            // 数据库添加记录
            DataModel.LocalVideo localVideo = new DataModel.LocalVideo
            {
                AddTime = DateTime.Now,
                FileName = Path.GetFileName(Model.RecordVideoFilePath),
                CheckSum = Utility.MD5.ComputeFile(Model.RecordVideoFilePath),
                FileSize = fInfo.Length,
                TimeLength = VideoRecorder.RecordTime,
                VideoID = Guid.NewGuid(),
                VideoName = Model.ClassName,
                VideoPath = Model.RecordVideoFilePath,
                VideoType = "R",
                SourceFile = Model.RecordVideoFilePath
            };

            new BusinessRule.LocalVideo().InsertVideoItem(localVideo);

            return true;
        }

        public void StopVideoAndAudio()
        {
            // This only clears the reference; it does not call EndRecord on the recorder.
            VideoRecorder = null;            
        }

        /// <summary>
        /// Removes the characters Windows forbids in file names, for example "a?b|c" gives "abc".
        /// Other characters, including spaces and dots, are kept.
        /// </summary>
        private string ReplaceFileNameChar(string fileName)
        {
            fileName = fileName.Replace("\\", string.Empty);
            fileName = fileName.Replace("/", string.Empty);
            fileName = fileName.Replace(":", string.Empty);
            fileName = fileName.Replace("*", string.Empty);
            fileName = fileName.Replace("?", string.Empty);
            fileName = fileName.Replace("\"", string.Empty);
            fileName = fileName.Replace("<", string.Empty);
            fileName = fileName.Replace(">", string.Empty);
            fileName = fileName.Replace("|", string.Empty);
            return fileName;
        }

        /// <summary>
        /// Wraps the alert call so it can be passed to Form.Invoke.
        /// </summary>
        private delegate void ControlInvoke();

        private delegate void LoadStateImageInvoke(VideoRecordFfmpeg.RecordStates status);
    }
}
