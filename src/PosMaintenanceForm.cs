/*
 * Edits POS maintenance orders: one tab holds a paged, filtered list of orders, and the other
 * holds one order's header fields, its customer and machine rows, an operation type and a
 * checklist of modules. All remote work goes through the PosMaintenance agent. ShowData reloads
 * the order after list focus changes and after each toolbar action, and it copies results into the
 * single _DsMain dataset so that controls bound to it once stay bound. The module checklist is the
 * dictionary table bound in Load, whose Selected column holds the ticks, so that table must be
 * bound before ShowData runs. CurrentEditStatus, applied through SetControlStatus, decides which
 * controls can be edited.
 */
using System;
using System.Windows.Forms;
using Regent.Generic;
using Torvoza.Common;
using Torvoza.Controls;
using Torvoza.Eip;
using System.Data;
using Torvoza.Fgs.Agent;
using System.Collections.Generic;
using Torvoza.Core;
using System.IO;
using System.Xml;
using Torvoza.Pos.Agent;
using DevExpress.XtraEditors;

namespace Torvoza.Pos
{
    /// <summary>
    /// 机器状态控制
    /// </summary>
    public partial class PosMaintenanceForm : FormBillNormal
    {
        /// <summary>
        /// Holds the open order's MAINTABLE, MAINTENANCECUSTOMER and MAINTENANCEMODULE tables. The
        /// first ShowData call creates it, and later calls only refill it in place, because the
        /// header editors are bound to its main table.
        /// </summary>
        private DataSet _DsMain;

        #region 宏定义

        /// <summary>
        /// Key column of an order, used in list filters, list lookups, the detail tables and
        /// validation.
        /// </summary>
        private const string BILLID = "PosMaintenanceID";
        /// <summary>
        /// Table names looked up both in _DsMain and in the dataset that SelectByID returns.
        /// </summary>
        private const string MAINTABLE = "PosMaintenance";
        private const string MAINTENANCECUSTOMER = "PosMaintenanceCustomer";
        private const string MAINTENANCEMODULE = "PosMaintenanceModule";
        /// <summary>
        /// Form caption, also written as the module name in every operation log entry.
        /// </summary>
        private const string ModuleName = "POS维护单";
        /// <summary>
        /// File name passed to each RecordOperateLogData call.
        /// </summary>
        private const string FileName = "Torvoza.Pos.PosMaintenance.dll";
        #endregion

       
        /// <summary>
        /// Built in Load by BillCreateImportInfoTable, sized from _MaxSizeCount.
        /// </summary>
        private DataTable _DtImportInfo;
        /// <summary>
        /// Rights and caption key. The two- and three-argument constructors replace it through
        /// ModuleID.
        /// </summary>
        private string _ModuleID = "PosMaintenance";
        /// <summary>
        /// Created in ToolbarSetting. SetControlStatus and ShowOperatInfo use it, so ToolbarSetting
        /// has to run before either of them, as it does in Load.
        /// </summary>
        private ToolbarManager _BarManager = null;
        
        /// <summary>
        /// Static, so every instance of the form shares one web service client. btnAddCust_Click
        /// asks it for each customer's machines.
        /// </summary>
        public static WebServiceRegentGeneric wsRegentGeneric = new WebServiceRegentGeneric();
        private int _MaxSizeCount = 0;

        /// <summary>
        /// Language module handed to the validator in ValidatorForSaveAndPost.
        /// </summary>
        private string LanguageModuleID = "PosMaintenance";
        


        /// <summary>
        /// Load checks only for Execute. Together with a non-empty _handleID, Execute opens the
        /// list filtered to that single order.
        /// </summary>
        HandleBillType _HandleBillType = HandleBillType.Execute;
       
        private LinkControlManager linkManager = new LinkControlManager();

 
        /// <summary>
        /// Order to open on load. When it is empty, the form starts with an empty list and loads
        /// the module dictionary in the background.
        /// </summary>
        private string _handleID = "";

        #region 用于对象菜单调用，构造函数
        /// <summary>
        /// 展示时构造函数
        /// </summary>
        public PosMaintenanceForm()
        {
            // Plain constructor: no order is opened and the default module key stays.
            InitializeComponent();
        }

        public PosMaintenanceForm(string billID)
        {
            InitializeComponent();
            // A non-empty ID makes Load bind the dictionary synchronously and then search for this
            // order.
            _handleID = billID;
        }

        /// <summary>
        ///  //对象菜单新增
        /// </summary>
        /// <param name="moduleID"></param>
        public PosMaintenanceForm(string billID, string moduleID)
        {
            InitializeComponent();
            // The same module key goes to the form, for rights and captions, and to the filter
            // control.
            ModuleID = moduleID;
            _handleID = billID;
            posMaintenanceFilter1.ModuleID = moduleID;
        }
        /// <summary>
        /// 查找用
        /// </summary>
        /// <param name="moduleID"></param>
        public PosMaintenanceForm(string billID, string moduleID,HandleBillType handleBillType)
        {
            InitializeComponent();
            ModuleID = moduleID;
            posMaintenanceFilter1.ModuleID = moduleID;
            _HandleBillType = handleBillType;
            _handleID = billID;
        }
        #endregion

        #region  页面成员
        /// <summary>
        /// Read once by ToolbarSetting during Load, so it must be set before the form loads to
        /// affect rights.
        /// </summary>
        public string ModuleID
        {
            get { return _ModuleID; }
            set { _ModuleID = value; }
        }
        #endregion

