/*
 * User control that, when loaded in right-to-left mode, mirrors its direct child controls
 * horizontally and swaps one-sided left/right anchors so they follow the mirrored edge.
 */
using System;
using System.Windows.Forms;

namespace EvidenceCenter.Forms.Controls
{
  public class LocalizableUserControl : UserControl
  {
    private System.ComponentModel.IContainer components;

    public LocalizableUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// True only when every bit of anchor is set in flag.
    /// </summary>
    private static bool IsAnchorBitSet(int flag, int anchor)
    {
      return ((flag & anchor) == anchor);
    }

    // a bug in WindowsForms, we have to flip controls anchors ourselfs
    private void OnLoad(object sender, EventArgs e)
    {
      if (RightToLeft != RightToLeft.Yes)
        return;

      // Mirrors each direct child: in an 800-pixel control, a 100-pixel child at Left 10 moves to
      // 800 - 110 = 690. Nested children are not moved.
      foreach (Control control in Controls)
      {
        control.Left = (Width - (control.Left + control.Width));
      }

      foreach (Control control in Controls)
      {
        if (control.Dock == DockStyle.Fill)
          continue;

        int anchor = (int)control.Anchor;

        // Swaps Left and Right only when exactly one of them is set; anchoring to both or neither
        // needs no change.
        if (IsAnchorBitSet(anchor, (int)AnchorStyles.Left) != IsAnchorBitSet(anchor, (int)AnchorStyles.Right))
        {
          anchor ^= (int)AnchorStyles.Left | (int)AnchorStyles.Right;
          control.Anchor = (AnchorStyles)anchor;
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "LocalizableUserControl";
      this.Load += new EventHandler(this.OnLoad);
      this.ResumeLayout(false);
    }
  }
}
