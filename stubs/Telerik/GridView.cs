// Stand-in for Telerik UI for WinForms (Telerik.WinControls.UI.RadGridView): a RadControl hosting a
// WinForms DataGridView bound to DataSource, with Telerik's columns, rows, cell formatting, custom
// cell elements (created per data row of a column whose GetCellType names one, given clicks on
// their check boxes) and layout save/load of column widths and visibility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public enum GridUINotifyAction { DataChanged, StateChanged, Reset }

    /// <summary>Column of a RadGridView.</summary>
    public class GridViewColumn
    {
        internal DataGridViewColumn ViewColumn;
        private string headerText;
        private int width = 100;
        private bool isVisible = true;

        public string Name { get; set; }
        public string FieldName { get; set; }
        public ContentAlignment HeaderTextAlignment { get; set; }
        public ContentAlignment TextAlignment { get; set; }

        public string HeaderText
        {
            get { return headerText; }
            set
            {
                headerText = value;
                if (ViewColumn != null)
                    ViewColumn.HeaderText = value;
            }
        }

        public int Width
        {
            get { return ViewColumn?.Width ?? width; }
            set
            {
                width = value;
                if (ViewColumn != null)
                    ViewColumn.Width = value;
            }
        }

        public bool IsVisible
        {
            get { return ViewColumn?.Visible ?? isVisible; }
            set
            {
                isVisible = value;
                if (ViewColumn != null)
                    ViewColumn.Visible = value;
            }
        }

        /// <summary>Type of the cell element for the row; null keeps the plain text cell.</summary>
        public virtual Type GetCellType(GridViewRowInfo row)
        {
            // Telerik returns a cell element type for every data row; here null means no cell
            // element is created and the plain DataGridView text cell is shown.
            return null;
        }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn()
        {
        }

        public GridViewDataColumn(string fieldName)
        {
            FieldName = fieldName;
            Name = fieldName;
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
    }

    /// <summary>A row: the item it is bound to.</summary>
    public class GridViewRowInfo
    {
        internal DataGridViewRow ViewRow;

        public object DataBoundItem { get; internal set; }
        /// <summary>
        /// Only stored: child rows stay shown whatever the value, whereas Telerik hides a collapsed
        /// row's children.
        /// </summary>
        public bool IsExpanded { get; set; }
    }

    public class GridViewDataRowInfo : GridViewRowInfo
    {
    }

    public class GridViewTemplate
    {
        internal GridViewTemplate(RadGridView owner)
        {
            Owner = owner;
            Templates = new List<GridViewTemplate>();
        }

        internal RadGridView Owner { get; private set; }
        /// <summary>
        /// Adding to or removing from this list does not change the shown rows, unlike Telerik,
        /// where Rows.Add adds a grid row. The list is rebuilt from DataSource on each reload.
        /// </summary>
        public IList<GridViewRowInfo> Rows => Owner.Rows;
        public List<GridViewTemplate> Templates { get; private set; }
        public GridViewColumn SelfReferenceExpanderColumn { get; set; }
    }

    /// <summary>Self-reference relation: rows are shown under their parents, indented.</summary>
    public class GridViewRelationCollection
    {
        internal string ChildKey;
        internal string ParentKey;

        public void AddSelfReference(GridViewTemplate template, string childKeyFieldName, string parentKeyFieldName)
        {
            // The template argument is ignored; the relation always applies to the whole grid.
            ChildKey = childKeyFieldName;
            ParentKey = parentKeyFieldName;
        }
    }

    public class GridTableElement : VisualElement
    {
        internal RadGridView Owner;

        /// <summary>Shows the bound items' current values again.</summary>
        public void Update(GridUINotifyAction action)
        {
            // The action is ignored; every call rewrites all cell values.
            Owner.RefreshCells();
        }
    }

    public class GridRowElement : VisualElement
    {
        public GridViewRowInfo RowInfo { get; internal set; }
    }

    public class GridDataRowElement : GridRowElement
    {
    }

    /// <summary>Cell element: value, text and tooltip of one cell.</summary>
    public class GridCellElement : VisualElement
    {
        public object Value { get; set; }
        public string Text { get; set; }
        public string ToolTipText { get; set; }
    }

    /// <summary>Data cell; subclasses add child elements (a check box) and set their content.</summary>
    public class GridDataCellElement : GridCellElement
    {
        public GridDataCellElement(GridViewColumn column, GridRowElement row)
        {
            ColumnInfo = column;
            RowElement = row;
        }

        public GridViewColumn ColumnInfo { get; private set; }
        public GridRowElement RowElement { get; private set; }
        public GridViewRowInfo RowInfo => RowElement?.RowInfo;
        public GridTableElement TableElement { get; internal set; }

        internal void Initialize()
        {
            EnsureChildElements();
        }

        public virtual void SetContent()
        {
            Text = Value == null ? string.Empty : Convert.ToString(Value);
        }

        protected virtual TextParams CreateTextParams()
        {
            return new TextParams { text = Text };
        }

        public virtual bool IsCompatible(GridViewColumn data, object context)
        {
            return true;
        }

        internal RadCheckBoxElement CheckBox => Children.OfType<RadCheckBoxElement>().FirstOrDefault();
    }

    public class CellFormattingEventArgs : EventArgs
    {
        public CellFormattingEventArgs(GridCellElement cellElement, GridViewColumn column, GridViewRowInfo row)
        {
            CellElement = cellElement;
            Column = column;
            Row = row;
        }

        public GridCellElement CellElement { get; private set; }
        public GridViewColumn Column { get; private set; }
        public GridViewRowInfo Row { get; private set; }
    }

    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    public class GridViewColumnCollection : List<GridViewColumn>
    {
        private readonly RadGridView owner;

        internal GridViewColumnCollection(RadGridView owner)
        {
            this.owner = owner;
        }

        public new void Add(GridViewColumn column)
        {
            base.Add(column);
            owner.OnColumnAdded(column);
        }

        public void AddRange(params GridViewColumn[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }
    }

    /// <summary>Grid bound to a list of items.</summary>
    public class RadGridView : RadControl
    {
        private readonly DataGridView view;
        private readonly List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
        private readonly Dictionary<Tuple<GridViewRowInfo, GridViewColumn>, GridDataCellElement> cells =
            new Dictionary<Tuple<GridViewRowInfo, GridViewColumn>, GridDataCellElement>();
        private object dataSource;

        public event CellFormattingEventHandler CellFormatting;

        public RadGridView()
        {
            view = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoGenerateColumns = false
            };
            view.CellFormatting += OnViewCellFormatting;
            view.CellClick += OnViewCellClick;
            view.KeyDown += (sender, e) => OnKeyDown(e);
            Controls.Add(view);
            Columns = new GridViewColumnCollection(this);
            MasterTemplate = new GridViewTemplate(this);
            Relations = new GridViewRelationCollection();
            TableElement = new GridTableElement { Owner = this };
            RootElement.Children.Add(TableElement);
        }

        public GridViewColumnCollection Columns { get; private set; }
        public GridViewTemplate MasterTemplate { get; private set; }
        public GridViewRelationCollection Relations { get; private set; }
        public GridTableElement TableElement { get; private set; }
        /// <summary>
        /// This flag is only stored and columns are never built from DataSource; Telerik's
        /// AutoGenerateColumns defaults to true and creates columns from the bound item's
        /// properties.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }
        public IList<GridViewRowInfo> Rows => rows;

        public IEnumerable<GridViewRowInfo> SelectedRows =>
            view.SelectedRows.Cast<DataGridViewRow>().Select(row => rows[row.Index]).ToList();

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is IBindingList oldList)
                    oldList.ListChanged -= OnListChanged;
                dataSource = value;
                if (dataSource is IBindingList newList)
                    newList.ListChanged += OnListChanged;
                LoadRows();
            }
        }

        internal void OnColumnAdded(GridViewColumn column)
        {
            var viewColumn = new DataGridViewTextBoxColumn
            {
                Name = column.Name ?? column.FieldName,
                HeaderText = column.HeaderText,
                Width = column.Width,
                Visible = column.IsVisible,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            column.ViewColumn = viewColumn;
            view.Columns.Add(viewColumn);
            LoadRows();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged)
                LoadRows();
            else
                RefreshCells();
        }

        /// <summary>Items in tree order (parents before children) with their depth.</summary>
        private List<Tuple<object, int>> OrderedItems()
        {
            var items = (dataSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            if (Relations.ChildKey == null)
                return items.Select(item => Tuple.Create(item, 0)).ToList();
            var keys = items.ToDictionary(item => item, item => ReadField(item, Relations.ChildKey));
            var result = new List<Tuple<object, int>>();
            void AddChildren(object parentKey, int depth)
            {
                foreach (var item in items.Where(item => Equals(ReadField(item, Relations.ParentKey), parentKey)))
                {
                    result.Add(Tuple.Create(item, depth));
                    AddChildren(keys[item], depth + 1);
                }
            }
            foreach (var root in items.Where(item => !keys.Values.Contains(ReadField(item, Relations.ParentKey))))
            {
                result.Add(Tuple.Create(root, 0));
                AddChildren(keys[root], 1);
            }
            return result;
        }

        private static object ReadField(object item, string field)
        {
            if (item == null || string.IsNullOrEmpty(field))
                return null;
            return TypeDescriptor.GetProperties(item)[field]?.GetValue(item);
        }

        private readonly Dictionary<GridViewRowInfo, int> depths = new Dictionary<GridViewRowInfo, int>();

        private void LoadRows()
        {
            rows.Clear();
            cells.Clear();
            depths.Clear();
            view.Rows.Clear();
            if (view.Columns.Count == 0)
                return;
            foreach (var entry in OrderedItems())
            {
                var row = new GridViewDataRowInfo { DataBoundItem = entry.Item1 };
                var index = view.Rows.Add();
                row.ViewRow = view.Rows[index];
                rows.Add(row);
                depths[row] = entry.Item2;
                foreach (var column in Columns)
                {
                    var cellType = column.GetCellType(row);
                    if (cellType == null)
                        continue;
                    var rowElement = new GridDataRowElement { RowInfo = row };
                    var cell = (GridDataCellElement)Activator.CreateInstance(cellType, column, rowElement);
                    cell.TableElement = TableElement;
                    cell.Initialize();
                    cells[Tuple.Create((GridViewRowInfo)row, column)] = cell;
                }
            }
            RefreshCells();
        }

        internal void RefreshCells()
        {
            foreach (var row in rows)
                foreach (var column in Columns)
                    row.ViewRow.Cells[column.ViewColumn.Index].Value = ReadField(row.DataBoundItem, column.FieldName);
            view.Invalidate();
        }

        private void OnViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= rows.Count)
                return;
            var row = rows[e.RowIndex];
            var column = Columns.First(c => c.ViewColumn.Index == e.ColumnIndex);
            GridCellElement element;
            string prefix = string.Empty;
            if (cells.TryGetValue(Tuple.Create(row, column), out var custom))
            {
                custom.Value = e.Value;
                custom.SetContent();
                element = custom;
                var checkBox = custom.CheckBox;
                if (checkBox != null)
                    prefix = checkBox.ToggleState == ToggleState.On ? "[x] "
                        : checkBox.ToggleState == ToggleState.Indeterminate ? "[-] " : "[ ] ";
            }
            else
            {
                element = new GridCellElement { Value = e.Value, Text = e.Value == null ? string.Empty : Convert.ToString(e.Value) };
            }
            CellFormatting?.Invoke(this, new CellFormattingEventArgs(element, column, row));
            var indent = column == MasterTemplate.SelfReferenceExpanderColumn ? new string(' ', 4 * depths[row]) : string.Empty;
            e.Value = indent + prefix + element.Text;
            e.FormattingApplied = true;
            view.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = element.ToolTipText ?? string.Empty;
        }

        private void OnViewCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var column = Columns.First(c => c.ViewColumn.Index == e.ColumnIndex);
            if (cells.TryGetValue(Tuple.Create(rows[e.RowIndex], column), out var cell) && cell.CheckBox != null)
            {
                var position = view.PointToClient(Cursor.Position);
                cell.CheckBox.PerformClick(new MouseEventArgs(MouseButtons.Left, 1, position.X, position.Y, 0));
                view.InvalidateRow(e.RowIndex);
            }
        }

        /// <summary>Writes column widths and visibility to an XML file.</summary>
        public void SaveLayout(string fileName)
        {
            // The XML holds only column name, width and visibility in a format of this stub. Files
            // saved by Telerik's SaveLayout, which stores the full grid layout, are not read here,
            // and files written here are not readable by Telerik.
            new XElement("GridLayout", Columns.Select(c =>
                new XElement("Column", new XAttribute("Name", c.Name ?? c.FieldName ?? string.Empty),
                    new XAttribute("Width", c.Width), new XAttribute("IsVisible", c.IsVisible)))).Save(fileName);
        }

        /// <summary>Reads column widths and visibility written by SaveLayout.</summary>
        public void LoadLayout(string fileName)
        {
            foreach (var element in XElement.Load(fileName).Elements("Column"))
            {
                var column = Columns.FirstOrDefault(c => (c.Name ?? c.FieldName ?? string.Empty) == (string)element.Attribute("Name"));
                if (column == null)
                    continue;
                column.Width = (int)element.Attribute("Width");
                column.IsVisible = (bool)element.Attribute("IsVisible");
            }
        }
    }
}
