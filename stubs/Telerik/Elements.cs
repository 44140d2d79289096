// Stand-in for Telerik UI for WinForms (Telerik.WinControls): the element tree (RadElement and the
// elements the designers reach through GetChildAt), enums and ThemeResolutionService.
// Elements only hold their values; the WinForms control that owns them does the drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }

    public enum RadDropDownStyle { DropDown, DropDownList }

    public enum RadAutoSizeMode { Auto, FitToAvailableSize, WrapAroundChildren }

    /// <summary>Children of an element.</summary>
    public class RadElementCollection : List<RadElement>
    {
        private readonly RadElement owner;

        public RadElementCollection(RadElement owner)
        {
            this.owner = owner;
        }

        public new void Add(RadElement element)
        {
            element.Parent = owner;
            base.Add(element);
            owner.OnChildAdded(element);
        }
    }

    /// <summary>Base of the element tree: layout values and children.</summary>
    public class RadElement : IDisposable
    {
        private ElementVisibility visibility;

        public RadElement()
        {
            Children = new RadElementCollection(this);
        }

        public string Name { get; set; }
        public RadElement Parent { get; internal set; }
        public RadElementCollection Children { get; private set; }
        public Size Size { get; set; }
        public Size MaxSize { get; set; }
        public Padding Margin { get; set; }
        public Padding Padding { get; set; }
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public object Tag { get; set; }

        public ElementVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                OnVisibilityChanged();
            }
        }

        /// <summary>Child at index, or null when there is none.</summary>
        public RadElement GetChildAt(int index)
        {
            return index >= 0 && index < Children.Count ? Children[index] : null;
        }

        protected virtual void OnVisibilityChanged()
        {
        }

        protected internal virtual void OnChildAdded(RadElement child)
        {
        }

        /// <summary>Telerik builds child elements here; subclasses add theirs.</summary>
        protected virtual void CreateChildElements()
        {
        }

        /// <summary>Runs CreateChildElements once, as Telerik does when an element is first used.</summary>
        protected void EnsureChildElements()
        {
            if (childElementsCreated)
                return;
            childElementsCreated = true;
            CreateChildElements();
        }

        private bool childElementsCreated;

        protected virtual Type ThemeEffectiveType => GetType();

        protected virtual void DisposeManagedResources()
        {
        }

        public void Dispose()
        {
            DisposeManagedResources();
        }
    }

    /// <summary>Element with colours and font.</summary>
    public class VisualElement : RadElement
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
    }

    /// <summary>Root of a control's element tree.</summary>
    public class RootRadElement : VisualElement
    {
        public bool ApplyShapeToControl { get; set; }
    }

    /// <summary>
    /// Stand-in for the Telerik theme service: only the application theme name is kept. The
    /// stand-in reads no theme packages (.tssp), so loading one always fails.
    /// </summary>
    public static class ThemeResolutionService
    {
        public static string ApplicationThemeName { get; set; }

        /// <summary>Always false: no theme package can be loaded.</summary>
        public static bool LoadPackageResource(string resourcePath)
        {
            return false;
        }
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.Data
{
    /// <summary>Property name and direction: items are grouped or sorted by their value for that name.</summary>
    public class DescriptorCollection : List<KeyValuePair<string, System.ComponentModel.ListSortDirection>>
    {
        internal Action Changed;

        public void Add(string propertyName, System.ComponentModel.ListSortDirection direction)
        {
            Add(new KeyValuePair<string, System.ComponentModel.ListSortDirection>(propertyName, direction));
            Changed?.Invoke();
        }

        public new void Clear()
        {
            base.Clear();
            Changed?.Invoke();
        }
    }

    /// <summary>Grouping of a list view.</summary>
    public class GroupDescriptorCollection : DescriptorCollection
    {
    }

    /// <summary>Sorting of a list view.</summary>
    public class SortDescriptorCollection : DescriptorCollection
    {
    }
}

namespace Telerik.WinControls.Primitives
{
    /// <summary>Border of a panel; its Visibility hides the owner's border.</summary>
    public class BorderPrimitive : VisualElement
    {
        internal Action VisibilityChanged;

        protected override void OnVisibilityChanged()
        {
            VisibilityChanged?.Invoke();
        }
    }

    /// <summary>Text of an element; measures with GDI+.</summary>
    public class TextPrimitive : VisualElement
    {
        internal Func<string> TextSource;
        internal Action<string> TextTarget;
        private string text;

        public string Text
        {
            get { return TextSource != null ? TextSource() : text; }
            set
            {
                text = value;
                TextTarget?.Invoke(value);
            }
        }

        /// <summary>Size of the text laid out within the given width and height.</summary>
        public SizeF GetTextSize(SizeF availableSize)
        {
            var font = Font ?? Control.DefaultFont;
            var proposed = new Size((int)Math.Min(availableSize.Width, int.MaxValue),
                availableSize.Height >= int.MaxValue ? int.MaxValue : (int)availableSize.Height);
            var size = TextRenderer.MeasureText(Text ?? string.Empty, font, proposed, TextFormatFlags.WordBreak);
            return new SizeF(size.Width + Margin.Horizontal, size.Height + Margin.Vertical);
        }
    }

    /// <summary>What a cell hands to its painter.</summary>
    public class TextParams
    {
        public RectangleF paintingRectangle;
        public string text;
    }
}
