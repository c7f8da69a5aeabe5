namespace Torvoza.Pos
{
    partial class PosMaintenanceForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PosMaintenanceForm));
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnFind = new DevExpress.XtraEditors.SimpleButton();
            this.posMaintenanceFilter1 = new Torvoza.Pos.PosMaintenanceFilter();
            this.pageBar1 = new Torvoza.Controls.PageBar();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgMaintenanceCustomer = new Torvoza.Controls.DevGridControl();
            this.gvMaintenanceCustomer = new Torvoza.Controls.DevGridView();
            this.btnAddCust = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteCust = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dgMaintenanceModule = new Torvoza.Controls.DevGridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.components.Add(this.contextMenuStrip1);
            this.barButtonItemFull = new System.Windows.Forms.ToolStripMenuItem();
            this.barButtonItemReverseSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.barButtonItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.gvMaintenanceModule = new Torvoza.Controls.DevGridView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDescription = new DevExpress.XtraEditors.MemoEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.deDate = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPosMaintenanceID = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuContext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMaintenanceCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaintenanceCustomer)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMaintenanceModule)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaintenanceModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosMaintenanceID.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.pageBar1);
            this.panelControl1.Controls.Add(this.posMaintenanceFilter1);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Location = new System.Drawing.Point(0, 292);
            this.panelControl1.Size = new System.Drawing.Size(857, 141);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.splitContainerControl1);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Size = new System.Drawing.Size(863, 462);
            this.xtraTabControl1.TabIndex = 0;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Size = new System.Drawing.Size(857, 433);
            // 
            // popupMenu1
            // 
            this.popupMenu1.Manager = null;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "First");
            this.imageList1.Images.SetKeyName(1, "Previous");
            this.imageList1.Images.SetKeyName(2, "Next");
            this.imageList1.Images.SetKeyName(3, "Last");
            this.imageList1.Images.SetKeyName(4, "New");
            this.imageList1.Images.SetKeyName(5, "Modify");
            this.imageList1.Images.SetKeyName(6, "Delete");
            this.imageList1.Images.SetKeyName(7, "Save");
            this.imageList1.Images.SetKeyName(8, "Cancel");
            this.imageList1.Images.SetKeyName(9, "Find");
            this.imageList1.Images.SetKeyName(10, "Print");
            this.imageList1.Images.SetKeyName(11, "Post");
            this.imageList1.Images.SetKeyName(12, "Exit");
            this.imageList1.Images.SetKeyName(13, "GoodsSize");
            this.imageList1.Images.SetKeyName(14, "Info");
            this.imageList1.Images.SetKeyName(15, "Barcode");
            this.imageList1.Images.SetKeyName(16, "Copy");
            this.imageList1.Images.SetKeyName(17, "Export");
            this.imageList1.Images.SetKeyName(18, "Import");
            this.imageList1.Images.SetKeyName(19, "AssignSize");
            this.imageList1.Images.SetKeyName(20, "Disabled");
            this.imageList1.Images.SetKeyName(21, "Charge");
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnFind);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(2, 109);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(853, 30);
            this.panelControl2.TabIndex = 1;
            // 
            // btnFind
            // 
            this.btnFind.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
            this.btnFind.Location = new System.Drawing.Point(2, 2);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 26);
            this.btnFind.TabIndex = 1;
            this.btnFind.Text = "查找(&Q)";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // posMaintenanceFilter1
            // 
            this.posMaintenanceFilter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.posMaintenanceFilter1.EnableIXtraResizeableControlInterfaceProxy = false;
            this.posMaintenanceFilter1.FilterData = null;
            this.posMaintenanceFilter1.Location = new System.Drawing.Point(2, 31);
            this.posMaintenanceFilter1.ModuleID = null;
            this.posMaintenanceFilter1.Name = "posMaintenanceFilter1";
            this.posMaintenanceFilter1.Size = new System.Drawing.Size(853, 78);
            this.posMaintenanceFilter1.TabIndex = 0;
            this.posMaintenanceFilter1.UserID = null;
            // 
            // pageBar1
            // 
            this.pageBar1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pageBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pageBar1.IsHaveAllRecord = false;
            this.pageBar1.IsPageMode = true;
            this.pageBar1.Location = new System.Drawing.Point(2, 2);
            this.pageBar1.Name = "pageBar1";
            this.pageBar1.PageCount = 0;
            this.pageBar1.PageIndex = 0;
            this.pageBar1.PageSize = 0;
            this.pageBar1.PageSizeList = null;
            this.pageBar1.RecordCount = 0;
            this.pageBar1.Size = new System.Drawing.Size(853, 28);
            this.pageBar1.TabIndex = 2;
            this.pageBar1.VisibleRefreshButton = false;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainerControl1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.splitContainerControl1.Size = new System.Drawing.Size(626, 366);
            this.splitContainerControl1.SplitterPosition = 288;
            this.splitContainerControl1.TabIndex = 1;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 106);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Size = new System.Drawing.Size(626, 260);
            this.splitContainer1.SplitterDistance = 313;
            this.splitContainer1.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(313, 260);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "渠道条件";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.dgMaintenanceCustomer, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnAddCust, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDeleteCust, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(307, 239);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // dgMaintenanceCustomer
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.dgMaintenanceCustomer, 2);
            this.dgMaintenanceCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMaintenanceCustomer.Location = new System.Drawing.Point(3, 33);
            this.dgMaintenanceCustomer.MainView = this.gvMaintenanceCustomer;
            this.dgMaintenanceCustomer.Name = "dgMaintenanceCustomer";
            this.dgMaintenanceCustomer.Size = new System.Drawing.Size(421, 203);
            this.dgMaintenanceCustomer.TabIndex = 4;
            this.dgMaintenanceCustomer.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaintenanceCustomer});
            this.dgMaintenanceCustomer.DataSourceChanged += new System.EventHandler(this.dgMaintenanceCustomer_DataSourceChanged);
            // 
            // gvMaintenanceCustomer
            // 
            this.gvMaintenanceCustomer.AllowAddRow = true;
            this.gvMaintenanceCustomer.AllowDeleteRow = true;
            this.gvMaintenanceCustomer.AllowSetEditColumnColor = true;
            this.gvMaintenanceCustomer.DisplayZeros = false;
            this.gvMaintenanceCustomer.GridControl = this.dgMaintenanceCustomer;
            this.gvMaintenanceCustomer.Name = "gvMaintenanceCustomer";
            this.gvMaintenanceCustomer.OptionsView.ShowGroupPanel = false;
            this.gvMaintenanceCustomer.ShowDeleteMessage = true;
            this.gvMaintenanceCustomer.DoubleClick += new System.EventHandler(this.gvMaintenanceCustomer_DoubleClick);
            // 
            // btnAddCust
            // 
            this.btnAddCust.Location = new System.Drawing.Point(3, 3);
            this.btnAddCust.Name = "btnAddCust";
            this.btnAddCust.Size = new System.Drawing.Size(75, 24);
            this.btnAddCust.TabIndex = 2;
            this.btnAddCust.Text = "新增(&A)";
            this.btnAddCust.Click += new System.EventHandler(this.btnAddCust_Click);
            // 
            // btnDeleteCust
            // 
            this.btnDeleteCust.Location = new System.Drawing.Point(84, 3);
            this.btnDeleteCust.Name = "btnDeleteCust";
            this.btnDeleteCust.Size = new System.Drawing.Size(75, 24);
            this.btnDeleteCust.TabIndex = 3;
            this.btnDeleteCust.Text = "删除(&D)";
            this.btnDeleteCust.Click += new System.EventHandler(this.btnDeleteCust_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutPanel2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(309, 260);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "业务条件";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.dgMaintenanceModule, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.radioGroup1, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(303, 239);
            this.tableLayoutPanel2.TabIndex = 6;
            // 
            // dgMaintenanceModule
            // 
            this.dgMaintenanceModule.ContextMenuStrip = this.contextMenuStrip1;
            this.dgMaintenanceModule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMaintenanceModule.Location = new System.Drawing.Point(3, 33);
            this.dgMaintenanceModule.MainView = this.gvMaintenanceModule;
            this.dgMaintenanceModule.Name = "dgMaintenanceModule";
            this.dgMaintenanceModule.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.dgMaintenanceModule.Size = new System.Drawing.Size(297, 203);
            this.dgMaintenanceModule.TabIndex = 6;
            this.dgMaintenanceModule.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaintenanceModule});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.barButtonItemFull,
            this.barButtonItemReverseSelect,
            this.barButtonItemClear});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 70);
            // 
            // barButtonItemFull
            // 
            this.barButtonItemFull.Name = "barButtonItemFull";
            this.barButtonItemFull.Size = new System.Drawing.Size(100, 22);
            this.barButtonItemFull.Text = "全选";
            this.barButtonItemFull.Click += new System.EventHandler(this.barButtonItemFull_Click);
            // 
            // barButtonItemReverseSelect
            // 
            this.barButtonItemReverseSelect.Name = "barButtonItemReverseSelect";
            this.barButtonItemReverseSelect.Size = new System.Drawing.Size(100, 22);
            this.barButtonItemReverseSelect.Text = "反选";
            this.barButtonItemReverseSelect.Click += new System.EventHandler(this.barButtonItemReverseSelect_Click);
            // 
            // barButtonItemClear
            // 
            this.barButtonItemClear.Name = "barButtonItemClear";
            this.barButtonItemClear.Size = new System.Drawing.Size(100, 22);
            this.barButtonItemClear.Text = "清空";
            this.barButtonItemClear.Click += new System.EventHandler(this.barButtonItemClear_Click);
            // 
            // gvMaintenanceModule
            // 
            this.gvMaintenanceModule.AllowAddRow = true;
            this.gvMaintenanceModule.AllowDeleteRow = true;
            this.gvMaintenanceModule.AllowSetEditColumnColor = true;
            this.gvMaintenanceModule.DisplayZeros = false;
            this.gvMaintenanceModule.GridControl = this.dgMaintenanceModule;
            this.gvMaintenanceModule.Name = "gvMaintenanceModule";
            this.gvMaintenanceModule.OptionsView.ColumnAutoWidth = false;
            this.gvMaintenanceModule.OptionsView.ShowFooter = true;
            this.gvMaintenanceModule.OptionsView.ShowGroupPanel = false;
            this.gvMaintenanceModule.ShowDeleteMessage = true;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "1";
            this.repositoryItemCheckEdit1.ValueUnchecked = "0";
            // 
            // radioGroup1
            // 
            this.radioGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroup1.Location = new System.Drawing.Point(3, 3);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Columns = 2;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "重置本地库"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "清除缓存")});
            this.radioGroup1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.radioGroup1.Size = new System.Drawing.Size(297, 24);
            this.radioGroup1.TabIndex = 5;
            this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtDescription);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.deDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtPosMaintenanceID);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(626, 106);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "主表";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 14);
            this.label7.TabIndex = 14;
            this.label7.Text = "问题描述";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(82, 47);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(704, 49);
            this.txtDescription.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(255, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "维护日期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // deDate
            // 
            this.deDate.EditValue = null;
            this.deDate.EnterMoveNextControl = true;
            this.deDate.Location = new System.Drawing.Point(316, 21);
            this.deDate.Name = "deDate";
            this.deDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDate.Size = new System.Drawing.Size(119, 20);
            this.deDate.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "维护单号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPosMaintenanceID
            // 
            this.txtPosMaintenanceID.EnterMoveNextControl = true;
            this.txtPosMaintenanceID.Location = new System.Drawing.Point(82, 21);
            this.txtPosMaintenanceID.Name = "txtPosMaintenanceID";
            this.txtPosMaintenanceID.Properties.ReadOnly = true;
            this.txtPosMaintenanceID.Size = new System.Drawing.Size(119, 20);
            this.txtPosMaintenanceID.TabIndex = 3;
            // 
            // PosMaintenanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 520);
            this.KeyPreview = true;
            this.Name = "PosMaintenanceForm";
            this.Text = ModuleName;
            this.Load += new System.EventHandler(this.PosMaintenanceForm_Load);
            this.Controls.SetChildIndex(this.xtraTabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuContext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMaintenanceCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaintenanceCustomer)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMaintenanceModule)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvMaintenanceModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosMaintenanceID.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnFind;
        private PosMaintenanceFilter posMaintenanceFilter1;
        private Torvoza.Controls.PageBar pageBar1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtPosMaintenanceID;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.DateEdit deDate;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.MemoEdit txtDescription;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton btnAddCust;
        private DevExpress.XtraEditors.SimpleButton btnDeleteCust;
        private Controls.DevGridControl dgMaintenanceCustomer;
        private Controls.DevGridView gvMaintenanceCustomer;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private Controls.DevGridControl dgMaintenanceModule;
        private Controls.DevGridView gvMaintenanceModule;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem barButtonItemFull;
        private System.Windows.Forms.ToolStripMenuItem barButtonItemReverseSelect;
        private System.Windows.Forms.ToolStripMenuItem barButtonItemClear;
    }
}
