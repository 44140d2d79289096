using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;


namespace BaseHelpers
{
	public partial class SrvUtils
	{
		public static string PathAddBackslash(string path)
		{
			// It's always one character but EndsWith is shorter than
			//  array style access to last path character.
			string separator1 = Path.DirectorySeparatorChar.ToString();

			// Relies on the separator being a single character string.
			if (path.EndsWith(separator1))
				return path;
			else
				return path + separator1;
		}

		/// <summary>
		/// Creates a relative path from one file or folder to another.
		/// </summary>
		/// <param name="fromPath">Contains the directory that defines the start of the relative path.</param>
		/// <param name="toPath">Contains the path that defines the endpoint of the relative path.</param>
		/// <param name="toPathIsFile"></param>
		/// <returns>The relative path from the start directory to the end path.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static string MakeRelativePath(string fromPath, string toPath, bool toPathIsFile = true)
		{
			if (string.IsNullOrEmpty(fromPath))
				throw new ArgumentNullException("fromPath");
			if (string.IsNullOrEmpty(toPath))
				throw new ArgumentNullException("toPath");

			// Uri treats a path without a trailing separator as a file, so relative results would
			// drop the last folder.
			fromPath = PathAddBackslash(fromPath); // because uri does not treat end of string as directory
			if (!toPathIsFile)
				toPath = PathAddBackslash(toPath);

			Uri fromUri = new Uri(fromPath);
			Uri toUri = new Uri(toPath);

			// Paths with different schemes cannot be related, so toPath is returned unchanged.
			if (fromUri.Scheme != toUri.Scheme)
				return toPath; // path can't be made relative.

			// MakeRelativeUri escapes characters such as spaces, so the result is unescaped before
			// use.
			string relativePath = Uri.UnescapeDataString(
				fromUri.MakeRelativeUri(toUri).ToString());
			if (toUri.Scheme.ToUpperInvariant() == "FILE")
				relativePath = relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

			return relativePath;
		}

		/// <summary>
		/// Returns the first folder shortDirName1, shortDirName2 and so on that is missing or has
		/// fewer than maxFilesPerDir files (0: no limit); the loop is unbounded.
		/// </summary>
		public static string GetSafeDirNameForN(string shortDirName, string parentFolder, int maxFilesPerDir)
		{
			var n = 1;
			var dirname = string.Empty;
			do
			{
				dirname = Path.Combine(parentFolder, string.Format("{0}{1}", shortDirName, n));
				n++;
			} while (!CanSaveTo(dirname, maxFilesPerDir));
			return dirname;
		}

		private static bool CanSaveTo(string dir, int maxFilesPerDir)
		{
			if (!Directory.Exists(dir)) return true;
			// A maxFilesPerDir of 0, CreateSafeFileName's default, sets no limit on the files.
			return maxFilesPerDir <= 0 || Directory.GetFiles(dir).Length < maxFilesPerDir;
		}

		public static string CreateSafeFileName(string folder, string shortName, bool startFromOne = false, int maxFilesInDirectory = 0)
		{
			var n = 1;
			var ext = Path.GetExtension(shortName);
			var namewioext = Path.GetFileNameWithoutExtension(shortName);
			// An empty prefix gives numbered folders named 1, 2, 3 under folder.
			var safeDirName = GetSafeDirNameForN("", folder, maxFilesInDirectory);
			if (!Directory.Exists(safeDirName))
				Directory.CreateDirectory(safeDirName);

			// With startFromOne the first try is name1.ext; otherwise the name is tried as given.
			var safeShortName = startFromOne ? string.Format("{0}{1}{2}", namewioext, n, ext) : shortName;
			var result = Path.Combine(safeDirName, safeShortName);
			// Numbering restarts at 1, so after name1 is taken the first retry is name1 again
			// before name2.
			n = 1;
			while (File.Exists(result))
			{
				safeShortName = string.Format("{0}{1}{2}", namewioext, n, ext);
				result = Path.Combine(safeDirName, safeShortName);
				n++;
			}
			// The name is only checked for being free, not reserved, so two callers can get the
			// same path.
			return result;
		}

		public static void WriteTextLines(string fileName, IEnumerable<string> lines, Encoding encoding = null)
		{
			if (encoding == null) encoding = Encoding.UTF8;
			File.WriteAllLines(fileName, lines, encoding);
		}

		public static IEnumerable<string> ReadAllLines(string filename, Encoding encoding)
		{
			return File.ReadAllLines(filename, encoding);
		}

