/*
 * Records the screen and one audio device as separate ffmpeg processes, each started and watched
 * on its own thread, and writes each pass as a segment file in SavePath. BeginRecord starts both
 * threads. EndRecord sends ffmpeg's quit key to both processes, after which the video thread marks
 * the recording Paused. An unexpected exit or a missing device on either side sets a shared error
 * flag, and the other thread then quits its own process. ConcatFile waits for both threads, joins
 * the video segments with mencoder and the audio segments with a binary copy, then muxes the two
 * results with ffmpeg into the avi named by FileName. GetDeviceList runs ffmpeg once and reads
 * device names from its listing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CYTAVIO.Authware.Utility;
using System.Windows.Forms;

namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// Raised with the new state only when RecordState actually changes; it runs synchronously on
    /// whichever thread set the state, often a recording thread.
    /// </summary>
    public delegate void RecordStateChangedHandler(VideoRecordFfmpeg.RecordStates status);
    /// <summary>
    /// 录制错误信息处理.
    /// </summary>
    /// <param name="errorMessage">错误信息.</param>
    public delegate void RecordErrorHandler(string errorMessage);
    /// <summary>
    /// Each BeginRecord/EndRecord pair adds one video segment and one audio segment. ConcatFile
    /// joins them into one avi file and deletes the segments; a join that fails keeps them.
    /// </summary>
    public class VideoRecordFfmpeg
    {
        /// <summary>
        /// ffmpeg DirectShow device listing; the dummy input means no recording is made, only the
        /// list is printed.
        /// </summary>
        const string GetDeviceArgs = @"-f dshow -list_devices true -i dummy";
        /// <summary>
        /// {0} is the DirectShow video device name and {1} the output path; -y overwrites, -r 15
        /// records at 15 frames per second into an avi container.
        /// </summary>
        const string RecordVideoArgs = @"-f dshow -y -i video=""{0}"" -qscale 0.01 -r 15 -f avi ""{1}""";
        /// <summary>
        /// {0} is the audio device name and {1} the output path; audio is encoded as 64 kbit/s,
        /// 2-channel, 44100 Hz mp3.
        /// </summary>
        const string RecordAudioArgs = @"-f dshow -y -i audio=""{0}""  -ab 64k -ac 2 -ar 44100 -f mp3 ""{1}""";
        /// <summary>
        /// mencoder arguments: {1} is the space-separated list of quoted segment paths and {0} the
        /// output; -ovc copy joins without re-encoding video.
        /// </summary>
        const string ConcatVideoArgs = @"{1} -ovc copy -o ""{0}""";
        /// <summary>
        /// cmd arguments: {0} is the quoted segment paths joined by "+", so copy /b appends the mp3
        /// files byte for byte into {1}.
        /// </summary>
        const string ConcatAudioArgs = @"/c copy /b {0} ""{1}""";
        /// <summary>
        /// Muxes video file {0} and audio file {1} into avi {2}, copying both streams unchanged.
        /// </summary>
        const string ConcatVideoAndAudioArgs = @"-y -i ""{0}"" -i ""{1}"" -f avi -vcodec copy -acodec copy ""{2}""";


        private readonly Process _process = null;
        private readonly List<string> _files = new List<string>();
        /// <summary>
        /// Paths of video segments whose process started; ConcatVideo consumes and clears it.
        /// </summary>
        private readonly List<string> _videoFiles = new List<string>();
        /// <summary>
        /// Paths of audio segments whose process started; ConcatAudio consumes and clears it.
        /// </summary>
        private readonly List<string> _audioFiles = new List<string>();
        /// <summary>
        /// Set while the video ffmpeg runs and reset to null after it exits, so EndRecord writes
        /// only to a live process.
        /// </summary>
        private Process _processVideo;
        private Process _processAudio;
        private Thread _videoThread;
        private Thread _audioThread;
        /// <summary>
        /// Starts as Stoped, which makes the first segment create a new stopwatch.
        /// </summary>
        private RecordStates _recordState = RecordStates.Stoped;
        /// <summary>
        /// 录制状态变化.
        /// </summary>
        public event RecordStateChangedHandler RecordStateChanged;
        /// <summary>
        /// 录制错误信息.
        /// </summary>
        public event RecordErrorHandler RecordError;

        /// <summary>
        /// 音频设备.
        /// </summary>
        public string AudioDevice { get; set; }
        /// <summary>
        /// 视频和音频保存位置.
        /// </summary>
        public string SavePath { get; set; }
        /// <summary>
        /// 生成的视频文件名.
        /// </summary>
        public string FileName { get; private set; }
        /// <summary>
        /// 录制的时间.
        /// </summary>
        public int RecordTime
        {
            get
            {
                // Whole seconds, truncated: 2.9 s gives 2. The same stopwatch resumes across
                // segments, so pauses are not counted.
                return _watch != null ? (int)_watch.Elapsed.TotalSeconds : 0;
            }
        }

        private Stopwatch _watch;
        private bool _isManualStop; //是手动停止视频录制，还是其他原因的停止。
        private bool _errorStop;    //录制发生错误停止。

        /// <summary>
        /// Shared by both recording threads, which is why GetNewRandFileName locks on it.
        /// </summary>
        private readonly Random _rnd = new Random();

        public RecordStates RecordState
        {
            get { return _recordState; }
            set
            {
                // Setting the current value again raises no event.
                if (_recordState != value)
                {
                    _recordState = value;
                    if (RecordStateChanged != null)
                    {
                        RecordStateChanged(value);
                    }
                }
            }
        }
        /// <summary>
        /// 启动录制视频和音频进程.
        /// </summary>
        /// <param name="executePath">进程路径.</param>
        /// <param name="arguments">进程参数.</param>
        /// <param name="readOutput">读取进程输出.</param>
        /// <param name="isReadOutput">是否读取输出.</param>
        /// <returns>进程是否成功结束(退出码为0).</returns>
        private bool StartProcess(string executePath, string arguments, Action<StreamReader> readOutput, bool isReadOutput)
        {
            // Runs a helper program to completion and reports whether it exited with code 0.
            Process process = new Process
            {
                StartInfo =
                {
                    FileName = executePath,
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = isReadOutput,
                    RedirectStandardError=isReadOutput,
                    CreateNoWindow = true
                }
            };
            bool succeeded = false;
            if (process.Start())
            {
                if (isReadOutput && readOutput != null)
                {
                    // Only standard error is handed to the reader, because ffmpeg writes its log
                    // and device list there; reading it to the end before WaitForExit keeps the
                    // child from stalling on a full pipe.
                    readOutput(process.StandardError);
                }
                process.WaitForExit();
                succeeded = process.ExitCode == 0;
            }
            // Reached even when Start returns false, in which case the result stays false.
            process.Close();
            return succeeded;
        }


        /// <summary>
        /// 开启录制.
        /// </summary>
        public void BeginRecord()
        {
            // Cleared so a failure in an earlier segment does not make the new processes quit at
            // once.
            _errorStop = false;
            _videoThread = new Thread(InternalBeginRecordVideo);
            _audioThread = new Thread(InternalBeginRecordAudio);
            // Audio starts first; both threads then run concurrently and share _errorStop and
            // _isManualStop.
            _audioThread.Start();
            _videoThread.Start();
        }

        private void InternalBeginRecordVideo()
        {
            // Segment names use the .cytavio extension; the file content is still avi.
            string fileName = SavePath + "\\" + GetNewRandFileName(".cytavio");
            string arguments = string.Format(RecordVideoArgs, "UScreenCapture", fileName);
            try
            {
                // Each command line is appended to param.txt in the application folder; a failed
                // write is only traced and recording goes on.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\param.txt", arguments + "\r\n");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }


            _processVideo = new Process
            {
                StartInfo =
                {
                    FileName = AppDomain.CurrentDomain.BaseDirectory + "\\res\\ffmpeg.exe",
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    RedirectStandardInput = true
                }
            };

            bool hasSendQuitSignal = false;
            try
            {
                _isManualStop = false;
                // On the first segment the state is still Stoped, so a new stopwatch starts; after
                // a pause the existing one resumes, summing the segments into RecordTime.
                if (RecordState == RecordStates.Stoped)
                {
                    _watch = Stopwatch.StartNew();
                    _watch.Start();
                }
                else
                {
                    _watch.Start();
                }
                if (_processVideo.Start())
                {
                    // Registered only after a successful start, so ConcatVideo joins only segments
                    // that ffmpeg actually opened.
                    _videoFiles.Add(fileName);
                    var output = _processVideo.StandardError;
                    // Reported if ffmpeg exits without a manual stop and without a recognised
                    // error line.
                    var error = "未指定的错误";
                    RecordState = RecordStates.Running;
                    // Reads ffmpeg's log until the stream closes; the error flag is checked once
                    // per line, so a failure on the audio side sends "q" here, once, letting
                    // ffmpeg end the file normally.
                    while (!output.EndOfStream)
                    {
                        if (_errorStop && !hasSendQuitSignal)
                        {
                            _processVideo.StandardInput.WriteLine("q");
                            hasSendQuitSignal = true;
                        }
                        var s = output.ReadLine();
                        Debug.Assert(s != null, "output != null");
                        // Setting the flag here makes the next loop pass send "q" to this same
                        // process.
                        if (s.Contains("Could not find video device"))
                        {
                            _errorStop = true;
                            error = "无法找到录屏虚拟设备";
                        }
                        Console.WriteLine("Video : " + s);
                    }
                    _processVideo.WaitForExit();
                    // A stop from EndRecord only pauses; ConcatFile later moves the state to
                    // Stoped.
                    if (_isManualStop)
                    {
                        if (RecordState == RecordStates.Running)
                        {
                            RecordState = RecordStates.Paused;
                        }
                    }
                    else
                    {
                        // Any exit not caused by EndRecord counts as a failure: the audio thread
                        // is told to quit and listeners get the error.
                        _errorStop = true;
                        RecordState = RecordStates.Stoped;
                        if (RecordError != null)
                        {
                            RecordError(error);
                        }
                    }
                }
                // Runs for both a pause and a failure, so RecordTime freezes at the last segment's
                // end.
                _watch.Stop();
                _processVideo.Close();
                _processVideo = null;
            }
            catch (Exception ex)
            {
                // The encoder could not start, or a write to it failed: this ends the recording
                // like any other encoder error, and the timer stops.
                _errorStop = true;
                Console.WriteLine(ex.ToString());
                _watch.Stop();
                RecordState = RecordStates.Stoped;
                if (RecordError != null)
                {
                    RecordError(ex.Message);
                }
            }
        }
        /// <summary>
        /// 开始录制音频.
        /// </summary>
        private void InternalBeginRecordAudio()
        {
            // Same naming as the video segment; the extension does not match the mp3 content.
            string fileName = SavePath + "\\"+GetNewRandFileName(".cytavio");
            string arguments = string.Format(RecordAudioArgs, AudioDevice, fileName);
            try
            {
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\param.txt", arguments + "\r\n");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }

            _processAudio = new Process
            {
                StartInfo =
                {
                    FileName = AppDomain.CurrentDomain.BaseDirectory + "\\res\\ffmpeg.exe",
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    RedirectStandardInput = true
                }
            };
            bool hasSendQuitSignal = false;
            try
            {
                _isManualStop = false;
                if (_processAudio.Start())
                {
                    _audioFiles.Add(fileName);
                    var output = _processAudio.StandardError;
                    // Empty means no RecordError is raised unless the device-not-found line was
                    // seen.
                    var error = string.Empty;
                    while (!output.EndOfStream)
                    {
                        if (_errorStop && !hasSendQuitSignal)
                        {
                            _processAudio.StandardInput.WriteLine("q");
                            hasSendQuitSignal = true;
                        }
                        var s = output.ReadLine();
                        Debug.Assert(s != null, "output != null");
                        if (s.Contains("Could not find audio device"))
                        {
                            _errorStop = true;
                            error = "无法找到音频设备";
                        }
                        Console.WriteLine("Audio : " + s);
                    }
                    _processAudio.WaitForExit();
                    // A manual stop needs nothing more here; the video thread owns the state
                    // changes.
                    if (_isManualStop)
                    {
                    }
                    else
                    {
                        // Any other exit stops the video side as well, through the shared flag.
                        _errorStop = true;
                        if (RecordError != null && error!=string.Empty)
                        {
                            RecordError(error);
                        }
                    }
                }
                _processAudio.Close();
                _processAudio = null;
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged; no state change or error event follows.
                _errorStop = true;
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 结束录制.
        /// </summary>
        public void EndRecord()
        {
            try
            {
                if (_process != null)
                {
                    _isManualStop = true; //手动停止设为true
                    _process.StandardInput.WriteLine("q");
                }
            }
            catch
            {
                Console.WriteLine();
            }

            try
            {
                // "q" is ffmpeg's quit key on standard input; each process gets its own try so a
                // failed write to one still stops the other.
                if (_processVideo != null)
                {
                    // Set before sending "q" so the recording thread sees a manual stop once
                    // ffmpeg exits.
                    _isManualStop = true; //手动停止设为true
                    _processVideo.StandardInput.WriteLine("q");
                }
            }
            catch
            {
                Console.WriteLine();
            }

            try
            {
                if (_processAudio != null)
                {
                    _isManualStop = true; //手动停止设为true
                    _processAudio.StandardInput.WriteLine("q");
                }
            }
            catch
            {
                Console.WriteLine();
            }
        }

        /// <summary>
        /// 合并音视频文件.
        /// </summary>
        public void ConcatFile()
        {
         
            // The order matters. Video and audio are each joined and their segments deleted, then
            // the two results are muxed. The recording threads are waited for first, so a segment
            // that EndRecord has just stopped is complete; window messages are handled meanwhile,
            // because the state-change handlers may Invoke onto this thread.
            while ((_videoThread != null && _videoThread.IsAlive) || (_audioThread != null && _audioThread.IsAlive))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            string intermediateVideoFileName = ConcatVideo();
            string intermediateAudioFileName = ConcatAudio();
            // FileName is assigned the mux output path whether or not ffmpeg succeeded.
            FileName = ConcatVideoAndAudio(intermediateVideoFileName, intermediateAudioFileName);
            // Always the last step, so listeners see Stoped only after the files are joined.
            RecordState = RecordStates.Stoped;
        }

        /// <summary>
        /// 合并视频.
        /// </summary>
        /// <returns>返回合并后的视频.</returns>
        private string ConcatVideo()
        {
            //参考:
            //Combine multiple .avi in 1 file without re-encoding: mencoder -idx -forceidx -ovc copy -oac copy input1.avi input2.avi input3.avi -o output.avi
            //http://lists.mplayerhq.hu/pipermail/mencoder-users/2011-August/027187.html

            var fileName = SavePath + "\\"+GetNewRandFileName(".avi");
            // Two segments give "a.cytavio" "b.cytavio" with a trailing space, matching the {1}
            // slot of ConcatVideoArgs.
            var inputFiles = string.Empty;
            _videoFiles.ForEach(x => inputFiles += ("\"" + x + "\" "));
            // After a failed join the segments are forgotten instead of deleted, so they stay in
            // SavePath and the recording is not lost.
            if (!StartProcess(AppDomain.CurrentDomain.BaseDirectory + "\\res\\mencoder.exe", 
                string.Format(ConcatVideoArgs, fileName, inputFiles), null, 
                false))
            {
                _videoFiles.Clear();
            }
            // Deletes the joined segments; any file that cannot be deleted is added to
            // Utility.UsedFileList.
            _videoFiles.ForEach(filename =>
            {
                try
                {
                    File.Delete(filename);
                }
                catch
                {
                    Utility.Utility.UsedFileList.Add(filename);
                }
            });//删除原始文件
            // Leaves the list empty for the next recording either way.
            _videoFiles.Clear();
            
            return fileName;
        }

        /// <summary>
        /// 合并音频.
        /// </summary>
        /// <returns>返回合并后的音频.</returns>
        private string ConcatAudio()
        {
            var fileName = SavePath + "\\" +GetNewRandFileName(".mp3");
            var inputFiles = string.Empty;
            string plusChar = "";
            _audioFiles.ForEach(x =>
            {
                // Two segments give "a"+"b"; plusChar becomes "+" after the first entry so no
                // separator comes first.
                inputFiles += plusChar + ("\""+ x + "\"");
                plusChar = "+";
            });
            // isReadOutput is false here, so the reader delegate is never called. After a failed
            // join the segments are kept, as in ConcatVideo.
            if (!StartProcess(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\cmd.exe",
                string.Format(ConcatAudioArgs, inputFiles, fileName), reader =>
                {
                    while (!reader.EndOfStream)
                    {
                        Console.Write(reader.ReadLine());
                    }
                }, false))
            {
                _audioFiles.Clear();
            }
            // Same deletion rule as ConcatVideo: undeletable files go to Utility.UsedFileList.
            _audioFiles.ForEach(filename =>
            {
                try
                {
                    File.Delete(filename);
                }
                catch
                {
                    Utility.Utility.UsedFileList.Add(filename);
                }
            });//删除原始文件
            _audioFiles.Clear();

            return fileName;
        }

        /// <summary>
        /// 合并视频和音频.
        /// </summary>
        /// <param name="videoFileName">视频文件名.</param>
        /// <param name="audioFileName">音频文件名.</param>
        /// <returns>返回合并后的视频文件名.</returns>
        private string ConcatVideoAndAudio(string videoFileName, string audioFileName)
        {
            // A new random name, so the joined video and audio are left as separate inputs.
            var fileName = SavePath + "\\"+GetNewRandFileName(".avi");
            // If ffmpeg fails, the joined video and audio are kept.
            if (!StartProcess(AppDomain.CurrentDomain.BaseDirectory + "\\res\\ffmpeg.exe",
                string.Format(ConcatVideoAndAudioArgs,videoFileName,audioFileName, fileName),reader =>
                {
                    while (!reader.EndOfStream)
                    {
                        Console.Write(reader.ReadLine());
                    }
                },true))
            {
                return fileName;
            }
            // The intermediate files are deleted only after a successful mux.
            try
            {
                File.Delete(videoFileName);
            }
            catch
            {
                Utility.Utility.UsedFileList.Add(videoFileName);
            }

            try
            {
                File.Delete(audioFileName);
            }
            catch
            {
                Utility.Utility.UsedFileList.Add(audioFileName);
            }

            return fileName;
        }

        /// <summary>
        /// 获取本机音视频设备列表.
        /// </summary>
        /// <returns>本机音视频设备列表.</returns>
        public List<Device> GetDeviceList()
        {
            var lst = new List<Device>();
            // The exit code is not used; the list is built from whatever ffmpeg printed.
            StartProcess(AppDomain.CurrentDomain.BaseDirectory + "\\res\\ffmpeg.exe",
                GetDeviceArgs, reader =>
                {
                    // Lines before the first section header are skipped because hasStart is still
                    // false.
                    var deviceType = DeviceType.Audio;
                    bool hasStart = false;
                    while (!reader.EndOfStream)
                    {
                        var s = reader.ReadLine();
                        Debug.Assert(s != null, "output != null");
                        // Headers are matched in lower case, and each header switches the type
                        // given to the devices that follow.
                        if (s.ToLower().Contains("directshow video devices"))
                        {
                            hasStart = true;
                            deviceType = DeviceType.Video;
                        }
                        else if (s.ToLower().Contains("directshow audio devices"))
                        {
                            hasStart = true;
                            deviceType = DeviceType.Audio;

                        }
                        else if (hasStart)
                        {
                            // The device name is the text between the first two double quotes: a
                            // line ending in "Mic A" gives Mic A. Lines without two quotes are
                            // skipped.
                            int index = s.IndexOf('\"');
                            if (index < 0) continue;
                            int lastIndex = s.IndexOf('\"', index + 1);
                            if (lastIndex < 0) continue;
                            var d = new Device
                            {
                                DeviceName = s.Substring(index + 1, lastIndex - index - 1),
                                DeviceType = deviceType
                            };
                            lst.Add(d);
                        }
                    }
                }, true);
            return lst;

        }

        /// <summary>
        /// Name is a 17-digit local timestamp to the millisecond plus a random number from 1000 to
        /// 9998, then the extension; the lock serialises the two recording threads' calls.
        /// </summary>
        private string GetNewRandFileName(string ext)
        {
            lock (_rnd)
            {
                return (DateTime.Now.ToString("yyyyMMddHHmmssfff")) + _rnd.Next(1000, 9999) + ext;
            }
        }

        /// <summary>
        /// 录制状态.
        /// </summary>
        public enum RecordStates
        {
            /// <summary>
            /// The aliases below share these values, so Recording equals Running and comparisons go
            /// by value.
            /// </summary>
            Stoped,
            Running,
            Paused,
            // The same states under the names the forms and the controller use.
            Normal = Stoped,
            Start = Running,
            Recording = Running,
            Pause = Paused,
            RecordingPause = Paused
        }

        /// <summary>
        /// 设备类型.
        /// </summary>
        public enum DeviceType
        {
            Audio,
            Video
        }
        /// <summary>
        /// One entry parsed from ffmpeg's device listing by GetDeviceList.
        /// </summary>
        public class Device
        {
            /// <summary>
            /// 设备名称.
            /// </summary>
            public string DeviceName { get; set; }
            /// <summary>
            /// 设备类型.
            /// </summary>
            public DeviceType DeviceType { get; set; }
        }
    }



    
}