        #region 页面窗体核心代码
        /// <summary>
        /// Wires the list events, builds the toolbar and status bar, binds the module dictionary,
        /// and then puts the form in its starting state. ToolbarSetting has to come before
        /// SetControlStatus because the latter needs _BarManager.
        /// </summary>
        private void PosMaintenanceForm_Load(object sender, EventArgs e)
        {
            // Moving focus in the list reloads the detail through ShowData.
            devGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(devGridView1_FocusedRowChanged);
            devGridControl1.DataSourceChanged += new EventHandler(devGridControl1_DataSourceChanged);
            //初始化工具栏
            ToolbarSetting();
            //初始化栏状态
            InitStatusBar();
            // Opening one order shows it below, so the module dictionary it ticks is bound first, on this thread.
            if (_handleID == "")
                SetData();
            else
                backWorkerInitData_RunWorkerCompleted(null, new System.ComponentModel.RunWorkerCompletedEventArgs(Generic.GetTableData("DictPosMaintenanceModule"), null, false));
            // Applies whatever CurrentEditStatus holds to both the detail controls and the
            // toolbar.
            SetControlStatus(CurrentEditStatus);
            // The date is filled from the server on New and through binding afterwards, so its
            // drop-down button is hidden and the field stays read-only. SetControlStatus(bool)
            // also leaves deDate out.
            deDate.Properties.Buttons[0].Visible = false;
            deDate.Properties.ReadOnly = true;
            // Both detail grids start read-only. Later only the module view is made editable again
            // by SetControlStatus(bool); the customer list changes only through the add and delete
            // buttons.
            gvMaintenanceCustomer.OptionsBehavior.Editable = false;
            gvMaintenanceModule.OptionsBehavior.Editable = false;

            xtraTabControl1.SelectedTabPageIndex = 0;
            // Starts on the first type, reset local library. If this changes the index, the
            // SelectedIndexChanged handler also clears the ticks.
            radioGroup1.SelectedIndex = 0;
            dgMaintenanceModule.Enabled = false;
            _MaxSizeCount = CacheManager.MaxSizeCount;
            // Import table sized by the cached MaxSizeCount.
            _DtImportInfo = BusinessCommon.BillCreateImportInfoTable(_MaxSizeCount);
            //list绑定视图链接
            BillGridViewControler billGridViewControler = new BillGridViewControler();
            billGridViewControler.BillListView = this.devGridView1;
            //绑定快捷方式与帮助
            HelpManager help = new HelpManager(this);
            help.InitBillShortcut(true);
            // pageBar1_GetData loads each requested page using the current filter.
            pageBar1.GetData += new PageBar.OnGetDataEventHander(pageBar1_GetData);//点击转页之前 
            pageBar1.Initialize();//初始化代码一定要加入
            //查找页面
            if (_handleID != "")
            {
                // Execute mode fills the list with just this order and switches to the detail tab.
                if (_HandleBillType == HandleBillType.Execute)
                {
                    //只查看单据
                    DataSet ds = BusinessCommon.GetFilterDataSet();
                    // Adds the user, edit-right and isalltype filters next to the order ID, and
                    // then runs Find with them.
                    BusinessCommon.AddFilter("__userno", GlobalObject.UserID, ds.Tables[0]);
                    BusinessCommon.AddFilter("IsEditRight", 1, ds.Tables[0]);
                    BusinessCommon.AddFilter("RightUserNo", GlobalObject.UserID, ds.Tables[0]);
                    BusinessCommon.AddFilter(BILLID, _handleID, ds.Tables[0]);
                    BusinessCommon.AddFilter("isalltype", 1, ds.Tables[0]);
                    this.DataSource = Torvoza.Pos.Agent.PosMaintenance.Find(ds);
                    this.Text = ModuleName;
                    // Focuses the list row whose key is _handleID. Any focus change reaches
                    // ShowData through devGridView1_FocusedRowChanged.
                    BusinessCommon.SetGirdViewFocusRow(devGridView1, BILLID, _handleID);
                    xtraTabControl1.SelectedTabPageIndex = 1;

                }
            }
        }
        #endregion

