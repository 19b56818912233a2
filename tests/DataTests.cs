/*
 * Exercises the business-rule classes LocalVideo, VideoConvert and CheckDb against the database
 * file in the output folder's db folder. Each test adds its own rows and checks them only by their
 * own IDs or by counts relative to a baseline, since the file may hold other rows. Each test
 * removes its rows in a finally block, so a failed assertion still cleans up. Execute writes the
 * rows that no business-rule method is used for here.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using CYTAVIO.Authware.BusinessRule;
using Xunit;
using LocalVideoM = CYTAVIO.Authware.DataModel.LocalVideo;

namespace CYTAVIO.Authware.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Runs one parameterised statement on the shipped database in the output folder.
        /// </summary>
        internal static void Execute(string sql, Guid first, Guid second)
        {
            // Opens the same file CheckDb looks for, so rows written here are seen by the
            // business-rule classes.
            using (var conn = new SQLiteConnection("Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "/db/database.db"))
            {
                conn.Open();
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("$First", first);
                cmd.Parameters.AddWithValue("$Second", second);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A FileSize of five billion is beyond the Int32 range, so reading it back checks that
        /// sizes are kept as 64-bit values.
        /// </summary>
        private static LocalVideoM NewVideo(string name, DateTime addTime, string remoteFile)
        {
            return new LocalVideoM
            {
                VideoID = Guid.NewGuid(), VideoName = name, VideoPath = "v\\" + name + ".avi", FileName = name + ".avi",
                SourceFile = name + ".avi", FileSize = 5000000000L, TimeLength = 61, CheckSum = new byte[] { 1, 2, 3 },
                VideoType = "R", AddTime = addTime, RemoteFile = remoteFile
            };
        }

        [Fact]
        public void LocalVideoCatalogue()
        {
            var br = new LocalVideo();
            var older = NewVideo("older", new DateTime(2020, 1, 1, 8, 0, 0), "remote/a");
            // newer has a null RemoteFile, which reads back as an empty string, and the later
            // AddTime, which puts it first in the list.
            var newer = NewVideo("newer", new DateTime(2021, 1, 1, 8, 0, 0), null);
            Guid ware = Guid.NewGuid();
            try
            {
                Assert.True(br.InsertVideoItem(older));
                Assert.True(br.InsertVideoItem(newer));

                var ids = br.GetVideoList().Select(v => v.VideoID).Where(id => id == older.VideoID || id == newer.VideoID).ToList();
                Assert.Equal(new List<Guid> { newer.VideoID, older.VideoID }, ids);
                var read = br.GetVideoList().Single(v => v.VideoID == newer.VideoID);
                Assert.Equal("", read.RemoteFile);
                Assert.Equal(5000000000L, read.FileSize);
                Assert.Equal(61, read.TimeLength);
                Assert.Equal(new byte[] { 1, 2, 3 }, read.CheckSum);
                Assert.Equal(newer.AddTime, read.AddTime);
                Assert.False(read.IsUploaded);

                // Linking older to a ware means GetVideoList(ware) must leave it out while still
                // listing the unlinked newer one.
                Execute("Insert Into UploadWareDetail(WareID,VideoID) Values($First,$Second)", ware, older.VideoID);
                var notInWare = br.GetVideoList(ware).Select(v => v.VideoID).ToList();
                Assert.Contains(newer.VideoID, notInWare);
                Assert.DoesNotContain(older.VideoID, notInWare);

                Assert.True(br.UpdateRemoteFile(newer.VideoID, "remote/b"));
                // Marking the upload complete is what turns IsUploaded from false to true.
                Assert.True(br.UpdateFileUploadComplate(newer.VideoID));
                read = br.GetVideoList().Single(v => v.VideoID == newer.VideoID);
                Assert.Equal("remote/b", read.RemoteFile);
                Assert.True(read.IsUploaded);

                Assert.True(br.DeleteVideoItem(newer.VideoID));
                Assert.DoesNotContain(br.GetVideoList(), v => v.VideoID == newer.VideoID);
            }
            finally
            {
                // These deletes run even when the test already deleted the row; their results are
                // ignored.
                br.DeleteVideoItem(older.VideoID);
                br.DeleteVideoItem(newer.VideoID);
                Execute("Delete From UploadWareDetail Where WareID=$First Or VideoID=$Second", ware, older.VideoID);
            }
        }

        [Fact]
        public void VideoConvertTaskQueue()
        {
            // A task is N when added, P once started, and drops out of the unfinished list and the
            // converting count once ended.
            var br = new VideoConvert();
            Guid taskID = br.AddTask("in\\a.avi", "out\\");
            try
            {
                Assert.Equal("N", br.GetTask(taskID).State);
                Assert.Equal("in\\a.avi", br.GetTaskList().Single(t => t.TaskID == taskID).SourceFile);
                // Counts are compared with this baseline because other tasks in the file may
                // already be converting.
                int converting = br.GetConvertingCount();

                Assert.True(br.StartTask(taskID));
                Assert.Equal("P", br.GetTask(taskID).State);
                Assert.Equal(converting + 1, br.GetConvertingCount());
                Assert.Contains(br.GetUnFinishedTask(), t => t.TaskID == taskID);

                Assert.True(br.EndTask(taskID));
                Assert.Equal(converting, br.GetConvertingCount());
                Assert.DoesNotContain(br.GetUnFinishedTask(), t => t.TaskID == taskID);

                Assert.True(br.DeleteTask(taskID));
                Assert.Null(br.GetTask(taskID));
            }
            finally
            {
                // Cleanup for a failed assertion; after a successful run the task is already gone
                // and the result is ignored.
                br.DeleteTask(taskID);
            }
        }

        [Fact]
        public void ShippedDatabaseExists()
        {
            Assert.True(CheckDb.CheckDbExist());

            // A missing database is reported, and no empty one is left in its place.
            string db = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", "database.db");
            // Moving the file away, rather than deleting it, lets the finally block restore the
            // shipped database.
            System.IO.File.Move(db, db + ".away");
            try
            {
                Assert.False(CheckDb.CheckDbExist());
                Assert.False(System.IO.File.Exists(db));
            }
            finally
            {
                // Deletes any file that appeared in its place, because File.Move throws when the
                // destination exists; File.Delete does nothing when there is none.
                System.IO.File.Delete(db);
                System.IO.File.Move(db + ".away", db);
            }
        }
    }
}
