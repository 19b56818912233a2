/*
 * Business-layer pass-through for local video records. Each method creates a new data-access
 * LocalVideo object and returns its result unchanged, so nothing is shared between calls. The only
 * rule added here is in InsertVideoItem, which replaces a null RemoteFile with an empty string
 * before inserting. The two GetVideoList overloads query different things: one returns all videos,
 * the other only the videos that are not in a given ware.
 */
using System;
using System.Collections.Generic;
using LocalVideoM = CYTAVIO.Authware.DataModel.LocalVideo;
using LocalVideoD = CYTAVIO.Authware.DataAccess.LocalVideo;

namespace CYTAVIO.Authware.BusinessRule
{
    public class LocalVideo
    {

        /// <summary>
        /// 获取本地视频信息
        /// </summary>
        public List<LocalVideoM> GetVideoList()
        {
            return new LocalVideoD().GetVideoList();
        }

        /// <summary>
        /// 获取本地视频信息
        /// </summary>
        /// <param name="wareID">课件ID</param>
        public List<LocalVideoM> GetVideoList(Guid wareID)
        {
            // Despite sharing a name with the parameterless overload, this returns the videos that
            // are NOT in the given ware, through GetVideoListNotInWare.
            return new LocalVideoD().GetVideoListNotInWare(wareID);
        }

        /// <summary>
        /// 删除本地视频信息
        /// </summary>
        /// <param name="videoID">视频ID</param>
        public bool DeleteVideoItem(Guid videoID)
        {
            return new LocalVideoD().DeleteVideoItem(videoID);
        }

        /// <summary>
        /// 插入一条视频信息
        /// </summary>
        /// <param name="item">视频信息</param>
        public bool InsertVideoItem(LocalVideoM item)
        {
            // This changes the caller's own item, so the data layer never receives a null
            // RemoteFile. A null item throws a NullReferenceException here.
            if (item.RemoteFile == null)
            {
                item.RemoteFile = string.Empty;
            }
            return new LocalVideoD().InsertVideoItem(item);
        }

        /// <summary>
        /// 更新云端的视频文件路径
        /// </summary>
        /// <param name="videoID">视频ID</param>
        /// <param name="remoteFile">路径</param>
        public bool UpdateRemoteFile(Guid videoID, string remoteFile)
        {
            return new LocalVideoD().UpdateRemoteFile(videoID, remoteFile);
        }

        /// <summary>
        /// 更新上传完成标志
        /// </summary>
        /// <param name="videoID">视频ID</param>
        public bool UpdateFileUploadComplate(Guid videoID)
        {
            return new LocalVideoD().UpdateFileUploadComplate(videoID);
        }
    }
}
