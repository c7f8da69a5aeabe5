/*
 * Builds a tree of channels from one query joining Customer to CustomerType, optionally grouped
 * under type nodes, and filtered by ShowDisabled and IsUseRight. The tree is built when the
 * control loads. IsMultiSelect decides between check boxes and a single selection. GetMultiValue
 * walks every node depth first and returns the ticked or selected channel nodes. CustomerTreeForm
 * hosts the tree with OK and Cancel buttons for use as a dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Core;

namespace Torvoza.Controls
{
    /// <summary>
    /// 渠道树：渠道类型与其下的渠道
    /// </summary>
    public class CustomerTree : UserControl
    {
        /// <summary>
        /// Flags, so both levels can be requested together. CustomerType | Customer gives type
        /// nodes with channels under them, Customer alone gives a flat list, and CustomerType alone
        /// gives only type nodes.
        /// </summary>
        [Flags]
        public enum CustomerMathodEnum { CustomerType = 1, Customer = 2 }

        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill };

        public CustomerTree()
        {
            Controls.Add(_tree);
            // Only user-made checks cascade. Checks set by code arrive with Action Unknown, so
            // setting the children here does not trigger further cascading.
            _tree.AfterCheck += (s, e) =>
            {
                // 勾选类型即勾选其下渠道
                if (e.Action != TreeViewAction.Unknown)
                    foreach (TreeNode node in e.Node.Nodes) node.Checked = e.Node.Checked;
            };
        }

        public bool AllControlStauts { get { return Enabled; } set { Enabled = value; } }
        public bool IsMultiSelect { get; set; }
        /// <summary>是否列出停用的渠道</summary>
        public bool ShowDisabled { get; set; }
        /// <summary>
        /// Defaults to a flat channel list with no type nodes.
        /// </summary>
        public CustomerMathodEnum CustomerMathod { get; set; } = CustomerMathodEnum.Customer;
        public DataSet DsAppendFilter { get; set; }
        /// <summary>只列出登录用户有权限（表 UserCustomer）的渠道</summary>
        public bool IsUseRight { get; set; }
        public bool IsByCustomerGroup { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadTree();
        }

        private void LoadTree()
        {
            // LoadTree runs only from OnLoad, so these properties must be set before the control
            // loads; changing them afterwards does not rebuild the tree.
            _tree.Nodes.Clear();
            _tree.CheckBoxes = IsMultiSelect;
            string sql = @"SELECT c.Customer_ID, c.Abbrev, t.CustomerType_ID, t.CustomerTypeName FROM Customer c
 JOIN CustomerType t ON t.CustomerType_ID = c.CustomerType_ID WHERE (@p0 = 1 OR c.Disabled = 0)
 AND (@p1 = 0 OR c.Customer_ID IN (SELECT Customer_ID FROM UserCustomer WHERE UserID = @p2)) ORDER BY t.CustomerType_ID, c.Customer_ID";
            Dictionary<string, TreeNode> typeNodes = new Dictionary<string, TreeNode>();
            // The flags are passed as 1 or 0: @p0 = 1 keeps disabled channels, and @p1 = 0 skips
            // the UserCustomer check. Rows are sorted by type and then channel, so type nodes
            // appear in type ID order.
            foreach (DataRow dr in DataAccess.Query(sql, ShowDisabled ? 1 : 0, IsUseRight ? 1 : 0, GlobalObject.UserID).Rows)
            {
                TreeNodeCollection parent = _tree.Nodes;
                if ((CustomerMathod & CustomerMathodEnum.CustomerType) != 0)
                {
                    string typeID = ConvertService.ConvertToString(dr["CustomerType_ID"]);
                    // Each type node is created once per type ID and reused for later rows of the
                    // same type.
                    if (!typeNodes.ContainsKey(typeID)) typeNodes[typeID] = _tree.Nodes.Add(typeID, ConvertService.ConvertToString(dr["CustomerTypeName"]));
                    parent = typeNodes[typeID].Nodes;
                }
                if ((CustomerMathod & CustomerMathodEnum.Customer) != 0)
                {
                    string customerID = ConvertService.ConvertToString(dr["Customer_ID"]);
                    string abbrev = ConvertService.ConvertToString(dr["Abbrev"]);
                    // The node key is the channel ID and Tag holds the abbreviation. Only channel
                    // nodes get a Tag, which is how GetMultiValue tells them apart from type
                    // nodes.
                    parent.Add(customerID, customerID + " " + abbrev).Tag = abbrev;
                }
            }
            _tree.ExpandAll();
        }

        /// <summary>勾选的渠道（单选时为选中的渠道）：表（Customer_ID, Abbrev）。</summary>
        public DataSet GetMultiValue()
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("Customer");
            dt.Columns.Add("Customer_ID");
            dt.Columns.Add("Abbrev");
            // In single-select mode only the selected node counts, so selecting a type node
            // returns no rows.
            foreach (TreeNode node in AllNodes(_tree.Nodes))
                if (node.Tag != null && (IsMultiSelect ? node.Checked : node == _tree.SelectedNode))
                    dt.Rows.Add(node.Name, node.Tag);
            return ds;
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes)) yield return child;
            }
        }
    }

    /// <summary>
    /// 选择渠道窗体
    /// </summary>
    public class CustomerTreeForm : Form
    {
        public CustomerTree customerTree1 = new CustomerTree { Dock = DockStyle.Fill };
        public Button btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Right };

        public CustomerTreeForm()
        {
            Text = "选择渠道";
            Size = new System.Drawing.Size(360, 420);
            StartPosition = FormStartPosition.CenterParent;
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            bottom.Controls.Add(btnOK);
            bottom.Controls.Add(new Button { Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right });
            Controls.Add(customerTree1);
            Controls.Add(bottom);
            AcceptButton = btnOK;
        }

        /// <summary>已选的渠道</summary>
        public DataTable SelectData { get; set; }
    }
}
