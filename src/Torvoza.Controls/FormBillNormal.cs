/*
 * Base forms and grid types for bills. FormBill only carries the edit status. FormBillNormal
 * builds its layout in code: a list tab with a grid above a bottom panel, a detail tab, a top
 * navigation bar and a bottom status bar. It exposes the list grid's data as DataSource.
 * DevGridView can ask for confirmation before deleting, and BillGridViewControler makes any view
 * assigned to it read-only.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Torvoza.Controls
{
    /// <summary>
    /// 单据窗体基类：编辑状态
    /// </summary>
    public class FormBill : Form
    {
        public enum EditStatus { Normal, New, Edit }

        public EditStatus CurrentEditStatus { get; set; }
    }

    /// <summary>
    /// 普通单据窗体：操作栏、状态栏，列表页（列表与查找面板）与明细页
    /// </summary>
    public class FormBillNormal : FormBill
    {
        protected XtraTabControl xtraTabControl1;
        protected XtraTabPage xtraTabPage1;
        protected XtraTabPage xtraTabPage2;
        protected DevGridControl devGridControl1;
        protected DevGridView devGridView1;
        protected PanelControl panelControl1;
        protected Bar barNavigation;
        protected Bar barStatus;
        protected ImageList imageList1;
        protected PopupMenu popupMenu1;
        protected PopupMenu popupMenuContext;

        public FormBillNormal()
        {
            imageList1 = new ImageList();
            popupMenu1 = new PopupMenu();
            popupMenuContext = new PopupMenu();
            devGridControl1 = new DevGridControl { Dock = DockStyle.Fill, Name = "devGridControl1" };
            // The view and the grid are linked both ways so the grid displays this view.
            devGridView1 = new DevGridView { Name = "devGridView1", GridControl = devGridControl1 };
            devGridControl1.MainView = devGridView1;
            panelControl1 = new PanelControl { Dock = DockStyle.Bottom, Name = "panelControl1" };
            xtraTabPage1 = new XtraTabPage { Text = "列表", Name = "xtraTabPage1" };
            xtraTabPage1.Controls.Add(devGridControl1);
            xtraTabPage1.Controls.Add(panelControl1);
            xtraTabPage2 = new XtraTabPage { Text = "明细", Name = "xtraTabPage2" };
            xtraTabControl1 = new XtraTabControl { Dock = DockStyle.Fill, Name = "xtraTabControl1" };
            xtraTabControl1.TabPages.Add(xtraTabPage1);
            xtraTabControl1.TabPages.Add(xtraTabPage2);
            barNavigation = new Bar { Dock = DockStyle.Top, Name = "barNavigation" };
            barStatus = new Bar { Dock = DockStyle.Bottom, Name = "barStatus", LayoutStyle = ToolStripLayoutStyle.Flow };
            // Because the base constructor runs first, the tabs, panel and bars already exist when
            // a subclass constructor adds its own controls to them.
            Controls.AddRange(new Control[] { xtraTabControl1, barNavigation, barStatus });
        }

        /// <summary>列表的数据</summary>
        public DataTable DataSource
        {
            // Returns null when the grid is bound to nothing or to something other than a
            // DataTable.
            get { return devGridControl1.DataSource as DataTable; }
            set { devGridControl1.DataSource = value; }
        }
    }

    /// <summary>
    /// 单据表格
    /// </summary>
    public class DevGridControl : DevExpress.XtraGrid.GridControl { }

    public class DevGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        public bool AllowAddRow { get; set; }
        public bool AllowDeleteRow { get; set; }
        public bool AllowSetEditColumnColor { get; set; }
        public bool DisplayZeros { get; set; }
        /// <summary>删除前是否确认</summary>
        public bool ShowDeleteMessage { get; set; }

        public override void DeleteSelectedRows()
        {
            // Without ShowDeleteMessage, rows are deleted directly. With it, any answer other than
            // Yes cancels the delete, and No is the default button.
            if (ShowDeleteMessage && XtraMessageBox.Show(LanguageManager.GetLanguage("", "PleaseConfirmIsDelete", "请确认是否删除？"), LanguageManager.GetLanguage("Common", "Message"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            base.DeleteSelectedRows();
        }
    }

    /// <summary>
    /// 列表视图控制：单据列表只读
    /// </summary>
    public class BillGridViewControler
    {
        private DevExpress.XtraGrid.Views.Grid.GridView _billListView;

        public DevExpress.XtraGrid.Views.Grid.GridView BillListView
        {
            get { return _billListView; }
            set
            {
                _billListView = value;
                // The view must not be null, because assigning it immediately turns off editing on
                // it.
                _billListView.OptionsBehavior.Editable = false;
            }
        }
    }

    /// <summary>
    /// 控件联动管理（本单据没有联动控件）
    /// </summary>
    public class LinkControlManager { }
}
