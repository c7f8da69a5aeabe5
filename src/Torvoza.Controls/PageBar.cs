/*
 * Paging bar that tracks page index, page count and record count, and raises GetData whenever the
 * page changes. The handler reads PageIndex and PageSize to fetch that page. Initialize must run
 * first to fill the page-size list. After each search, call SetPageData with the total count; it
 * moves to page 1.
 */
using System;
using System.Windows.Forms;

namespace Torvoza.Controls
{
    /// <summary>
    /// 分页栏：首页 上一页 下一页 末页，每页条数，第 x/y 页与记录数；转页时触发 GetData
    /// </summary>
    public class PageBar : UserControl
    {
        public delegate void OnGetDataEventHander(object sender, EventArgs e);

        public event OnGetDataEventHander GetData;

        private readonly Button _btnFirst = new Button { Text = "首页" };
        private readonly Button _btnPrevious = new Button { Text = "上一页" };
        private readonly Button _btnNext = new Button { Text = "下一页" };
        private readonly Button _btnLast = new Button { Text = "末页" };
        private readonly Button _btnRefresh = new Button { Text = "刷新" };
        private readonly ComboBox _cboPageSize = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
        private readonly Label _lblInfo = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };

        public PageBar()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            panel.Controls.AddRange(new Control[] { _btnFirst, _btnPrevious, _btnNext, _btnLast, new Label { Text = "每页", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, _cboPageSize, _lblInfo, _btnRefresh });
            Controls.Add(panel);
            _btnFirst.Click += (s, e) => GoToPage(1);
            _btnPrevious.Click += (s, e) => GoToPage(PageIndex - 1);
            _btnNext.Click += (s, e) => GoToPage(PageIndex + 1);
            _btnLast.Click += (s, e) => GoToPage(PageCount);
            _btnRefresh.Click += (s, e) => GoToPage(PageIndex);
            // Initialize also fires this handler when it selects the default size, but PageIndex
            // is still 0 then, so nothing is fetched. After a search, changing the size recomputes
            // the pages and returns to page 1.
            _cboPageSize.SelectedIndexChanged += (s, e) =>
            {
                PageSize = (int)_cboPageSize.SelectedItem;
                if (PageIndex > 0) SetPageData(RecordCount);
            };
        }

        public bool IsHaveAllRecord { get; set; }
        public bool IsPageMode { get; set; }
        public int PageCount { get; set; }
        /// <summary>当前页，从 1 起；0 表示还未查找</summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int[] PageSizeList { get; set; }
        public int RecordCount { get; set; }
        public bool VisibleRefreshButton { get { return _btnRefresh.Visible; } set { _btnRefresh.Visible = value; } }

        /// <summary>每页条数的可选值与默认值。</summary>
        public void Initialize()
        {
            if (PageSizeList == null) PageSizeList = new[] { 20, 50, 100, 200 };
            // A PageSize that is not in the list leaves the combo with no selection.
            if (PageSize <= 0) PageSize = PageSizeList[0];
            _cboPageSize.Items.Clear();
            foreach (int size in PageSizeList) _cboPageSize.Items.Add(size);
            _cboPageSize.SelectedItem = PageSize;
            ShowPageInfo();
        }

        /// <summary>查找到的记录数，转到第一页。</summary>
        public void SetPageData(int recordCount)
        {
            RecordCount = recordCount;
            // Ceiling division with a minimum of one page, so PageSize must be positive. For
            // example, 45 records at 20 per page give (45 + 19) / 20 = 3 pages, and 0 records
            // still give 1 page.
            PageCount = Math.Max(1, (recordCount + PageSize - 1) / PageSize);
            GoToPage(1);
        }

        private void GoToPage(int pageIndex)
        {
            // The index is clamped to 1..PageCount, so Previous on page 1 reloads page 1 and
            // Refresh raises GetData again for the current page.
            PageIndex = Math.Max(1, Math.Min(pageIndex, PageCount));
            ShowPageInfo();
            GetData?.Invoke(this, EventArgs.Empty);
        }

        private void ShowPageInfo()
        {
            _lblInfo.Text = string.Format("第 {0}/{1} 页  共 {2} 条", PageIndex, PageCount, RecordCount);
            _btnFirst.Enabled = _btnPrevious.Enabled = PageIndex > 1;
            _btnNext.Enabled = _btnLast.Enabled = PageIndex < PageCount;
            // Refresh stays disabled until the first search sets PageIndex.
            _btnRefresh.Enabled = PageIndex > 0;
        }
    }
}
