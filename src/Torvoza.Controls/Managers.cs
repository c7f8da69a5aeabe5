/*
 * Reads per-user settings from the database and applies them to forms. Toolbar rights come from
 * UserRight, saved column layout from GridLayout and translated texts from Language; Ctrl
 * shortcuts click the matching toolbar buttons. Each lookup queries the database at call time
 * rather than caching.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Common;
using Torvoza.Core;

namespace Torvoza.Controls
{
    /// <summary>
    /// 权限：登录用户在模块上没有权限（表 UserRight）的按钮不可用
    /// </summary>
    public static class AccessRightManager
    {
        public static void SetAccessRight(ToolbarManager barManager, string moduleID)
        {
            HashSet<string> rights = new HashSet<string>();
            foreach (DataRow dr in DataAccess.Query("SELECT RightName FROM UserRight WHERE UserID = @p0 AND ModuleID = @p1", GlobalObject.UserID, moduleID).Rows)
                rights.Add(ConvertService.ConvertToString(dr["RightName"]));
            // Rights are matched by enum member name, so a RightName of 'Save' keeps
            // ToolbarItems.Save usable. Every member without a matching row is marked as no-right,
            // so a user with no rows gets all buttons disabled.
            foreach (ToolbarItems item in Enum.GetValues(typeof(ToolbarItems)))
                if (!rights.Contains(item.ToString())) barManager.SetNoRight(item);
        }
    }

    /// <summary>
    /// 用户保存的表格列设置（表 GridLayout）
    /// </summary>
    public static class PropertisManager
    {
        public static void GetGridViewPropertis(string formName, string userID, GridView view, string viewName)
        {
            // Rows are read in VisibleIndex order so each column is placed after the earlier ones.
            // Saved fields with no column in the view are skipped.
            foreach (DataRow dr in DataAccess.Query("SELECT FieldName, Visible, VisibleIndex, Width FROM GridLayout WHERE FormName = @p0 AND UserID = @p1 AND ViewName = @p2 ORDER BY VisibleIndex",
                formName, userID, viewName).Rows)
            {
                GridColumn column = view.Columns[ConvertService.ConvertToString(dr["FieldName"])];
                if (column == null) continue;
                column.Visible = ConvertService.ConvertToBool(dr["Visible"]);
                column.VisibleIndex = ConvertService.ConvertToInt(dr["VisibleIndex"]);
                column.Width = ConvertService.ConvertToInt(dr["Width"]);
            }
        }
    }

    /// <summary>
    /// 多语言文字（表 Language）
    /// </summary>
    public static class LanguageManager
    {
        public static string GetLanguage(string moduleID, string key, string defaultText)
        {
            object text = DataAccess.Scalar("SELECT LangText FROM Language WHERE ModuleID = @p0 AND LangKey = @p1", moduleID, key);
            // Falls back to defaultText only when Scalar returns null; any other result goes
            // through ConvertToString.
            return text == null ? defaultText : ConvertService.ConvertToString(text);
        }

        public static string GetLanguage(string moduleID, string key)
        {
            // The key doubles as the fallback text.
            return GetLanguage(moduleID, key, key);
        }

        /// <summary>设定列标题；isTranslate 时先取模块的多语言文字。</summary>
        public static void GridViewSetCaption(GridView view, string moduleID, Dictionary<string, string> captions, bool isTranslate)
        {
            foreach (KeyValuePair<string, string> caption in captions)
            {
                GridColumn column = view.Columns[caption.Key];
                // Keys are field names. Captions for fields the view has no column for are
                // ignored.
                if (column != null) column.Caption = isTranslate ? GetLanguage(moduleID, caption.Key, caption.Value) : caption.Value;
            }
        }
    }

    /// <summary>
    /// 快捷键：按键按下操作栏的按钮
    /// </summary>
    public class HelpManager
    {
        private static readonly Dictionary<Keys, ToolbarItems> BillShortcuts = new Dictionary<Keys, ToolbarItems>
        {
            { Keys.Control | Keys.N, ToolbarItems.New }, { Keys.Control | Keys.E, ToolbarItems.Modify }, { Keys.Control | Keys.D, ToolbarItems.Delete },
            { Keys.Control | Keys.S, ToolbarItems.Save }, { Keys.Control | Keys.Z, ToolbarItems.Cancel }, { Keys.Control | Keys.P, ToolbarItems.Post }
        };

        private readonly Form _form;

        public HelpManager(Form form)
        {
            _form = form;
        }

        /// <summary>isBill：单据窗体，绑定单据操作栏的快捷键。</summary>
        public void InitBillShortcut(bool isBill)
        {
            if (!isBill) return;
            // The handler only sees keys that reach the form itself, for example when KeyPreview
            // is on.
            _form.KeyDown += (sender, e) =>
            {
                ToolbarItems item;
                // KeyData includes the modifier keys, so only exact combinations match:
                // Ctrl+Shift+S is not treated as Save.
                if (!BillShortcuts.TryGetValue(e.KeyData, out item)) return;
                // Only bars that are direct children of the form are searched. A button is found
                // by a Tag equal to the ToolbarItems value that ToolbarManager stores there.
                foreach (Control control in _form.Controls)
                    if (control is Bar)
                        foreach (ToolStripItem barItem in ((Bar)control).Items)
                            if (item.Equals(barItem.Tag)) { barItem.PerformClick(); e.Handled = true; }
            };
        }
    }
}
