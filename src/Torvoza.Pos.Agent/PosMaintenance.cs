/*
 * Stores and reads POS maintenance bills: a header row in PosMaintenance, with customer and
 * machine rows and module rows keyed by the bill number. Find, FindCount and FindByPageIndex share
 * GetWhere, which turns filter rows into conditions and appends their values to one argument list
 * so the placeholder numbers line up. Save and DeleteByID run inside DataAccess.InTransaction so
 * all three tables change together, while Post and Cancel update the header alone.
 * GetLocalCheckData flattens check orders sent in a dataset into detail rows that carry their
 * order's date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torvoza.Common;
using Torvoza.Core;
using Torvoza.Fgs.Agent;

namespace Torvoza.Pos.Agent
{
    /// <summary>
    /// POS维护单数据服务
    /// </summary>
    public static class PosMaintenance
    {
        private const string BILLPREFIX = "PM";

        /// <summary>
        /// Users is joined twice so the posting and cancelling user names come back beside their
        /// IDs. LEFT JOIN keeps bills that have no such user.
        /// </summary>
        private const string LISTSQL = @"SELECT m.PosMaintenanceID, m.PosMaintenanceDate, m.CompletionDate, m.Description, m.Posted, m.PostedDate,
 m.PostUser, pu.UserName AS PostUserName, m.Cancel, m.CancelDate, m.CancelUser, cu.UserName AS CancelUserName
 FROM PosMaintenance m LEFT JOIN Users pu ON pu.UserID = m.PostUser LEFT JOIN Users cu ON cu.UserID = m.CancelUser";

        #region 查找
        /// <summary>查找条件转为 WHERE；本单据没有的条件跳过。</summary>
        private static string GetWhere(DataSet dsFilter, List<object> args)
        {
            // 1 = 1 lets every condition start with AND. With no recognised filter, all bills
            // match.
            string where = " WHERE 1 = 1";
            foreach (DataRow dr in dsFilter.Tables[0].Rows)
            {
                object value = dr["FilterValue"];
                switch (ConvertService.ConvertToString(dr["FilterName"]))
                {
                    // The placeholder number is the current count, which is the index the next Add
                    // fills: the first condition uses @p0 and its value lands at args[0].
                    case "PosMaintenanceID":
                        where += " AND m.PosMaintenanceID LIKE @p" + args.Count;
                        // Matches anywhere in the text: " 12 " becomes %12% after trimming.
                        args.Add("%" + ConvertService.ConvertToString(value).Trim() + "%");
                        break;
                    case "Description":
                        where += " AND m.Description LIKE @p" + args.Count;
                        args.Add("%" + ConvertService.ConvertToString(value).Trim() + "%");
                        break;
                    case "BeginDate":
                        where += " AND m.PosMaintenanceDate >= @p" + args.Count;
                        // Date bounds are bound exactly as given, with no trimming or conversion.
                        args.Add(value);
                        break;
                    case "EndDate":
                        where += " AND m.PosMaintenanceDate <= @p" + args.Count;
                        args.Add(value);
                        break;
                }
            }
            return where;
        }

        public static DataTable Find(DataSet dsFilter)
        {
            List<object> args = new List<object>();
            return DataAccess.Query(LISTSQL + GetWhere(dsFilter, args) + " ORDER BY m.PosMaintenanceID", args.ToArray());
        }

        public static int FindCount(DataSet dsFilter)
        {
            List<object> args = new List<object>();
            // GetWhere refers only to columns of m, so the joins of LISTSQL can be left out here.
            return Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM PosMaintenance m" + GetWhere(dsFilter, args), args.ToArray()));
        }

        /// <summary>第 pageIndex 页（从 1 起）。</summary>
        public static DataTable FindByPageIndex(DataSet dsFilter, int pageIndex, int pageSize)
        {
            List<object> args = new List<object>();
            // LIMIT and OFFSET take the two numbers after the filter values. With two filters they
            // are @p2 and @p3, which are added below in that order.
            string sql = LISTSQL + GetWhere(dsFilter, args) + " ORDER BY m.PosMaintenanceID LIMIT @p" + args.Count + " OFFSET @p" + (args.Count + 1);
            args.Add(pageSize);
            // Page 3 with a page size of 20 skips 40 rows, and page 1 skips none.
            args.Add((pageIndex - 1) * pageSize);
            return DataAccess.Query(sql, args.ToArray());
        }
        #endregion

        #region 单据
        public static DataSet SelectByID(string billID)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(DataAccess.Query(@"SELECT m.*, o.UserName AS OperatorName, pu.UserName AS PostUserName, cu.UserName AS CancelUserName
 FROM PosMaintenance m LEFT JOIN Users o ON o.UserID = m.Operator LEFT JOIN Users pu ON pu.UserID = m.PostUser
 LEFT JOIN Users cu ON cu.UserID = m.CancelUser WHERE m.PosMaintenanceID = @p0", billID));
            ds.Tables.Add(DataAccess.Query(@"SELECT pc.PosMaintenanceID, pc.Customer_ID, c.Abbrev, pc.MachineID, pc.Completed, pc.BillCount, pc.Data
 FROM PosMaintenanceCustomer pc LEFT JOIN Customer c ON c.Customer_ID = pc.Customer_ID WHERE pc.PosMaintenanceID = @p0 ORDER BY pc.Customer_ID, pc.MachineID", billID));
            ds.Tables.Add(DataAccess.Query("SELECT PosMaintenanceID, ModuleID FROM PosMaintenanceModule WHERE PosMaintenanceID = @p0", billID));
            // Save looks these tables up by these same names.
            ds.Tables[0].TableName = "PosMaintenance";
            ds.Tables[1].TableName = "PosMaintenanceCustomer";
            ds.Tables[2].TableName = "PosMaintenanceModule";
            return ds;
        }

        /// <summary>保存：新单取新单号；表头、渠道与模块在一个事务中写入。返回单号。</summary>
        public static string Save(DataSet ds, bool isEdit, string billID, string userID)
        {
            return DataAccess.InTransaction(() =>
            {
                // Only the first header row is saved.
                DataRow dr = ds.Tables["PosMaintenance"].Rows[0];
                if (isEdit)
                {
                    // On edit, the header is updated in place and its customer and module rows are
                    // deleted, to be written again below from the dataset.
                    billID = billID.Trim();
                    DataAccess.Execute("UPDATE PosMaintenance SET PosMaintenanceDate = @p0, Description = @p1, Type = @p2, Operator = @p3, Input_Date = @p4 WHERE PosMaintenanceID = @p5",
                        dr["PosMaintenanceDate"], dr["Description"], dr["Type"], dr["Operator"], dr["Input_Date"], billID);
                    DataAccess.Execute("DELETE FROM PosMaintenanceCustomer WHERE PosMaintenanceID = @p0", billID);
                    DataAccess.Execute("DELETE FROM PosMaintenanceModule WHERE PosMaintenanceID = @p0", billID);
                }
                else
                {
                    // A new number is PM, the server date as yyyyMMdd, and a four-digit counter
                    // one past the day's highest. When last is empty the counter starts at 1,
                    // giving 0001, and after 0007 comes 0008.
                    string prefix = BILLPREFIX + Generic.GetServerDate().ToString("yyyyMMdd");
                    string last = ConvertService.ConvertToString(DataAccess.Scalar("SELECT MAX(PosMaintenanceID) FROM PosMaintenance WHERE PosMaintenanceID LIKE @p0", prefix + "%"));
                    billID = prefix + (last == "" ? 1 : int.Parse(last.Substring(prefix.Length)) + 1).ToString("0000");
                    // Unlike the edit branch, the operator is userID and Input_Date comes from
                    // SQLite's clock. Posted and Cancel start at 0.
                    DataAccess.Execute(@"INSERT INTO PosMaintenance (PosMaintenanceID, PosMaintenanceDate, Description, Type, Operator, Input_Date, Posted, Cancel)
 VALUES (@p0, @p1, @p2, @p3, @p4, datetime('now','localtime'), 0, 0)", billID, dr["PosMaintenanceDate"], dr["Description"], dr["Type"], userID);
                }
                // Customer and module rows are inserted under the final bill number, whichever
                // branch set it.
                foreach (DataRow drCustomer in ds.Tables["PosMaintenanceCustomer"].Rows)
                    DataAccess.Execute("INSERT INTO PosMaintenanceCustomer (PosMaintenanceID, Customer_ID, MachineID, Completed, BillCount, Data) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                        billID, drCustomer["Customer_ID"], drCustomer["MachineID"], drCustomer["Completed"], drCustomer["BillCount"], drCustomer["Data"]);
                foreach (DataRow drModule in ds.Tables["PosMaintenanceModule"].Rows)
                    DataAccess.Execute("INSERT INTO PosMaintenanceModule (PosMaintenanceID, ModuleID) VALUES (@p0, @p1)", billID, drModule["ModuleID"]);
                return billID;
            });
        }

        public static void DeleteByID(string billID, string userID)
        {
            DataAccess.InTransaction(() =>
            {
                // Child rows are deleted before the header, inside one transaction, so a failure
                // leaves all three tables as they were.
                foreach (string table in new[] { "PosMaintenanceCustomer", "PosMaintenanceModule", "PosMaintenance" })
                    DataAccess.Execute("DELETE FROM " + table + " WHERE PosMaintenanceID = @p0", billID);
                // InTransaction needs a result, so 0 is returned and ignored.
                return 0;
            });
        }

        /// <summary>审核</summary>
        public static void Post(string billID, string userID)
        {
            // Stamps the user and SQLite's local time. A second call overwrites both, and billID
            // is trimmed as in Save's edit branch.
            DataAccess.Execute("UPDATE PosMaintenance SET Posted = 1, PostUser = @p0, PostedDate = datetime('now','localtime') WHERE PosMaintenanceID = @p1", userID, billID.Trim());
        }

        /// <summary>取消</summary>
        public static void Cancel(string billID, string userID)
        {
            // Like Post, this marks the header only and leaves customer and module rows untouched.
            DataAccess.Execute("UPDATE PosMaintenance SET Cancel = 1, CancelUser = @p0, CancelDate = datetime('now','localtime') WHERE PosMaintenanceID = @p1", userID, billID.Trim());
        }
        #endregion

        #region 未上传核销单
        /// <summary>POS机上报的未上传核销单（表 CheckOrder 与 CheckOrderDetail）：每行明细带上单号与日期。</summary>
        public static DataTable GetLocalCheckData(DataSet ds)
        {
            // The columns are fixed and typed as string, so callers get the same shape even when
            // ds has no detail table.
            DataTable dt = new DataTable("CheckOrderDetail");
            foreach (string column in new[] { "CheckOrderID", "CheckDate", "Goods_ID", "Quantity", "Price" })
                dt.Columns.Add(column);
            if (!ds.Tables.Contains("CheckOrderDetail")) return dt;
            foreach (DataRow drDetail in ds.Tables["CheckOrderDetail"].Rows)
            {
                string checkOrderID = ConvertService.ConvertToString(drDetail["CheckOrderID"]);
                // A detail whose order is missing keeps an empty date. If order IDs repeat, the
                // last match wins.
                string checkDate = "";
                if (ds.Tables.Contains("CheckOrder"))
                    foreach (DataRow drOrder in ds.Tables["CheckOrder"].Rows)
                        if (ConvertService.ConvertToString(drOrder["CheckOrderID"]) == checkOrderID) checkDate = ConvertService.ConvertToString(drOrder["CheckDate"]);
                // Values are added by position, in the column order above.
                dt.Rows.Add(checkOrderID, checkDate, drDetail["Goods_ID"], drDetail["Quantity"], drDetail["Price"]);
            }
            return dt;
        }
        #endregion
    }
}
