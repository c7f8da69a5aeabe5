/*
 * Exercises the channel grid, the module grid, the store dialog and the checkout-line dialog of
 * PosMaintenanceForm. Each test opens the form on a fresh database through FormDriver, drives it
 * by captions and control names, and reads the grids back. Dialogs are answered by timers that are
 * armed before the click that opens them.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Torvoza.Controls;
using Xunit;
using static Torvoza.Pos.Tests.FormDriver;

namespace Torvoza.Pos.Tests
{
    public class ChannelTests
    {
        /// <summary>
        /// Renders each channel row as "store/machine". An empty machine cell leaves nothing after
        /// the slash, which gives "S004/".
        /// </summary>
        private static string[] Channels(Form form)
        {
            return Find<DevGridControl>(form, "dgMaintenanceCustomer").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["Customer_ID"].Value + "/" + r.Cells["MachineID"].Value).ToArray();
        }

        [Fact]
        public void StoresAddOneRowPerMachineOnceAndDelete()
        {
            using (PosMaintenanceForm form = Open())
            {
                Click(form, "新增");
                AddCustomers(form, "S001", "S004");
                // One row is expected per machine of a store. S001 has two machines, and S004 has
                // none but still gets one row with an empty machine.
                Assert.Equal(new[] { "S001/S001-01", "S001/S001-02", "S004/" }, Channels(form));
                Assert.Equal("一号店", Find<DevGridControl>(form, "dgMaintenanceCustomer").Rows[0].Cells["Abbrev"].Value);
                // Adding the same stores a second time must not duplicate any store/machine pair,
                // so the count stays at 3.
                AddCustomers(form, "S001", "S004");
                Assert.Equal(3, Channels(form).Length);
                Find<DevGridControl>(form, "dgMaintenanceCustomer").Rows[1].Selected = true;
                // With the confirmation answered No, the selected row must survive the delete.
                Answer = DialogResult.No;
                Press(form, "删除(&D)");
                Assert.Equal(3, Channels(form).Length);
                Answer = DialogResult.Yes;
                Press(form, "删除(&D)");
                // Only the selected row 1 (S001-02) goes, and the other two keep their order.
                Assert.Equal(new[] { "S001/S001-01", "S004/" }, Channels(form));
            }
        }

        [Fact]
        public void TypeSwitchesModuleGridAndMenuTicks()
        {
            using (PosMaintenanceForm form = Open())
            {
                DevGridControl grid = Find<DevGridControl>(form, "dgMaintenanceModule");
                DataTable modules = (DataTable)grid.DataSource;
                // In browse mode the module grid is read-only. After 新增 it is disabled but no
                // longer read-only, so type 1 only has to enable it.
                Assert.True(grid.ReadOnly);
                Click(form, "新增");
                Assert.False(grid.Enabled || grid.ReadOnly);
                Find<RadioGroup>(form, "radioGroup1").SelectedIndex = 1;
                Assert.True(grid.Enabled);
                modules.Select("ModuleID = 'M01'")[0]["Selected"] = true;
                // "反选" inverts every tick, so a grid with only M01 ticked ends with M02, M03 and
                // M04 ticked.
                grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "反选").PerformClick();
                Assert.Equal(new[] { "M02", "M03", "M04" }, TickedModules(form));
                // Returning to type 0 clears all ticks as well as disabling the grid, so no stale
                // modules can be saved.
                Find<RadioGroup>(form, "radioGroup1").SelectedIndex = 0;
                Assert.Empty(TickedModules(form));
                Assert.False(grid.Enabled);
            }
        }

        [Fact]
        public void DialogListsOnlyStoresTheUserMayUseAndDisabledOnlyWhenAsked()
        {
            using (PosMaintenanceForm form = Open("clerk"))
            {
                string[] listed = null;
                // The handler only records the nodes and closes the dialog without OK, so nothing
                // is added (checked at the end).
                OnDialog<CustomerTreeForm>(dialog =>
                {
                    // The clerk's tree holds stores one level down, so the names come from the
                    // children of each root node.
                    listed = ((TreeView)dialog.customerTree1.Controls[0]).Nodes.Cast<TreeNode>().SelectMany(t => t.Nodes.Cast<TreeNode>()).Select(n => n.Name).ToArray();
                    dialog.Close();
                });
                Click(form, "新增");
                Press(form, "新增(&A)");
                Assert.Equal(new[] { "S001", "S005" }, listed);
                Assert.Empty(Channels(form));
            }
            // Opened directly in Customer mode, the tree lists stores as root nodes. The expected
            // list has no S005, unlike the clerk's list above.
            using (CustomerTreeForm dialog = new CustomerTreeForm())
            {
                dialog.customerTree1.CustomerMathod = CustomerTree.CustomerMathodEnum.Customer;
                dialog.Show();
                Assert.Equal(new[] { "S001", "S002", "S003", "S004" }, ((TreeView)dialog.customerTree1.Controls[0]).Nodes.Cast<TreeNode>().Select(n => n.Name));
            }
        }

        [Fact]
        public void DoubleClickShowsUnuploadedCheckoutLines()
        {
            using (PosMaintenanceForm form = Open())
            {
                // Find loads the list, and its first order is expected to have two channel rows.
                Press(form, "查找(&Q)");
                DevGridControl channels = Find<DevGridControl>(form, "dgMaintenanceCustomer");
                string[] lines = null;
                // The timer is kept so it can be disposed in case no dialog ever answers it.
                Timer timer = OnDialog<FormCheckOrderDetail>(dialog =>
                {
                    DataGridView grid = Find<DevGridControl>(dialog, "dgCheckOrder");
                    Assert.Equal("核销单号", grid.Columns["CheckOrderID"].HeaderText);
                    lines = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CheckOrderID"].Value + " " + r.Cells["CheckDate"].Value + " " + r.Cells["Goods_ID"].Value).ToArray();
                    dialog.Close();
                });
                // Row 1 is expected to have no lines to show, so no dialog opens and lines stays
                // null.
                DoubleClickRow(channels, 1);
                Application.DoEvents();
                Assert.Null(lines);
                DoubleClickRow(channels, 0);
                timer.Dispose();
                // Each line is order number, date and goods id. Lines sharing an order repeat its
                // number.
                Assert.Equal(new[] { "XS0001 2026-11-30 G001", "XS0001 2026-11-30 G002", "XS0002 2026-12-01 G003" }, lines);
            }
        }

        [Fact]
        public void OpeningOneOrderShowsItWithModulesTicked()
        {
            // The constructor that takes a bill id opens that order directly instead of waiting
            // for a Find.
            using (PosMaintenanceForm form = Open(billID: "PM202612010001"))
            {
                // Tab page 1 is the detail page, and the list cursor sits on the opened order's
                // row.
                Assert.Equal(1, Find<XtraTabControl>(form, "xtraTabControl1").SelectedTabPageIndex);
                Assert.Equal("PM202612010001", Number(form));
                Assert.Equal(0, Find<DevGridControl>(form, "devGridControl1").CurrentCell.RowIndex);
                Assert.Equal(new[] { "M01", "M03" }, TickedModules(form));
            }
        }
    }
}
