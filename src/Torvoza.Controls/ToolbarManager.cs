/*
 * Creates the bill toolbar buttons and status-bar items, keeps them in one dictionary keyed by
 * enum value, and switches them on and off. SetBarItemStatus enables buttons for browsing or
 * editing, and while browsing the posted and charged state narrows them further. Every enable goes
 * through SetBarItemEnable, which keeps no-right items disabled. The last edit status is
 * remembered so the post and charge rules apply only in Normal status.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace Torvoza.Controls
{
    public enum ToolbarItems { New, Modify, Delete, Save, Cancel, Post, Charge, Disabled }

    public enum StatusbarItems
    {
        OperatorUser, OperatorUserValue, OperatorDate, OperatorDateValue, PostedUser, PostedUserValue,
        PostedDate, PostedDateValue, CancelUser, CancelUserValue, CancelDate, CancelDateValue
    }

    /// <summary>
    /// 操作栏与状态栏管理：按编辑状态与审核状态设定按钮；无权限的按钮始终不可用
    /// </summary>
    public class ToolbarManager
    {
        private static readonly Dictionary<ToolbarItems, string> Captions = new Dictionary<ToolbarItems, string>
        {
            { ToolbarItems.New, "新增" }, { ToolbarItems.Modify, "修改" }, { ToolbarItems.Delete, "删除" }, { ToolbarItems.Save, "保存" },
            { ToolbarItems.Cancel, "撤消" }, { ToolbarItems.Post, "审核" }, { ToolbarItems.Charge, "记账" }, { ToolbarItems.Disabled, "作废" }
        };

        private readonly Bar _barNavigation;
        private readonly ImageList _imageList;
        /// <summary>
        /// Keyed by object so ToolbarItems and StatusbarItems values can share one dictionary. A
        /// boxed value of one enum type never equals a value of the other type, even when the
        /// numbers match.
        /// </summary>
        private readonly Dictionary<object, BarItem> _items = new Dictionary<object, BarItem>();
        /// <summary>
        /// Items disabled for lack of rights; this set only grows.
        /// </summary>
        private readonly HashSet<ToolbarItems> _noRight = new HashSet<ToolbarItems>();
        private FormBill.EditStatus _editStatus = FormBill.EditStatus.Normal;

        public ToolbarManager(Bar barNavigation, ImageList imageList, Bar barStatus)
        {
            _barNavigation = barNavigation;
            _imageList = imageList;
        }

        public bool IsBatchImport { get; set; }

        #region 建按钮
        /// <summary>单据的基本按钮：新增 修改 删除 保存 撤消 审核。</summary>
        public void InitToolbarBase2()
        {
            foreach (ToolbarItems item in new[] { ToolbarItems.New, ToolbarItems.Modify, ToolbarItems.Delete, ToolbarItems.Save, ToolbarItems.Cancel, ToolbarItems.Post })
                AddToolBarItem(item, _barNavigation.Items.Count);
            SetBarItemStatus(FormBill.EditStatus.Normal);
        }

        /// <summary>在 afterItem 之后插入按钮；afterItem 不在操作栏时放在最后。</summary>
        public void InsertToolBarItem(ToolbarItems afterItem, ToolbarItems item)
        {
            BarItem after = GetBarItem(afterItem);
            // The new button goes right after the given one by its position. For example, Charge
            // after Post at index 5 is inserted at index 6.
            AddToolBarItem(item, after == null ? _barNavigation.Items.Count : _barNavigation.Items.IndexOf(after.Item) + 1);
        }

        private void AddToolBarItem(ToolbarItems item, int index)
        {
            // The image is looked up in the image list by enum name, for example 'Save'. Adding
            // the same value again replaces its dictionary entry.
            BarItem barItem = new BarItem(_barNavigation, index, Captions[item], _imageList.Images[item.ToString()], true);
            barItem.Item.Tag = item;
            _items[item] = barItem;
        }

        public BarItem InsertToolBarItem(Bar bar, string caption, Image image, string tag, StatusbarItems item)
        {
            BarItem barItem = new BarItem(bar, bar.Items.Count, caption, image, false);
            _items[item] = barItem;
            return barItem;
        }

        public BarItem GetBarItem(ToolbarItems item)
        {
            BarItem barItem;
            return _items.TryGetValue(item, out barItem) ? barItem : null;
        }

        public BarItem GetBarItem(StatusbarItems item)
        {
            BarItem barItem;
            return _items.TryGetValue(item, out barItem) ? barItem : null;
        }
        #endregion

        #region 按钮状态
        /// <summary>无权限：此后按钮始终不可用。</summary>
        public void SetNoRight(ToolbarItems item)
        {
            _noRight.Add(item);
            SetBarItemEnable(item, false);
        }

        public void SetBarItemEnable(ToolbarItems item, bool enable)
        {
            BarItem barItem = GetBarItem(item);
            // Items that were never created are ignored. A no-right item stays disabled whatever
            // enable is requested.
            if (barItem != null) barItem.Enabled = enable && !_noRight.Contains(item);
        }

        public void SetBarItemStatus(FormBill.EditStatus editStatus)
        {
            _editStatus = editStatus;
            bool normal = editStatus == FormBill.EditStatus.Normal;
            // In browse status, New, Modify, Delete, Post and Charge are on while Save and Cancel
            // are off; in New or Edit status it is the reverse.
            foreach (ToolbarItems item in new[] { ToolbarItems.New, ToolbarItems.Modify, ToolbarItems.Delete, ToolbarItems.Post, ToolbarItems.Charge })
                SetBarItemEnable(item, normal);
            SetBarItemEnable(ToolbarItems.Save, !normal);
            SetBarItemEnable(ToolbarItems.Cancel, !normal);
        }

        /// <summary>浏览状态下，已审核的单据不能修改、删除、审核。</summary>
        public void SetBarItemStatusByPost(bool isPosted)
        {
            // Does nothing outside Normal status, so call SetBarItemStatus first to make the
            // status current.
            if (_editStatus != FormBill.EditStatus.Normal) return;
            SetBarItemEnable(ToolbarItems.Modify, !isPosted);
            SetBarItemEnable(ToolbarItems.Delete, !isPosted);
            SetBarItemEnable(ToolbarItems.Post, !isPosted);
        }

        /// <summary>浏览状态下，已审核未记账的单据才能记账。</summary>
        public void SetBarItemStatusByCharge(bool isPosted, bool isCharged)
        {
            if (_editStatus != FormBill.EditStatus.Normal) return;
            // Charge is enabled only for a bill that is posted and not yet charged; a bill that is
            // not posted gives false.
            SetBarItemEnable(ToolbarItems.Charge, isPosted && !isCharged);
        }
        #endregion
    }
}
