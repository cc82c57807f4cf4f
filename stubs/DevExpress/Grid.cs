// Stand-in for DevExpress (served by no registry here), built on Windows Forms: only the types and
// members that the program calls. A grid over a list, with an auto filter row, and its .xlsx export.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using MiniExcelLibs;

namespace DevExpress.XtraGrid
{
    public enum AutoFilterCondition
    {
        /// <summary>A row matches when its text starts with the filter text.</summary>
        Default,
        Contains
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        private BaseView _mainView;
        private object _dataSource;

        internal DataGridView Grid { get; } = new DataGridView
        {
            Dock = DockStyle.Fill,
            VirtualMode = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            RowHeadersVisible = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            BackgroundColor = SystemColors.Window
        };

        public GridControl()
        {
            Controls.Add(Grid);
        }

        public BaseView MainView
        {
            get => _mainView;
            set
            {
                _mainView = value;
                value.GridControl = this;
            }
        }

        public BarManager MenuManager { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                MainView?.Bind(value);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    /// <summary>One public property of the data source's items, shown as one grid column.</summary>
    public class GridColumn
    {
        internal GridColumn(PropertyDescriptor property)
        {
            Property = property;
            Column = new DataGridViewTextBoxColumn
            {
                Name = property.Name,
                HeaderText = property.DisplayName,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
        }

        internal PropertyDescriptor Property { get; }
        internal DataGridViewColumn Column { get; }
        internal string FilterText { get; set; } = string.Empty;

        public string FieldName => Property.Name;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        public bool Visible
        {
            get => Column.Visible;
            set => Column.Visible = value;
        }

        public int Width
        {
            get => Column.Width;
            set => Column.Width = value;
        }

        internal string GetDisplayText(object row) => DisplayFormat.Format(Property.GetValue(row));

        internal bool Matches(object row)
        {
            if (FilterText.Length == 0) return true;
            var text = GetDisplayText(row);
            return OptionsFilter.AutoFilterCondition == AutoFilterCondition.Contains
                ? text.IndexOf(FilterText, StringComparison.CurrentCultureIgnoreCase) >= 0
                : text.StartsWith(FilterText, StringComparison.CurrentCultureIgnoreCase);
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName] => Find(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public abstract GridControl GridControl { get; set; }

        internal abstract void Bind(object dataSource);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridViewAppearances
    {
        public AppearanceObject OddRow { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsFilter
    {
        public FilterEditorViewMode DefaultFilterEditorView { get; set; }
        public bool UseNewCustomFilterDialog { get; set; }
    }

    public class GridOptionsFind
    {
        public bool SearchInPreview { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool ShowConditionalFormattingItem { get; set; }
    }

    public class GridOptionsView
    {
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowAutoFilterRow { get; set; }

        /// <summary>How many rows BestFitColumns measures; -1 measures them all.</summary>
        public int BestFitMaxRowCount { get; set; } = -1;
    }

    /// <summary>
    /// Shows the rows of its GridControl's DataSource that pass every column's auto filter. With
    /// ShowAutoFilterRow, the grid's first row holds the filter texts; row handles count the data
    /// rows shown from 0.
    /// </summary>
    public class GridView : BaseView
    {
        private GridControl _gridControl;
        private IList _source = new object[0];
        private List<object> _rows = new List<object>();
        private int _updates;
        private int _focusedRowHandle = int.MinValue;
        private object _focusedRow;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>The window that lists the columns a user may show or hide, once opened.</summary>
        public Form CustomizationForm { get; private set; }

        public event EventHandler FocusedRowChanged;
        public event EventHandler DoubleClick;

        private int FilterRows => OptionsView.ShowAutoFilterRow ? 1 : 0;

        public override GridControl GridControl
        {
            get => _gridControl;
            set
            {
                if (_gridControl == value) return;
                _gridControl = value;
                var grid = value.Grid;
                grid.CellValueNeeded += (s, e) => e.Value = e.RowIndex < FilterRows
                    ? Columns[e.ColumnIndex].FilterText
                    : Columns[e.ColumnIndex].GetDisplayText(_rows[e.RowIndex - FilterRows]);
                // Data cells are never edited here, whatever OptionsBehavior.Editable says.
                // DevExpress allows editing when Editable is true, which is its default.
                grid.CellBeginEdit += (s, e) => e.Cancel = e.RowIndex >= FilterRows;
                grid.CellValuePushed += (s, e) =>
                {
                    Columns[e.ColumnIndex].FilterText = e.Value?.ToString() ?? string.Empty;
                    grid.BeginInvoke(new Action(RefreshData));
                };
                grid.CellFormatting += (s, e) =>
                {
                    var handle = e.RowIndex - FilterRows;
                    if (handle >= 0 && handle % 2 == 1 && OptionsView.EnableAppearanceOddRow && Appearance.OddRow.Options.UseBackColor)
                    {
                        e.CellStyle.BackColor = Appearance.OddRow.BackColor;
                    }
                };
                grid.CurrentCellChanged += (s, e) => UpdateFocusedRow();
                grid.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
                grid.ColumnHeaderMouseClick += (s, e) =>
                {
                    // A right click on a header opens the column list straight away. DevExpress
                    // shows a header context menu instead.
                    if (e.Button == MouseButtons.Right) ShowCustomization();
                };
            }
        }

        /// <summary>
        /// With the filter row shown, it has handle -1 here. DevExpress gives it
        /// GridControl.AutoFilterRowHandle.
        /// </summary>
        public int FocusedRowHandle => (_gridControl?.Grid.CurrentCell?.RowIndex ?? int.MinValue) - FilterRows;

        /// <summary>The item in the focused data row, or null when no data row has the focus.</summary>
        private object FocusedRow => FocusedRowHandle >= 0 && FocusedRowHandle < _rows.Count ? _rows[FocusedRowHandle] : null;

        internal override void Bind(object dataSource)
        {
            if (_source is IBindingList old) old.ListChanged -= OnListChanged;
            _source = (IList)dataSource ?? new object[0];
            if (_source is IBindingList list) list.ListChanged += OnListChanged;

            Columns.Clear();
            _gridControl.Grid.Columns.Clear();
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
            {
                var column = new GridColumn(property);
                Columns.Add(column);
                _gridControl.Grid.Columns.Add(column.Column);
            }

            RefreshData();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e) => RefreshData();

        private void RefreshData()
        {
            if (_updates > 0 || _gridControl == null) return;
            _rows = _source.Cast<object>().Where(row => Columns.All(c => c.Matches(row))).ToList();
            _gridControl.Grid.RowCount = _rows.Count + FilterRows;
            _gridControl.Grid.Invalidate();
            UpdateFocusedRow();
        }

        /// <summary>Raises FocusedRowChanged when another row, or another item in the same row, has the focus.</summary>
        private void UpdateFocusedRow()
        {
            var handle = FocusedRowHandle;
            var row = FocusedRow;
            if (_focusedRowHandle == handle && ReferenceEquals(_focusedRow, row)) return;
            _focusedRowHandle = handle;
            _focusedRow = row;
            FocusedRowChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginDataUpdate() => _updates++;

        public void EndDataUpdate()
        {
            if (--_updates == 0) RefreshData();
        }

        public void BestFitColumns()
        {
            var count = OptionsView.BestFitMaxRowCount < 0 ? int.MaxValue : OptionsView.BestFitMaxRowCount;
            var font = _gridControl.Grid.Font;
            foreach (var column in Columns.Where(c => c.Visible))
            {
                column.Width = _rows.Take(count).Select(column.GetDisplayText).Append(column.Column.HeaderText)
                    .Max(text => TextRenderer.MeasureText(text, font).Width) + 12;
            }
        }

        public string GetFocusedRowCellDisplayText(string fieldName)
        {
            var row = FocusedRow;
            return row == null ? string.Empty : Columns[fieldName].GetDisplayText(row);
        }

        /// <summary>Opens a window listing the columns shown in customization; ticking one shows it.</summary>
        public void ShowCustomization()
        {
            CustomizationForm?.Close();
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            var columns = Columns.Where(c => c.OptionsColumn.ShowInCustomizationForm).ToList();
            foreach (var column in columns)
            {
                list.Items.Add(column.FieldName, column.Visible);
            }

            list.ItemCheck += (s, e) => columns[e.Index].Visible = e.NewValue == CheckState.Checked;
            CustomizationForm = new Form { Text = "Customization", FormBorderStyle = FormBorderStyle.SizableToolWindow, Size = new Size(200, 250) };
            CustomizationForm.Controls.Add(list);
            CustomizationForm.Show(_gridControl.FindForm());
        }

        /// <summary>Writes the visible columns of the rows shown, as they are shown, to one sheet.</summary>
        public void ExportToXlsx(string filePath, XlsxExportOptionsEx options)
        {
            var columns = Columns.Where(c => c.Visible).ToList();
            var table = new DataTable();
            foreach (var column in columns)
            {
                table.Columns.Add(column.Column.HeaderText);
            }

            foreach (var row in _rows)
            {
                table.Rows.Add(columns.Select(c => (object)c.GetDisplayText(row)).ToArray());
            }

            // Only SheetName is read from options. ShowGridLines, ExportMode and ExportType change
            // nothing, unlike in DevExpress.
            MiniExcel.SaveAs(filePath, table, sheetName: options.SheetName);
        }
    }
}

namespace DevExpress.XtraPrinting
{
    public enum XlsxExportMode
    {
        SingleFile
    }

    public class XlsxExportOptionsEx
    {
        public string SheetName { get; set; } = "Sheet";
        public XlsxExportMode ExportMode { get; set; }
        public bool ShowGridLines { get; set; }
        public DevExpress.Export.ExportType ExportType { get; set; }
    }
}

namespace DevExpress.Export
{
    public enum ExportType
    {
        Default,
        DataAware
    }
}
