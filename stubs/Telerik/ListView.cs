// Stand-in for Telerik UI for WinForms (Telerik.WinControls.UI.RadListView): a RadControl hosting a
// WinForms ListView; items carry text, image, tag and check state, with selection, check and
// tooltip events as Telerik raises them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public enum ListViewType { ListView, IconsView, DetailsView }

    /// <summary>One item of a RadListView.</summary>
    public class ListViewDataItem
    {
        private string text;
        private Image image;
        private ToggleState checkState;
        internal RadListView Owner;

        public ListViewDataItem()
        {
        }

        public ListViewDataItem(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                Owner?.RefreshItem(this);
            }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Owner?.RefreshItem(this);
            }
        }

        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>Value of the item for a column (or a grouping/sorting key).</summary>
        public object this[string name]
        {
            get { return values.TryGetValue(name, out var value) ? value : null; }
            set
            {
                values[name] = value;
                Owner?.ApplyDescriptors();
            }
        }

        public ContentAlignment ImageAlignment { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public object Tag { get; set; }

        public ToggleState CheckState
        {
            get { return checkState; }
            set
            {
                checkState = value;
                Owner?.RefreshItem(this);
            }
        }
    }

    public class ListViewDataItemGroup
    {
        public ListViewDataItemGroup()
        {
        }

        public ListViewDataItemGroup(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    public class ListViewDetailColumn
    {
        public ListViewDetailColumn(string name, string headerText)
        {
            Name = name;
            HeaderText = headerText;
        }

        public string Name { get; set; }
        public string HeaderText { get; set; }
    }

    /// <summary>Visual item handed to ToolTipTextNeeded as sender.</summary>
    public class BaseListViewVisualItem : VisualElement
    {
        public ListViewDataItem Data { get; internal set; }
    }

    public class ToolTipTextNeededEventArgs : EventArgs
    {
        public string ToolTipText { get; set; }
    }

    public delegate void ToolTipTextNeededEventHandler(object sender, ToolTipTextNeededEventArgs e);

    public class ListViewItemEventArgs : EventArgs
    {
        public ListViewItemEventArgs(ListViewDataItem item)
        {
            Item = item;
        }

        public ListViewDataItem Item { get; private set; }
    }

    public delegate void ListViewItemEventHandler(object sender, ListViewItemEventArgs e);

    public class ListViewDataItemCollection : Collection<ListViewDataItem>
    {
        private readonly RadListView owner;

        internal ListViewDataItemCollection(RadListView owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, ListViewDataItem item)
        {
            base.InsertItem(index, item);
            owner.OnItemInserted(index, item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            owner.OnItemRemoved(index, item);
        }

        protected override void SetItem(int index, ListViewDataItem item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.OnItemsCleared();
        }
    }

    public class ListViewElement : VisualElement
    {
    }

    public class IconListViewElement : VisualElement
    {
        internal Action<Size> ItemSizeChanged;
        private Size itemSize;

        public Size ItemSize
        {
            get { return itemSize; }
            set
            {
                itemSize = value;
                ItemSizeChanged?.Invoke(value);
            }
        }
    }

    /// <summary>List of items shown as icons (IconsView) or a detail list.</summary>
    public class RadListView : RadControl
    {
        private static readonly Regex MarkupTag = new Regex("<[^>]*>");
        private readonly ListView view;
        private readonly ImageList images;
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<ListViewDataItem, ListViewItem> viewItems = new Dictionary<ListViewDataItem, ListViewItem>();
        private ListViewType viewType;
        private int updatingChecks;

        public event EventHandler SelectedItemChanged;
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;
        public event ListViewItemEventHandler ItemCheckedChanged;

        public RadListView()
        {
            images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(48, 48) };
            view = new ListView
            {
                Dock = DockStyle.Fill,
                HideSelection = false,
                MultiSelect = false,
                LargeImageList = images,
                SmallImageList = images,
                View = View.List
            };
            view.SelectedIndexChanged += (sender, e) =>
            {
                if (updatingChecks == 0)
                    SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            };
            view.ItemChecked += OnViewItemChecked;
            view.ItemMouseHover += OnViewItemMouseHover;
            view.KeyDown += (sender, e) => OnKeyDown(e);
            Controls.Add(view);

            Items = new ListViewDataItemCollection(this);
            Groups = new List<ListViewDataItemGroup>();
            // Detail columns are only kept in this list and never become ListView columns, so
            // DetailsView shows no Telerik column headers.
            Columns = new List<ListViewDetailColumn>();
            GroupDescriptors = new GroupDescriptorCollection { Changed = ApplyDescriptors };
            SortDescriptors = new SortDescriptorCollection { Changed = ApplyDescriptors };

            var element = new ListViewElement();
            var iconElement = new IconListViewElement { ItemSizeChanged = size => ItemSize = size };
            RootElement.Children.Add(element);
            element.Children.Add(iconElement);
        }

        public ListViewDataItemCollection Items { get; private set; }
        public List<ListViewDataItemGroup> Groups { get; private set; }
        public List<ListViewDetailColumn> Columns { get; private set; }
        public GroupDescriptorCollection GroupDescriptors { get; private set; }
        public SortDescriptorCollection SortDescriptors { get; private set; }
        /// <summary>
        /// These flags are only stored, and the hosted ListView ignores them. Telerik applies them
        /// to column reorder and resize, editing, removal, grouping, sorting, row selection and
        /// item spacing.
        /// </summary>
        public bool AllowColumnReorder { get; set; }
        public bool AllowColumnResize { get; set; }
        public bool AllowEdit { get; set; }
        public bool AllowRemove { get; set; }
        public bool EnableGrouping { get; set; }
        public bool EnableSorting { get; set; }
        public bool FullRowSelect { get; set; }
        public bool SelectLastAddedItem { get; set; }
        public bool ShowGroups { get; set; }
        public string DisplayMember { get; set; }
        public int ItemSpacing { get; set; }

        public bool MultiSelect
        {
            get { return view.MultiSelect; }
            set { view.MultiSelect = value; }
        }

        public bool ShowCheckBoxes
        {
            get { return view.CheckBoxes; }
            set { view.CheckBoxes = value; }
        }

        /// <summary>Icon size follows the item height (an icon beside the text).</summary>
        public Size ItemSize
        {
            get { return view.TileSize; }
            set
            {
                // Telerik sizes each item to the given value. Here only the image side follows it,
                // set to the height minus 16 and clamped to 16 to 240 (a height of 64 gives 48).
                // The side changes only while no image has been added. The getter returns the
                // ListView tile size, not the value set.
                var side = Math.Max(16, Math.Min(value.Height, 256) - 16);
                if (images.ImageSize.Height != side && images.Images.Count == 0)
                    images.ImageSize = new Size(side, side);
            }
        }

        public ListViewType ViewType
        {
            get { return viewType; }
            set
            {
                viewType = value;
                view.View = value == ListViewType.IconsView ? View.LargeIcon
                    : value == ListViewType.DetailsView ? View.Details : View.List;
            }
        }

        /// <summary>The first selected item, or null.</summary>
        public ListViewDataItem SelectedItem
        {
            get { return view.SelectedItems.Count > 0 ? (ListViewDataItem)view.SelectedItems[0].Tag : null; }
            set
            {
                view.SelectedItems.Clear();
                if (value != null)
                    viewItems[value].Selected = true;
            }
        }

        /// <summary>Selects the given items.</summary>
        public void Select(ListViewDataItem[] items)
        {
            foreach (ListViewItem viewItem in view.Items)
                viewItem.Selected = Array.IndexOf(items, (ListViewDataItem)viewItem.Tag) >= 0;
        }

        internal void OnItemInserted(int index, ListViewDataItem item)
        {
            item.Owner = this;
            var viewItem = new ListViewItem { Tag = item };
            viewItems[item] = viewItem;
            view.Items.Add(viewItem);
            RefreshItem(item);
            ApplyDescriptors();
            if (SelectLastAddedItem)
                SelectedItem = item;
        }

        internal void OnItemRemoved(int index, ListViewDataItem item)
        {
            item.Owner = null;
            view.Items.Remove(viewItems[item]);
            viewItems.Remove(item);
        }

        internal void OnItemsCleared()
        {
            foreach (var item in viewItems.Keys)
                item.Owner = null;
            viewItems.Clear();
            view.Items.Clear();
            view.Groups.Clear();
            images.Images.Clear();
        }

        /// <summary>
        /// Orders the shown items by the sort descriptors and, when grouping is on, puts them in
        /// one group per value of the first group descriptor.
        /// </summary>
        internal void ApplyDescriptors()
        {
            IEnumerable<ListViewDataItem> ordered = Items;
            foreach (var sort in SortDescriptors)
            {
                var key = sort.Key;
                ordered = sort.Value == ListSortDirection.Ascending
                    ? ordered.OrderBy(item => Convert.ToString(item[key]), StringComparer.CurrentCulture)
                    : ordered.OrderByDescending(item => Convert.ToString(item[key]), StringComparer.CurrentCulture);
            }
            var list = ordered.ToList();
            var selected = view.SelectedItems.Cast<ListViewItem>().ToList();
            // Moving items re-raises check and selection events; they are not the user's.
            updatingChecks++;
            view.BeginUpdate();
            try
            {
                view.Items.Clear();
                view.Groups.Clear();
                // Only the first group descriptor is used.
                var grouping = EnableGrouping && GroupDescriptors.Count > 0 ? (KeyValuePair<string, ListSortDirection>?)GroupDescriptors[0] : null;
                view.ShowGroups = grouping != null && ShowGroups;
                if (grouping != null)
                {
                    var names = list.Select(item => Convert.ToString(item[grouping.Value.Key])).Distinct();
                    names = grouping.Value.Value == ListSortDirection.Ascending
                        ? names.OrderBy(name => name, StringComparer.CurrentCulture)
                        : names.OrderByDescending(name => name, StringComparer.CurrentCulture);
                    foreach (var name in names)
                        view.Groups.Add(name, name);
                }
                foreach (var item in list)
                {
                    var viewItem = viewItems[item];
                    viewItem.Group = grouping != null ? view.Groups[Convert.ToString(item[grouping.Value.Key])] : null;
                    view.Items.Add(viewItem);
                    viewItem.Checked = item.CheckState == ToggleState.On;
                }
                foreach (var viewItem in selected)
                    viewItem.Selected = true;
            }
            finally
            {
                view.EndUpdate();
                updatingChecks--;
            }
        }

        internal void RefreshItem(ListViewDataItem item)
        {
            if (!viewItems.TryGetValue(item, out var viewItem))
                return;
            // Telerik renders its HTML-like markup; plain WinForms shows the bare text.
            viewItem.Text = MarkupTag.Replace((item.Text ?? string.Empty).Replace("<br>", " "), string.Empty);
            if (item.Image != null)
            {
                images.Images.Add(item.Image);
                viewItem.ImageIndex = images.Images.Count - 1;
            }
            updatingChecks++;
            try
            {
                viewItem.Checked = item.CheckState == ToggleState.On;
            }
            finally
            {
                updatingChecks--;
            }
        }

        private void OnViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (updatingChecks > 0)
                return;
            var item = (ListViewDataItem)e.Item.Tag;
            updatingChecks++;
            try
            {
                item.CheckState = e.Item.Checked ? ToggleState.On : ToggleState.Off;
            }
            finally
            {
                updatingChecks--;
            }
            ItemCheckedChanged?.Invoke(this, new ListViewItemEventArgs(item));
        }

        private void OnViewItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            var args = new ToolTipTextNeededEventArgs();
            // The sender is a new visual item made for each hover, not an element kept by the
            // control.
            ToolTipTextNeeded?.Invoke(new BaseListViewVisualItem { Data = (ListViewDataItem)e.Item.Tag }, args);
            toolTip.SetToolTip(view, args.ToolTipText);
        }
    }
}
