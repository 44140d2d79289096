using System;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.Annotations;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Controls
{
    public class LinkLabel : RadLabel
    {
        /// <summary>
        /// Static and shared by every instance, so no instance may dispose it.
        /// </summary>
        private static readonly Font DefaultLinkFont =
            new Font("Segoe UI", 8.25f, FontStyle.Bold | FontStyle.Underline);

        public static readonly Color DefaultLinkForeColor = Color.Blue;
        public static readonly Color DefaultHoverColor = Color.Red;
        public static readonly Color DefaultVisitColor = Color.Purple;

        private bool isVisited;

        /// <summary>
        ///   Initializes a new instance of the <see cref="LinkLabel"/> class.
        /// </summary>
        public LinkLabel()
        {
            ForeColor = DefaultLinkForeColor;
            Cursor = Cursors.Hand;
            Font = DefaultLinkFont;
        }

        [UsedImplicitly]
        protected override void OnLoad(Size desiredSize)
        {
            base.OnLoad(desiredSize);
            // Reapplies the link font, replacing any font set during load.
            Font = DefaultLinkFont;
        }

        /// <summary>
        ///   Gets or sets value indicating whether link has been visited.
        /// </summary>
        public bool IsVisited
        {
            get { return isVisited; }
            set
            {
                isVisited = value;
                // Updates the color at once, even while the mouse is over the link.
                ForeColor = GetVisitStateColor();
            }
        }

        private Color GetVisitStateColor()
        {
            return isVisited ? DefaultVisitColor : DefaultLinkForeColor;
        }

        /// <summary>
        /// The OnMouseEnter event handler.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // Highlight active link, visited or unvisited
            if (Enabled)
            {
                // Hover color applies only to enabled links; disabled ones keep their current
                // color.
                ForeColor = DefaultHoverColor;
            }

            base.OnMouseEnter(e);
        }

        /// <summary>
        /// The OnMouseLeave event handler.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Mouse has left the link. Set colour to based on visited 
            if (Enabled)
            {
                ForeColor = GetVisitStateColor();
            }

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// The OnClick event handler.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnClick(EventArgs e)
        {
            // Called only when the mouse has been clicked down and up over the control 
            var arg = e as MouseEventArgs;
            // Only a left mouse click marks the link visited. A click whose args are not
            // MouseEventArgs leaves it unchanged.
            if (Enabled && arg != null && arg.Button == MouseButtons.Left)
            {
                // Set link to visited
                IsVisited = true;
            }

            base.OnClick(e);
        }
    }

    
}
