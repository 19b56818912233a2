/*
 * Records with VideoRecordFfmpeg into a temporary folder and checks the joined AVI with ffprobe,
 * along with its failures: a missing microphone, a missing encoder and a join over a damaged
 * segment. Devices are listed from two environment variables, which the test process and every
 * program it starts read. xUnit builds a new instance for each test, so every test gets its own
 * folder and the default device lists. Recording tests poll state with WaitFor and also sleep, so
 * their timing depends on real seconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using CYTAVIO.Authware.VideoRecord;
using Xunit;
using RecordStates = CYTAVIO.Authware.VideoRecord.VideoRecordFfmpeg.RecordStates;

namespace CYTAVIO.Authware.Tests
{
    public class VideoRecordTests : IDisposable
    {
        internal const string Microphone = "Test Microphone";
        /// <summary>
        /// A new GUID per instance keeps the tests from sharing files; Dispose deletes the folder
        /// with everything in it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "authware-" + Guid.NewGuid().ToString("N"));

        public VideoRecordTests()
        {
            Directory.CreateDirectory(_dir);
            // Environment variables are process-wide and one test changes them, so each test sets
            // the lists again.
            SetDevices("UScreenCapture;Test Camera", Microphone);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>The devices that the DirectShow stand-ins list, for this process and the programs it starts.</summary>
        internal static void SetDevices(string video, string audio)
        {
            Environment.SetEnvironmentVariable("DSHOW_VIDEO_DEVICES", video);
            Environment.SetEnvironmentVariable("DSHOW_AUDIO_DEVICES", audio);
        }

        /// <summary>
        /// Polls every 50 ms and fails the test once the limit, 20 seconds by default, passes.
        /// </summary>
        internal static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>A line for each stream of the file: its type and its duration in seconds, as ffprobe reads them.</summary>
        internal static string[] Probe(string file)
        {
            // csv=p=0 prints one "type,duration" line per stream with no section name, such as
            // "video,4.0"; the path is quoted for spaces.
            var probe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_type,duration -of csv=p=0 \"" + file + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Reading all output before WaitForExit keeps ffprobe from blocking on a full pipe.
            string output = probe.StandardOutput.ReadToEnd();
            probe.WaitForExit();
            return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void RecordSegment(VideoRecordFfmpeg recorder)
        {
            recorder.BeginRecord();
            // BeginRecord returns before the encoders run, so the test waits for Running before
            // timing the two seconds.
            WaitFor(() => recorder.RecordState == RecordStates.Running);
            Thread.Sleep(2000);
            recorder.EndRecord();
            WaitFor(() => recorder.RecordState == RecordStates.Paused);
            // A pause as long as a user's lets both encoders finish the segment.
            Thread.Sleep(1000);
        }

        [Fact]
        public void RecordsTwoSegmentsIntoOneAvi()
        {
            var recorder = new VideoRecordFfmpeg { SavePath = _dir, AudioDevice = Microphone };
            var errors = new List<string>();
            recorder.RecordError += errors.Add;

            RecordSegment(recorder);
            // The second segment is stopped and joined at once, as the controller does.
            recorder.BeginRecord();
            WaitFor(() => recorder.RecordState == RecordStates.Running);
            Thread.Sleep(2000);
            recorder.EndRecord();
            // ConcatFile follows EndRecord without waiting for Paused.
            recorder.ConcatFile();

            Assert.Equal(RecordStates.Stoped, recorder.RecordState);
            Assert.Empty(errors);
            Assert.EndsWith(".avi", recorder.FileName);
            // FileName may hold backslashes, so they become '/' before the name is taken; only the
            // joined file may remain in the folder.
            string file = Path.Combine(_dir, Path.GetFileName(recorder.FileName.Replace('\\', '/')));
            Assert.Equal(new[] { file }, Directory.GetFiles(_dir));
            string[] streams = Probe(file);
            Assert.Equal(new[] { "video", "audio" }, streams.Select(line => line.Split(',')[0]));
            // Each stream holds both segments, the last one whole.
            Assert.All(streams, line => Assert.InRange(double.Parse(line.Split(',')[1], CultureInfo.InvariantCulture), 3.5, 8));
            // Two segments of about two seconds each put the total near 4.
            Assert.InRange(recorder.RecordTime, 4, 8);
        }

        [Fact]
        public void MissingMicrophoneStopsWithError()
        {
            var recorder = new VideoRecordFfmpeg { SavePath = _dir, AudioDevice = "No Such Microphone" };
            var errors = new List<string>();
            var states = new List<RecordStates>();
            recorder.RecordError += errors.Add;
            recorder.RecordStateChanged += states.Add;

            recorder.BeginRecord();
            // Both the expected error text and a Stoped notification must arrive.
            WaitFor(() => errors.Contains("无法找到音频设备") && states.Contains(RecordStates.Stoped));

            Assert.Equal(RecordStates.Stoped, recorder.RecordState);
        }

        [Fact]
        public void MissingEncoderStopsWithError()
        {
            string encoder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res", "ffmpeg.exe");
            var recorder = new VideoRecordFfmpeg { SavePath = _dir, AudioDevice = Microphone };
            var errors = new List<string>();
            recorder.RecordError += errors.Add;
            // The encoder is moved aside so BeginRecord cannot start it, and the finally block
            // moves it back for the other tests.
            File.Move(encoder, encoder + ".away");
            try
            {
                recorder.BeginRecord();
                WaitFor(() => errors.Count > 0, 5);
                // The extra 1.5 seconds gives the recorder time to settle before its state is
                // checked.
                Thread.Sleep(1500);
            }
            finally
            {
                File.Move(encoder + ".away", encoder);
            }

            Assert.Equal(RecordStates.Stoped, recorder.RecordState);
            Assert.Equal(0, recorder.RecordTime);
        }

        [Fact]
        public void FailedJoinKeepsTheSegments()
        {
            var recorder = new VideoRecordFfmpeg { SavePath = _dir, AudioDevice = Microphone };
            RecordSegment(recorder);
            // The video segment (the avi one) is cut short, so mencoder fails to join it.
            string video = Directory.GetFiles(_dir).Single(f => File.ReadAllText(f).StartsWith("RIFF"));
            File.WriteAllBytes(video, File.ReadAllBytes(video).Take(300).ToArray());

            // The join runs over the segment now cut to 300 bytes.
            recorder.ConcatFile();

            Assert.True(File.Exists(video));
        }

        [Fact]
        public void DeviceListFromFfmpeg()
        {
            var devices = new VideoRecordFfmpeg().GetDeviceList().Select(d => d.DeviceType + ":" + d.DeviceName);

            // Video devices come first, in the order of their list, then the audio ones.
            Assert.Equal(new[] { "Video:UScreenCapture", "Video:Test Camera", "Audio:" + Microphone }, devices);
        }

        [Fact]
        public void EquipmentManagerLeavesOutScreenCapture()
        {
            SetDevices("Camera One;UScreenCapture;Camera Two", "Mic A;Mic B");

            // Indices keep list positions: UScreenCapture at 1 is skipped, so Camera Two stays 2.
            Assert.Equal(new[] { "0:Camera One", "2:Camera Two" }, EquipmentManager.GetVideoInputDevice().Select(e => e.Index + ":" + e.Name));
            Assert.Equal(new[] { "0:Mic A", "1:Mic B" }, EquipmentManager.GetAudioInputDevice().Select(e => e.Index + ":" + e.Name));
        }

        [Fact]
        public void ShowCaptureRejectsIndexPastDevices()
        {
            using (var capture = new Capture())
            {
                // The constructor's list holds two video devices, so index 2 is past the end;
                // Assert.Throws needs exactly Exception, not a subclass.
                Assert.Throws<Exception>(() => capture.ShowCapture(2, false));
            }
        }
    }
}
