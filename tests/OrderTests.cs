/*
 * Covers the order list and the order life cycle of PosMaintenanceForm: finding and paging,
 * showing the focused order, numbering and saving new orders, the checks save makes, modifying
 * with undo, and deleting, approving and cancelling. Some tests seed or alter rows straight
 * through DataAccess to set up conditions the form must notice. Results are read both from the
 * form and from the tables and OperateLog.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Torvoza.Controls;
using Torvoza.Core;
using Xunit;
using static Torvoza.Pos.Tests.FormDriver;

namespace Torvoza.Pos.Tests
{
    public class OrderTests
    {
        /// <summary>
        /// The one order the fresh database starts with. Counts below (1 with nothing saved, 2
        /// after one new order) rely on it being alone.
        /// </summary>
        private const string Approved = "PM202612010001";

        private static DevGridControl List(Form form) { return Find<DevGridControl>(form, "devGridControl1"); }

        /// <summary>
        /// Pressing 查找 with no criteria lists every order.
        /// </summary>
        private static void FindAll(Form form)
        {
            Press(form, "查找(&Q)");
        }

        [Fact]
        public void FindCountsAndPagesTheList()
        {
            using (PosMaintenanceForm form = Open())
            {
                // 24 inserted orders plus the seeded one give 25. At 20 per page that is 2 pages,
                // with 5 rows on the second.
                for (int i = 1; i <= 24; i++)
                    DataAccess.Execute("INSERT INTO PosMaintenance (PosMaintenanceID, PosMaintenanceDate, Description, Type, Posted, Cancel) VALUES (@p0, '2026-12-02 00:00:00', @p1, 1, 0, 0)",
                        "PM20261202" + i.ToString("0000"), "重装 " + i);
                FindAll(form);
                Control pageBar = Find<PageBar>(form, "pageBar1");
                Assert.Contains(pageBar.Controls[0].Controls.Cast<Control>(), c => c.Text == "第 1/2 页  共 25 条");
                Assert.Equal(20, List(form).Rows.Count);
                Assert.Equal("维护单号", List(form).Columns["PosMaintenanceID"].HeaderText);
                Assert.Equal(Approved, Number(form));
                Press(pageBar, "下一页");
                Assert.Equal(5, List(form).Rows.Count);
                // The seeded order sorts first, so row 21 (the second page's first) is the
                // twentieth inserted order, suffix 0020.
                Assert.Equal("PM202612020020", Number(form));
            }
        }

        [Fact]
        public void FocusingARowShowsTheOrder()
        {
            using (PosMaintenanceForm form = Open())
            {
                FindAll(form);
                Assert.Equal("一号店收银机重装", Find<MemoEdit>(form, "txtDescription").Text);
                Assert.Equal("2026-12-01", Find<DateEdit>(form, "deDate").Text);
                DevGridControl channels = Find<DevGridControl>(form, "dgMaintenanceCustomer");
                Assert.Equal(2, channels.Rows.Count);
                // Abbrev must sit right after Customer_ID, and MachineID right after Abbrev.
                Assert.Equal(channels.Columns["Customer_ID"].DisplayIndex + 1, channels.Columns["Abbrev"].DisplayIndex);
                Assert.Equal(channels.Columns["Abbrev"].DisplayIndex + 1, channels.Columns["MachineID"].DisplayIndex);
                // The values read "user id/name".
                Assert.Equal("admin/管理员", StatusValue(form, "操作员:"));
                Assert.Equal("admin/管理员", StatusValue(form, "审核人:"));
                Assert.Equal(1, Find<RadioGroup>(form, "radioGroup1").SelectedIndex);
                Assert.Equal(new[] { "M01", "M03" }, TickedModules(form));
            }
        }
        [Fact]
        public void NewOrderIsNumberedSavedListedAndLogged()
        {
            using (PosMaintenanceForm form = Open())
            {
                Click(form, "新增");
                // Until saved, the number box shows "新增状态" instead of a number.
                Assert.Equal("新增状态", Number(form));
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Find<DateEdit>(form, "deDate").Text);
                Assert.True(Find<DateEdit>(form, "deDate").ReadOnly);
                Assert.Equal(0, Find<RadioGroup>(form, "radioGroup1").SelectedIndex);
                // The undone 新增 is still logged, which is why the log below starts with two 新增
                // entries.
                Click(form, "撤消");
                string first = NewOrder(form, "重装收银机", "S001");
                string second = NewOrder(form, "再次重装", "S004");
                // Numbers are "PM", today's yyyyMMdd and a 4-digit counter, so the first two saved
                // today are 0001 and 0002.
                Assert.Equal("PM" + DateTime.Today.ToString("yyyyMMdd") + "0001", first);
                Assert.Equal("PM" + DateTime.Today.ToString("yyyyMMdd") + "0002", second);
                // Without a Find, the list holds only the orders saved here, in save order, and
                // the cursor follows the latest.
                Assert.Equal(new[] { first, second }, ((DataTable)List(form).DataSource).Rows.Cast<DataRow>().Select(r => (string)r["PosMaintenanceID"]));
                Assert.Equal(1, List(form).CurrentCell.RowIndex);
                Assert.True(Find<MemoEdit>(form, "txtDescription").ReadOnly);
                Assert.False(Item(form, "保存").Enabled);
                // The stored date equals DateTime.Today, with no time of day.
                Assert.Equal(DateTime.Today, (DateTime)DataAccess.Scalar("SELECT PosMaintenanceDate FROM PosMaintenance WHERE PosMaintenanceID = @p0", second));
                Assert.Equal(new[] { "新增", "新增", "保存", "新增", "保存" }, DataAccess.Query("SELECT Operation FROM OperateLog ORDER BY rowid").Rows.Cast<DataRow>().Select(r => (string)r[0]));
            }
        }

        /// <summary>
        /// Each save fills in one more field, so each message is the next check in order:
        /// description, channels, modules (type 1 only), empty date, a day already closed.
        /// </summary>
        [Fact]
        public void SaveRefusesMissingDescriptionChannelsModulesAndDate()
        {
            using (PosMaintenanceForm form = Open())
            {
                Click(form, "新增");
                Click(form, "保存");
                Assert.Equal("问题描述不能为空！", LastMessage);
                Find<MemoEdit>(form, "txtDescription").Text = "清缓存";
                Click(form, "保存");
                Assert.Equal("渠道条件必选！", LastMessage);
                AddCustomers(form, "S003");
                Find<RadioGroup>(form, "radioGroup1").SelectedIndex = 1;
                Click(form, "保存");
                Assert.Equal("业务条件必选！", LastMessage);
                Find<RadioGroup>(form, "radioGroup1").SelectedIndex = 0;
                Find<DateEdit>(form, "deDate").Text = "";
                Click(form, "保存");
                Assert.Equal("单据日期不能为空！", LastMessage);
                Find<DateEdit>(form, "deDate").DateTime = DateTime.Today.AddDays(-1);
                Click(form, "保存");
                // A date of yesterday counts as already closed, so even a complete order is
                // refused.
                Assert.Equal("单据日期已日结，不能保存！", LastMessage);
                Assert.Equal("新增状态", Number(form));
                // Only the seeded order is in the table, and nothing was saved.
                Assert.Equal(1L, DataAccess.Scalar("SELECT COUNT(*) FROM PosMaintenance"));
            }
        }

        [Fact]
        public void OrderApprovedMeanwhileCannotBeModifiedOrDeleted()
        {
            using (PosMaintenanceForm form = Open())
            {
                string id = NewOrder(form, "别人审核了", "S004");
                // Approving behind the form's back checks that 修改 and 删除 read the current state
                // from the database, not the shown one.
                DataAccess.Execute("UPDATE PosMaintenance SET Posted = 1 WHERE PosMaintenanceID = @p0", id);
                Click(form, "修改");
                Assert.Equal("单据已审核，不能操作！", LastMessage);
                Assert.Equal(FormBill.EditStatus.Normal, form.CurrentEditStatus);
                // Cleared so the next assertion proves 删除 raised its own message.
                LastMessage = null;
                Click(form, "删除");
                Assert.Equal("单据已审核，不能操作！", LastMessage);
                Assert.Equal(2L, DataAccess.Scalar("SELECT COUNT(*) FROM PosMaintenance"));
            }
        }

        [Fact]
        public void ModifyReplacesChannelsAndModulesAndUndoRestores()
        {
            using (PosMaintenanceForm form = Open())
            {
                string id = NewOrder(form, "重装", "S001");
                Click(form, "修改");
                Assert.Equal(FormBill.EditStatus.Edit, form.CurrentEditStatus);
                Find<MemoEdit>(form, "txtDescription").Text = "改了又撤消";
                // Undo reloads the saved description and drops the edit.
                Click(form, "撤消");
                Assert.Equal("重装", Find<MemoEdit>(form, "txtDescription").Text);
                Click(form, "修改");
                Find<MemoEdit>(form, "txtDescription").Text = "清除缓存";
                DevGridControl channels = Find<DevGridControl>(form, "dgMaintenanceCustomer");
                // Row 0 is S001-01, so S001-02 stays and S003 adds S003-01.
                channels.Rows[0].Selected = true;
                Press(form, "删除(&D)");
                AddCustomers(form, "S003");
                Find<RadioGroup>(form, "radioGroup1").SelectedIndex = 1;
                ((DataTable)Find<DevGridControl>(form, "dgMaintenanceModule").DataSource).Select("ModuleID = 'M04'")[0]["Selected"] = true;
                Click(form, "保存");
                Assert.Equal(FormBill.EditStatus.Normal, form.CurrentEditStatus);
                // The concatenation ends in Type, and TrimEnd('2') leaves the bare description
                // only if Type was saved as 2 for index 1.
                Assert.Equal("清除缓存", DataAccess.Scalar("SELECT Description || Type FROM PosMaintenance WHERE PosMaintenanceID = @p0", id).ToString().TrimEnd('2'));
                Assert.Equal("S001-02,S003-01", DataAccess.Scalar("SELECT group_concat(MachineID) FROM (SELECT MachineID FROM PosMaintenanceCustomer WHERE PosMaintenanceID = @p0 ORDER BY MachineID)", id));
                // Modules are replaced, not merged: the order had none before, and only M04 is
                // stored.
                Assert.Equal("M04", DataAccess.Scalar("SELECT group_concat(ModuleID) FROM PosMaintenanceModule WHERE PosMaintenanceID = @p0", id));
            }
        }

        [Fact]
        public void DeleteApproveAndCancel()
        {
            using (PosMaintenanceForm form = Open())
            {
                string deleted = NewOrder(form, "删掉", "S004");
                // With deletion refused, the order stays shown.
                Answer = DialogResult.No;
                Click(form, "删除");
                Assert.Equal(deleted, Number(form));
                Answer = DialogResult.Yes;
                Click(form, "删除");
                Assert.Equal(0L, DataAccess.Scalar("SELECT COUNT(*) FROM PosMaintenance WHERE PosMaintenanceID = @p0", deleted));
                // After a confirmed delete, the list is empty and the row is gone from the table.
                Assert.Equal(0, List(form).Rows.Count);

                string id = NewOrder(form, "审核后取消", "S004");
                Click(form, "审核");
                Assert.Equal("admin/管理员", StatusValue(form, "审核人:"));
                Assert.NotEqual("", StatusValue(form, "审核日期:"));
                // Approval enables 取消 and disables 修改, and cancelling then disables 取消.
                Assert.True(Item(form, "取消").Enabled);
                Assert.False(Item(form, "修改").Enabled);
                Click(form, "取消");
                Assert.Equal("admin/管理员", StatusValue(form, "取消人:"));
                Assert.NotEqual("", StatusValue(form, "取消日期:"));
                Assert.False(Item(form, "取消").Enabled);
                // The log must hold exactly one approval and one cancel for this bill, in that
                // order.
                Assert.Equal(new[] { "审核", "取消" }, DataAccess.Query("SELECT Operation FROM OperateLog WHERE BillID = @p0 AND Operation IN ('审核', '取消') ORDER BY rowid", id).Rows.Cast<DataRow>().Select(r => (string)r[0]));
            }
        }
    }
}
