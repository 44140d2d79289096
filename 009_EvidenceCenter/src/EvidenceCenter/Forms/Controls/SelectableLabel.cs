/*
 * Acts like a label whose text can be selected and copied, by hosting a read-only, multiline
 * RadTextBoxControl with fill, border and scroll bars turned off. Its own AutoSize, kept in a
 * separate field, makes the outer control take the inner box's size whenever either one resizes.
 * Text, Font and Click pass through to the inner box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Controls
{
  public class SelectableLabel : UserControl
  {
    private bool autoSize;
    private IContainer components;
    private RadTextBoxControl radTextBoxControl;

    public SelectableLabel()
    {
      // The base class's auto-sizing stays off; UpdateSize sizes the control from the inner box
      // instead.
      base.AutoSize = false;
      
      InitializeComponent();

      radTextBoxControl.Font = Font;
      radTextBoxControl.SizeChanged += UpdateSize;
      // Forwards clicks on the text as clicks on this control, so hosts such as FlatPropertyList
      // see them.
      radTextBoxControl.Click += (sender, args) => OnClick(args);
      // While AutoSize is on, resizing the outer control snaps it back to the inner box's size.
      SizeChanged += UpdateSize;
    }

    [
      Category( "Layout" ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Browsable( true ),
      DefaultValue( true ),
      EditorBrowsable( EditorBrowsableState.Always )
    ]
    public override bool AutoSize
    {
      get { return autoSize; }
      set
      {
        autoSize = value;
        UpdateSize();
      }
    }

    private void UpdateSize( object sender, EventArgs e )
    {
      UpdateSize();
    }

    public override Font Font
    {
      get { return base.Font; }
      set { radTextBoxControl.Font = base.Font = value; }
    }

    private void UpdateSize()
    {
      // The null check covers calls made before InitializeComponent has created the inner box.
      if (AutoSize && radTextBoxControl != null)
        Size = radTextBoxControl.Size;
    }

    [
      Category( "Behavior" ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Browsable( true ),
      DefaultValue( "Selectable label" ),
      EditorBrowsable( EditorBrowsableState.Always )
    ]
    public override string Text
    {
      get { return radTextBoxControl.Text; }
      set
      {
        // Writes after the inner box is disposed are ignored.
        if (!radTextBoxControl.IsDisposed)
          radTextBoxControl.Text = value;
      }
    }

    protected override void Dispose( bool disposing )
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.radTextBoxControl = new RadTextBoxControl();
      ((ISupportInitialize)(this.radTextBoxControl)).BeginInit();
      this.SuspendLayout();

      this.radTextBoxControl.AutoSize = true;
      this.radTextBoxControl.BackColor = Color.Transparent;
      this.radTextBoxControl.HorizontalScrollBarState = ScrollState.AlwaysHide;
      this.radTextBoxControl.IsReadOnly = true;
      this.radTextBoxControl.Location = new Point(0, 0);
      this.radTextBoxControl.Margin = new Padding(0);
      this.radTextBoxControl.Multiline = true;
      this.radTextBoxControl.Name = "radTextBoxControl";
      this.radTextBoxControl.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
      this.radTextBoxControl.Size = new Size(63, 17);
      this.radTextBoxControl.TabIndex = 2;
      this.radTextBoxControl.VerticalScrollBarState = ScrollState.AlwaysHide;
      ((RadTextBoxControlElement)(this.radTextBoxControl.GetChildAt(0))).DrawFill = false;
      ((RadTextBoxControlElement)(this.radTextBoxControl.GetChildAt(0))).DrawBorder = false;
      ((RadTextBoxControlElement)(this.radTextBoxControl.GetChildAt(0))).DrawBackgroundImage = false;
      ((RadTextBoxControlElement)(this.radTextBoxControl.GetChildAt(0))).DrawImage = false;

      this.AutoSize = true;
      this.Controls.Add(this.radTextBoxControl);
      this.Name = "SelectableLabel";
      this.Size = new Size(63, 17);
      ((ISupportInitialize)(this.radTextBoxControl)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
