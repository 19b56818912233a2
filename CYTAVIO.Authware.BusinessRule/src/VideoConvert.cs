/*
 * Business-layer entry point for video conversion tasks. Every method creates a fresh data-access
 * VideoConvertTask, forwards its arguments and returns the result unchanged. The class keeps no
 * state and adds no checks, so any ordering rules between the calls are left to the data layer.
 * AddTask returns the task's Guid. The start, end, fetch and delete methods identify a task by
 * that Guid.
 */
using System;
using System.Collections.Generic;
using VideoConvertTask = CYTAVIO.Authware.DataAccess.VideoConvertTask;


namespace CYTAVIO.Authware.BusinessRule
{
    public class VideoConvert
    {
        /// <summary>
        /// 添加视频转换任务
        /// </summary>
        /// <param name="sourceFile">源文件完整路径</param>
        /// <param name="targetPath">目的文件夹路径</param>
        public Guid AddTask(string sourceFile, string targetPath)
        {
            // Keep the returned Guid, because StartTask, EndTask, GetTask and DeleteTask all take
            // it to find this task.
            return new VideoConvertTask().AddTask(sourceFile, targetPath);
        }

        /// <summary>
        /// 取所有任务
        /// </summary>
        public List<DataModel.VideoConvertTask> GetTaskList()
        {
            return new VideoConvertTask().GetTaskList();
        }

        /// <summary>
        /// 获取未完成的任务
        /// </summary>
        public List<DataModel.VideoConvertTask> GetUnFinishedTask()
        {
            // This is a narrower list than GetTaskList. Which tasks count as unfinished is decided
            // entirely in the data layer.
            return new VideoConvertTask().GetUnFinishedTask();
        }

        /// <summary>
        /// 转换任务开始
        /// </summary>
        /// <param name="taskID">任务ID</param>
        public bool StartTask(Guid taskID)
        {
            return new VideoConvertTask().StartTask(taskID);
        }

        /// <summary>
        /// 视频转换任务完成
        /// </summary>
        /// <param name="taskID">任务ID</param>
        public bool EndTask(Guid taskID)
        {
            return new VideoConvertTask().EndTask(taskID);
        }

        /// <summary>
        /// 获取正在转换的数量
        /// </summary>
        public int GetConvertingCount()
        {
            return new VideoConvertTask().GetConvertingCount();
        }

        /// <summary>
        /// 使用任务ID删除任务
        /// </summary>
        public bool DeleteTask(Guid taskID)
        {
            return new VideoConvertTask().DeleteTask(taskID);
        }

        /// <summary>
        /// 取任务详细
        /// </summary>
        public DataModel.VideoConvertTask GetTask(Guid taskID)
        {
            return new VideoConvertTask().GetTask(taskID);
        }
    }
}
