/*
 * Text-and-picture panel that hands its label and picture box to callers and lets them hide the
 * picture area, which hides the picture box with it.
 */
using System.Windows.Forms;

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	public partial class ManualContentControl: UserControl
	{
		public ManualContentControl()
		{
			InitializeComponent();
		}

		public Telerik.WinControls.UI.RadLabel TextControl
		{
			get { return lbText; }
		}

		public PictureBox PictureControl
		{
			get { return pbImage1; }
		}

		public bool PictureControlVisible
		{
			get { return pnlImageContainer.Visible; }
			set { pnlImageContainer.Visible = value; }
		}
	}
}