		/// <summary>
		/// Read all lines from file, if exist. Null otherwise.
		/// </summary>
		/// <param name="filename">File to read. If not exist, will return null.</param>
		/// <param name="encoding">Encoding or UTF8 if not set.</param>
		/// <returns>Array of string (lines). If file is empty, will return array with one element - empty string.</returns>
		public static IEnumerable<string> ReadAllLinesSafe(string filename, Encoding encoding = null)
		{
			// Returns null only for a missing file, so callers must check for null and for an
			// empty sequence.
			if (!File.Exists(filename)) return null;
			if (encoding == null) encoding = Encoding.UTF8;
			return ReadAllLines(filename, encoding);
		}
		
		/// <summary>
		/// returns largest rectangle by size witch can be fit into container witch parameters (given ww/wh ratio)
		/// </summary>
		/// <param name="pboxClientRectangle"></param>
		/// <param name="imageWHRatio">width / height ratio</param>
		/// <returns></returns>
		public static Rectangle GetLargestRectangle(Rectangle pboxClientRectangle, double imageWHRatio)
		{
			var wh = (Double)(pboxClientRectangle.Width) / (Double)(pboxClientRectangle.Height);
			var width = 0.0;
			var height = 0.0;
			// A ratio wider than the container fills its width; otherwise the height is filled.
			if (imageWHRatio > wh)
			{
				width = pboxClientRectangle.Width;
				height = (1 / imageWHRatio) * pboxClientRectangle.Width;
			}
			else
			{
				width = (imageWHRatio) * pboxClientRectangle.Height;
				height = pboxClientRectangle.Height;
			}	

			// The rectangle is centred. Example: container 400x300 at 0,0 with ratio 2 gives
			// 400x200 at 0,50.
			var largeRectangle = new Rectangle
			{
				X = pboxClientRectangle.Left + (int)((pboxClientRectangle.Width - width) / 2),
				Width = (int)width,
				Y = pboxClientRectangle.Top + (int)((pboxClientRectangle.Height - height) / 2),
				Height = (int)height
			};
			return largeRectangle;
		}

		/// <summary>
		/// Scales the image so one side equals width; each side is at least 4 pixels.
		/// </summary>
		public static Image GenerateThumbnail(Image originalImage, int width,
			bool draw = false, 
			SmoothingMode smoothing = SmoothingMode.HighQuality,
			CompositingQuality compositingQuality = CompositingQuality.HighQuality,
			InterpolationMode interpolationMode = InterpolationMode.High)
		{
			Image image = originalImage;
			int tWidth = image.Width;
			int tHeight = image.Height;
			int thumbWidth = width;
			int thumbHeight = width;
			double heightToWidthRatio = (double)tHeight / tWidth;

			// The longer side gets the width argument and the other follows the ratio. Example: 100x200
			// at width 50 gives a 25x50 thumbnail.
			if (tHeight > tWidth)
			{
				thumbHeight = width;
				thumbWidth = (int)(thumbHeight / heightToWidthRatio);
			}
			else
			{
				thumbWidth = width;
				thumbHeight = (int)(thumbWidth * heightToWidthRatio);
			}

			thumbWidth = Math.Max(4, thumbWidth);
			thumbHeight = Math.Max(4, thumbHeight);

			if (!draw)
				return originalImage.GetThumbnailImage(thumbWidth, thumbHeight, null, IntPtr.Zero);

			var bitmap = new System.Drawing.Bitmap(thumbWidth, thumbHeight);

			using (Graphics newGraphic = Graphics.FromImage(bitmap))
			{
				newGraphic.SmoothingMode = smoothing;
				newGraphic.CompositingQuality = compositingQuality;
				newGraphic.InterpolationMode = interpolationMode;

				var rectangle = new Rectangle(0, 0, thumbWidth, thumbHeight);
				newGraphic.DrawImage(image, rectangle, 0, 0, tWidth, tHeight, GraphicsUnit.Pixel);
				return bitmap;
			}
		}

		/// <summary>
		/// Wraps an index into 0..count-1, or 1..count when oneBased; -1, and 0 when one-based,
		/// wrap to the last index.
		/// </summary>
		public static int CycleIndex(int i, int count, bool oneBased = false)
		{
			if (i == -1)
			{
				return oneBased ? count : count - 1;
			}
			if (i == 0 && oneBased)
			{
				return count;
			}

			// Other negative values below -1 stay negative, and a count of 0 throws a division
			// error.
			return !oneBased ? (i % count) : (((i - 1) % count) + 1);
		}

		public static int CycleNext(int i, int count)
		{
			return CycleIndex(i + 1, count);
		}

		/// <summary>
		/// Wraps any negative result to count - 1.
		/// </summary>
		public static int CyclePrev(int i, int count)
		{
			var ret = i - 1;
			if (ret < 0) ret = count - 1;
			return ret;
		}

		public class PaddingInfo
		{
			public PaddingInfo()
			{
				// Default padding is 2 pixels on every side.
				LeftPx = RightPx = TopPx = BottomPx = 2;
			}
			public int LeftPx;
			public int RightPx;
			public int TopPx;
			public int BottomPx;
		}
	}

}
