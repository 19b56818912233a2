/*
 * Maps rows of the LocalVideo table to and from DataModel.LocalVideo objects through SqliteHelper,
 * with the SQL text for each operation held in a constant or written inline. Each public method
 * creates its own SqliteHelper in a using block, so calls share no connection or other state.
 * Reads fill a DataTable and copy every column into a new object by direct cast. Writes bind
 * values by their $-names and turn the affected-row count into a bool. IsUploaded is stored as the
 * integer 1 or 0 and turned back into a bool on read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYTAVIO.Authware.DataModel;

namespace CYTAVIO.Authware.DataAccess
{
    /// <summary>
    /// 本地视频表操作
    /// </summary>
    public class LocalVideo
    {
        /// <summary>
        /// sql语句
        /// </summary>
        private const string GetVideoListSql = @"Select VideoID,VideoName,VideoPath,FileName,SourceFile,FileSize,TimeLength,CheckSum,VideoType,AddTime,RemoteFile,IsUploaded From LocalVideo Order By AddTime Desc";
        /// <summary>
        /// The subquery collects every VideoID already listed in UploadWareDetail under the given
        /// WareID, and Not In drops those, so only videos not yet in that ware come back, newest
        /// first as in the full list.
        /// </summary>
        private const string GetVideoListNotInWareSql = @"Select VideoID,VideoName,VideoPath,FileName,SourceFile,FileSize,TimeLength,CheckSum,VideoType,AddTime,RemoteFile,IsUploaded From LocalVideo WHERE VideoID Not In (Select VideoID From UploadWareDetail Where WareID=$WareID) Order By AddTime Desc";
        /// <summary>
        /// VideoID is bound as a parameter, so the Guid never becomes part of the SQL text.
        /// </summary>
        private const string GetVideoItemSql = @"Select VideoID,VideoName,VideoPath,FileName,SourceFile,FileSize,TimeLength,CheckSum,VideoType,AddTime,RemoteFile,IsUploaded From LocalVideo Where VideoID = $VideoID";
        /// <summary>
        /// The column list and the Values list must keep the same order as each other, but the
        /// dictionary in InsertVideoItem may list its keys in any order.
        /// </summary>
        private const string InsertVideoItemSql = @"Insert Into LocalVideo(VideoID,VideoName,VideoPath,FileName,SourceFile,FileSize,TimeLength,CheckSum,VideoType,AddTime,RemoteFile,IsUploaded) Values($VideoID,$VideoName,$VideoPath,$FileName,$SourceFile,$FileSize,$TimeLength,$CheckSum,$VideoType,$AddTime,$RemoteFile,$IsUploaded)";
        /// <summary>
        /// Deletes only the LocalVideo row; rows in UploadWareDetail that refer to the same VideoID
        /// are not touched by this statement.
        /// </summary>
        private const string DeleteVideoItemSql = @"Delete From LocalVideo Where VideoID=$VideoID";

        /// <summary>
        /// 获取本地视频列表
        /// </summary>
        /// <returns>本地视频列表</returns>
        public List<DataModel.LocalVideo> GetVideoList()
        {
            // ExecuteTable does not open the connection itself; the data adapter's Fill opens a
            // closed connection and closes it again, and the using block disposes the helper
            // afterwards.
            using (SqliteHelper helper = new SqliteHelper())
            {
                List<DataModel.LocalVideo> list = new List<DataModel.LocalVideo>();
                // This overload throws on a database error, as the parameterised one does.
                DataTable table = helper.ExecuteTable(GetVideoListSql);
                // An empty table skips the loop and returns an empty list, not null.
                foreach (DataRow row in table.Rows)
                {
                    // Each cast needs the column to hold exactly that type, and a DBNull in any
                    // column throws, which aborts the whole list. IsUploaded reads as true only
                    // for 1, so 0 or any other number gives false.
                    DataModel.LocalVideo item = new DataModel.LocalVideo
                    {
                        VideoID = (Guid)row["VideoID"],
                        VideoName = (string)row["VideoName"],
                        VideoPath = (string)row["VideoPath"],
                        FileName = (string)row["FileName"],
                        SourceFile = (string)row["SourceFile"],
                        FileSize = (long)row["FileSize"],
                        TimeLength = (int)row["TimeLength"],
                        CheckSum = (byte[])row["CheckSum"],
                        VideoType = (string)row["VideoType"],
                        AddTime = (DateTime)row["AddTime"],
                        IsUploaded = (int)row["IsUploaded"] == 1,
                        RemoteFile = (string)row["RemoteFile"]
                    };
                    list.Add(item);
                }
                return list;
            }
        }


        /// <summary>
        /// 获取本地视频列表（排除课件已有的）
        /// </summary>
        /// <param name="wareID">课件ID</param>
        /// <returns>本地视频列表</returns>
        public List<DataModel.LocalVideo> GetVideoListNotInWare(Guid wareID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                List<DataModel.LocalVideo> list = new List<DataModel.LocalVideo>();
                // The single key must match the $WareID name in GetVideoListNotInWareSql.
                Dictionary<string, object> parameter = new Dictionary<string, object>
                {
                    {"$WareID",wareID}
                };
                // A failed query throws its own error here.
                DataTable table = helper.ExecuteTable(GetVideoListNotInWareSql, parameter);
                foreach (DataRow row in table.Rows)
                {
                    // This is the same mapping as in GetVideoList and GetVideoItem, so a change to
                    // the columns has to be made in the SQL constants and in all three mappings.
                    DataModel.LocalVideo item = new DataModel.LocalVideo
                    {
                        VideoID = (Guid)row["VideoID"],
                        VideoName = (string)row["VideoName"],
                        VideoPath = (string)row["VideoPath"],
                        FileName = (string)row["FileName"],
                        SourceFile = (string)row["SourceFile"],
                        FileSize = (long)row["FileSize"],
                        TimeLength = (int)row["TimeLength"],
                        CheckSum = (byte[])row["CheckSum"],
                        VideoType = (string)row["VideoType"],
                        AddTime = (DateTime)row["AddTime"],
                        IsUploaded = (int)row["IsUploaded"] == 1,
                        RemoteFile = (string)row["RemoteFile"]
                    };
                    list.Add(item);
                }
                // When every local video is already in the ware, the result is an empty list.
                return list;
            }
        }

        /// <summary>
        /// 向本地视频列表添加视频项
        /// </summary>
        /// <param name="item">视频项</param>
        /// <returns>true/false</returns>
        public bool InsertVideoItem(DataModel.LocalVideo item)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                // The keys must match the $-names in InsertVideoItemSql, since binding is by key
                // and not by position.
                Dictionary<string,object> @params = new Dictionary<string, object>
                                                        {
                                                            {"$VideoID",item.VideoID},
                                                            {"$VideoName",item.VideoName},
                                                            {"$VideoPath",item.VideoPath},
                                                            {"$FileName",item.FileName},
                                                            {"$SourceFile",item.SourceFile},
                                                            {"$FileSize",item.FileSize},
                                                            {"$TimeLength",item.TimeLength},
                                                            {"$CheckSum",item.CheckSum},
                                                            {"$VideoType",item.VideoType},
                                                            {"$AddTime",item.AddTime},
                                                            {"$IsUploaded",item.IsUploaded?1:0},
                                                            {"$RemoteFile",item.RemoteFile}
                                                        };
                // The result is true only when at least one row was inserted. A database error
                // throws out of ExecuteNonQuery instead of giving false. IsUploaded is written as
                // 1 or 0 so that the == 1 test on read restores it, for example true becomes 1 and
                // reads back as true.
                return helper.ExecuteNonQuery(InsertVideoItemSql, @params)>0;
            }            
        }

        /// <summary>
        /// 获取本地视频项
        /// </summary>
        /// <param name="videoID">视频ID</param>
        /// <returns>视频项</returns>
        public DataModel.LocalVideo GetVideoItem(Guid videoID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> @params = new Dictionary<string, object>
                                                         {
                                                             {"$VideoID",videoID}
                                                         };
                // Unlike the plain GetVideoList query, this call passes parameters, so it uses the
                // parameterised ExecuteTable overload.
                DataTable table = helper.ExecuteTable(GetVideoItemSql, @params);
                // A missing ID gives null; a failed query throws.
                if (table == null || table.Rows.Count == 0) return null;
                // Only the first row is read, and any further rows with the same VideoID are
                // ignored.
                DataRow row = table.Rows[0];
                // The casts follow the same rules as in GetVideoList: a DBNull in any column
                // throws here instead of giving null.
                DataModel.LocalVideo item = new DataModel.LocalVideo
                {
                    VideoID = (Guid)row["VideoID"],
                    VideoName = (string)row["VideoName"],
                    VideoPath = (string)row["VideoPath"],
                    FileName = (string)row["FileName"],
                    SourceFile = (string)row["SourceFile"],
                    FileSize = (long)row["FileSize"],
                    TimeLength = (int)row["TimeLength"],
                    CheckSum = (byte[])row["CheckSum"],
                    VideoType = (string)row["VideoType"],
                    AddTime = (DateTime)row["AddTime"],
                    IsUploaded = (int)row["IsUploaded"] == 1,
                    RemoteFile = (string)row["RemoteFile"]
                };
                return item;
            }
        }

        /// <summary>
        /// 删除本地视频项
        /// </summary>
        /// <param name="videoID">视频ID</param>
        /// <returns>true/false</returns>
        public bool DeleteVideoItem(Guid videoID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> @params = new Dictionary<string, object>
                                                         {
                                                             {"$VideoID",videoID}
                                                         };
                // The result is true whenever the delete runs, even when no row had that VideoID,
                // because zero affected rows still passes >= 0. Errors throw instead of giving
                // false.
                return helper.ExecuteNonQuery(DeleteVideoItemSql, @params) >= 0;
            }
        }


        /// <summary>
        /// 更新远程位置
        /// </summary>
        /// <param name="videoID">视频ID</param>
        /// <param name="remoteFile">视频远程位置</param>
        /// <returns>true/false</returns>
        public bool UpdateRemoteFile(Guid videoID, string remoteFile)
        {
            Dictionary<string, object> @params = new Dictionary<string, object>
                                                        {
                                                            {"$VideoID",videoID},
                                                            {"$RemoteFile",remoteFile}
                                                        };
            using (SqliteHelper helper = new SqliteHelper())
            {
                // The comparison behaves as in DeleteVideoItem, so an unknown videoID still gives
                // true. RemoteFile is overwritten with whatever value is passed.
                return helper.ExecuteNonQuery("Update LocalVideo Set RemoteFile=$RemoteFile Where VideoID=$VideoID",@params)>=0 ;
            }
        }

        /// <summary>
        /// 视频文件上传完成
        /// </summary>
        /// <param name="videoID">视频ID</param>
        /// <returns>true/false</returns>
        public bool UpdateFileUploadComplate(Guid videoID)
        {
            Dictionary<string, object> @params = new Dictionary<string, object>
                                                        {
                                                            {"$VideoID",videoID}
                                                        };
            using (SqliteHelper helper = new SqliteHelper())
            {
                // Sets the flag to 1, which every read in this class maps to true. No method here
                // sets it back to 0. The result is true even if no row matched.
                return helper.ExecuteNonQuery("Update LocalVideo Set IsUploaded=1 Where VideoID=$VideoID", @params) >= 0;
            }
        }
    }
}
