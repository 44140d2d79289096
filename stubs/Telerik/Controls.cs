// Stand-in for Telerik UI for WinForms (Telerik.WinControls.UI): the Rad* controls Evidence Center
// uses, each a plain WinForms control with the Telerik members its callers read and write.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    /// <summary>Base of Rad controls that have no WinForms counterpart.</summary>
    public class RadControl : Control, ISupportInitialize
    {
        public RadControl()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; private set; }
        /// <summary>
        /// ThemeName is only stored in these stubs; Telerik applies the named theme to the control.
        /// </summary>
        public string ThemeName { get; set; }
        public bool UseCompatibleTextRendering { get; set; }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>Form with a Telerik element root (shape and maximum size are kept, not applied).</summary>
    public class RadForm : Form, ISupportInitialize
    {
        public RadForm()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; private set; }
        public string ThemeName { get; set; }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    /// <summary>Element of a label; LabelText is the label's own text.</summary>
    public class RadLabelElement : VisualElement
    {
        public TextPrimitive LabelText { get; internal set; }
    }

    /// <summary>Label.</summary>
    public class RadLabel : Label, ISupportInitialize
    {
        private bool loaded;

        public RadLabel()
        {
            RootElement = new RootRadElement();
            LabelElement = new RadLabelElement();
            LabelElement.LabelText = new TextPrimitive
            {
                TextSource = () => Text,
                TextTarget = value => Text = value
            };
            RootElement.Children.Add(LabelElement);
            LabelElement.Children.Add(LabelElement.LabelText);
            AutoSize = true;
        }

        public RootRadElement RootElement { get; private set; }
        public RadLabelElement LabelElement { get; private set; }
        public string ThemeName { get; set; }

        public ContentAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            LabelElement.LabelText.Font = Font;
            base.OnFontChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (loaded)
                return;
            loaded = true;
            OnLoad(Size);
        }

        /// <summary>Called once, when the control is first shown.</summary>
        protected virtual void OnLoad(Size desiredSize)
        {
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    /// <summary>Push button; IButtonControl comes with Button.</summary>
    public class RadButton : Button, ISupportInitialize
    {
        public RadButton()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; private set; }
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    /// <summary>Element of a panel: its colours paint the panel, its Border hides the frame.</summary>
    public class RadPanelElement : VisualElement
    {
        /// <summary>
        /// These colours are only stored in this stub and never painted; in Telerik they are the
        /// further colours of a gradient background.
        /// </summary>
        public Color BackColor2 { get; set; }
        public Color BackColor3 { get; set; }
        public Color BackColor4 { get; set; }
        public BorderPrimitive Border { get; internal set; }
    }

    /// <summary>Panel with a one-pixel frame that the border element can hide.</summary>
    public class RadPanel : Panel, ISupportInitialize
    {
        public RadPanel()
        {
            RootElement = new RootRadElement();
            PanelElement = new RadPanelElement();
            PanelElement.Border = new BorderPrimitive { VisibilityChanged = Invalidate };
            RootElement.Children.Add(PanelElement);
            PanelElement.Children.Add(new TextPrimitive());
            PanelElement.Children.Add(PanelElement.Border);
        }

        public RootRadElement RootElement { get; private set; }
        public RadPanelElement PanelElement { get; private set; }
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (PanelElement.Border.Visibility == ElementVisibility.Visible)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    /// <summary>Scrolling panel: PanelContainer is the inner panel that holds the content.</summary>
    public class RadScrollablePanel : RadPanel
    {
        public RadScrollablePanel()
        {
            PanelContainer = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(PanelContainer);
        }

        public Panel PanelContainer { get; private set; }
    }

    /// <summary>Header of a group box: its text and extra elements (a check box in this program).</summary>
    public class GroupBoxHeader : VisualElement
    {
        public TextPrimitive TextPrimitive { get; internal set; }
        public VisualElement ImageAndTextLayout { get; internal set; }
    }

    public class GroupBoxElement : VisualElement
    {
        public GroupBoxHeader Header { get; internal set; }
    }

    /// <summary>
    /// Group box. A RadCheckBoxElement added to the header is shown as a real check box in the
    /// header's place; hiding ImageAndTextLayout hides the caption.
    /// </summary>
    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        public RadGroupBox()
        {
            RootElement = new RootRadElement();
            GroupBoxElement = new GroupBoxElement();
            var header = new HeaderElement(this);
            header.TextPrimitive = new TextPrimitive { TextSource = () => Text, TextTarget = value => Text = value };
            header.ImageAndTextLayout = new LayoutElement(this);
            GroupBoxElement.Header = header;
            RootElement.Children.Add(GroupBoxElement);
            GroupBoxElement.Children.Add(header);
        }

        public RootRadElement RootElement { get; private set; }
        public GroupBoxElement GroupBoxElement { get; private set; }
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        private bool captionHidden;
        private bool paintingWithoutCaption;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!captionHidden)
            {
                base.OnPaint(e);
                return;
            }
            // Setting Text repaints at once (Mono): those nested paints are skipped, the outer
            // one draws the box without its caption.
            if (paintingWithoutCaption)
                return;
            paintingWithoutCaption = true;
            try
            {
                var text = Text;
                Text = string.Empty;
                base.OnPaint(e);
                Text = text;
            }
            finally
            {
                paintingWithoutCaption = false;
            }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        private class HeaderElement : GroupBoxHeader
        {
            private readonly RadGroupBox owner;

            public HeaderElement(RadGroupBox owner)
            {
                this.owner = owner;
            }

            protected internal override void OnChildAdded(RadElement child)
            {
                var checkBoxElement = child as RadCheckBoxElement;
                if (checkBoxElement == null)
                    return;
                var checkBox = checkBoxElement.CreateHostControl();
                checkBox.Location = new Point(8, 0);
                owner.Controls.Add(checkBox);
                checkBox.BringToFront();
            }
        }

        private class LayoutElement : VisualElement
        {
            private readonly RadGroupBox owner;

            public LayoutElement(RadGroupBox owner)
            {
                this.owner = owner;
            }

            protected override void OnVisibilityChanged()
            {
                owner.captionHidden = Visibility != ElementVisibility.Visible;
                owner.Invalidate();
            }
        }
    }

    public enum ScrollState { AutoHide, AlwaysHide, AlwaysShow }

    /// <summary>Text box.</summary>
    public class RadTextBox : TextBox, ISupportInitialize
    {
        public RadTextBox()
        {
            RootElement = new RootRadElement();
            TextBoxElement = new RadTextBoxElement();
            RootElement.Children.Add(TextBoxElement);
        }

        public RootRadElement RootElement { get; private set; }
        public RadTextBoxElement TextBoxElement { get; private set; }
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public class RadTextBoxElement : VisualElement
    {
    }

    /// <summary>View part of a text box element (margins and alignment of the text).</summary>
    public class TextBoxViewElement : VisualElement
    {
        public ContentAlignment Alignment { get; set; }
        public ContentAlignment TextAlignment { get; set; }
    }

    /// <summary>Element of RadTextBoxControl: what it draws, and its view.</summary>
    public class RadTextBoxControlElement : VisualElement
    {
        public bool DrawFill { get; set; }
        public bool DrawBorder { get; set; }
        public bool DrawBackgroundImage { get; set; }
        public bool DrawImage { get; set; }
        /// <summary>
        /// TextAlignment is only stored in this stub; Telerik aligns the text box's text by it.
        /// </summary>
        public ContentAlignment TextAlignment { get; set; }
        public TextBoxViewElement ViewElement { get; internal set; }
    }

    /// <summary>Text box drawn by Telerik; here a borderless-capable TextBox.</summary>
    public class RadTextBoxControl : TextBox, ISupportInitialize
    {
        public RadTextBoxControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            RootElement = new RootRadElement();
            TextBoxElement = new RadTextBoxControlElement();
            TextBoxElement.ViewElement = new TextBoxViewElement();
            RootElement.Children.Add(TextBoxElement);
            TextBoxElement.Children.Add(TextBoxElement.ViewElement);
        }

        public RootRadElement RootElement { get; private set; }
        public RadTextBoxControlElement TextBoxElement { get; private set; }
        public string ThemeName { get; set; }

        public bool IsReadOnly
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }

        /// <summary>
        /// Scroll bar states are stored but not applied in this stub: the TextBox keeps its own
        /// ScrollBars setting, while Telerik shows or hides the bars by these states.
        /// </summary>
        public ScrollState HorizontalScrollBarState { get; set; }
        public ScrollState VerticalScrollBarState { get; set; }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
            // The draw flags are read only here, once. In this stub, changing DrawBorder or
            // DrawFill after EndInit leaves the border as it is, while Telerik redraws at once.
            if (!TextBoxElement.DrawBorder && !TextBoxElement.DrawFill)
                BorderStyle = BorderStyle.None;
        }
    }

    public delegate void StateChangingEventHandler(object sender, StateChangingEventArgs args);

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    public class StateChangingEventArgs : CancelEventArgs
    {
        public StateChangingEventArgs(ToggleState oldValue, ToggleState newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public ToggleState OldValue { get; private set; }
        public ToggleState NewValue { get; private set; }
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState toggleState)
        {
            ToggleState = toggleState;
        }

        public ToggleState ToggleState { get; private set; }
    }

    /// <summary>
    /// Check box element: holds the toggle state and raises ToggleStateChanging (which may
    /// cancel), ToggleStateChanged and CheckStateChanged. A click moves Off → On (→ Indeterminate
    /// when three-state) → Off.
    /// </summary>
    public class RadCheckBoxElement : VisualElement
    {
        private ToggleState toggleState;
        private string text;
        private CheckBox host;

        public event StateChangingEventHandler ToggleStateChanging;
        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler CheckStateChanged;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (host != null)
                    host.Text = value;
            }
        }

        public bool IsThreeState { get; set; }

        public ToggleState ToggleState
        {
            get { return toggleState; }
            set
            {
                if (toggleState == value)
                    return;
                var changing = new StateChangingEventArgs(toggleState, value);
                ToggleStateChanging?.Invoke(this, changing);
                if (changing.Cancel)
                    return;
                toggleState = value;
                if (host != null)
                    host.CheckState = ToCheckState(value);
                ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(value));
                CheckStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Checked
        {
            get { return toggleState == ToggleState.On; }
            set { ToggleState = value ? ToggleState.On : ToggleState.Off; }
        }

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        /// <summary>Toggles the state, as a click on the box does.</summary>
        public void PerformClick(EventArgs e)
        {
            OnClick(e);
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (toggleState == ToggleState.Off)
                ToggleState = ToggleState.On;
            else if (toggleState == ToggleState.On && IsThreeState)
                ToggleState = ToggleState.Indeterminate;
            else
                ToggleState = ToggleState.Off;
        }

        internal static CheckState ToCheckState(ToggleState state)
        {
            return state == ToggleState.On ? CheckState.Checked
                : state == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        /// <summary>A WinForms check box that shows this element and passes its clicks to it.</summary>
        internal CheckBox CreateHostControl()
        {
            host = new CheckBox
            {
                Text = text,
                AutoSize = true,
                AutoCheck = false,
                ThreeState = IsThreeState,
                CheckState = ToCheckState(toggleState),
                Margin = Margin
            };
            host.Click += (sender, e) => OnClick(e);
            return host;
        }
    }

    /// <summary>
    /// Check box with Telerik's toggle-state members. Like Telerik's it is a RadControl (callers
    /// put it where a RadControl is expected), so it hosts a WinForms check box.
    /// </summary>
    public class RadCheckBox : RadControl
    {
        private readonly CheckBox box;

        public event EventHandler CheckStateChanged;

        public RadCheckBox()
        {
            box = new CheckBox { Dock = DockStyle.Fill };
            box.CheckStateChanged += (sender, e) => CheckStateChanged?.Invoke(this, e);
            box.Click += (sender, e) => OnClick(e);
            Controls.Add(box);
            Size = new Size(110, 18);
        }

        public bool Checked
        {
            get { return box.Checked; }
            set { box.Checked = value; }
        }

        public bool IsChecked
        {
            get { return box.Checked; }
            set { box.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return box.CheckState; }
            set { box.CheckState = value; }
        }

        public bool IsThreeState
        {
            get { return box.ThreeState; }
            set { box.ThreeState = value; }
        }

        public ToggleState ToggleState
        {
            get { return ToToggleState(box.CheckState); }
            set { box.CheckState = RadCheckBoxElement.ToCheckState(value); }
        }

        internal static ToggleState ToToggleState(CheckState state)
        {
            return state == CheckState.Checked ? ToggleState.On
                : state == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            box.Text = Text;
            var preferred = box.GetPreferredSize(Size.Empty);
            Size = new Size(Math.Max(Width, preferred.Width + 4), Math.Max(Height, preferred.Height));
            base.OnTextChanged(e);
        }
    }

    /// <summary>
    /// Radio button. Like Telerik's it is a RadControl (callers walk panels of them as RadControl),
    /// so it hosts a WinForms radio button; checking one unchecks its RadRadioButton siblings.
    /// CheckStateChanged and ToggleStateChanged are raised whenever the checked state changes.
    /// </summary>
    public class RadRadioButton : RadControl
    {
        private readonly RadioButton button;

        public event EventHandler CheckStateChanged;
        public event StateChangedEventHandler ToggleStateChanged;

        public RadRadioButton()
        {
            button = new RadioButton { AutoCheck = false, Dock = DockStyle.Fill };
            button.Click += (sender, e) =>
            {
                IsChecked = true;
                OnClick(e);
            };
            button.CheckedChanged += OnButtonCheckedChanged;
            Controls.Add(button);
            Size = new Size(110, 18);
        }

        public bool IsChecked
        {
            get { return button.Checked; }
            set { button.Checked = value; }
        }

        public ToggleState ToggleState
        {
            get { return IsChecked ? ToggleState.On : ToggleState.Off; }
            set { IsChecked = value == ToggleState.On; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            button.Text = Text;
            var preferred = button.GetPreferredSize(Size.Empty);
            Size = new Size(Math.Max(Width, preferred.Width + 4), Math.Max(Height, preferred.Height));
            base.OnTextChanged(e);
        }

        private void OnButtonCheckedChanged(object sender, EventArgs e)
        {
            if (button.Checked && Parent != null)
                foreach (Control sibling in Parent.Controls)
                    if (sibling != this && sibling is RadRadioButton other)
                        other.IsChecked = false;
            CheckStateChanged?.Invoke(this, e);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState));
        }
    }

    /// <summary>On/off switch.</summary>
    public class RadToggleSwitch : CheckBox, ISupportInitialize
    {
        public RadToggleSwitch()
        {
            Appearance = Appearance.Button;
        }

        public bool Value
        {
            get { return Checked; }
            set { Checked = value; }
        }

        /// <summary>Raised when Value changes.</summary>
        public event EventHandler ValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>Sets the switch; animation is not drawn here.</summary>
        public void Toggle(bool animate)
        {
            Checked = !Checked;
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public delegate void PositionChangedEventHandler(object sender, Data.PositionChangedEventArgs e);

    /// <summary>Drop-down list; SelectedIndexChanged carries the new position.</summary>
    public class RadDropDownList : ComboBox, ISupportInitialize
    {
        public RadDropDownList()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; private set; }
        public string ThemeName { get; set; }

        public new event PositionChangedEventHandler SelectedIndexChanged;

        public new RadDropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { base.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedIndexChanged?.Invoke(this, new Data.PositionChangedEventArgs(SelectedIndex));
        }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    /// <summary>Progress bar; Value1 is the progress (0..100).</summary>
    public class RadProgressBar : ProgressBar, ISupportInitialize
    {
        public int Value1
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    /// <summary>One moving indicator of a waiting bar.</summary>
    public class WaitingBarIndicatorElement : VisualElement
    {
    }

    public class WaitingBarIndicatorCollection : System.Collections.Generic.List<WaitingBarIndicatorElement>
    {
    }

    /// <summary>
    /// Waiting bar: a marquee progress bar that moves only between StartWaiting and StopWaiting.
    /// With an AssociatedControl it lies over that control while waiting.
    /// </summary>
    public class RadWaitingBar : ProgressBar, ISupportInitialize
    {
        private Control associatedControl;

        public RadWaitingBar()
        {
            Style = ProgressBarStyle.Marquee;
            MarqueeAnimationSpeed = 0;
            WaitingIndicators = new WaitingBarIndicatorCollection();
        }

        /// <summary>
        /// Colours, frame rate, indicator size, step and WaitingIndicators are stored but never
        /// read in this stub, while Telerik draws the indicators with them. Only WaitingSpeed
        /// reaches the marquee.
        /// </summary>
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public int WaitingAnimationFPS { get; set; }
        public Size WaitingIndicatorSize { get; set; }
        public WaitingBarIndicatorCollection WaitingIndicators { get; private set; }
        public int WaitingSpeed { get; set; }
        public int WaitingStep { get; set; }
        public bool IsWaiting { get; private set; }

        public Control AssociatedControl
        {
            get { return associatedControl; }
            set
            {
                associatedControl = value;
                Visible = false;
            }
        }

        public void StartWaiting()
        {
            IsWaiting = true;
            MarqueeAnimationSpeed = WaitingSpeed > 0 ? WaitingSpeed : 100;
            if (associatedControl == null)
                return;
            if (Parent != associatedControl)
                associatedControl.Controls.Add(this);
            Dock = DockStyle.Top;
            Visible = true;
            BringToFront();
        }

        public void StopWaiting()
        {
            IsWaiting = false;
            MarqueeAnimationSpeed = 0;
            if (associatedControl != null)
                Visible = false;
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }
}

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }
}
