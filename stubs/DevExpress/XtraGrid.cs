// Stand-in for DevExpress XtraGrid (no registry serves DevExpress): a GridControl over DataGridView and its GridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>Shows its MainView's data; bound to a DataTable it shows the table's DefaultView.</summary>
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersWidth = 24;
        }
        /// <summary>
        /// Only stored here: a view is tied to the grid by setting GridView.GridControl, while in
        /// DevExpress assigning MainView links them.
        /// </summary>
        public BaseView MainView { get; set; }

        // DataGridView makes its columns anew when its handle or binding context comes; the columns' captions,
        // visibility, order and widths are carried over, as a grid keeps its columns.
        protected override void OnHandleCreated(EventArgs e) { KeepColumns(() => base.OnHandleCreated(e)); }
        protected override void OnBindingContextChanged(EventArgs e) { KeepColumns(() => base.OnBindingContextChanged(e)); }

        private void KeepColumns(Action regenerate)
        {
            List<DataGridViewColumn> old = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in Columns) old.Add(column);
            regenerate();
            old.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            foreach (DataGridViewColumn oldColumn in old)
                foreach (DataGridViewColumn column in Columns)
                    if (column != oldColumn && column.DataPropertyName == oldColumn.DataPropertyName)
                    {
                        column.HeaderText = oldColumn.HeaderText;
                        column.Visible = oldColumn.Visible;
                        column.Width = oldColumn.Width;
                        new GridColumn(column).VisibleIndex = oldColumn.DisplayIndex;
                    }
        }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private readonly DataGridViewColumn _column;
        internal GridColumn(DataGridViewColumn column) { _column = column; }
        public string Caption { get { return _column.HeaderText; } set { _column.HeaderText = value; } }
        public bool Visible { get { return _column.Visible; } set { _column.Visible = value; } }
        public int VisibleIndex { get { return _column.DisplayIndex; } set { if (value != _column.DisplayIndex) _column.DisplayIndex = Math.Min(value, _column.DataGridView.Columns.Count - 1); } }
        public int Width { get { return _column.Width; } set { _column.Width = value; } }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Empty here, whereas DevExpress's version gives the previous and new focused row handles.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs { }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// These options are only stored and nothing here reads them, whereas DevExpress lays out the
    /// grid by them.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowFooter { get; set; }
    }

    public class GridOptionsBehavior
    {
        private readonly GridView _view;
        internal GridOptionsBehavior(GridView view) { _view = view; }
        public bool Editable { get { return !_view.GridControl.ReadOnly; } set { _view.GridControl.ReadOnly = !value; } }
    }

    public class GridColumnCollection
    {
        private readonly DataGridView _grid;
        internal GridColumnCollection(DataGridView grid) { _grid = grid; }
        /// <summary>The column showing the field, or null.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (DataGridViewColumn column in _grid.Columns)
                if (string.Equals(column.DataPropertyName, fieldName, StringComparison.OrdinalIgnoreCase)) return new GridColumn(column);
            return null;
        }
    }

    public class GridView : BaseView
    {
        private GridControl _grid;
        private DataRow _focusedRow;

        public GridView()
        {
            OptionsBehavior = new GridOptionsBehavior(this);
        }

        public string Name { get; set; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; }
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler DoubleClick;

        public GridControl GridControl
        {
            get { return _grid; }
            set
            {
                _grid = value;
                _grid.CurrentCellChanged += (s, e) =>
                {
                    DataRow row = FocusedDataRow;
                    if (row == null || row == _focusedRow) return;
                    _focusedRow = row;
                    FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
                };
                // Fires only for double-clicks on data cells, while DevExpress's GridView raises
                // DoubleClick for a double-click anywhere in the view.
                _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DoubleClick?.Invoke(this, e); };
                _grid.CurrentCellDirtyStateChanged += (s, e) => { if (_grid.CurrentCell is DataGridViewCheckBoxCell) PostEditor(); };
            }
        }

        /// <summary>
        /// A new wrapper is built on each access and lookup, so one column yields different
        /// objects. DevExpress returns the same GridColumn each time.
        /// </summary>
        public GridColumnCollection Columns { get { return new GridColumnCollection(_grid); } }
        public int RowCount { get { return _grid.Rows.Count; } }

        public int FocusedRowHandle
        {
            // No current cell gives -1, where DevExpress gives GridControl.InvalidRowHandle.
            get { return _grid.CurrentCell == null ? -1 : _grid.CurrentCell.RowIndex; }
            set
            {
                if (value < 0 || value >= _grid.Rows.Count) { _grid.CurrentCell = null; return; }
                foreach (DataGridViewCell cell in _grid.Rows[value].Cells)
                    if (cell.Visible) { _grid.CurrentCell = cell; return; }
            }
        }

        private DataRow FocusedDataRow
        {
            get
            {
                DataRowView view = _grid.CurrentRow == null ? null : _grid.CurrentRow.DataBoundItem as DataRowView;
                return view == null ? null : view.Row;
            }
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            DataRow row = FocusedDataRow;
            return row == null || !row.Table.Columns.Contains(fieldName) ? null : row[fieldName];
        }

        public virtual void DeleteSelectedRows()
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataGridViewRow row in _grid.SelectedRows)
                if (row.DataBoundItem is DataRowView) rows.Add(((DataRowView)row.DataBoundItem).Row);
            foreach (DataRow row in rows) row.Delete();
        }

        public void PostEditor() { if (_grid.IsCurrentCellDirty) _grid.CommitEdit(DataGridViewDataErrorContexts.Commit); }
        public void UpdateCurrentRow() { if (_grid.IsCurrentCellInEditMode) _grid.EndEdit(); }
    }
}
