using System.Drawing;
using System.Drawing.Drawing2D;

namespace BaseHelpers
{
	public partial class SrvUtils
	{
		public static Image ImageFromFileNoLock(string path)
		{
			// Reads the whole file into memory first, so the file is not held open by GDI+; the
			// stream is left for the image to own.
			return Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(path)));
		}

		/*
		the image WITH padding
		it is "contained" within the control rectangle
		looks like

		     3
		   -------
		 1 |     | 2
		   -------
		     4

		consider prior entered margins in left/right/upper/lower
		crop the image according to them
		and zoom to fit the control region making the given image frame to have exactly dimensions as "viewPort"

		 OUTPUT:
		 1) position of the top-left image corner within the image frame after fitting
		 2) zoom
			all that makes our 'padded' image ( 1 .. 4) arranged to fit exactly the prescribed margins

		* note that positions 1 .. 4 do not exsist, these are user-provided margins in pixels

		additional option - fitWidth = true
		makes an image scaled via its width to exactly fill the width of the control region
		 */
		public static Pair<PointF, float> FitContent(Rectangle viewPort, RectangleF bounds,
			PaddingInfo paddingPx = null, bool fitWidth = false, bool doNotStretch = false)
		{
			RectangleF corners = bounds;
			if (paddingPx == null)
			{
				paddingPx = new PaddingInfo();
			}
			
			SizeF boundsSize = corners.Size;

			// Zero height gives an infinite or NaN ratio; the later casts to int then give
			// meaningless sizes.
			float wh = (float)boundsSize.Width / (float)boundsSize.Height;

			// the rest behaves as scale-to-fit problem

			// background rectangle is made of viewport cropped by margins and then set to zero
			viewPort = new Rectangle(
				new Point(viewPort.Left + paddingPx.LeftPx, viewPort.Top + paddingPx.TopPx),
				new Size(viewPort.Width - (paddingPx.LeftPx + paddingPx.RightPx), viewPort.Height - (paddingPx.TopPx + paddingPx.BottomPx)));

			// box is made with sizes of the viewport
			Rectangle box = fitWidth ? new Rectangle(0, 0, viewPort.Width, (int) ((double)viewPort.Width/wh)) : 
				GetLargestRectangle(viewPort, wh);

			// set location of the box as ref point
			Point origin = box.Location;

			// size difference coeff
			float zoom = (float)box.Width / (float)boundsSize.Width;
			if (doNotStretch && zoom > 1f)
			{
				zoom = 1f;
			}

			// considering the origin of the margin-cropped box is shifted by the bounds distance,
			// we actually can resize the bounds and adjust the origin location by the shift

			origin.Offset((int)(-corners.Left * zoom), (int)(-corners.Top * zoom));

			// OUTPUT: 0) shift bounds relately to their origin positoin for their correct fit in the box
			//		   1) width difference coeff between box and bounds
			return new Pair<PointF, float>(origin, zoom);
		}
	}

}
