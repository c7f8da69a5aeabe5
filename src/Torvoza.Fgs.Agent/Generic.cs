/*
 * Reads data for other modules through DataAccess: a whole table named by the caller and labelled
 * with that name, and the current local time as SQLite reports it.
 */
using System;
using System.Data;
using Torvoza.Core;

namespace Torvoza.Fgs.Agent
{
    /// <summary>
    /// 通用数据服务
    /// </summary>
    public static class Generic
    {
        /// <summary>整张字典表。表名只来自程序本身。</summary>
        public static DataTable GetTableData(string tableName)
        {
            DataTable dt = DataAccess.Query("SELECT * FROM " + tableName);
            dt.TableName = tableName;
            return dt;
        }

        /// <summary>服务器（数据库）当前时间。</summary>
        public static DateTime GetServerDate()
        {
            return DateTime.Parse((string)DataAccess.Scalar("SELECT datetime('now','localtime')"));
        }
    }
}
