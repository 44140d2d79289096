// Stand-in for Telerik UI for WinForms (RadRichTextEditor and the Telerik.WinForms.Documents
// types its designers set): a read-mostly WinForms RichTextBox.
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;

namespace Telerik.WinForms.Documents.Model
{
    public enum DocumentLayoutMode { Flow, Paged }
}

namespace Telerik.WinForms.Documents.UI
{
    public enum HyperlinkNavigationMode { Click, CtrlClick }
}

namespace Telerik.WinControls.RichTextEditor.UI
{
    public enum ScrollBarVisibility { Disabled, Auto, Hidden, Visible }
}

namespace Telerik.WinForms.RichTextEditor
{
    /// <summary>Inner element of RadRichTextEditor; BackColor colours the editor's text area.</summary>
    public class RadRichTextBox : VisualElement
    {
        internal Action<Color> BackColorTarget;
        private Color backColor;

        public new Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                BackColorTarget?.Invoke(value);
            }
        }

        public Color BorderColor { get; set; }
        public Telerik.WinControls.RichTextEditor.UI.ScrollBarVisibility HorizontalScrollBarVisibility { get; set; }
        public Telerik.WinControls.RichTextEditor.UI.ScrollBarVisibility VerticalScrollBarVisibility { get; set; }
        public Telerik.WinForms.Documents.UI.HyperlinkNavigationMode HyperlinkNavigationMode { get; set; }
        public bool IsContextMenuEnabled { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsSelectionMiniToolBarEnabled { get; set; }
        public Telerik.WinForms.Documents.Model.DocumentLayoutMode? LayoutMode { get; set; }
        public Color SelectionFillColor { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    public class ImageSelectionAdornerSettings
    {
        public bool CanDrag { get; set; }
        public bool CanResize { get; set; }
        public bool CanRotate { get; set; }
    }

    /// <summary>
    /// Rich text editor; Text is shown as plain text with its HTML tags removed, and links open on
    /// click (DetectUrls).
    /// </summary>
    public class RadRichTextEditor : RadControl
    {
        private static readonly System.Text.RegularExpressions.Regex MarkupTag =
            new System.Text.RegularExpressions.Regex("<[^>]*>");
        private readonly RichTextBox box;
        private string text = string.Empty;

        public RadRichTextEditor()
        {
            box = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None, DetectUrls = true };
            box.LinkClicked += (sender, e) =>
            {
                // Links open only in Click mode; with CtrlClick this stub never opens them, unlike
                // Telerik, which opens them on Ctrl+click.
                if (HyperlinkNavigationMode == Telerik.WinForms.Documents.UI.HyperlinkNavigationMode.Click)
                    System.Diagnostics.Process.Start(e.LinkText);
            };
            Controls.Add(box);
            var element = new Telerik.WinForms.RichTextEditor.RadRichTextBox { BackColorTarget = color => box.BackColor = color };
            RootElement.Children.Add(element);
            ImageSelectionAdornerSettings = new ImageSelectionAdornerSettings();
        }

        public override string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                box.Text = MarkupTag.Replace(text.Replace("<br>", "\n").Replace("<br/>", "\n").Replace("</p>", "\n"), string.Empty);
            }
        }

        public Color BorderColor { get; set; }
        public Color CaretColor { get; set; }
        public float CaretWidth { get; set; }
        public Telerik.WinForms.Documents.UI.HyperlinkNavigationMode HyperlinkNavigationMode { get; set; }
        /// <summary>
        /// Only stored here, whereas Telerik shows or hides the editor's context menu by this flag.
        /// </summary>
        public bool IsContextMenuEnabled { get; set; }

        public bool IsReadOnly
        {
            get { return box.ReadOnly; }
            set { box.ReadOnly = value; }
        }

        public bool IsSelectionMiniToolBarEnabled { get; set; }
        public Telerik.WinForms.Documents.Model.DocumentLayoutMode? LayoutMode { get; set; }
        public Color SelectionFill { get; set; }
        public ImageSelectionAdornerSettings ImageSelectionAdornerSettings { get; private set; }
    }

    /// <summary>Item of a RadLayoutControl: the control it shows.</summary>
    public class LayoutControlItem
    {
        public Control AssociatedControl { get; set; }
    }

    /// <summary>Layout control: its items' controls are stacked to fill it.</summary>
    public class RadLayoutControl : RadControl
    {
        public bool AllowCustomize { get; set; }
        public bool AllowHiddenItems { get; set; }

        public void AddItem(LayoutControlItem item)
        {
            Controls.Add(item.AssociatedControl);
        }
    }
}
