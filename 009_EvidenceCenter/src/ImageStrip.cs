/*
 * Pairs a strip image with its image count, by default width divided by height, then by three, in
 * integer math (1800x50 gives 12).
 */
using System.Drawing;

internal sealed class ImageStrip
{
	public Image Image { get; private set; }

	public int NumOfImages { get; private set; }

	public ImageStrip(Image image)
		: this(image, (image.Width / image.Height) / 3)
	{
	}
	public ImageStrip(Image image, int numOfImages)
	{
		this.Image = image;
		this.NumOfImages = numOfImages;
	}
}
