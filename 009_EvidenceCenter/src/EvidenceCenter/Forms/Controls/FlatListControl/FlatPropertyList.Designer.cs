using System.Drawing;

using Telerik.WinControls.UI;


namespace EvidenceCenter.Forms.Controls.FlatListControl
{
  public partial class FlatPropertyList
  {
    private System.ComponentModel.IContainer components;
    private RadLabel nameLabel;
    private SelectableLabel valueLabel;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      nameLabel = new RadLabel();
      this.valueLabel = new SelectableLabel();
      ((System.ComponentModel.ISupportInitialize)(nameLabel)).BeginInit();
      this.SuspendLayout();

      this.nameLabel.AutoSize = false;
      this.nameLabel.BackColor = SystemColors.Control;
      this.nameLabel.Font = new Font("Microsoft Sans Serif", 8.25f);
      this.nameLabel.Location = new Point(ListItemPaddingDefaultValue, ListItemPaddingDefaultValue);
      this.nameLabel.Margin = new System.Windows.Forms.Padding(0);
      this.nameLabel.Name = "nameLabel";
      this.nameLabel.Size = new Size(NameLabelDefaultWidth, 16);
      this.nameLabel.TabIndex = 0;
      this.nameLabel.Text = "FieldName:";

      this.valueLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.valueLabel.BackColor = SystemColors.Control;
      this.valueLabel.Location = new Point(130, ListItemPaddingDefaultValue);
      this.valueLabel.Margin = new System.Windows.Forms.Padding(0);
      this.valueLabel.Name = "valueLabel";
      this.valueLabel.Size = new Size(53, 17);
      this.valueLabel.TabIndex = 1;
      this.valueLabel.Text = "FieldValue";

      this.BackColor = SystemColors.Control;
      this.Controls.Add(this.valueLabel);
      this.Controls.Add(nameLabel);
      this.MinimumSize = new Size(140, 40);
      this.Name = "FlatPropertyList";
      this.Size = new System.Drawing.Size(263, 40);
      ((System.ComponentModel.ISupportInitialize)(nameLabel)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
