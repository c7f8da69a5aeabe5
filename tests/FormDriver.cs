/*
 * Opens PosMaintenanceForm on a new database and drives it through its toolbar captions, button
 * texts and control names. Open builds the database, replaces message boxes with a recorder and
 * waits for loading. Click, Press and OnDialog then play the user, and the readers return what the
 * form shows. The database file, user id, LastMessage and Answer are static and shared by all
 * tests, which is why the assembly runs tests one at a time.
 */
using System;
using System.Data;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Torvoza.Common;
using Torvoza.Controls;
using Torvoza.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torvoza.Pos.Tests
{
    /// <summary>Opens PosMaintenanceForm on a fresh database as Program does, and drives it as a user would.</summary>
    public static class FormDriver
    {
        /// <summary>
        /// The text of the latest message box, recorded instead of showing it. Open resets it to
        /// null.
        /// </summary>
        public static string LastMessage;
        /// <summary>
        /// The button every message box returns. Open resets it to Yes, and tests set No to refuse
        /// a confirmation.
        /// </summary>
        public static DialogResult Answer;

        /// <summary>
        /// A GUID-named temp file gives each call its own database, built from PosMaintenance.sql.
        /// Nothing from an earlier test leaks in.
        /// </summary>
        public static PosMaintenanceForm Open(string userID = "admin", string billID = null)
        {
            DataAccess.FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            DataAccess.CreateIfMissing(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosMaintenance.sql"));
            GlobalObject.UserID = userID;
            LastMessage = null;
            Answer = DialogResult.Yes;
            XtraMessageBox.TestAnswer = (text, caption) => { LastMessage = text; return Answer; };
            PosMaintenanceForm form = billID == null ? new PosMaintenanceForm() : new PosMaintenanceForm(billID);
            form.Show();
            // The module grid gets its columns once loading has finished, so the form is only
            // returned after that, or after Pump's 20-second limit.
            Pump(() => Find<DevGridControl>(form, "dgMaintenanceModule").Columns.Count > 0);
            return form;
        }

        /// <summary>
        /// Runs the message loop in 10 ms steps until the condition holds or 20 seconds pass. There
        /// is one last DoEvents, so events queued by the final step are handled either way.
        /// </summary>
        public static void Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all descendants by name and takes the first match. A missing name throws
            // IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Looks only at top-level Bar controls and their items. It returns null if no item has
        /// that caption, which Click then dereferences.
        /// </summary>
        public static ToolStripItem Item(Form form, string caption)
        {
            foreach (Control control in form.Controls)
                if (control is Bar)
                    foreach (ToolStripItem item in ((Bar)control).Items)
                        if (item.Text == caption) return item;
            return null;
        }

        public static void Click(Form form, string caption)
        {
            Item(form, caption).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Presses the button with this text anywhere inside parent.</summary>
        public static void Press(Control parent, string text)
        {
            // Recurses into every child, so buttons nested in panels or pages are found.
            foreach (Control control in parent.Controls)
            {
                if (control is Button && control.Text == text) { ((Button)control).PerformClick(); Application.DoEvents(); return; }
                Press(control, text);
            }
        }

        /// <summary>Focuses a grid row, as a click on it does.</summary>
        public static void FocusRow(DataGridView grid, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells["Customer_ID"];
            Application.DoEvents();
        }

        public static void DoubleClickRow(DataGridView grid, int row)
        {
            FocusRow(grid, row);
            // Calls the grid's protected OnCellDoubleClick through reflection, raising
            // CellDoubleClick for column 1 of that row. FocusRow first makes it the current row,
            // as a real double-click would.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, row) });
        }

        /// <summary>Adds stores through the customer dialog: ticks them and presses 确定.</summary>
        public static void AddCustomers(Form form, params string[] customerIDs)
        {
            // Nodes are found by Name at any depth, ticked, and confirmed with OK. The handler is
            // armed before the press so it is already polling when the dialog appears.
            OnDialog<CustomerTreeForm>(dialog =>
            {
                TreeView tree = (TreeView)dialog.customerTree1.Controls[0];
                foreach (string id in customerIDs) tree.Nodes.Find(id, true)[0].Checked = true;
                dialog.btnOK.PerformClick();
            });
            Press(form, "新增(&A)");
        }

        /// <summary>新增, a description, stores, 保存: the new order's number.</summary>
        public static string NewOrder(PosMaintenanceForm form, string description, params string[] customerIDs)
        {
            Click(form, "新增");
            Find<MemoEdit>(form, "txtDescription").Text = description;
            AddCustomers(form, customerIDs);
            Click(form, "保存");
            return Number(form);
        }

        /// <summary>The order number shown on the detail page.</summary>
        public static string Number(Form form)
        {
            return Find<TextEdit>(form, "txtPosMaintenanceID").Text;
        }

        /// <summary>The ids of the ticked modules, in id order.</summary>
        public static string[] TickedModules(Form form)
        {
            DataTable modules = (DataTable)Find<DevGridControl>(form, "dgMaintenanceModule").DataSource;
            // Filters on Selected and sorts by ModuleID, so the result does not depend on the
            // grid's display order.
            return modules.Select("Selected = true", "ModuleID").Select(r => (string)r["ModuleID"]).ToArray();
        }

        public static string StatusValue(Form form, string caption)
        {
            ToolStripItem item = Item(form, caption);
            // Status items come as caption/value pairs, so the value is the item right after the
            // caption in the same strip.
            return item.Owner.Items[item.Owner.Items.IndexOf(item) + 1].Text;
        }

        /// <summary>Answers the next dialog of type T once it is open.</summary>
        public static System.Windows.Forms.Timer OnDialog<T>(Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so it also runs while a dialog's
            // message loop is running.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open is T && open.Visible)
                    {
                        // Stopping before answering makes the answer run once, even if it blocks
                        // or the dialog stays open briefly.
                        timer.Stop();
                        answer((T)open);
                        return;
                    }
            };
            timer.Start();
            // Returned so a caller can dispose it when the expected dialog may never open.
            return timer;
        }
    }
}
