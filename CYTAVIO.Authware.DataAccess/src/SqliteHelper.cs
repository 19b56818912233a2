using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace CYTAVIO.Authware.DataAccess
{
    /// <summary>
    /// SQLite数据连接对象
    /// </summary>
    internal class SqliteHelper : IDisposable
    {
        /// <summary>
        /// 数据库连接
        /// </summary>
        private readonly SQLiteConnection _conn;
        /// <summary>
        /// 指示是否已释放
        /// </summary>
        private bool _isDisposed;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public SqliteHelper()
        {
            // The database path is fixed under the application base directory; only a connection
            // object is made here, and nothing is opened yet. A missing file fails to open instead
            // of being created empty.
            _conn = new SQLiteConnection("Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"\db\database.db;FailIfMissing=True");
        }

        /// <summary>
        /// 尽力打开一次数据连接
        /// </summary>
        /// <returns>true/false</returns>
        public bool Open()
        {
            // Open swallows every exception and reports it only as false, so the caller cannot
            // tell why it failed.
            try
            {
                _conn.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 执行指定sql语句查询并返回结果
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>查询结果集</returns>
        public DataTable ExecuteTable(string sql)
        {
            // The adapter opens and closes the connection itself when it is closed, which is why
            // this method has no Open call.
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, _conn);
            DataTable table = new DataTable();
            // Any error here reaches the caller, as in the parameterised overload.
            adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// 执行带参数的sql语句查询并返回结果
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="params">参数</param>
        /// <returns>查询结果集</returns>
        public DataTable ExecuteTable(string sql, Dictionary<string, object> @params)
        {
            // A failure, including a null parameter dictionary, reaches the caller.
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, _conn);
                foreach (KeyValuePair<string, object> parameter in @params)
                {
                    // Keys are used as given and must carry the same "$" prefix as the SQL text.
                    adapter.SelectCommand.Parameters.AddWithValue(parameter.Key, parameter.Value);
                }
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 执行非查询sql语句
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>受影响行数</returns>
        public int ExecuteNonQuery(string sql)
        {
            try
            {
                // Open throws if the connection is already open, so these methods cannot be nested
                // on one helper.
                _conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, _conn);
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                // Close runs even when the command throws, so the next call on this helper can
                // open the connection again.
                _conn.Close();
            }
        }

        /// <summary>
        /// 执行带参数的非查询sql语句
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="params">参数键值对，参数名称与参数sql语句中的参数名称保持一致</param>
        /// <returns>受影响行数</returns>
        public int ExecuteNonQuery(string sql, Dictionary<string, object> @params)
        {
            try
            {
                // A null parameter dictionary throws here; the finally still closes the
                // connection.
                _conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, _conn);
                foreach (KeyValuePair<string, object> parameter in @params)
                {
                    cmd.Parameters.AddWithValue(parameter.Key, parameter.Value);
                }
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                _conn.Close();
            }
        }

        /// <summary>
        /// 执行一组非查询sql语句，它们将顺序执行
        /// </summary>
        /// <param name="sqls">一组Sql语句</param>
        /// <param name="isolationLevel">隔离级别</param>
        /// <returns>true/false</returns>
        public bool ExecuteNonQuery(string[] sqls, IsolationLevel isolationLevel)
        {
            // A null array is rejected outright; an empty array counts as success with nothing
            // executed.
            if (sqls == null) throw new ArgumentNullException("sqls");
            if (sqls.Length == 0) return true;
            // A single statement runs without a transaction; ExecuteNonQuery returns -1 or more,
            // so this gives true unless it throws.
            if (sqls.Length == 1) return ExecuteNonQuery(sqls[0]) >= -1;

            // This Open sits outside the try, so a failure to open escapes as an exception and not
            // as false.
            _conn.Open();
            SQLiteTransaction transaction = _conn.BeginTransaction(isolationLevel);
            try
            {
                SQLiteCommand cmd = new SQLiteCommand
                {
                    Connection = _conn,
                    Transaction = transaction
                };
                // One command object is reused with its text changed each pass, so all statements
                // share the transaction.
                foreach (string sql in sqls)
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                transaction.Commit();
                return true;
            }
            catch
            {
                // Any statement that fails undoes the ones before it, and the failure is reported
                // only as false.
                transaction.Rollback();
                return false;
            }
            finally
            {
                _conn.Close();
            }
        }

        /// <summary>
        /// 执行一组非查询sql语句，它们将顺序执行
        /// </summary>
        /// <param name="sqls">一组Sql语句</param>
        /// <returns>true/false</returns>
        public bool ExecuteNonQuery(string[] sqls)
        {
            // The default isolation is ReadCommitted for callers that do not pick one.
            return ExecuteNonQuery(sqls, IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// 执行返回第一行第一列的sql语句
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns></returns>
        public object ExecuteScalar(string sql)
        {
            try
            {
                _conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, _conn);
                // The result is the first column of the first row, or null when there are no rows.
                return cmd.ExecuteScalar();
            }
            finally
            {
                _conn.Close();
            }
        }

        /// <summary>
        /// 执行返回第一行第一列的sql语句
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="params">参数键值对，参数名称与参数sql语句中的参数名称保持一致</param>
        /// <returns></returns>
        public object ExecuteScalar(string sql, Dictionary<string, object> @params)
        {
            try
            {
                _conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, _conn);
                foreach (KeyValuePair<string, object> parameter in @params)
                {
                    cmd.Parameters.AddWithValue(parameter.Key, parameter.Value);
                }
                return cmd.ExecuteScalar();
            }
            finally
            {
                _conn.Close();
            }
        }


        /// <summary>
        ///  尽力释放此连接
        /// </summary>
        public void Dispose()
        {
            // The flag makes a repeated Dispose do nothing, so nested or duplicate using blocks do
            // no harm.
            if (!_isDisposed)
            {
                _conn.Dispose();
                _isDisposed = true;
            }
        }
    }


    /// <summary>
    /// 检查数据库文件是否存在
    /// </summary>
    public static class CheckDBExists
    {
        /// <summary>
        /// 检查数据库文件是否存在
        /// </summary>
        /// <returns>true/false</returns>
        public static bool CheckDb()
        {
            try
            {
                using (SqliteHelper helper = new SqliteHelper())
                {
                    // Whether the file exists is judged by whether a connection opens, which fails
                    // for a missing file; Open itself catches its own errors and returns false.
                    return helper.Open();
                }
            }
            catch (Exception e)
            {
                // Only an error from building or disposing the helper reaches this point; each one
                // overwrites the log file.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory+@"\log.log", e.ToString());
                return false;
            }
        }
    }
}
