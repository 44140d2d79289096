/*
 * Draws a fixed-size, image-based progress gauge for WinForms. CustomProgressBarSkin carries a
 * background image, a segment image and four pixel measurements, and assigning it to
 * CustomProgressBar.Skin copies them onto the control. Setting the background image resizes the
 * control to that image and locks it there. Value is kept in 0–100 and each change repaints at
 * once, while OnPaint draws the background and then tiles segment images across the share of the
 * gauge length that Value covers.
 */
#region Usings

using System;
using System.Drawing;
using System.Windows.Forms;
using EvidenceCenter.Properties;

#endregion

namespace EvidenceCenter
{
        #region ProgressBar skin

        internal class CustomProgressBarSkin
        {
                public CustomProgressBarSkin(Image backgroundImage, Image gaugeSegmentImage)
                {
                        GaugeBackImage = backgroundImage;
                        GaugeValueSegmentImage = gaugeSegmentImage;

                        // Starting geometry used until a caller overwrites it: OnPaint tiles
                        // segments from x = 16 over at most 407 pixels, drawn at y = 76 - 8 = 68.
                        FullGaugeLenghtPixels = 407;
                        GaugeStartLeftPixels = 16;
                        GaugeStartTopPixels = 76;
                        GaugeSegmentYOffset = 8;
                }

                public Image GaugeBackImage { get; set; }

                public Image GaugeValueSegmentImage { get; set; }

                public int FullGaugeLenghtPixels { get; set; }

                public int GaugeStartLeftPixels { get; set; }

                public int GaugeStartTopPixels { get; set; }

                public int GaugeSegmentYOffset { get; set; }
        }

        #endregion

        internal class CustomProgressBar : Panel
        {
                private Image gaugeBackImage;
                private int progressValue;

                public CustomProgressBar()
                {
                        // UserPaint with AllPaintingInWmPaint makes OnPaint do all drawing without
                        // a separate background erase, and OptimizedDoubleBuffer draws to an
                        // off-screen buffer first, so frequent Value updates don't flicker.
                        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                }

                /// <summary>
                /// Write-only and hidden from the designer's property grid. It copies each value,
                /// so later edits to the skin object don't reach the control, and a null skin
                /// throws NullReferenceException. No repaint is requested here.
                /// </summary>
                [System.ComponentModel.Browsable(false)]
                public CustomProgressBarSkin Skin
                {
                        set
                        {
                                GaugeBackImage = value.GaugeBackImage;
                                GaugeValueSegmentImage = value.GaugeValueSegmentImage;
                                FullGaugeLenghtPixels = value.FullGaugeLenghtPixels;
                                GaugeStartLeftPixels = value.GaugeStartLeftPixels;
                                GaugeStartTopPixels = value.GaugeStartTopPixels;
                                GaugeSegmentYOffset = value.GaugeSegmentYOffset;
                        }
                }

                public int Value
                {
                        get { return progressValue; }
                        set
                        {
                                // Clamps to 0–100, so 150 becomes 100 and -5 becomes 0. An
                                // unchanged value skips the repaint. Refresh paints synchronously,
                                // so set this from the thread that owns the control.
                                int newValue = Math.Min(100, Math.Max(0, value));
                                if (newValue != progressValue)
                                {
                                        progressValue = newValue;
                                        // The control will redraw itself when it receives the Paint message.
                                        Refresh();
                                }
                        }
                }

                public Image GaugeBackImage
                {
                        get { return gaugeBackImage; }
                        set
                        {
                                gaugeBackImage = value;

                                if (value != null)
                                {
                                        // Keeps Location and makes the control exactly the image
                                        // size, then pins MinimumSize and MaximumSize to it so
                                        // layout or docking can't stretch the gauge. A null image
                                        // leaves the size as it was, and OnPaint then skips the
                                        // background.
                                        Bounds = new Rectangle(Location, new Size(gaugeBackImage.Width, gaugeBackImage.Height));
                                        MinimumSize = Size;
                                        MaximumSize = Size;
                                }
                        }
                }

                public int FullGaugeLenghtPixels { get; set; }

                public Image GaugeValueSegmentImage { get; set; }

                public int GaugeStartLeftPixels { get; set; }

                public int GaugeStartTopPixels { get; set; }

                public int GaugeSegmentYOffset { get; set; }

                protected override void OnPaint(PaintEventArgs e)
                {
                        if (GaugeBackImage != null)
                        {
                                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                                e.Graphics.DrawImage(GaugeBackImage, 0, 0, GaugeBackImage.Width, gaugeBackImage.Height);
                        }

                        if (GaugeValueSegmentImage != null)
                        {
                                int imagesWidth = GaugeValueSegmentImage.Width;
                                int imagesHeight = GaugeValueSegmentImage.Height;

                                const int maxValue = 100;
                                int appliedProgressValue = Math.Min(maxValue, Math.Max(0, Value));
                                // Multiplies before dividing so integer division loses less than
                                // one pixel. With 407 pixels and Value 50, 20350 / 100 gives 203;
                                // with 10-pixel segments that makes 20 whole segments and a
                                // 3-pixel remainder.
                                int gaugeLenght = FullGaugeLenghtPixels * appliedProgressValue / maxValue;
                                int countOfSegments = gaugeLenght / imagesWidth;
                                int shortSegmentLenght = gaugeLenght % imagesWidth;
                                int segmentImageTop = GaugeStartTopPixels - GaugeSegmentYOffset;

                                for (int index = 0; index < countOfSegments; index++)
                                {
                                        e.Graphics.DrawImage(GaugeValueSegmentImage, GaugeStartLeftPixels + index * imagesWidth, segmentImageTop,
                                                             imagesWidth, imagesHeight);
                                }

                                if (shortSegmentLenght > 0)
                                {
                                        var targetRect = new Rectangle(GaugeStartLeftPixels + countOfSegments * imagesWidth, segmentImageTop,
                                                                       shortSegmentLenght, imagesHeight);
                                        // DrawImageUnscaledAndClipped keeps the segment at its own
                                        // size and cuts it to the rectangle. In the example, the
                                        // last 3 pixels show the left edge of a segment at x = 16
                                        // + 200 = 216 rather than a squeezed copy.
                                        e.Graphics.DrawImageUnscaledAndClipped(GaugeValueSegmentImage, targetRect);
                                }
                        }
                }
        }
}