        #region 初始化操作栏、状态栏
        /// <summary>
        /// Builds the standard bill toolbar, adds the cancel action and wires each toolbar item to
        /// its handler.
        /// </summary>
        private void ToolbarSetting()
        {

            _BarManager = new ToolbarManager(barNavigation, imageList1, barStatus);
            _BarManager.IsBatchImport = false;
            _BarManager.InitToolbarBase2();
            //其他操作自定义
            _BarManager.InsertToolBarItem(ToolbarItems.Charge, ToolbarItems.Disabled);
            // Puts a separator before Post.
            _BarManager.GetBarItem(ToolbarItems.Post).Links[0].BeginGroup = true;
            _BarManager.GetBarItem(ToolbarItems.Disabled).Caption = "取消";
            _BarManager.GetBarItem(ToolbarItems.Disabled).Enabled = false;


            // Rights for ModuleID are applied once all items are inserted and before any handler
            // is wired.
            AccessRightManager.SetAccessRight(_BarManager, ModuleID);

            // Each toolbar action goes to one handler below.
            _BarManager.GetBarItem(ToolbarItems.New).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarNew_Click);
            _BarManager.GetBarItem(ToolbarItems.Cancel).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarCancel_Click);
            _BarManager.GetBarItem(ToolbarItems.Modify).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarModify_Click);
            _BarManager.GetBarItem(ToolbarItems.Delete).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarDelete_Click);
            _BarManager.GetBarItem(ToolbarItems.Save).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarSave_Click);
            _BarManager.GetBarItem(ToolbarItems.Post).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarPost_Click);
            _BarManager.GetBarItem(ToolbarItems.Disabled).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarDisabled_Click);
        }

        private void InitStatusBar()
        {

            // Adds the label and value items that BillShowOperatInfo fills later.
            BillInitStatusBar(_BarManager, barStatus);
        }

        /// <summary>
        /// Adds label/value pairs for operator, operating date, post user, post date, cancel user
        /// and cancel date. Every label after the first starts a new group, so a separator splits
        /// the pairs. The value items start blank and are filled by BillShowOperatInfo.
        /// </summary>
        public void BillInitStatusBar(ToolbarManager barManager, DevExpress.XtraBars.Bar barStatus)
        {
            DevExpress.XtraBars.BarItem barItem = null;

            barItem = barManager.InsertToolBarItem(barStatus, "操作员:", null, null, StatusbarItems.OperatorUser);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem = barManager.InsertToolBarItem(barStatus, "", null, null, StatusbarItems.OperatorUserValue);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem = barManager.InsertToolBarItem(barStatus, "维护日期:", null, null, StatusbarItems.OperatorDate);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem.Links[0].BeginGroup = true;
            barItem = barManager.InsertToolBarItem(barStatus, "", null, null, StatusbarItems.OperatorDateValue);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem = barManager.InsertToolBarItem(barStatus, "审核人:", null, null, StatusbarItems.PostedUser);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem.Links[0].BeginGroup = true;
            barItem = barManager.InsertToolBarItem(barStatus, "", null, null, StatusbarItems.PostedUserValue);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem = barManager.InsertToolBarItem(barStatus, "审核日期:", null, null, StatusbarItems.PostedDate);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem.Links[0].BeginGroup = true;
            barItem = barManager.InsertToolBarItem(barStatus, "", null, null, StatusbarItems.PostedDateValue);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;


            barItem = barManager.InsertToolBarItem(barStatus, "取消人:", null, null, StatusbarItems.CancelUser);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem.Links[0].BeginGroup = true;
            barItem = barManager.InsertToolBarItem(barStatus, "", null, null, StatusbarItems.CancelUserValue);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem = barManager.InsertToolBarItem(barStatus, "取消日期:", null, null, StatusbarItems.CancelDate);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            barItem.Links[0].BeginGroup = true;
            barItem = barManager.InsertToolBarItem(barStatus, "", null, null, StatusbarItems.CancelDateValue);
            barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

        }

        private void ShowOperatInfo()
        {

            // Refreshes the toolbar state and the status values from the main row. Call it only
            // after ShowData has created _DsMain.
            BillShowOperatInfo(_BarManager, _DsMain.Tables[MAINTABLE], CurrentEditStatus);

        }

        /// <summary>
        /// Sets the bar status for the edit state. It then blanks all value items when the main
        /// table has no rows, or fills them from its first row otherwise. Where two column names
        /// are possible, the first one that exists in the table is used.
        /// </summary>
        public void BillShowOperatInfo(Torvoza.Controls.ToolbarManager barManager, DataTable dtMain, FormBill.EditStatus editStatus)
        {
            barManager.SetBarItemStatus(editStatus);
            if (!GenericCommon.IsHasRow(dtMain))
            {
                barManager.GetBarItem(StatusbarItems.OperatorUserValue).Caption = "";
                barManager.GetBarItem(StatusbarItems.OperatorDateValue).Caption = "";
                barManager.GetBarItem(StatusbarItems.PostedUserValue).Caption = "";
                barManager.GetBarItem(StatusbarItems.PostedDateValue).Caption = "";
                // The cancel items are null-checked here, unlike the others, so a bar without them
                // is tolerated.
                if (barManager.GetBarItem(StatusbarItems.CancelUserValue) != null) barManager.GetBarItem(StatusbarItems.CancelUserValue).Caption = "";
                if (barManager.GetBarItem(StatusbarItems.CancelDateValue) != null) barManager.GetBarItem(StatusbarItems.CancelDateValue).Caption = "";
                // With no order, post state and charge state are both reset to false.
                barManager.SetBarItemStatusByPost(false);
                barManager.SetBarItemStatusByCharge(false, false);
            }
            else
            {
                DataRow myDr = dtMain.Rows[0];
                if (dtMain.Columns.Contains("OperatorUserName"))
                {
                    // Shows code/name. For example, Operator 'U1 ' and OperatorUserName 'Name1'
                    // give 'U1/Name1' after trimming.
                    barManager.GetBarItem(StatusbarItems.OperatorUserValue).Caption = ConvertService.ConvertToString(myDr["Operator"]).Trim() + "/" + ConvertService.ConvertToString(myDr["OperatorUserName"]).Trim();
                }
                else if (dtMain.Columns.Contains("OperatorName"))
                {
                    barManager.GetBarItem(StatusbarItems.OperatorUserValue).Caption = ConvertService.ConvertToString(myDr["Operator"]).Trim() + "/" + ConvertService.ConvertToString(myDr["OperatorName"]).Trim();
                }

                if (dtMain.Columns.Contains("input_date"))
                {
                    // DBNull gives a blank caption; any other value uses its default ToString.
                    barManager.GetBarItem(StatusbarItems.OperatorDateValue).Caption = myDr["input_date"] == System.DBNull.Value ? "" : myDr["Input_Date"].ToString();
                }

                if (dtMain.Columns.Contains("PostUser"))
                {
                    // An empty post user leaves the caption blank instead of showing a lone '/'.
                    barManager.GetBarItem(StatusbarItems.PostedUserValue).Caption = ConvertService.ConvertToString(myDr["PostUser"]) != "" ? ConvertService.ConvertToString(myDr["PostUser"]).Trim() + "/" + ConvertService.ConvertToString(myDr["PostUserName"]).Trim() : "";
                }
                else if (dtMain.Columns.Contains("PostedUser"))
                {
                    barManager.GetBarItem(StatusbarItems.PostedUserValue).Caption = ConvertService.ConvertToString(myDr["PostedUser"]) != "" ? ConvertService.ConvertToString(myDr["PostedUser"]).Trim() + "/" + ConvertService.ConvertToString(myDr["PostUserName"]).Trim() : "";

                }

                if (dtMain.Columns.Contains("PostedDate"))
                {
                    barManager.GetBarItem(StatusbarItems.PostedDateValue).Caption = myDr["PostedDate"] == System.DBNull.Value ? "" : myDr["PostedDate"].ToString();
                }
                else if (dtMain.Columns.Contains("PostDate"))
                {
                    barManager.GetBarItem(StatusbarItems.PostedDateValue).Caption = myDr["PostDate"] == System.DBNull.Value ? "" : myDr["PostDate"].ToString();
                }
                // Posted is read without a column check, so the main table must carry that column.
                barManager.SetBarItemStatusByPost(ConvertService.ConvertToBool(myDr["Posted"]));

                // Cancel values are shown only when both the column and the status item exist.
                if (dtMain.Columns.Contains("CancelUser") && barManager.GetBarItem(StatusbarItems.CancelUserValue) != null)
                {
                    barManager.GetBarItem(StatusbarItems.CancelUserValue).Caption = ConvertService.ConvertToString(myDr["CancelUser"]).Trim() != "" ? ConvertService.ConvertToString(myDr["CancelUser"]).Trim() + "/" + ConvertService.ConvertToString(myDr["CancelUserName"]).Trim() : "";
                }
                if (dtMain.Columns.Contains("CancelDate") && barManager.GetBarItem(StatusbarItems.CancelDateValue) != null)
                {
                    barManager.GetBarItem(StatusbarItems.CancelDateValue).Caption = myDr["CancelDate"] == System.DBNull.Value ? "" : myDr["CancelDate"].ToString();
                }
            }
        }

        #endregion

        //初始化异步线程
        private void SetData()
        {
            // Loads the module dictionary on a worker thread. BackgroundWorker raises
            // RunWorkerCompleted on the thread that started it, so the binding happens on the UI
            // thread.
            System.ComponentModel.BackgroundWorker backWorkerInitData = new System.ComponentModel.BackgroundWorker();
            backWorkerInitData.DoWork += new System.ComponentModel.DoWorkEventHandler(backWorkerInitData_DoWork);
            backWorkerInitData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backWorkerInitData_RunWorkerCompleted);
            backWorkerInitData.RunWorkerAsync();
        }

        private void backWorkerInitData_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Fetches the dictionary table that becomes the module grid's source.
            e.Result = Torvoza.Fgs.Agent.Generic.GetTableData("DictPosMaintenanceModule");
        }

        /// <summary>
        /// Binds the dictionary table to the module grid, adds the Selected check column, applies
        /// the saved layout and captions, and hides the index and ID columns. Load also calls it
        /// directly, with hand-built event args, when an order is to be opened.
        /// </summary>
        private void backWorkerInitData_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

            
            DataTable dtInfo = ((DataTable)e.Result);
            DataView dvInfo = dtInfo.DefaultView;
            // The grid is bound to the Table, and a bound DataTable shows its DefaultView, so the
            // rows appear in DisplayIndex order.
            dvInfo.Sort = " DisplayIndex ASC ";

            dgMaintenanceModule.DataSource = dvInfo.Table;
            // Adds the Selected field. The context-menu actions, ShowData, CheckBeforeSave and
            // Save all use it to mark ticked modules.
            GenericCommon.GridViewAppendSelectField(this.gvMaintenanceModule, "Selected");
            // The user's saved layout is applied before the captions are set.
            PropertisManager.GetGridViewPropertis(this.Name, GlobalObject.UserID, this.gvMaintenanceModule, this.gvMaintenanceModule.Name);
            Dictionary<string, string> captions = new Dictionary<string, string>()
            {
                {"Selected","选择"},
                {"ModuleID","模块编号"},
                {"ModuleName","数据表"},
                {"DisplayIndex","序号"}
            };
            LanguageManager.GridViewSetCaption(this.gvMaintenanceModule, ModuleID, captions, true);
            // Only the selection column and the module name stay visible.
            gvMaintenanceModule.Columns.ColumnByFieldName("DisplayIndex").Visible = false;
            gvMaintenanceModule.Columns.ColumnByFieldName("ModuleID").Visible = false;

        }
        #region 查找
        /// <summary>
        /// Counts the orders matching the filter and hands the count to the page bar. The rows
        /// themselves arrive through pageBar1_GetData.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            int iRecordCount = Torvoza.Pos.Agent.PosMaintenance.FindCount(posMaintenanceFilter1.GetFilter());
            pageBar1.SetPageData(iRecordCount);
        }
        #endregion

        #region 分页

        private void pageBar1_GetData(object sender, EventArgs e)
        {
            // Replaces the list data with one page, using the bar's PageIndex and PageSize and the
            // same filter as the count.
            DataSource = Torvoza.Pos.Agent.PosMaintenance.FindByPageIndex(posMaintenanceFilter1.GetFilter(), pageBar1.PageIndex, pageBar1.PageSize);
        }
        #endregion

        #region 列表 维数变换
        /// <summary>
        /// Runs each time the list gets new data: it restores the user's saved layout and then sets
        /// the column captions.
        /// </summary>
        private void devGridControl1_DataSourceChanged(object sender, EventArgs e)
        {
            PropertisManager.GetGridViewPropertis(this.Name, GlobalObject.UserID, this.devGridView1, this.devGridView1.Name);
            Dictionary<string, string> captions = new Dictionary<string, string>()
            {
                {BILLID,"维护单号"},
                {"PosMaintenanceDate","维护日期"},
                {"CompletionDate","完成日期"},
                {"Description","问题描述"},
                {"Posted","审核"},
                {"PostedDate","审核日期"},
                {"PostUser","审核人"},
                {"PostUserName","审核人名称"},
                {"Cancel","取消"},
                {"CancelDate","取消日期"},
                {"CancelUser","取消人"},
                {"CancelUserName","取消人名称"}
                
            };
            LanguageManager.GridViewSetCaption(this.devGridView1, "", captions, true);
        }
        #endregion

        #region 显示数据方法 ShowData
        /// <summary>
        /// Loads one order by ID and pushes it into _DsMain without replacing the bound main table,
        /// then rebuilds the customer rows and the module ticks. An empty ID means the key of the
        /// focused list row, or an empty ID when the list has no rows.
        /// </summary>
        public void ShowData(string ID)
        {
            string _ID = "";
            if (!string.IsNullOrEmpty(ID))
            {
                _ID = ID;
            }
            else
            {
                if (devGridView1.RowCount > 0)
                    _ID = ConvertService.ConvertToString(devGridView1.GetFocusedRowCellValue(BILLID));
            }
            DataSet dsResult = Torvoza.Pos.Agent.PosMaintenance.SelectByID(_ID);

            if (_DsMain == null || _DsMain.Tables[MAINTABLE] == null)
            {
                // First call: the copy becomes _DsMain, and the header editors are bound to its
                // main table once.
                _DsMain = dsResult.Copy();
                SetDataBinding();
            }
            else
            {
                // Later calls copy field values into row 0 so the existing bindings show the new
                // order. A missing row is added first, and an empty result clears the table.
                if (dsResult.Tables[MAINTABLE].Rows.Count > 0)
                {
                    if (_DsMain.Tables[MAINTABLE].Rows.Count == 0)
                    {
                        DataRow newDr = _DsMain.Tables[MAINTABLE].NewRow();
                        _DsMain.Tables[MAINTABLE].Rows.Add(newDr);
                    }
                    GenericCommon.CopyDataRow(_DsMain.Tables[MAINTABLE].Rows[0], dsResult.Tables[MAINTABLE].Rows[0]);
                }
                else
                {
                    _DsMain.Tables[MAINTABLE].Rows.Clear();
                }

            }

            ShowOperatInfo();

            if (_DsMain.Tables[MAINTABLE].Rows.Count > 0)
            {
                // Type is one-based while SelectedIndex is zero-based: Type 1 selects reset local
                // library (index 0) and Type 2 selects clear cache (index 1). Save writes it back
                // as index + 1.
                radioGroup1.SelectedIndex = ConvertService.ConvertToInt(_DsMain.Tables[MAINTABLE].Rows[0]["Type"])-1;
                // A cancelled order keeps the cancel action disabled.
                if (ConvertService.ConvertToInt(_DsMain.Tables[MAINTABLE].Rows[0]["Cancel"]) == 1)
                    _BarManager.SetBarItemEnable(ToolbarItems.Disabled, false);
                
            }
            // Clear and Merge refill the same table instance, so the grid bound below shows only
            // this order's customer rows.
            _DsMain.Tables[MAINTENANCECUSTOMER].Clear();
            _DsMain.Tables[MAINTENANCECUSTOMER].Merge(dsResult.Tables[MAINTENANCECUSTOMER]);
            dgMaintenanceCustomer.DataSource = _DsMain.Tables[MAINTENANCECUSTOMER];

            // Orders the columns as Customer_ID, Abbrev, MachineID. Each move is guarded because a
            // column exists only if the bound table has that field.
            if (gvMaintenanceCustomer.Columns["Abbrev"] != null && gvMaintenanceCustomer.Columns["Customer_ID"] != null)
                gvMaintenanceCustomer.Columns["Abbrev"].VisibleIndex = gvMaintenanceCustomer.Columns["Customer_ID"].VisibleIndex + 1;
            if (gvMaintenanceCustomer.Columns["Abbrev"] != null && gvMaintenanceCustomer.Columns["MachineID"] != null)
                gvMaintenanceCustomer.Columns["MachineID"].VisibleIndex = gvMaintenanceCustomer.Columns["Abbrev"].VisibleIndex + 1;

            _DsMain.Tables[MAINTENANCEMODULE].Clear();
            _DsMain.Tables[MAINTENANCEMODULE].Merge(dsResult.Tables[MAINTENANCEMODULE]);


            // Unticks all modules so that ticks from the previously shown order do not remain.
            barButtonItemClear_Click(null, null);
            // The module grid is bound to the dictionary table that Load reads.
            // This cast assumes that load has finished and the table is a DataTable.
            DataTable dtTemp=(DataTable)dgMaintenanceModule.DataSource;
            // Ticks each dictionary row whose ModuleID appears among the order's module rows.
            // Module IDs that are not in the dictionary are skipped.
            if (dtTemp.Rows.Count > 0 &&
                _DsMain.Tables[MAINTENANCEMODULE].Rows.Count > 0)
            {
                foreach (DataRow dr in _DsMain.Tables[MAINTENANCEMODULE].Rows)
                {
                    string moduleid = ConvertService.ConvertToString(dr["ModuleID"]);
                    string strFilter = string.Format("ModuleID = '{0}'", moduleid);
                    DataRow[] drCheck = dtTemp.Select(strFilter);
                    if (drCheck.Length == 0)
                    { }
                    else
                    {
                        drCheck[0]["Selected"] = 1;
                    }
                }
            }
            
            // Marks all of _DsMain unchanged, so the later RejectChanges in ToolbarCancel_Click
            // reverts only edits made after this load.
            _DsMain.AcceptChanges();
           
        }

        /// <summary>
        /// Binds the ID, date and description editors to the main table. It runs once, when _DsMain
        /// is first created, because WinForms rejects a second binding to the same property.
        /// </summary>
        private void SetDataBinding()
        {
            DataTable dtMain = _DsMain.Tables[MAINTABLE];
            this.txtPosMaintenanceID.DataBindings.Add("EditValue", dtMain, BILLID);
            this.deDate.DataBindings.Add("EditValue", dtMain, "PosMaintenanceDate");            
            this.txtDescription.DataBindings.Add("EditValue", dtMain, "Description");

        }
        #endregion

        #region  list与面板绑定事件
        private void devGridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // An empty ID makes ShowData read the key of the newly focused row.
            ShowData("");
        }
        #endregion

        #region 明细框列表维数变换
        /// <summary>
        /// Restores the saved layout and captions for the customer grid. It hides the key and the
        /// raw Data column, which the double-click handler reads.
        /// </summary>
        private void dgMaintenanceCustomer_DataSourceChanged(object sender, EventArgs e)
        {
            PropertisManager.GetGridViewPropertis(this.Name, GlobalObject.UserID, this.gvMaintenanceCustomer, this.gvMaintenanceCustomer.Name);
            Dictionary<string, string> captions = new Dictionary<string, string>()
            {
                {BILLID,"维护单号"},
                {"Customer_ID","渠道编号"},
                {"Abbrev","渠道简称"},
                {"MachineID","机器号"},
                {"Completed","是否完成"},
                {"BillCount","未上传核销单"},
                {"Data","销单数据"}



            };
            LanguageManager.GridViewSetCaption(this.gvMaintenanceCustomer, "", captions, true);
            gvMaintenanceCustomer.Columns.ColumnByFieldName(BILLID).Visible = false;
            gvMaintenanceCustomer.Columns.ColumnByFieldName("Data").Visible = false;

        }
        #endregion

        #region MyRegion
        /// <summary>
        /// Maps edit status to editability: Normal is read-only, while Edit and New are editable.
        /// The toolbar state is then updated for the same status.
        /// </summary>
        private void SetControlStatus(FormBill.EditStatus currentEditStatus)
        {
            switch (currentEditStatus)
            {
                case FormBill.EditStatus.Normal:
                    this.SetControlStatus(false);
                    break;
                case FormBill.EditStatus.Edit: //修改
                    this.SetControlStatus(true);
                    break;
                case FormBill.EditStatus.New: //新增
                    this.SetControlStatus(true);
                    break;
            }
            _BarManager.SetBarItemStatus(currentEditStatus);
        }


        /// <summary>
        /// 设定控件可否编辑。
        /// </summary>
        private void SetControlStatus(bool edit)
        {
            //groupBox1的控件绑定
            System.Windows.Forms.Control[] ignoreControl = new System.Windows.Forms.Control[]{
                this.radioGroup1, dgMaintenanceCustomer,
                dgMaintenanceModule,
                this.devGridControl1, this.btnFind, this.txtPosMaintenanceID, posMaintenanceFilter1, this.deDate};
            // Toggles groupBox1's controls, skipping the listed ones. Of the skipped controls,
            // only txtPosMaintenanceID and deDate are inside groupBox1, so in effect only the
            // description and the labels follow edit mode.
            GenericCommon.SetControlStatus(this.groupBox1.Controls, edit, ignoreControl);

            //设置不绑定的控件状态
            this.devGridControl1.Enabled = !edit;
            // While editing, the list and search are disabled, so focus cannot move to another
            // order and run ShowData over unsaved changes.
            this.btnFind.Enabled = !edit;

            //门店列表
            this.btnAddCust.Enabled = edit;
            // Customers can be added or removed only in New or Edit.
            this.btnDeleteCust.Enabled = edit;

            //渠道类型
            this.radioGroup1.Enabled = edit;

            // The select-all, invert and clear menu and the module ticks follow edit mode too.
            this.contextMenuStrip1.Enabled = edit;
            this.gvMaintenanceModule.OptionsBehavior.Editable = edit;
        }
        #endregion

        #region 操作栏事件

        #region 操作栏新增
        /// <summary>
        /// Starts a new order: it makes sure _DsMain exists, empties all three tables, fills in
        /// defaults and marks the ID with the placeholder that Save checks.
        /// </summary>
        private void ToolbarNew_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // On a form that has shown nothing yet, ShowData builds _DsMain and the bindings
            // first.
            if (_DsMain == null)
            {
                ShowData("");
            }
            CurrentEditStatus = FormBill.EditStatus.New;
            SetControlStatus(CurrentEditStatus);
            xtraTabControl1.SelectedTabPageIndex = 1;
            //业务代码
            _DsMain.Tables[MAINTABLE].Rows.Clear();
            DataRow newDr = _DsMain.Tables[MAINTABLE].NewRow();
            _DsMain.Tables[MAINTABLE].Rows.Add(newDr);
            _DsMain.Tables[MAINTENANCECUSTOMER].Clear();
            _DsMain.Tables[MAINTENANCEMODULE].Clear();


            // Defaults: the current user as operator, not posted, not cancelled, and Type 1 (reset
            // local library).
            newDr["Operator"] = GlobalObject.UserID;
            newDr["Posted"] = false;
            newDr["Cancel"] = false;
            newDr["Type"] = 1;
            
            
            barButtonItemClear_Click(null, null);
            // Matches Type 1. Switching here from index 1 also disables the module grid.
            radioGroup1.SelectedIndex = 0;

            // The date comes from the server, date part only.
            this.deDate.DateTime = Generic.GetServerDate().Date;







            this.txtDescription.Focus();
            ShowOperatInfo();
            #region 初始化编号
            // Placeholder ID. ToolbarSave_Click swaps it for the ID that Save returns, and the log
            // here records the placeholder.
            this.txtPosMaintenanceID.Text = "新增状态";
            BusinessCommon.RecordOperateLogData((short)Instance.OperateType.Generic, FileName, ModuleName, "新增", this.txtPosMaintenanceID.Text.Trim(), "");
            #endregion
        }
        #endregion

        #region 操作栏撤销
        private void ToolbarCancel_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Asks first, with No as the default button, because unsaved edits are discarded.
            if (XtraMessageBox.Show("数据未保存，是否撤消？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Undoes edits made since the last AcceptChanges. ShowData below then reloads the
                // focused order from the server.
                _DsMain.RejectChanges();
                barButtonItemClear_Click(null, null);
                radioGroup1.SelectedIndex = 0;

                ShowData("");

                CurrentEditStatus = FormBill.EditStatus.Normal;
                SetControlStatus(CurrentEditStatus);
            }

        }
        #endregion

        #region 操作栏修改
        private void ToolbarModify_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // When BillCheckIsPosed returns false, the edit stops before the status changes.
            if (!BusinessCommon.BillCheckIsPosed(MAINTABLE, BILLID, this.txtPosMaintenanceID.Text, false))
            {
                return;
            }
            CurrentEditStatus = FormBill.EditStatus.Edit;
            SetControlStatus(CurrentEditStatus);
            xtraTabControl1.SelectedTabPageIndex = 1;//1 明细
            this.txtDescription.Focus();
            // Logs the start of the edit under the current order ID.
            BusinessCommon.RecordOperateLogData((short)Instance.OperateType.Generic, FileName, ModuleName, "修改", this.txtPosMaintenanceID.Text.Trim(), "");
        }
        #endregion

        #region 操作栏删除
        private void ToolbarDelete_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Deletes only after confirmation and the posted check. It then removes the row from
            // the list and shows whatever order is focused next.
            if (XtraMessageBox.Show(LanguageManager.GetLanguage("", "PleaseConfirmIsDelete", "请确认是否删除？"), LanguageManager.GetLanguage("Common", "Message"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (!BusinessCommon.BillCheckIsPosed(MAINTABLE, BILLID, this.txtPosMaintenanceID.Text, false))
                    return;
                BusinessCommon.RecordOperateLogData((short)Instance.OperateType.Generic, FileName, ModuleName, "删除", this.txtPosMaintenanceID.Text.Trim(), "");
                // The server delete receives the trimmed ID and the current user.
                Torvoza.Pos.Agent.PosMaintenance.DeleteByID(this.txtPosMaintenanceID.Text.Trim(), GlobalObject.UserID);
                BusinessCommon.DeleteListRow(devGridView1, BILLID, this.txtPosMaintenanceID.Text);
                ShowData("");
            }
        }
        #endregion

        #region 操作栏审核
        private void ToolbarPost_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Posts after confirmation and the Post validation, then reloads so the post fields
            // appear, and finally enables the cancel action.
            if (XtraMessageBox.Show(LanguageManager.GetLanguage("", "PleaseConfirmIsPosted", "是否确认审核？"), LanguageManager.GetLanguage("Common", "Message"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (!ValidatorForSaveAndPost(Torvoza.Eip.ValidatorType.Post))
                    return;
                Torvoza.Pos.Agent.PosMaintenance.Post(this.txtPosMaintenanceID.Text, GlobalObject.UserID);
                ShowData(this.txtPosMaintenanceID.Text.Trim());

                BusinessCommon.RecordOperateLogData((short)Instance.OperateType.Generic, FileName, ModuleName, "审核", this.txtPosMaintenanceID.Text.Trim(), "");
                _BarManager.SetBarItemEnable(ToolbarItems.Disabled, true);
            }
        }
        #endregion

        #region 操作栏取消
        private void ToolbarDisabled_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Cancels the order on the server, reloads it and disables the cancel action again.
            // ShowData would disable it anyway once Cancel is 1.
            if (XtraMessageBox.Show(LanguageManager.GetLanguage("", "PleaseConfirmIsCancel", "是否确认取消？"), LanguageManager.GetLanguage("Common", "Message"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Torvoza.Pos.Agent.PosMaintenance.Cancel(this.txtPosMaintenanceID.Text, GlobalObject.UserID);
                ShowData(this.txtPosMaintenanceID.Text.Trim());
                BusinessCommon.RecordOperateLogData((short)Instance.OperateType.Generic, FileName, ModuleName, "取消", this.txtPosMaintenanceID.Text.Trim(), "");
                _BarManager.SetBarItemEnable(ToolbarItems.Disabled,false);
            }
        }
        #endregion

        #region 操作栏保存
        private void ToolbarSave_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pushes the bound editors' pending values into the main row, and the module grid's
            // open cell into its table, before anything is read.
            this.BindingContext[_DsMain.Tables[MAINTABLE]].EndCurrentEdit();
            gvMaintenanceModule.PostEditor();
            gvMaintenanceModule.UpdateCurrentRow();

            // For example, clear cache at index 1 is stored as Type 2.
            _DsMain.Tables[MAINTABLE].Rows[0]["Type"] = radioGroup1.SelectedIndex + 1;
            
            #region 业务验证
            if (!CheckBeforeSave())
                return;
            if (!ValidatorForSaveAndPost(Torvoza.Eip.ValidatorType.Save))
                return;
            #endregion

            DataRow myDr = _DsMain.Tables[MAINTABLE].Rows[0];

            #region 设置保存必要字段
            // Edit stamps the operator and date through SetOperatorAndDate. New relies on the
            // defaults set in ToolbarNew_Click.
            bool isEdit = false;
            if (CurrentEditStatus == FormBill.EditStatus.Edit)
            {
                isEdit = true;
                BusinessCommon.SetOperatorAndDate(myDr, false);
            }
            #endregion

            #region 处理明细子表数据并保存

            // Module rows are rebuilt on every save. With reset local library (index 0) the table
            // stays empty.
            _DsMain.Tables[MAINTENANCEMODULE].Clear();
            
            if (radioGroup1.SelectedIndex == 1)
            {
                DataTable dtTemp = (DataTable)dgMaintenanceModule.DataSource;                
                // Picks the ticked dictionary rows from a copy of the grid's table.
                DataTable dt2 = Torvoza.Common.GenericCommon.GetDataTableSelectData(dtTemp.Copy(), "Selected");
                //保存明细子表数据
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    DataRow dr = _DsMain.Tables[MAINTENANCEMODULE].NewRow();
                    // Edit rows carry the order ID. New rows leave it empty because the ID is
                    // known only after Save returns.
                    if (CurrentEditStatus == FormBill.EditStatus.Edit)
                        dr[BILLID] = this.txtPosMaintenanceID.Text.Trim();
                    else
                        dr[BILLID] = "";
                    dr["ModuleID"] = dt2.Rows[i]["ModuleID"];
                    _DsMain.Tables[MAINTENANCEMODULE].Rows.Add(dr);
                    
                }
            }
            #endregion

            // Accepts all local changes, then passes the whole dataset to Save with isEdit, the
            // current ID and the user. Save returns the order ID.
            _DsMain.AcceptChanges();
            string strBillID = Torvoza.Pos.Agent.PosMaintenance.Save(_DsMain, isEdit, this.txtPosMaintenanceID.Text, GlobalObject.UserID);

            // Only a new order still shows the placeholder, which is replaced by the returned ID
            // here.
            if (this.txtPosMaintenanceID.Text.Trim() == "新增状态")
            {
                this.txtPosMaintenanceID.Text = strBillID;
            }
            #region  列表更新
            // Reloads the saved order while the status is still New or Edit, so the branch below
            // can still recognise a new order.
            ShowData(this.txtPosMaintenanceID.Text.Trim());
            if (CurrentEditStatus == FormBill.EditStatus.New)
            {
                // Adds a list row holding the ID, date and description. A null result leaves the
                // list as it is, and the new ID is focused either way.
                DataTable dt = BusinessCommon.BillListAddNewRow(
                    this.DataSource,
                    strBillID,
                    BILLID,
                    typeof(Torvoza.Pos.Agent.PosMaintenance),
                    new string[] { BILLID, "PosMaintenanceDate","Description" },
                    new object[] { strBillID, this.deDate.DateTime, this.txtDescription.Text.Trim() }
                    );
                if (dt != null)
                    this.DataSource = dt;
                BusinessCommon.SetGirdViewFocusRow(devGridView1, BILLID, strBillID);

            }
            #endregion

            if (isEdit) ShowOperatInfo();
            // Back to Normal: the detail becomes read-only and the toolbar follows.
            CurrentEditStatus = FormBill.EditStatus.Normal;
            SetControlStatus(CurrentEditStatus);
            // Clears the module grid's focused row.
            this.gvMaintenanceModule.FocusedRowHandle = -1;

            BusinessCommon.RecordOperateLogData((short)Instance.OperateType.Generic, FileName, ModuleName, "保存", this.txtPosMaintenanceID.Text.Trim(), "");
            // The cancel action stays off after a save; only Post turns it on.
            _BarManager.SetBarItemEnable(ToolbarItems.Disabled, false);
         
        }

        /// <summary>
        /// Fills the validator parameters for this order, using module key Maintenance and the
        /// MaintenanceCheckPosDayBalance option for the bill-date check. Save and Post both end in
        /// ValidateForSave and differ only in ValidatorType, since both switch cases do nothing.
        /// </summary>
        private bool ValidatorForSaveAndPost(Torvoza.Eip.ValidatorType type)
        {
            Torvoza.Eip.ValidatorParameters valParam = new Torvoza.Eip.ValidatorParameters();
            valParam.ModuleID = "Maintenance";
            valParam.Form = this;
            valParam.DsMain = _DsMain;  //业务主表 变量
            valParam.LanguageModuleID = LanguageModuleID;
            valParam.BillDateControlName =this.deDate.Name;
            valParam.ValidatorType = type;
            valParam.BillIDField = BILLID;
            valParam.BillID = this.txtPosMaintenanceID.Text; 
            valParam.MainTable = MAINTABLE;
            valParam.IsJzModify = false;
            valParam.CurrentEditStatus = this.CurrentEditStatus;
            valParam.OptionForIsBillDateValid = "MaintenanceCheckPosDayBalance";

            switch (type)
            {
                case Torvoza.Eip.ValidatorType.Save:
                    break;
                case Torvoza.Eip.ValidatorType.Post:
                    break;
            }

            if (!Torvoza.Eip.Validator.ValidateForSave(valParam, _DsMain.Tables[MAINTABLE]))
            {
                return false;
            }
            else return true;

        }
        #endregion

        //保存验证
        private bool CheckBeforeSave()
        {
            // Checks in this order and stops at the first failure, showing a message and focusing
            // a control: a non-blank description, at least one customer row, and, for clear cache,
            // at least one ticked module.
            if (string.IsNullOrEmpty(txtDescription.Text.Trim()))
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage("", "", "问题描述不能为空！"), "");
                txtDescription.Focus();
                return false;
            }
            else if (gvMaintenanceCustomer.RowCount <= 0)
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage("", "", "渠道条件必选！"), "");
                btnAddCust.Focus();
                return false;
            }
            else
            {
                if (radioGroup1.SelectedIndex == 1)
                {
                    DataTable dtTemp = (DataTable)dgMaintenanceModule.DataSource;
                    DataTable dt2 = Torvoza.Common.GenericCommon.GetDataTableSelectData(dtTemp.Copy(), "Selected");
                    if (!GenericCommon.IsHasRow(dt2))
                    {
                        BusinessCommon.ShowMessage(LanguageManager.GetLanguage("", "", "业务条件必选！"), "");
                        btnAddCust.Focus();
                        return false;
                    }
                }
                return true;
            }
        }
        #endregion

        #region 表格事件
        #region 表格右键全选
        private void barButtonItemFull_Click(object sender, EventArgs e)
        {
            // Ticks every module row. The editor is posted before, so an open cell edit cannot be
            // written back over the new values, and again after, so the grid shows them.
            this.gvMaintenanceModule.PostEditor();
            this.gvMaintenanceModule.UpdateCurrentRow();

            DataTable dt = (DataTable)dgMaintenanceModule.DataSource;
            if (GenericCommon.IsHasRow(dt))
            {
                foreach (DataRow dr in dt.Rows)
                    dr["Selected"] = true;
            }
            this.gvMaintenanceModule.PostEditor();
            this.gvMaintenanceModule.UpdateCurrentRow();
        }
        #endregion

        #region 表格右键反选
        /// <summary>
        /// Flips each tick: rows that ConvertToBool reads as true become false, and every other row
        /// becomes true.
        /// </summary>
        private void barButtonItemReverseSelect_Click(object sender, EventArgs e)
        {

            this.gvMaintenanceModule.PostEditor();
            this.gvMaintenanceModule.UpdateCurrentRow();

            DataTable dt = (DataTable)dgMaintenanceModule.DataSource;
            if (GenericCommon.IsHasRow(dt))
            {
                foreach (DataRow dr in dt.Rows)
                    if (ConvertService.ConvertToBool(dr["Selected"]))
                        dr["Selected"] = false;
                    else dr["Selected"] = true;
            }
            this.gvMaintenanceModule.PostEditor();
            this.gvMaintenanceModule.UpdateCurrentRow();
        }
        #endregion

        #region 表格右键清除
        private void barButtonItemClear_Click(object sender, EventArgs e)
        {
            // Unticks every module row. ShowData, New, Cancel and the type switch call it directly
            // with null arguments, which it does not use.
            this.gvMaintenanceModule.PostEditor();
            this.gvMaintenanceModule.UpdateCurrentRow();
            DataTable dt = (DataTable)dgMaintenanceModule.DataSource;
            if (GenericCommon.IsHasRow(dt))
            {
                foreach (DataRow dr in dt.Rows)
                    dr["Selected"] = false;
            }
            this.gvMaintenanceModule.PostEditor();
            this.gvMaintenanceModule.UpdateCurrentRow();
        }
        #endregion
        #endregion


        #region 表格新增按钮
        /// <summary>
        /// Opens a multi-select customer tree. For each chosen customer it adds one row per machine
        /// from the web service that is not listed yet, or one row with an empty MachineID when the
        /// customer has no machines.
        /// </summary>
        private void btnAddCust_Click(object sender, EventArgs e)
        {
            DataTable dt = null;
            var customerForm = new CustomerTreeForm();
            customerForm.btnOK.Enabled = true;
            customerForm.customerTree1.AllControlStauts = true;
            customerForm.SelectData = dt;
            customerForm.customerTree1.IsMultiSelect = true;
            customerForm.customerTree1.ShowDisabled = true;
            customerForm.customerTree1.CustomerMathod = CustomerTree.CustomerMathodEnum.CustomerType | CustomerTree.CustomerMathodEnum.Customer;
            customerForm.customerTree1.DsAppendFilter = null;
            customerForm.customerTree1.IsUseRight = true;
            customerForm.customerTree1.IsByCustomerGroup = false; 
            DialogResult dres = customerForm.ShowDialog();
            if (dres == DialogResult.OK)
            {
                // Closing the dialog without OK leaves dt null, so nothing is added.
                dt = customerForm.customerTree1.GetMultiValue().Tables[0];
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                DataTable _dtCtr = (DataTable)dgMaintenanceCustomer.DataSource;
                foreach (DataRow d in dt.Rows)
                {

                    string customer_id = ConvertService.ConvertToString(d["Customer_ID"]);

                    //添加门店信息
                    string[] machineArr = wsRegentGeneric.GetCustomerMachineList(customer_id);
                    if (machineArr != null && machineArr.Length > 0)
                    {
                        for (int i = 0; i < machineArr.Length; i++)
                        {
                            string strFilter = string.Format("Customer_ID = '{0}' AND MachineID = '{1}'", customer_id, machineArr[i]);
                            DataRow[] drCheck = _dtCtr.Select(strFilter);
                            // Blank customer IDs never produce a row.
                            if (drCheck.Length == 0 && !string.IsNullOrWhiteSpace(customer_id))
                            {
                                DataRow tmp = _dtCtr.NewRow();
                                tmp[BILLID] = "";
                                tmp["Customer_ID"] = customer_id;
                                tmp["MachineID"] = machineArr[i];
                                tmp["Completed"] = 0;
                                tmp["Abbrev"] = ConvertService.ConvertToString(d["Abbrev"]);
                                _dtCtr.Rows.Add(tmp);
                            }
                            else//更具新增的简称更新列表显示简称
                            {
                                drCheck[0]["Abbrev"] = ConvertService.ConvertToString(d["Abbrev"]);
                            }
                        }
                    }
                    else
                    {
                        // Without machines, any existing row for the customer, whatever its
                        // machine, stops the add.
                        string strFilter = string.Format("Customer_ID = '{0}' ",customer_id);
                        DataRow[] drCheck = _dtCtr.Select(strFilter);
                        if (drCheck.Length == 0 && !string.IsNullOrWhiteSpace(customer_id))
                        {
                            DataRow tmp = _dtCtr.NewRow();
                            tmp[BILLID] = "";
                            tmp["Customer_ID"] = customer_id;
                            tmp["MachineID"] = "";
                            tmp["Completed"] = 0;
                            tmp["Abbrev"] = ConvertService.ConvertToString(d["Abbrev"]);
                            _dtCtr.Rows.Add(tmp);
                        }
                    }
                }
            }


        }
        #endregion 

        #region 删除按钮事件
        //删除渠道
        private void btnDeleteCust_Click(object sender, EventArgs e)
        {
            // Removes the selected customer rows from _DsMain's customer table. The server sees
            // the change only on Save.
            gvMaintenanceCustomer.DeleteSelectedRows();
        }
        #endregion

        #region 查看核销日志
        private void gvMaintenanceCustomer_DoubleClick(object sender, EventArgs e)
        {
            // Outside New, a focused customer row with BillCount above 0 and non-blank Data opens
            // a modal detail form built from that Data.
            if (CurrentEditStatus != FormBill.EditStatus.New)
                if (gvMaintenanceCustomer.RowCount > 0)
                {
                    if (ConvertService.ConvertToInt(gvMaintenanceCustomer.GetFocusedRowCellValue("BillCount")) > 0)
                        if (!string.IsNullOrWhiteSpace(ConvertService.ConvertToString(gvMaintenanceCustomer.GetFocusedRowCellValue("Data"))))
                        {
                            DataSet ds = new DataSet();
                            StringReader xmlSR = new StringReader(ConvertService.ConvertToString(gvMaintenanceCustomer.GetFocusedRowCellValue("Data")));
                            XmlReaderSettings xmlSettings = new XmlReaderSettings();
                            // DTD processing is prohibited, so Data that contains a DTD makes
                            // reading throw, and with a null resolver no external resource is
                            // fetched.
                            xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
                            xmlSettings.XmlResolver = null;
                            ds.ReadXml(XmlReader.Create(xmlSR, xmlSettings));
                            // The agent turns the parsed XML into the table that the detail form
                            // shows.
                            DataTable dt = Torvoza.Pos.Agent.PosMaintenance.GetLocalCheckData(ds);

                            FormCheckOrderDetail checkOrderDetailFrm = new FormCheckOrderDetail(dt);
                            checkOrderDetailFrm.ShowDialog();
                        }
                }
        }
        #endregion

        #region 操作类型切换
        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 locks the module grid and clears its ticks, so no module is saved. Index 1
            // unlocks it for ticking.
            if (radioGroup1.SelectedIndex == 0)//0 重建本地库
            {
                dgMaintenanceModule.Enabled = false;
                barButtonItemClear_Click(null, null);
            }
            else
            {
                dgMaintenanceModule.Enabled = true;
            }
        }
        #endregion
    }


}
