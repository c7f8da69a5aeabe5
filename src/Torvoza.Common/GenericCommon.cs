/*
 * DataTable and control helpers for bill forms. They check tables null-safely, copy values between
 * rows by column name, collect ticked rows and put a leading check-box column on a grid's table.
 * They also switch a form's direct child controls between editable and read-only.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Common
{
    /// <summary>
    /// 通用方法
    /// </summary>
    public static class GenericCommon
    {
        public static bool IsHasRow(DataTable dt)
        {
            return dt != null && dt.Rows.Count > 0;
        }

        /// <summary>复制同名列的值。</summary>
        public static void CopyDataRow(DataRow toRow, DataRow fromRow)
        {
            // Columns found only in fromRow's table are skipped, and columns found only in toRow's
            // table keep their values.
            foreach (DataColumn column in fromRow.Table.Columns)
                if (toRow.Table.Columns.Contains(column.ColumnName))
                    toRow[column.ColumnName] = fromRow[column];
        }

        /// <summary>勾选了 field 的行。</summary>
        public static DataTable GetDataTableSelectData(DataTable dt, string field)
        {
            // Clone copies the schema without any rows. Deleted rows are skipped because reading
            // their fields throws.
            DataTable result = dt.Clone();
            foreach (DataRow dr in dt.Rows)
                if (dr.RowState != DataRowState.Deleted && ConvertService.ConvertToBool(dr[field]))
                    result.ImportRow(dr);
            return result;
        }

        /// <summary>给表格的数据表加一列勾选框，放在最前。</summary>
        public static void GridViewAppendSelectField(GridView view, string field)
        {
            DataTable dt = (DataTable)view.GridControl.DataSource;
            if (!dt.Columns.Contains(field))
            {
                // The new column defaults to false and is moved to position 0. Note that
                // AcceptChanges then commits all of the table's pending changes, not just this
                // column's values.
                DataColumn column = dt.Columns.Add(field, typeof(bool));
                column.DefaultValue = false;
                column.SetOrdinal(0);
                foreach (DataRow dr in dt.Rows) dr[field] = false;
                dt.AcceptChanges();
            }
            if (view.Columns[field] == null)
            {
                // Rebinding lets the grid create a view column for the newly added field when the
                // view does not have one yet.
                view.GridControl.DataSource = null;
                view.GridControl.DataSource = dt;
            }
            view.Columns[field].VisibleIndex = 0;
        }

        /// <summary>设定控件可否编辑，ignore 中的控件不动。</summary>
        public static void SetControlStatus(Control.ControlCollection controls, bool edit, Control[] ignore)
        {
            foreach (Control control in controls)
            {
                // Only direct children are changed. Labels and ignored controls are left alone,
                // and text boxes are made read-only rather than disabled.
                if (System.Array.IndexOf(ignore, control) >= 0 || control is Label) continue;
                if (control is TextBoxBase) ((TextBoxBase)control).ReadOnly = !edit;
                else control.Enabled = edit;
            }
        }
    }
}
