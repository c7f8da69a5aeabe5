/*
 * Runs SQL against a single SQLite file, whose path is built once from the application base
 * directory and the Database setting. Query, Execute and Scalar all pass through Run. Run binds
 * the arguments in order as @p0, @p1 and so on, and opens a connection for the call unless
 * InTransaction has stored one for the current thread. Inside InTransaction's work delegate, every
 * one of these calls on that thread shares the stored connection and its transaction.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace Torvoza.Core
{
    /// <summary>
    /// 公司数据库访问（SQLite）。参数按位置写作 @p0、@p1……
    /// </summary>
    public static class DataAccess
    {
        /// <summary>数据库文件，取自 App.config 的 Database。</summary>
        public static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Database"] ?? "PosMaintenance.db");

        /// <summary>
        /// Set only while InTransaction's work runs. ThreadStatic keeps other threads opening their
        /// own connections.
        /// </summary>
        [ThreadStatic]
        private static SqliteConnection _transactionConnection;

        #region 建库
        /// <summary>数据库文件不存在时按架构文件建库。</summary>
        public static void CreateIfMissing(string schemaFile)
        {
            // An existing file is left as it is, even an empty one. A missing file is created by
            // SQLite when the connection opens, and the schema script then runs on it.
            if (File.Exists(FileName)) return;
            using (SqliteConnection con = Open())
            using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(schemaFile), con))
                cmd.ExecuteNonQuery();
        }
        #endregion

        #region 执行
        public static DataTable Query(string sql, params object[] args)
        {
            DataTable dt = new DataTable();
            Run(sql, args, cmd => new SqliteDataAdapter(cmd).Fill(dt));
            return dt;
        }

        public static int Execute(string sql, params object[] args)
        {
            return (int)Run(sql, args, cmd => cmd.ExecuteNonQuery());
        }

        public static object Scalar(string sql, params object[] args)
        {
            return Run(sql, args, cmd => cmd.ExecuteScalar());
        }

        /// <summary>在一个事务中执行，出错时回滚。</summary>
        public static T InTransaction<T>(Func<T> work)
        {
            using (SqliteConnection con = Open())
            using (SqliteTransaction tran = con.BeginTransaction())
            {
                _transactionConnection = con;
                try
                {
                    // If work throws, Commit is skipped and disposing the uncommitted transaction
                    // rolls it back.
                    T result = work();
                    tran.Commit();
                    return result;
                }
                finally
                {
                    // Cleared in finally, so later calls on this thread open their own connections
                    // again, even after a failure.
                    _transactionConnection = null;
                }
            }
        }

        private static object Run(string sql, object[] args, Func<SqliteCommand, object> action)
        {
            SqliteConnection con = _transactionConnection ?? Open();
            try
            {
                using (SqliteCommand cmd = new SqliteCommand(sql, con))
                {
                    for (int i = 0; i < args.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                    return action(cmd);
                }
            }
            finally
            {
                // Only a connection opened here is disposed. The transaction's connection stays
                // open for the rest of the work and is closed by InTransaction.
                if (con != _transactionConnection) con.Dispose();
            }
        }

        private static SqliteConnection Open()
        {
            SqliteConnection con = new SqliteConnection("Data Source=" + FileName);
            con.Open();
            return con;
        }
        #endregion
    }

    public class Instance
    {
        public enum OperateType { Generic = 1 }
    }

    public enum HandleBillType { Execute }
}
