using System;
using System.Diagnostics;
using System.IO;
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
        public static string LastMessage;
        public static DialogResult Answer;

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
            Pump(() => Find<DevGridControl>(form, "dgMaintenanceModule").Columns.Count > 0);
            return form;
        }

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
            return (T)form.Controls.Find(name, true)[0];
        }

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

        /// <summary>Answers the next dialog of type T once it is open.</summary>
        public static void OnDialog<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open is T && open.Visible)
                    {
                        timer.Stop();
                        answer((T)open);
                        return;
                    }
            };
            timer.Start();
        }
    }
}
