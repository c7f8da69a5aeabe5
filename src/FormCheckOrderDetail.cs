/*
 * Shows a given table of check orders in a read-only grid dialog centred on its parent. Column
 * captions are looked up in the language table under an empty module ID, with the fixed captions
 * used as fallbacks.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Torvoza.Controls;

namespace Torvoza.Pos
{
    /// <summary>
    /// 未上传核销单明细（只读）
    /// </summary>
    public class FormCheckOrderDetail : Form
    {
        private readonly DevGridControl dgCheckOrder = new DevGridControl { Dock = DockStyle.Fill, Name = "dgCheckOrder" };
        private readonly DevGridView gvCheckOrder = new DevGridView { Name = "gvCheckOrder" };

        public FormCheckOrderDetail(DataTable dtCheckOrder)
        {
            Text = "未上传核销单";
            Size = new System.Drawing.Size(600, 360);
            StartPosition = FormStartPosition.CenterParent;
            // Links the view and the grid both ways before binding data and setting captions,
            // because GridViewSetCaption looks each column up in this view and skips any column it
            // cannot find.
            gvCheckOrder.GridControl = dgCheckOrder;
            dgCheckOrder.MainView = gvCheckOrder;
            Controls.Add(dgCheckOrder);
            gvCheckOrder.OptionsBehavior.Editable = false;
            dgCheckOrder.DataSource = dtCheckOrder;
            Dictionary<string, string> captions = new Dictionary<string, string>()
            {
                {"CheckOrderID","核销单号"},
                {"CheckDate","核销日期"},
                {"Goods_ID","货品编号"},
                {"Quantity","数量"},
                {"Price","单价"}
            };
            LanguageManager.GridViewSetCaption(gvCheckOrder, "", captions, true);
        }
    }
}
