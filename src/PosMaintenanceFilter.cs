/*
 * Search panel for maintenance bills, with an ID box, a begin and end date, and a description box
 * laid out in a six-column table. GetFilter turns whichever fields are filled into name/value rows
 * of the Filter table built by BusinessCommon. It stores that DataSet in FilterData and also
 * returns it to the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Torvoza.Common;

namespace Torvoza.Pos
{
    /// <summary>
    /// POS维护单查找条件：维护单号、维护日期起止、问题描述
    /// </summary>
    public class PosMaintenanceFilter : XtraUserControl
    {
        private readonly TextEdit txtPosMaintenanceID = new TextEdit();
        private readonly DateEdit deBeginDate = new DateEdit();
        private readonly DateEdit deEndDate = new DateEdit();
        private readonly TextEdit txtDescription = new TextEdit();

        public PosMaintenanceFilter()
        {
            // Controls flow left to right as label/editor pairs, so six columns give two rows. The
            // ID and the date range fill the first row; the description label and its box,
            // spanning three columns, fill the second.
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 6 };
            panel.Controls.AddRange(new Control[] {
                NewLabel("维护单号"), txtPosMaintenanceID, NewLabel("维护日期"), deBeginDate, NewLabel("至"), deEndDate,
                NewLabel("问题描述"), txtDescription });
            panel.SetColumnSpan(txtDescription, 3);
            txtDescription.Dock = DockStyle.Fill;
            Controls.Add(panel);
        }

        private static Label NewLabel(string text)
        {
            return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Right, TextAlign = System.Drawing.ContentAlignment.MiddleRight };
        }

        public string ModuleID { get; set; }
        public string UserID { get; set; }
        /// <summary>最近一次的查找条件</summary>
        public DataSet FilterData { get; set; }

        /// <summary>填了的条件，格式同 BusinessCommon.GetFilterDataSet。</summary>
        public DataSet GetFilter()
        {
            // Empty or blank text adds no row, and a date counts only when EditValue holds a
            // DateTime, so an untouched panel yields a Filter table with no rows. Text is trimmed
            // first, so ' PM01 ' is stored as 'PM01'.
            DataSet ds = BusinessCommon.GetFilterDataSet();
            if (txtPosMaintenanceID.Text.Trim() != "") BusinessCommon.AddFilter("PosMaintenanceID", txtPosMaintenanceID.Text.Trim(), ds.Tables[0]);
            if (deBeginDate.EditValue is DateTime) BusinessCommon.AddFilter("BeginDate", deBeginDate.DateTime, ds.Tables[0]);
            if (deEndDate.EditValue is DateTime) BusinessCommon.AddFilter("EndDate", deEndDate.DateTime, ds.Tables[0]);
            if (txtDescription.Text.Trim() != "") BusinessCommon.AddFilter("Description", txtDescription.Text.Trim(), ds.Tables[0]);
            FilterData = ds;
            return ds;
        }
    }
}
