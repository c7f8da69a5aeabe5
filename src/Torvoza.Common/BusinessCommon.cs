/*
 * Static helpers shared by bill forms. Search conditions travel as a DataSet whose single Filter
 * table holds name/value rows. List helpers match rows by comparing values as trimmed strings, add
 * a newly saved bill to the list or remove one. Bill helpers read the Posted flag, stamp operator
 * and date, write the operation log and read system options, all through DataAccess with
 * positional @p parameters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Controls;
using Torvoza.Core;
using Torvoza.Fgs.Agent;

namespace Torvoza.Common
{
    /// <summary>
    /// 单据通用业务方法
    /// </summary>
    public static class BusinessCommon
    {
        #region 查找条件
        /// <summary>查找条件：表 Filter（FilterName, FilterValue）。</summary>
        public static DataSet GetFilterDataSet()
        {
            // Callers index ds.Tables[0], so this must stay the first table. FilterValue is typed
            // object so that dates and strings can share the column.
            DataSet ds = new DataSet("Filter");
            DataTable dt = ds.Tables.Add("Filter");
            dt.Columns.Add("FilterName", typeof(string));
            dt.Columns.Add("FilterValue", typeof(object));
            return ds;
        }

        public static void AddFilter(string name, object value, DataTable dtFilter)
        {
            dtFilter.Rows.Add(name, value);
        }
        #endregion

        #region 列表
        /// <summary>
        /// Null and DBNull both become empty and surrounding spaces are ignored, so 'A01 ' equals
        /// 'A01' and DBNull equals ''.
        /// </summary>
        private static bool IsSameValue(object value1, object value2)
        {
            return ConvertService.ConvertToString(value1).Trim() == ConvertService.ConvertToString(value2).Trim();
        }

        /// <summary>
        /// Linear scan that returns the first matching row, or null when the table is null or
        /// nothing matches.
        /// </summary>
        private static DataRow FindRow(DataTable dt, string field, object value)
        {
            if (dt == null) return null;
            foreach (DataRow dr in dt.Rows)
                if (IsSameValue(dr[field], value)) return dr;
            return null;
        }

        public static void SetGirdViewFocusRow(GridView view, string field, object value)
        {
            for (int i = 0; i < view.RowCount; i++)
            {
                if (IsSameValue(((DataRowView)view.GridControl.Rows[i].DataBoundItem)[field], value))
                {
                    view.FocusedRowHandle = i;
                    return;
                }
            }
        }

        /// <summary>把新单据加入列表；还未查找过时由代理的 Find 取出该单据作列表。</summary>
        public static DataTable BillListAddNewRow(DataTable dtList, string billID, string idField, Type agentType, string[] fields, object[] values)
        {
            // With no list yet, the agent type's public static Find method is invoked by
            // reflection with a filter on the bill ID, and its result becomes the list; fields and
            // values are not used on this path.
            if (dtList == null)
            {
                DataSet ds = GetFilterDataSet();
                AddFilter(idField, billID, ds.Tables[0]);
                return (DataTable)agentType.GetMethod("Find").Invoke(null, new object[] { ds });
            }
            // A bill already present in the list is not added a second time.
            if (FindRow(dtList, idField, billID) != null) return dtList;
            DataRow dr = dtList.NewRow();
            // fields and values are paired by index. Names the list has no column for are skipped,
            // so values must be at least as long as fields.
            for (int i = 0; i < fields.Length; i++)
                if (dtList.Columns.Contains(fields[i])) dr[fields[i]] = values[i];
            dtList.Rows.Add(dr);
            // Accepting the row leaves it Unchanged, so the list does not treat it as a pending
            // insert.
            dr.AcceptChanges();
            return dtList;
        }

        public static void DeleteListRow(GridView view, string field, object value)
        {
            DataTable dt = (DataTable)view.GridControl.DataSource;
            DataRow dr = FindRow(dt, field, value);
            // Rows.Remove drops the row outright instead of marking it Deleted. The grid must be
            // bound directly to a DataTable for the earlier cast to work.
            if (dr != null) dt.Rows.Remove(dr);
        }

        public static DataTable BillCreateImportInfoTable(int maxSizeCount)
        {
            DataTable dt = new DataTable("ImportInfo");
            dt.Columns.Add("BillID");
            dt.Columns.Add("Info");
            dt.ExtendedProperties["MaxSizeCount"] = maxSizeCount;
            return dt;
        }
        #endregion

        #region 单据
        /// <summary>已审核的单据返回 false，isSilent 为 false 时提示。</summary>
        public static bool BillCheckIsPosed(string mainTable, string idField, string billID, bool isSilent)
        {
            // Returns true (the bill may be changed) when Posted converts to false, as for 0, ''
            // or a null result. Only a posted bill returns false.
            object posted = DataAccess.Scalar("SELECT Posted FROM " + mainTable + " WHERE " + idField + " = @p0", billID.Trim());
            if (!ConvertService.ConvertToBool(posted)) return true;
            if (!isSilent) ShowMessage(LanguageManager.GetLanguage("", "BillIsPosted", "单据已审核，不能操作！"), "");
            return false;
        }

        /// <summary>操作员与操作日期；keepOperator 为 false 时操作员改为登录用户。</summary>
        public static void SetOperatorAndDate(DataRow dr, bool keepOperator)
        {
            if (!keepOperator) dr["Operator"] = GlobalObject.UserID;
            // Input_Date is stamped on every call, whatever keepOperator says.
            dr["Input_Date"] = Generic.GetServerDate();
        }

        public static void RecordOperateLogData(short operateType, string fileName, string moduleName, string operation, string billID, string remark)
        {
            // OperateTime is taken from the database's local-time function, while UserID comes
            // from GlobalObject.
            DataAccess.Execute("INSERT INTO OperateLog (OperateType, FileName, ModuleName, Operation, BillID, Remark, UserID, OperateTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, datetime('now','localtime'))",
                operateType, fileName, moduleName, operation, billID, remark, GlobalObject.UserID);
        }
        #endregion

        public static string GetOption(string optionName)
        {
            // A missing option gives an empty string.
            return ConvertService.ConvertToString(DataAccess.Scalar("SELECT OptionValue FROM SystemOption WHERE OptionName = @p0", optionName));
        }

        public static void ShowMessage(string text, string caption)
        {
            // An empty caption is replaced by the translated Common/Message text.
            XtraMessageBox.Show(text, caption == "" ? LanguageManager.GetLanguage("Common", "Message") : caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
    }
}
