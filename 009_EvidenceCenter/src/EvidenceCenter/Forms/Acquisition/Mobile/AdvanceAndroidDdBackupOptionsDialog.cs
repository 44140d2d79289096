/*
 * A dialog that shows a device's Android partitions as a tree of rows with three-state checkboxes
 * and records the partitions chosen when it closes. FillForm takes the partition list from the
 * dispatcher; if the list is not ready yet, it subscribes to AddedAndroidPartitionInfo and runs a
 * waiting bar until the list arrives. FillTable turns the list into CheckableItem rows, and the
 * grid rebuilds the tree from their Id and ParentId. Each CheckableItem keeps its state in step
 * with its parent and children through per-state child counts. The custom cell element mirrors an
 * item's state into a checkbox drawn beside the path, and both mouse clicks and the Space key
 * change item state and then refresh the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fennetor.Core;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
    public partial class AdvanceAndroidDdBackupOptionsDialog : BaseForm
    {


        #region Column class for tri-state checkbox
        /// <summary>
        /// Grid column whose data rows use CheckboxWithTextCellElement; other row kinds fall back
        /// to the base column's cell type.
        /// </summary>
        public class CheckboxWithTextColumn : GridViewDataColumn
        {
            public CheckboxWithTextColumn(string fieldName) : base(fieldName)
            {
            }

            public CheckboxWithTextColumn()
            {
            }

            public override Type GetCellType(GridViewRowInfo row)
            {
                return row is GridViewDataRowInfo ? typeof(CheckboxWithTextCellElement) : base.GetCellType(row);
            }
        }
        #endregion
        #region CheckableItem class

        /// <summary>
        /// Class of item of partition, that could have children partitions and states Off, On and Indeterminate
        /// </summary>
        public class CheckableItem
        {
            /// <summary>
            /// Taken from the static idCounter, so Ids stay unique across every item created, not
            /// just within one data source; the grid's self-reference relation matches ParentId
            /// against it.
            /// </summary>
            public int Id { get; private set; }
            public int ParentId => ParentItem.Elvis(item => item.Id);

            public string ShortPath => Partition.FilePath;
            public string Name => Partition.Name;
            public long Size => Partition.Size;

            /// <summary>
            /// Filled only by AddChildItem, which each child's constructor calls on its parent.
            /// </summary>
            private readonly List<CheckableItem> childrenItems = new List<CheckableItem>();
            public readonly CheckableItem ParentItem;

            public AndroidPartitionInfo Partition { get; private set; }

            /// <summary>
            /// Shared by all items and only ever incremented, in the constructor.
            /// </summary>
            static private int idCounter = 1;

            /// <summary>
            /// Builds a flat list holding every partition and all of its descendants. With no
            /// selected paths, every item starts On. Otherwise every item starts Off, and items
            /// whose FilePath exactly matches a selected path are switched On, which cascades down
            /// and updates their parents. Example: selecting only "/a", whose children are /a/1 and
            /// /a/2, turns all three On; a parent of /a that has other Off children becomes
            /// Indeterminate.
            /// </summary>
            public static BindingList<CheckableItem> GenerateDataSource(IEnumerable<AndroidPartitionInfo> partitions,
                List<string> selectedPartitions)
            {
                Dictionary<AndroidPartitionInfo, CheckableItem> itemsOfPartitions = new Dictionary<AndroidPartitionInfo, CheckableItem>();
                var defaultToggleState = selectedPartitions.Any() ? ToggleState.Off : ToggleState.On;
                AddPartitions(partitions, itemsOfPartitions, defaultToggleState);
                // The list is flat; the tree shape exists only through ParentItem links and the
                // Id/ParentId relation set up in the dialog constructor.
                var dataSource = new BindingList<CheckableItem>(itemsOfPartitions.Values.ToList());
                if (selectedPartitions.Any())
                    foreach (var item in dataSource.Where(item => selectedPartitions.Contains(item.Partition.FilePath)))
                        item.ToggleState = ToggleState.On;
                return dataSource;
            }

            /// <summary>
            /// Depth-first walk that adds each partition before recursing into its
            /// ChildrenPartitions.
            /// </summary>
            private static void AddPartitions(IEnumerable<AndroidPartitionInfo> partitions,
                Dictionary<AndroidPartitionInfo, CheckableItem> itemsOfPartitions, ToggleState defaultToggleState)
            {
                foreach (var partition in partitions)
                {
                    AddPartition(partition, itemsOfPartitions, defaultToggleState);
                    AddPartitions(partition.ChildrenPartitions, itemsOfPartitions, defaultToggleState);
                }
            }

            private static CheckableItem AddPartition(AndroidPartitionInfo partition, Dictionary<AndroidPartitionInfo, CheckableItem> itemsOfPartitions,
                ToggleState defaultToggleState)
            {
                CheckableItem newItem;

                if (partition.ParentPartition == null)
                {
                    newItem = new CheckableItem(partition, null, defaultToggleState);
                }
                else
                {
                    var parentPartition = partition.ParentPartition;
                    // A parent that is not yet in the dictionary is created first, recursively, so
                    // that the child can attach to an existing parent item.
                    if (!itemsOfPartitions.TryGetValue(parentPartition, out var parentCheckableItem))
                        parentCheckableItem = AddPartition(parentPartition, itemsOfPartitions, defaultToggleState);
                    newItem = new CheckableItem(partition, parentCheckableItem, defaultToggleState);
                }

                // Dictionary.Add throws if the same partition is added twice, so each partition
                // must be reached only once by the walk.
                itemsOfPartitions.Add(partition, newItem);
                return newItem;
            }


            /// <summary>
            /// Number of <see cref="childrenItems"/> items with each state
            /// </summary>
            private readonly int[] countOfChildrenWithState = new int[(int) ToggleState.Indeterminate + 1];

            /// <summary>
            /// ToggleState is set before ParentItem is assigned, so the setter cannot notify a
            /// parent that has not yet counted this child; AddChildItem then counts the child with
            /// its initial state.
            /// </summary>
            private CheckableItem(AndroidPartitionInfo partition, CheckableItem parentCheckableItem, ToggleState defaulToggleState)
            {
                Id = idCounter++;
                Partition = partition;
                ToggleState = defaulToggleState;
                ParentItem = parentCheckableItem;
                if (ParentItem != null)
                    ParentItem.AddChildItem(this);
            }

            /// <summary>
            /// Off becomes On, while On and Indeterminate both become Off; the change goes through
            /// the property setter, so children and parents are updated.
            /// </summary>
            public void Toggle()
            {
                ToggleState = toggleState == ToggleState.Off ? ToggleState.On : ToggleState.Off;
            }

            /// <summary>
            /// State of item. It is updated from <see cref="childrenItems"/>
            /// </summary>
            private ToggleState toggleState;

            public ToggleState ToggleState
            {
                get { return toggleState; }
                set { UpdateToogleState(value, true, true); }
            }

            /// <summary>
            /// Does nothing when the state is unchanged. With notifyChildren, a definite state (On
            /// or Off) is pushed down to every descendant, but Indeterminate is never pushed down.
            /// With notifyParent, the parent hears about the change while toggleState still holds
            /// the old value, so it can move one count from the old slot to the new one.
            /// </summary>
            private void UpdateToogleState(ToggleState newToggleState, bool notifyParent, bool notifyChildren)
            {
                if (toggleState == newToggleState)
                    return;

                if (notifyChildren)
                {
                    if (newToggleState != ToggleState.Indeterminate && childrenItems.Any())
                    {
                        foreach (var child in childrenItems)
                            child.UpdateToogleState(newToggleState, false, true);
                        // The children skipped notifying this item, so its counts are rebuilt
                        // directly: all children are now in newToggleState.
                        Array.Clear(countOfChildrenWithState, 0, countOfChildrenWithState.Length);
                        countOfChildrenWithState[(int) newToggleState] = childrenItems.Count;
                    }
                }

                if (notifyParent)
                {
                    if (ParentItem != null)
                        ParentItem.ChildItemStateChanged(toggleState, newToggleState);
                }

                // Assigned last, because the parent notification above needs the previous value.
                toggleState = newToggleState;
            }

            /// <summary>
            /// Keeps countOfChildrenWithState in step with one child's change, then recomputes this
            /// item's state, which can ripple further up. Example: three children all On, one
            /// becomes Off, giving On=2 and Off=1, so this item becomes Indeterminate.
            /// </summary>
            private void ChildItemStateChanged(ToggleState oldToggleState, ToggleState newToggleState)
            {
                countOfChildrenWithState[(int) oldToggleState]--;
                countOfChildrenWithState[(int) newToggleState]++;

                UpdateToogleStateRegardChildrenStateCount();
            }

            /// <summary>
            /// The new child's state is counted first. If it differs from this item's state, a
            /// first child simply hands its state to the parent, while any later child forces a
            /// recount. Example: a parent that is On with two On children, given an Off child,
            /// becomes Indeterminate.
            /// </summary>
            private void AddChildItem(CheckableItem newChildItem)
            {
                childrenItems.Add(newChildItem);
                countOfChildrenWithState[(int)newChildItem.ToggleState]++;

                if (newChildItem.ToggleState == ToggleState)
                    return;
                if (childrenItems.Count == 1)
                    ToggleState = newChildItem.ToggleState;
                else
                    UpdateToogleStateRegardChildrenStateCount();
            }

            /// <summary>
            /// Any Indeterminate child, or any mix of On and Off, makes this item Indeterminate. If
            /// every child is On, the item is On, and otherwise it is Off. Children are never
            /// rewritten here (notifyChildren is false), but the parent is told so the recount can
            /// climb the tree.
            /// </summary>
            private void UpdateToogleStateRegardChildrenStateCount()
            {
                var countOfAllChild = childrenItems.Count;

                if (0 < countOfChildrenWithState[(int) ToggleState.Indeterminate] ||
                    0 < countOfChildrenWithState[(int) ToggleState.On] && countOfChildrenWithState[(int) ToggleState.On] < countOfAllChild ||
                    0 < countOfChildrenWithState[(int) ToggleState.Off] && countOfChildrenWithState[(int) ToggleState.Off] < countOfAllChild)
                    UpdateToogleState(ToggleState.Indeterminate, true, false);
                else if (countOfChildrenWithState[(int) ToggleState.On] == countOfAllChild)
                    UpdateToogleState(ToggleState.On, true, false);
                else
                    UpdateToogleState(ToggleState.Off, true, false);
            }
        }
        #endregion

        #region CheckboxWithTextCellElement class

        /// <summary>
        /// Data cell that paints its text shifted right and places a three-state checkbox bound to
        /// the row's CheckableItem.
        /// </summary>
        public class CheckboxWithTextCellElement : GridDataCellElement
        {
            /// <summary>
            /// Only clicks that carry MouseEventArgs toggle the box, so non-mouse clicks are
            /// ignored; the dialog handles the Space key itself. The box is themed as an ordinary
            /// RadCheckBoxElement.
            /// </summary>
            private class MyCheckBoxElement : RadCheckBoxElement
            {
                protected override void OnClick(EventArgs e)
                {
                    if (e is MouseEventArgs)
                        base.OnClick(e);
                } 

                protected override Type ThemeEffectiveType => typeof(RadCheckBoxElement);
            }

            public CheckboxWithTextCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
            {
            }

            private MyCheckBoxElement checkBoxElement;

            protected override void CreateChildElements()
            {
                base.CreateChildElements();
                // Three-state so that a parent with mixed children can display Indeterminate, even
                // though user clicks are never allowed to land on it.
                checkBoxElement = new MyCheckBoxElement {IsThreeState = true};
                checkBoxElement.ToggleStateChanging += CheckBoxElementToggleStateChanging;
                checkBoxElement.ToggleStateChanged += CheckBoxElementOnToggleStateChanged;
                Children.Add(checkBoxElement);
            }

            /// <summary>
            /// Shared by every cell. While it is above zero, both toggle handlers ignore events, so
            /// that SetContent copying an item's state into the checkbox does not write back into
            /// the item.
            /// </summary>
            static int suspendProcessingToggleStateChanged;

            private void CheckBoxElementToggleStateChanging(object sender, StateChangingEventArgs args)
            {
                if (suspendProcessingToggleStateChanged > 0)
                    return;

                // A user click that cycles into Indeterminate is cancelled and replaced by Off.
                // Example: a box showing On is clicked and goes to Off, not to Indeterminate.
                if(args.NewValue == ToggleState.Indeterminate)
                {
                    args.Cancel = true;
                    if (sender is RadCheckBoxElement checkBox)
                        checkBox.ToggleState = ToggleState.Off;
                }
            }

            private void CheckBoxElementOnToggleStateChanged(object sender, StateChangedEventArgs args)
            {
                
                if (suspendProcessingToggleStateChanged > 0)
                    return;
                // Writes the new state into the bound item, cascading through the tree, then
                // refreshes the table so that other rows' checkboxes show their updated states.
                if (RowInfo.DataBoundItem is CheckableItem checkableItem
                    && ColumnInfo is CheckboxWithTextColumn)
                {
                    checkableItem.ToggleState = args.ToggleState;
                    TableElement.Update(GridUINotifyAction.DataChanged);
                }
            }
            /// <summary>
            /// Runs whenever the cell is bound to a row, so a reused cell picks up the current
            /// item's state with its handlers suppressed.
            /// </summary>
            public override void SetContent()
            {
                base.SetContent();
                if (RowInfo is GridViewDataRowInfo dataRow
                    && dataRow.DataBoundItem is CheckableItem item)
                {
                    Interlocked.Increment(ref suspendProcessingToggleStateChanged);
                    checkBoxElement.ToggleState = item.ToggleState;
                    Interlocked.Decrement(ref suspendProcessingToggleStateChanged);
                }
            }

            protected override Telerik.WinControls.Primitives.TextParams CreateTextParams()
            {
                var textParams = base.CreateTextParams();
                // Leaves 18 pixels at the left of the cell for the checkbox.
                textParams.paintingRectangle.X += 18;
                return textParams;
            }

            protected override Type ThemeEffectiveType => typeof(GridDataCellElement);

            /// <summary>
            /// Detaches the handlers that were attached in CreateChildElements.
            /// </summary>
            protected override void DisposeManagedResources()
            {
                checkBoxElement.ToggleStateChanging -= CheckBoxElementToggleStateChanging;
                checkBoxElement.ToggleStateChanged -= CheckBoxElementOnToggleStateChanged;
                base.DisposeManagedResources();
            }

            /// <summary>
            /// A cell element can be reused only for a CheckboxWithTextColumn in a data row.
            /// </summary>
            public override bool IsCompatible(GridViewColumn data, object context)
            {
                return data is CheckboxWithTextColumn && context is GridDataRowElement;
            }
        }



        #endregion

        private readonly RadWaitingBar waitingBar;
        private readonly GridViewTextBoxColumn partitionSizeColumn;
        /// <summary>
        /// Null until the dialog closes, when the closing handler fills it.
        /// </summary>
        public List<AndroidPartitionInfo> SelectedPartitions;
        private MobileDevice currentMobileDevice;
        private MobileDeviceDispatcher mobileDeviceDispatcher;
        readonly CheckboxWithTextColumn partitionColumn;
        /// <summary>
        /// Partition paths to preselect; FillTable treats null as an empty list, which starts every
        /// item On.
        /// </summary>
        private List<string> selectedPartitionPaths;
        private IContainer components;
        private RadPanel pnExtraOptions;
        private RadButton btOK;
        private RadButton btCancel;
        private RadGridView gvPartitions;

        /// <summary>
        /// Flat rows become a tree through a self-reference from Id to ParentId. The Id and
        /// ParentId columns are hidden but still added, because the relation reads them.
        /// AutoGenerateColumns is off, so only these five columns appear.
        /// </summary>
        public AdvanceAndroidDdBackupOptionsDialog() : base("AdvanceAndroidDdBackupOptionsDialog")
        {
            InitializeComponent();

            Icon = Program.BrandManager.ApplicationIcon;
            Text = Terms.AdvancedRootedAndroidDdBackupOptions;

            waitingBar = new RadWaitingBar {AssociatedControl = gvPartitions};
            gvPartitions.Relations.AddSelfReference(gvPartitions.MasterTemplate, "Id", "ParentId");
            gvPartitions.AutoGenerateColumns = false;
            partitionColumn = new CheckboxWithTextColumn
            {
                HeaderTextAlignment = ContentAlignment.MiddleCenter,
                HeaderText = Terms.Partition,
                Width = 200,
                FieldName = "ShortPath",
            };

            var partitionNameColumn = new GridViewTextBoxColumn
            {
                HeaderTextAlignment = ContentAlignment.MiddleCenter,
                TextAlignment = ContentAlignment.MiddleLeft,
                HeaderText = Terms.Name,
                Width = 100,
                FieldName = "Name"
            };

            partitionSizeColumn = new GridViewTextBoxColumn
            {
                HeaderTextAlignment = ContentAlignment.MiddleCenter,
                TextAlignment = ContentAlignment.MiddleRight,
                HeaderText = Terms.Size,
                Width = 70,
                FieldName = "Size"
            };

            var idColumn = new GridViewTextBoxColumn
            {
                HeaderTextAlignment = ContentAlignment.MiddleCenter,
                TextAlignment = ContentAlignment.MiddleRight,
                HeaderText = "Id",
                Width = 100,
                FieldName = "Id",
                IsVisible = false,
            };

            var parentIdColumn = new GridViewTextBoxColumn
            {
                HeaderTextAlignment = ContentAlignment.MiddleCenter,
                TextAlignment = ContentAlignment.MiddleRight,
                HeaderText = "ParentId",
                Width = 100,
                FieldName = "ParentId",
                IsVisible = false,
            };

            gvPartitions.Columns.AddRange(partitionColumn, partitionNameColumn, partitionSizeColumn, idColumn, parentIdColumn);
            // Tree expander glyphs are drawn in the partition column, next to the checkbox.
            gvPartitions.MasterTemplate.SelfReferenceExpanderColumn = partitionColumn;
            gvPartitions.KeyDown += RadGridViewKeyDown;
            gvPartitions.CellFormatting += RadGridViewOnCellFormatting;

            FormClosing += AdvanceAndroidDdBackupOptions_FormClosing;
        }

        /// <summary>
        /// Runs on every close, whatever the DialogResult. It keeps items that are On and whose
        /// parent is not On, so a fully checked parent stands for all of its children. Example:
        /// parent On with all children On yields only the parent; parent Indeterminate with one
        /// child On yields only that child.
        /// </summary>
        private void AdvanceAndroidDdBackupOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            SelectedPartitions = gvPartitions.Rows.Select(row => row.DataBoundItem).OfType<CheckableItem>()
                .Where(item => item.ToggleState == ToggleState.On
                && (item.ParentItem == null || item.ParentItem.ToggleState != ToggleState.On))
                .Select(item => item.Partition).ToList();
        }

        /// <summary>
        /// Shows sizes in readable form through FileSizeHelper, with the exact byte count in the
        /// tooltip; values that are not long are left as they are.
        /// </summary>
        private void RadGridViewOnCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.Column == partitionSizeColumn)
            {
                var filesSize = e.CellElement.Value as long?;
                if (filesSize != null)
                {
                    e.CellElement.Text = FileSizeHelper.FormatSizeValue(filesSize.Value);
                    e.CellElement.ToolTipText = $"{filesSize.Value} bytes";
                }
            }
        }

        /// <summary>
        /// Space toggles every selected row's item. Because toggles cascade, the outcome depends on
        /// the order in which rows are visited. Example: a parent and its child are both On and
        /// both selected; the parent turns Off and takes the child with it, then the child toggles
        /// back On, leaving the parent Indeterminate if it has other children.
        /// </summary>
        private void RadGridViewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                foreach (GridViewRowInfo info in gvPartitions.SelectedRows)
                {
                    CheckableItem item = info.DataBoundItem as CheckableItem;
                    if (item != null)
                        item.Toggle();
                }

                gvPartitions.TableElement.Update(GridUINotifyAction.DataChanged);
            }
        }

        /// <summary>
        /// Stores the device and dispatcher that the event handler later needs. If partition info
        /// is cached, it fills the table at once; otherwise it subscribes and shows the waiting
        /// bar.
        /// </summary>
        public void FillForm(
            MobileDevice mobileDevice,
            MobileDeviceDispatcher mobileDeviceDispatcher,
            List<string> selectedPartitionPaths)
        {
            this.selectedPartitionPaths = selectedPartitionPaths;
            bool isRooted = mobileDevice.IsRooted;

            currentMobileDevice = mobileDevice;
            this.mobileDeviceDispatcher = mobileDeviceDispatcher;
            List<AndroidPartitionInfo> partitionsTable = mobileDeviceDispatcher.GetAndroidPartitionInfoOfDevice(mobileDevice.Serial);
            if (partitionsTable == null)
            {
                mobileDeviceDispatcher.AddedAndroidPartitionInfo += MobileDeviceDispatcherAddedAndroidPartitionInfo;
                waitingBar.StartWaiting();
            }
            else
            {
                FillTable(partitionsTable);
                return;
            }

            // Checks again after subscribing, in case the info arrived between the first lookup
            // and the subscription; if so, it unsubscribes and fills the table directly.
            partitionsTable = mobileDeviceDispatcher.GetAndroidPartitionInfoOfDevice(mobileDevice.Serial);
            if (partitionsTable != null)
            {
                mobileDeviceDispatcher.AddedAndroidPartitionInfo -= MobileDeviceDispatcherAddedAndroidPartitionInfo;
                FillTable(partitionsTable);
            }
        }

        /// <summary>
        /// Binds a fresh data source built from the current preselected paths, expands all rows,
        /// then stops the waiting bar started by FillForm.
        /// </summary>
        private void FillTable(List<AndroidPartitionInfo> partitionsTable)
        {
            var dataSource = CheckableItem.GenerateDataSource(partitionsTable, selectedPartitionPaths ?? new List<string>());
            gvPartitions.DataSource = dataSource;
            ExpandAllRows(gvPartitions.MasterTemplate, true);
            waitingBar.StopWaiting();
        }

        /// <summary>
        /// Sets each row of the template and then walks child templates recursively.
        /// </summary>
        private void ExpandAllRows(GridViewTemplate template, bool expanded)
        {
            foreach (GridViewRowInfo row in template.Rows)
            {
                row.IsExpanded = expanded;
            }

            if (template.Templates.Count > 0)
            {
                foreach (GridViewTemplate childTemplate in template.Templates)
                {
                    ExpandAllRows(childTemplate, true);
                }
            }
        }

        /// <summary>
        /// The update runs through InvokeIfRequired. Notifications for other device serials, or
        /// carrying a null list, are ignored and the subscription stays in place; the first
        /// matching list unsubscribes the handler and fills the table.
        /// </summary>
        private void MobileDeviceDispatcherAddedAndroidPartitionInfo(
            string serialNumber, List<AndroidPartitionInfo> androidPartitionsInfo)
        {
            this.InvokeIfRequired(() =>
            {
                if (currentMobileDevice.Serial.Equals(serialNumber) && androidPartitionsInfo != null)
                {
                    mobileDeviceDispatcher.AddedAndroidPartitionInfo -= MobileDeviceDispatcherAddedAndroidPartitionInfo;
                    FillTable(androidPartitionsInfo);
                }
            });
        }

        /// <summary>
        /// Disposes the designer components container when disposing, then lets the base form
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
