/*
 * Checks the state PosMaintenanceForm opens in: the module grid's order, columns and availability,
 * which toolbar items are enabled, and how user rights keep items disabled across mode changes.
 */
using System.Data;
using System.Linq;
using Torvoza.Controls;
using Xunit;
using static Torvoza.Pos.Tests.FormDriver;

namespace Torvoza.Pos.Tests
{
    public class WindowTests
    {
        [Fact]
        public void OpensWithToolbarAndModulesInDisplayOrder()
        {
            using (PosMaintenanceForm form = Open())
            {
                DevGridControl modules = Find<DevGridControl>(form, "dgMaintenanceModule");
                DataTable dt = (DataTable)modules.DataSource;
                // The view and the grid are ordered M02, M04, M01, M03, unlike ModuleID order.
                Assert.Equal(new[] { "M02", "M04", "M01", "M03" }, dt.DefaultView.Cast<DataRowView>().Select(r => (string)r["ModuleID"]));
                Assert.Equal(new[] { "会员资料", "促销资料", "商品资料", "价格资料" }, modules.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => (string)r.Cells["ModuleName"].Value));
                Assert.Equal("选择", modules.Columns["Selected"].HeaderText);
                // ModuleID and DisplayIndex stay hidden, so only the tick and the name show.
                Assert.False(modules.Columns["ModuleID"].Visible || modules.Columns["DisplayIndex"].Visible);
                Assert.False(modules.Enabled);
                Assert.True(Item(form, "新增").Enabled && Item(form, "修改").Enabled && Item(form, "审核").Enabled);
                Assert.False(Item(form, "保存").Enabled || Item(form, "撤消").Enabled || Item(form, "取消").Enabled);
                Assert.NotNull(Item(form, "审核人:"));
                Assert.True(Find<DevExpress.XtraEditors.MemoEdit>(form, "txtDescription").ReadOnly);
            }
        }

        [Fact]
        public void ItemWithoutRightStaysUnusable()
        {
            // Logged in as "clerk", the user has the right to 新增 but not to 删除 or 审核.
            using (PosMaintenanceForm form = Open("clerk"))
            {
                Assert.True(Item(form, "新增").Enabled);
                Assert.False(Item(form, "删除").Enabled);
                Assert.False(Item(form, "审核").Enabled);
                // After 新增 and 撤消 the toolbar is reset for browsing. 删除 must stay disabled, so the
                // rights still apply after the reset.
                Click(form, "新增");
                Click(form, "撤消");
                Assert.True(Item(form, "修改").Enabled);
                Assert.False(Item(form, "删除").Enabled);
            }
        }
    }
}
