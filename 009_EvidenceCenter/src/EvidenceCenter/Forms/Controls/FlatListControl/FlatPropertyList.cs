using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BaseHelpers;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Controls.FlatListControl
{
  public partial class FlatPropertyList : UserControl
  {
    private const int NameLabelDefaultWidth = 107;
    private const bool AutoSizeNameColumnWidthDefaultValue = true;
    private const bool AutoColumnCountDefaultValue = true;
    private const int ColumnGapDefaultValue = 10;
    private const int DefaultColumnCount = 1;
    private const int ListItemPaddingDefaultValue = 18;
    private const int DefaultColumnMaxCount = 4;

    /// <summary>
    /// Added under the name label's height to give the line pitch; see UpdateLineHeight.
    /// </summary>
    private int listItemPadding = 18;
    private int nameLabelWidth = NameLabelDefaultWidth;
    private bool autoSizeNameLabelWidth = true;
    private int valueLabelVerticalOffset;
    private int labelsGap = 10;
    private bool autoColumnCount = true;
    private int columnCount = 1;
    /// <summary>
    /// Rows per column. It stays at least 1 once formatedProperties holds a pair, and FlatListLine
    /// divides by it.
    /// </summary>
    private int linesCount = 1;
    private int maxColumnCount = 4;
    /// <summary>
    /// Widest and tallest formatted name, with 3 extra pixels of width. It sets the name label size
    /// and where the value column starts.
    /// </summary>
    private Size maxNameLabelSize;
    /// <summary>
    /// Widest value text, used only to decide how many columns fit.
    /// </summary>
    private Size maxValueLabelSize;
    /// <summary>
    /// Starts at -1 so the first real width always counts as a change.
    /// </summary>
    private int lastWidth = -1;
    private int lineHeight;
    private int columnWidth;
    /// <summary>
    /// Set while the control changes its own size, so OnClientSizeChanged does not run the layout
    /// again from inside it.
    /// </summary>
    private bool ignoreResizeEvent;
    /// <summary>
    /// Holds one entry for every pair ever shown. Entries past the current count are hidden, not
    /// removed, so they can be reused.
    /// </summary>
    private readonly List<FlatListLine> lines;
    /// <summary>
    /// Copy of the caller's pairs, returned by Properties; null after Clear.
    /// </summary>
    private IEnumerable<KeyValuePair<string, string>> savedProperties;
    /// <summary>
    /// Pairs as displayed, with a colon after each name. It is null until the first Properties or
    /// Clear call, which keeps the layout code from running before then.
    /// </summary>
    private List<KeyValuePair<string, string>> formatedProperties;

    public FlatPropertyList()
    {
      InitializeComponent();
      lines = new List<FlatListLine>
              {
                new FlatListLine(this, nameLabel, valueLabel, 0)
              };

      // Clicks on any label, including those of lines created later, are raised as a Click of the
      // whole list.
      nameLabel.Click += OnLabelClick;
      valueLabel.Click += OnLabelClick;
    }

    private void OnLabelClick(object sender, EventArgs e)
    {
      OnClick(e);
    }

    protected override void OnClientSizeChanged(EventArgs e)
    {
      base.OnClientSizeChanged(e);
      // When only the height changes, Width still equals lastWidth and the method returns here, so
      // the control's own SetHeight does not trigger a relayout.
      if (
        ignoreResizeEvent ||
        formatedProperties == null ||
        Width == lastWidth
      )
        return;

      Stopwatch stopwatch = new Stopwatch();
      stopwatch.Start();
      lastWidth = Width;
      SuspendLayout();

      int prevLineCount = linesCount;
      // The height changes only when the line count does, and the flag stops that resize from
      // re-entering this method.
      if (CalculateColumnAndLineCountAndSize())
      {
        ignoreResizeEvent = true;
        SetHeight(linesCount * lineHeight);
        ignoreResizeEvent = false;
      }

      foreach (FlatListLine line in lines.Take(formatedProperties.Count).Skip(Math.Min(prevLineCount, linesCount)))
      {
        line.Suspend();
        line.UpdateControlsLocation();
        line.Resume();
      }

      ResumeLayout(true);
      stopwatch.Stop();
    }

    private void SetHeight(int newHeight)
    {
      // When docked left or right, or anchored to the bottom, the height is left to the parent.
      // DockStyle is not a flags type, so HasFlag(Right) is also true for Fill (5 contains the 4
      // bit), and a Fill control keeps its height too.
      if (Dock.HasFlag(DockStyle.Left) || Dock.HasFlag(DockStyle.Right) || Anchor.HasFlag(AnchorStyles.Bottom))
        return;

      Height = newHeight;
      // The event is raised after every call that gets past the dock check, even if the height did
      // not change.
      if (HeightChanged != null)
        HeightChanged(this, EventArgs.Empty);
    }

    public event EventHandler HeightChanged;

    [
    EditorBrowsable(EditorBrowsableState.Always),
    Browsable(true),
    DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible),
    Category("Layout"),
    DefaultValue(ListItemPaddingDefaultValue)
    ]
    public int ListItemPadding
    {
      get { return listItemPadding; }
      set
      {
        // The value reaches the line pitch through UpdateLineHeight. The template labels
        // themselves are placed at Padding.
        listItemPadding = value;
        UpdateLabelsLocations();
        UpdateControls();
      }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" ),
      DefaultValue( 0 )
    ]
    public int ValueLabelVerticalOffset
    {
      get { return valueLabelVerticalOffset; }
      set
      {
        valueLabelVerticalOffset = value;
        UpdateLabelsLocations();
        UpdateControls();
      }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" ),
      DefaultValue( NameLabelDefaultWidth )
    ]
    public int NameLabelWidth
    {
      get { return nameLabelWidth; }
      set
      {
        // Minimum name column width. With AutoSizeNameLabelWidth on, a wider measured name takes
        // precedence.
        nameLabelWidth = value;
        UpdateLabelsLocations();
        UpdateControls();
      }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" ),
      DefaultValue( true )
    ]
    public bool AutoSizeNameLabelWidth
    {
      get { return autoSizeNameLabelWidth; }
      // Takes effect at the next UpdateControls, not at once; LabelsGap, AutoColumnCount and
      // MaxColumnCount behave the same way.
      set { autoSizeNameLabelWidth = value; }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" ),
      DefaultValue( ColumnGapDefaultValue )
    ]
    public int LabelsGap
    {
      get { return labelsGap; }
      set { labelsGap = value; }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" ),
      DefaultValue( ContentAlignment.TopLeft )
    ]
    public ContentAlignment FieldNameTextAlignment
    {
      get { return nameLabel.TextAlignment; }
      set { nameLabel.TextAlignment = value; }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" )
    ]
    public Font FieldNameFont
    {
      get { return nameLabel.Font; }
      set { nameLabel.Font = value; }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" )
    ]
    public override Font Font
    {
      get { return base.Font; }
      set
      {
        // Only the value labels follow this font, while name labels use FieldNameFont. Lines copy
        // both fonts from the template when they are created.
        valueLabel.Font = base.Font = value;
      }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" ),
      DefaultValue( AutoColumnCountDefaultValue )
    ]
    public bool AutoColumnCount
    {
      get { return autoColumnCount; }
      set { autoColumnCount = value; }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" ),
      DefaultValue( DefaultColumnCount )
    ]
    public int ColumnCount
    {
      get { return columnCount; }
      // Clamped to the range 1 to MaxColumnCount. With the default maximum, 6 becomes 4 and 0
      // becomes 1.
      set { columnCount = Math.Max( Math.Min( MaxColumnCount, value ), 1 ); }
    }

    [
      EditorBrowsable( EditorBrowsableState.Always ),
      Browsable( true ),
      DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ),
      Category( "Layout" ),
      DefaultValue( DefaultColumnMaxCount )
    ]
    public int MaxColumnCount
    {
      get { return maxColumnCount; }
      set { maxColumnCount = value; }
    }

    public IEnumerable<KeyValuePair<string, string>> Properties
    {
      get { return savedProperties; }
      set
      {
        // A null or empty sequence goes to Clear, so formatedProperties never ends up empty; the
        // layout code and MeasureMaxStringSize need at least one pair.
        if (value == null || value.IsEmpty())
        {
          Clear();
          return;
        }

        // Takes a snapshot, so the caller's sequence is enumerated once and later changes to it do
        // not alter the display.
        savedProperties = value.ToList();
        formatedProperties =
          savedProperties.Select(
            pair => new KeyValuePair<string, string>(string.Format("{0}:", pair.Key), pair.Value)).ToList();

        // Names are measured with the template's own rendering mode, and values always with
        // Graphics.MeasureString.
        maxNameLabelSize = MeasureMaxStringSize(
          formatedProperties.Select(pair => pair.Key),
          nameLabel.Font,
          nameLabel.UseCompatibleTextRendering
          );
        UpdateLineHeight();

        maxValueLabelSize = MeasureMaxStringSize( formatedProperties.Select( pair => pair.Value ), valueLabel.Font, true );
        UpdateControls();
      }
    }


    public void Clear()
    {
      savedProperties = null;
      // One blank pair keeps a single empty line, holds the height at one line and keeps
      // formatedProperties non-null, so resizes still run the layout.
      formatedProperties = new List<KeyValuePair<string, string>>
                           {
                             new KeyValuePair<string, string>( string.Empty, string.Empty )
                           };
      maxValueLabelSize = maxNameLabelSize = new Size();
      UpdateControls();
    }


    protected override void OnParentBackColorChanged( EventArgs e )
    {
      // Follows the parent's color only while its own color is still the default, so an explicitly
      // set BackColor is kept.
      if ( BackColor == DefaultBackColor )
        BackColor = Parent.BackColor;
    }

    private void UpdateLineHeight()
    {
      // For example, a 16-pixel name label with the default padding of 18 gives a 34-pixel line
      // pitch.
      lineHeight = nameLabel.Size.Height + listItemPadding;
    }

    protected override void OnBackColorChanged( EventArgs e )
    {
      // The template labels take the color first, because each line copies it from them.
      nameLabel.BackColor = valueLabel.BackColor = BackColor;

      // Mono raises this from InitializeComponent (its first BackColor), before lines exist.
      foreach ( FlatListLine line in lines ?? new List<FlatListLine>() )
        line.UpdateControlsColors();

      base.OnBackColorChanged( e );
    }

    private void UpdateLabelsLocations()
    {
      nameLabel.Location = new Point( Padding.Left, Padding.Top );
      // The value column starts after the name column and the gap. With nameLabelWidth 107, widest
      // name 140, left padding 0 and gap 10, it lands at x 150 with auto width, or at 117 without.
      valueLabel.Location = new Point(
        ( AutoSizeNameLabelWidth ? Math.Max( nameLabelWidth, maxNameLabelSize.Width ) : nameLabelWidth ) + Padding.Left + labelsGap,
        Padding.Top + valueLabelVerticalOffset
        );
      UpdateLineHeight();
    }

    private void UpdateControls()
    {
      // There is nothing to lay out before the first Properties or Clear call.
      if ( formatedProperties == null )
        return;
      ignoreResizeEvent = true;
      // The labels are placed first because the column count depends on valueLabel.Location.X.
      UpdateLabelsLocations();
      CalculateColumnAndLineCountAndSize();

      SuspendLayout();

      // The name label gets the widest name's width plus half the gap, and 2 extra pixels of
      // height; every line copies this size.
      nameLabel.Size = new Size( maxNameLabelSize.Width + labelsGap / 2, maxNameLabelSize.Height + 2 );

      // The line pitch must use the new label height before the total height is set.
      UpdateLineHeight();

      SetHeight( linesCount * lineHeight );

      // Places the labels again so the template matches the new size before the lines copy it.
      UpdateLabelsLocations();
      nameLabel.BackColor = valueLabel.BackColor = BackColor;

      // Reuses existing lines: each is shown, moved, resized and refilled while its layout is
      // suspended.
      for ( int i = 0; i < Math.Min( lines.Count, formatedProperties.Count ); i++ )
      {
        lines[i].Suspend();
        lines[i].Visible = true;
        lines[i].UpdateControlsLocation();
        lines[i].UpdateControlsSize();
        lines[i].SetValue( formatedProperties[i] );
        lines[i].Resume();
      }

      // New lines are added for extra pairs. Surplus lines are hidden and kept for later reuse.
      if ( lines.Count < formatedProperties.Count )
      {
        for ( int i = lines.Count; i < formatedProperties.Count; i++ )
        {
          // CreateLineControls already styles and places the line, and leaves its layout suspended
          // until the Resume below.
          lines.Add( FlatListLine.CreateLineControls( this, i ) );
          lines[i].SetValue( formatedProperties[i] );
          lines[i].Resume();
        }
      }
      else
        for ( int i = formatedProperties.Count; i < lines.Count; i++ )
          lines[i].Visible = false;

      ResumeLayout( true );
      ignoreResizeEvent = false;
    }

    private bool CalculateColumnAndLineCountAndSize()
    {
      int width = Width;
      if ( AutoColumnCount )
        ColumnCount = Math.Max( 1, width/( valueLabel.Location.X + maxValueLabelSize.Width ) );
      int prevLineCount = linesCount;
      // Ceiling division: 7 pairs in 3 columns give (7+2)/3 = 3 lines, and a width of 600 gives a
      // columnWidth of 200.
      linesCount = ( formatedProperties.Count + columnCount - 1 )/columnCount;
      columnWidth = width/columnCount;

      // Tells OnClientSizeChanged whether the height has to change.
      return prevLineCount != linesCount;
    }

    /// <summary>
    /// Needs at least one string, because Max throws on an empty list.
    /// </summary>
    private Size MeasureMaxStringSize( IEnumerable<string> fieldNames, Font font, bool useCompatibleTextRendering )
    {
      List<Size> measures;
      if ( useCompatibleTextRendering )
      {
        // GDI+ path: each string is measured twice, once for width and once for height, and both
        // are rounded up.
        using ( Graphics graph = CreateGraphics() )
          measures =
            fieldNames.Select(
              s =>
              new Size( ( int )Math.Ceiling( graph.MeasureString( s, font ).Width ),
                       ( int )Math.Ceiling( graph.MeasureString( s, font ).Height ) ) ).ToList();
      }
      else
      {
        measures =
          fieldNames.Select(
            s => TextRenderer.MeasureText( s, font ) ).ToList();
      }

      // Adds 3 pixels to the widest width; the tallest height is used as is.
      return new Size( measures.Select( size => size.Width ).Max() + 3, measures.Select( size => size.Height ).Max() );
    }

    /// <summary>
    /// Класс позволяет представлять одну строку с двумя лэйблами так, 
    /// как если бы это была линия, состоящая из двух независимых контролов
    /// </summary>
    private class FlatListLine
    {
      private readonly RadLabel fieldNameLabel;
      private readonly SelectableLabel fieldValueLabel;

      /// <summary>
      /// Родительский компонент
      /// </summary>
      private readonly FlatPropertyList parent;
      /// <summary>
      /// Индекс линии
      /// </summary>
      private readonly int index;

      public FlatListLine(FlatPropertyList parent, RadLabel fieldNameLabel, SelectableLabel fieldValueLabel, int index)
      {
        this.parent = parent;
        this.index = index;
        this.fieldNameLabel = fieldNameLabel;
        this.fieldValueLabel = fieldValueLabel;
      }

      /// <summary>
      /// Creates the label pair, adds it to the parent and copies styling and position. Both labels
      /// are left with layout suspended, so the caller must call Resume.
      /// </summary>
      public static FlatListLine CreateLineControls( FlatPropertyList parent, int index )
      {
        RadLabel nameLabel = new RadLabel();
        nameLabel.SuspendLayout();
        SelectableLabel valueLabel = new SelectableLabel();
        valueLabel.SuspendLayout();

        nameLabel.Click += parent.OnLabelClick;
        valueLabel.Click += parent.OnLabelClick;

        parent.Controls.Add( nameLabel );
        parent.Controls.Add( valueLabel );

        FlatListLine line = new FlatListLine( parent, nameLabel, valueLabel, index );
        line.UpdateControls();
        return line;
      }

      public void SetValue( KeyValuePair<string, string> valuePair )
      {
        fieldNameLabel.Text = valuePair.Key;
        fieldValueLabel.Text = valuePair.Value;
      }

      public void Suspend()
      {
        fieldNameLabel.SuspendLayout();
        fieldValueLabel.SuspendLayout();
      }

      /// <summary>
      /// Does not perform layout by default; the parent's ResumeLayout(true) lays everything out at
      /// the end.
      /// </summary>
      public void Resume( bool performLayout = false )
      {
        fieldNameLabel.ResumeLayout( performLayout );
        fieldValueLabel.ResumeLayout( performLayout );
      }

      public bool Visible
      {
        // Both labels are always set together, so the name label's state stands for both.
        get { return fieldNameLabel.Visible; }
        set { fieldNameLabel.Visible = fieldValueLabel.Visible = value; }
      }

      /// <summary>
      /// Copies style from the template labels, and is called only when a line is created.
      /// </summary>
      public void UpdateControls()
      {
        fieldNameLabel.AutoSize = parent.nameLabel.AutoSize;
        fieldNameLabel.Font = parent.nameLabel.Font;
        fieldNameLabel.TextAlignment = parent.nameLabel.TextAlignment;
        fieldNameLabel.UseCompatibleTextRendering = parent.nameLabel.UseCompatibleTextRendering;
        fieldValueLabel.Font = parent.valueLabel.Font;

        UpdateControlsColors();
        UpdateControlsSize();
        UpdateControlsLocation();
      }

      public void UpdateControlsColors()
      {
        fieldNameLabel.BackColor = parent.nameLabel.BackColor;
        fieldValueLabel.BackColor = parent.valueLabel.BackColor;
      }

      public void UpdateControlsSize()
      {
        // Only the name label is sized; value labels keep their own size.
        fieldNameLabel.Size = parent.nameLabel.Size;
      }

      public void UpdateControlsLocation()
      {
        // Lines fill each column from top to bottom. With 3 lines per column, index 4 goes to
        // column 4/3 = 1, row 4%3 = 1.
        int horizRowIndex = index/parent.linesCount;
        int vertRowIndex = index%parent.linesCount;
        int colOffset = horizRowIndex*parent.columnWidth;
        int rowOffset = parent.lineHeight*vertRowIndex;

        fieldNameLabel.Location = new Point(
          parent.nameLabel.Location.X + colOffset,
          parent.nameLabel.Location.Y + rowOffset
          );
        fieldValueLabel.Location = new Point(
          parent.valueLabel.Location.X + colOffset,
          parent.valueLabel.Location.Y + rowOffset
          );
      }
    }
  }
}
