/*
 * Keeps a queue of video conversion tasks in the VideoConvertTask table, with each row holding a
 * source file, a target path and a one-letter State. AddTask stores a task as "N", StartTask moves
 * it to "P" and EndTask moves it to "Y". None of these checks the current State, so the caller has
 * to keep that order. The reads filter or sort on State: GetUnFinishedTask returns every task that
 * is not "Y", and GetConvertingCount counts the "P" ones. Each method creates and disposes its own
 * SqliteHelper, so calls share no connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYTAVIO.Authware.DataModel;

namespace CYTAVIO.Authware.DataAccess
{
    /// <summary>
    /// 视频转换后台队列
    /// </summary>
    public class VideoConvertTask
    {
        /// <summary>
        /// 添加任务语句
        /// </summary>
        private const string AddTaskSql = "Insert Into VideoConvertTask(TaskID,SourceFile,TargetPath,State) Values($TaskID,$SourceFile,$TargetPath,$State)";
        /// <summary>
        /// 查询任务列表语句
        /// </summary>
        private const string GetTaskListSql = "Select TaskID,SourceFile,TargetPath,State From VideoConvertTask Order By State";
        /// <summary>
        /// 转换中的任务数量语句
        /// </summary>
        private const string GetConvertingCountSql = "Select Count(*) From VideoConvertTask Where State='P'";
        /// <summary>
        /// 未完成的转换任务
        /// </summary>
        private const string GetUnFinishedTaskSql = "Select TaskID,SourceFile,TargetPath,State From VideoConvertTask Where State<>'Y'";
        /// <summary>
        /// 获取指定任务语句
        /// </summary>
        private const string GetTaskSql = "Select TaskID,SourceFile,TargetPath,State From VideoConvertTask Where TaskID=$TaskID";
        /// <summary>
        /// 启动转换任务语句
        /// </summary>
        private const string StartTaskSql = "Update VideoConvertTask Set State='P' Where TaskID=$TaskID";
        /// <summary>
        /// 结束转换任存语句
        /// </summary>
        private const string EndTaskSql = "Update VideoConvertTask Set State='Y' Where TaskID=$TaskID";
        /// <summary>
        /// 删除任务语句
        /// </summary>
        private const string DeleteTaskSql = "Delete From VideoConvertTask Where TaskID=$TaskID";
        /// <summary>
        /// 添加转换任务
        /// </summary>
        /// <param name="sourceFile">原文件路径</param>
        /// <param name="targetPath">目标文件保存路径</param>
        /// <returns>任务ID</returns>
        public Guid AddTask(string sourceFile, string targetPath)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                // The ID is made in code rather than by the database, so the caller gets it back
                // without a second query.
                Guid taskID = Guid.NewGuid();
                // Parameter names must match the $-names in AddTaskSql exactly, since SqliteHelper
                // binds them by key.
                Dictionary<string, object> parameters = new Dictionary<string, object>
                {
                    {"$TaskID", taskID},
                    {"$SourceFile",sourceFile},
                    {"$TargetPath",targetPath},
                    {"$State","N"}
                };
                // The affected-row count is ignored. A failed insert throws out of
                // ExecuteNonQuery, so reaching the return means the statement ran.
                helper.ExecuteNonQuery(AddTaskSql, parameters);
                return taskID;
            }
        }
        /// <summary>
        /// 获取转换任务列表
        /// </summary>
        /// <returns></returns>
        public List<DataModel.VideoConvertTask> GetTaskList()
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                // GetTaskListSql orders by the State text, so the rows come back grouped as "N",
                // then "P", then "Y".
                DataTable table = helper.ExecuteTable(GetTaskListSql);
                List<DataModel.VideoConvertTask> list = new List<DataModel.VideoConvertTask>();
                foreach (DataRow row in table.Rows)
                {
                    // Each column must hold the cast type, and a DBNull throws. State is passed
                    // through as the raw letter, so callers compare it against "N", "P" or "Y"
                    // themselves.
                    DataModel.VideoConvertTask task = new DataModel.VideoConvertTask
                    {
                        TaskID = (Guid)row["TaskID"],
                        SourceFile = (string)row["SourceFile"],
                        TargetPath = (string)row["TargetPath"],
                        State = (string)row["State"]
                    };
                    list.Add(task);
                }
                // With no tasks in the table, the result is an empty list.
                return list;
            }
        }
        /// <summary>
        /// 获取未完成的转换任务列表
        /// </summary>
        /// <returns></returns>
        public List<DataModel.VideoConvertTask> GetUnFinishedTask()
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                // GetUnFinishedTaskSql has no Order By, so the rows come back in no set order. The
                // result holds both "N" and "P" tasks, so a task left in "P" after a stop is
                // returned again.
                DataTable table = helper.ExecuteTable(GetUnFinishedTaskSql);
                List<DataModel.VideoConvertTask> list = new List<DataModel.VideoConvertTask>();
                foreach (DataRow row in table.Rows)
                {
                    DataModel.VideoConvertTask task = new DataModel.VideoConvertTask
                    {
                        TaskID = (Guid) row["TaskID"],
                        SourceFile = (string) row["SourceFile"],
                        TargetPath = (string) row["TargetPath"],
                        State = (string) row["State"]
                    };
                    list.Add(task);
                }
                // When every task is "Y", the result is an empty list, not null.
                return list;
            }
        }
        /// <summary>
        /// 获取指定任务
        /// </summary>
        /// <param name="taskID">任务ID</param>
        /// <returns></returns>
        public DataModel.VideoConvertTask GetTask(Guid taskID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>
                                                            {
                                                                {"$TaskID",taskID}
                                                            };
                // A failed query throws from the parameterised ExecuteTable.
                DataTable table = helper.ExecuteTable(GetTaskSql, parameters);
                // A missing task gives null to the caller.
                if (table == null || table.Rows.Count == 0) return null;
                // Only the first matching row is read.
                DataRow row = table.Rows[0];
                DataModel.VideoConvertTask task = new DataModel.VideoConvertTask
                {
                    TaskID = (Guid) row["TaskID"],
                    SourceFile = (string)row["SourceFile"],
                    TargetPath = (string)row["TargetPath"],
                    State = (string)row["State"]
                };
                // The returned State shows where the task is in the N, P, Y sequence at the moment
                // of the query.
                return task;
            }
        }
        /// <summary>
        /// 启动转换任务
        /// </summary>
        /// <param name="taskID">任务ID</param>
        /// <returns>true/false</returns>
        public bool StartTask(Guid taskID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>
                                                            {
                                                                {"$TaskID",taskID}
                                                            };
                // The result is true whenever the update runs, even for an unknown taskID, since
                // zero rows still passes >= 0. A task that is already "Y" is set back to "P",
                // because the statement does not filter on State.
                return helper.ExecuteNonQuery(StartTaskSql, parameters) >= 0;
            }
        }
        /// <summary>
        /// 结束转换任务
        /// </summary>
        /// <param name="taskID">任务ID</param>
        /// <returns>true/false</returns>
        public bool EndTask(Guid taskID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>
                                                            {
                                                                {"$TaskID",taskID}
                                                            };
                // Setting "Y" removes the task from both GetUnFinishedTask and GetConvertingCount.
                // As in StartTask, an unknown taskID still gives true.
                return helper.ExecuteNonQuery(EndTaskSql, parameters) >= 0;
            }
        }
        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="taskID">任务ID</param>
        /// <returns>true/false</returns>
        public bool DeleteTask(Guid taskID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>
                                                            {
                                                                {"$TaskID",taskID}
                                                            };
                // The row is removed whatever its State, including a task still in "P". The result
                // is true unless the statement throws.
                return helper.ExecuteNonQuery(DeleteTaskSql, parameters) >= 0;
            }
        }
        /// <summary>
        /// 获取正在转换的任务数量
        /// </summary>
        /// <returns>任务数量</returns>
        public int GetConvertingCount()
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                // Count(*) returns one row even for an empty table, so an empty queue gives the
                // number 0 rather than no value.
                object result = helper.ExecuteScalar(GetConvertingCountSql);
                // The null and DBNull checks only guard the scalar call; with this query either
                // case falls back to 0.
                if (result != null && result != DBNull.Value)
                {
                    // Convert.ToInt32 accepts whichever integer type the provider boxes the count
                    // as, so a count of 3 returned as a long gives 3.
                    return Convert.ToInt32(result);
                }
                return 0;
            }
        }

    }
}
