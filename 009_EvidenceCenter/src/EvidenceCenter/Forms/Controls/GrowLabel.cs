/*
 * Makes a label change its height to fit its text wrapped at the current width, measuring again
 * whenever the text or the width changes.
 */
using System;
using System.Drawing;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Controls
{
    class GrowLabel : RadLabel
    {
        private int previousWidth;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            RecalculateTextHeight();
        }

        private void RecalculateTextHeight()
        {
            var size = Size;
            var textSize = LabelElement.LabelText.GetTextSize(new SizeF(size.Width, float.MaxValue));
            // The new height is the measured text height plus 2, rounded up: 33.4 gives 36.
            SetNewHeight((int)Math.Ceiling(textSize.Height + 2));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            var newWidth = Size.Width;
            // Only a width change triggers a new measurement. The height set by SetNewHeight also
            // raises OnSizeChanged, and this check stops that from measuring again in a loop.
            if (previousWidth != newWidth)
            {
                previousWidth = newWidth;
                RecalculateTextHeight();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        private void SetNewHeight(int newHeight)
        {
            Size = new Size(Size.Width, newHeight);
        }
    }
}
