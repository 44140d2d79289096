/*
 * Stacks a list of controls vertically inside a scrollable panel and stretches each one to the
 * panel's width. Assigning Items copies the sequence and lays everything out again. Resizing the
 * panel recomputes only the widths, because positions do not depend on width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fennetor.Threading;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
    public class PanelListControl : UserControl
    {
        /// <summary>
        /// The scrollable panel's inner container. Items are added here so that they scroll with
        /// it.
        /// </summary>
        Control _containerControl;
        private IContainer components;
        private RadScrollablePanel pnContainer;

        public PanelListControl()
        {
            InitializeComponent();

            _containerControl = pnContainer.PanelContainer;
            _containerControl.Resize += OnFilterContainerSizeChanged;
        }

        /// <summary>
        /// A private copy of the assigned sequence. Its order is the top-to-bottom order on screen.
        /// </summary>
        System.Collections.Generic.List<Control> _items = new System.Collections.Generic.List<Control>();
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public System.Collections.Generic.IEnumerable<Control> Items
        {
            get { return _items; }
            set
            {
                // A null value makes the List constructor throw before the layout changes.
                _items = new System.Collections.Generic.List<Control>(value);
                ArrangeFilters();
            }
        }

        /// <summary>
        /// Client width minus the left and right margins and 2 more pixels; 415 - 3 - 3 - 2 gives
        /// 407.
        /// </summary>
        private void SetFilterInfoWidth(Control itemControl)
        {
            itemControl.Width = _containerControl.ClientRectangle.Width - itemControl.Margin.Right - itemControl.Margin.Left - 2;
        }

        /// <summary>
        /// Removes the previous children, then places the items from the top down. Each item starts
        /// at its left margin, and the next one begins below its height plus its bottom margin, so
        /// two items 30 high with a bottom margin of 3 land at y 0 and 33. Top margins are not
        /// added.
        /// </summary>
        private void ArrangeFilters()
        {
            int offsetY = 0;
            _containerControl.SuspendLayout();
            _containerControl.Controls.Clear();
            foreach (var item in _items)
            {
                item.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                item.Location = new Point(item.Margin.Left, offsetY);
                SetFilterInfoWidth(item);
                _containerControl.Controls.Add(item);
                offsetY += item.Height + item.Margin.Bottom;
            }
            _containerControl.ResumeLayout();
        }

        /// <summary>
        /// Only the widths follow a resize. ArrangeFilters anchors the items left and top, so their
        /// positions stay where they are.
        /// </summary>
        private void OnFilterContainerSizeChanged(object sender, EventArgs e)
        {
            EvidenceCenter.Helpers.ExceptionHelper.SafeLoggedHandler(() => _items.ForEach(SetFilterInfoWidth));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnContainer = new RadScrollablePanel();
            ((ISupportInitialize)(this.pnContainer)).BeginInit();
            this.pnContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnContainer
            // 
            this.pnContainer.Dock = DockStyle.Fill;
            this.pnContainer.Location = new Point(0, 0);
            this.pnContainer.Name = "pnContainer";
            this.pnContainer.Padding = new Padding(0);
            // 
            // pnContainer.PanelContainer
            // 
            this.pnContainer.PanelContainer.Location = new Point(0, 0);
            this.pnContainer.PanelContainer.Size = new Size(415, 162);
            this.pnContainer.Size = new Size(415, 162);
            this.pnContainer.TabIndex = 0;
            this.pnContainer.Text = "radScrollablePanel1";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnContainer.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // 
            // PanelListControl
            // 
            this.Controls.Add(this.pnContainer);
            this.Name = "PanelListControl";
            this.Size = new Size(415, 162);
            ((ISupportInitialize)(this.pnContainer)).EndInit();
            this.pnContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
