using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using EvidenceCenter.Acquisition;
using EvidenceCenter.Properties;

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	/// <summary>
	/// Displays the introductory page about acquisition of mobile devices.
	/// </summary>
	/// <remarks>This form uses RadRichTextEditor to display text and images. All
	/// placeholders in the HTML document are replaced with an appropriately generated
	/// tags, that point to the proper locations on the disk.</remarks>
	internal partial class ManualForm : BaseForm
	{
		/// <summary>
		/// Maps placeholders in the document to the names of the image resources.
		/// </summary>
		private readonly Dictionary<string, string> placeholderAndResourceNames = new Dictionary<string, string>
		{
			{ "image_1_placeholder", "1)OpenSettings.png" },
			{ "image_2_placeholder", "2)OpenAboutPhone.png" },
			{ "image_3_placeholder", "3)FindBuildNumber.png" },
			{ "image_4_placeholder", "4)TapOnBuildNumber.png" },
			{ "image_5_placeholder", "5)YouAreDeveloper.png" },
			{ "image_6_placeholder", "6)DeveloperOptions.png" },
			{ "image_7_placeholder", "7)EnableUsbDebugging.png" },
			{ "image_8_placeholder", "8)AllowUsbDebugging.png" }
		};

		/// <summary>
		/// The constructor order matters: the editor must exist before its background is synced and
		/// its placeholders are replaced.
		/// </summary>
		public ManualForm() : base(typeof(ManualFormOptions))
		{
			InitializeComponent();
			BackColorChanged += (sender, args) => UpdateRichTextBoxBackColor();
			UpdateRichTextBoxBackColor();
			// Runs once, so the temp image files are written each time the form is created.
			ReplacePlaceholdersToImages();
		}

		/// <summary>
		/// Replaces placeholders to img html tag.
		/// </summary>
		private void ReplacePlaceholdersToImages()
		{
			// Each placeholder key is replaced everywhere it occurs; a key missing from the text
			// leaves the text unchanged.
			var builder = new StringBuilder(radRichTextEditor1.Text);
			foreach (var replacement in placeholderAndResourceNames)
			{
				var imagePath = HtmlResourceHelper.SaveResourceFileToTempFolder(replacement.Value);
				var html = FormatImageToHtmlElement(imagePath);
				builder.Replace(replacement.Key, html);
			}
			radRichTextEditor1.Text = builder.ToString();
		}

		/// <summary>
		/// Formats image to Html element.
		/// </summary>
		/// <param name="imagePath"><see cref="string"/> Path to the image.</param>
		/// <returns>Html element for RadRichTextEditor.</returns>
		private string FormatImageToHtmlElement(string imagePath)
		{
			// The path is inserted unescaped, so it must not contain a double quote.
			return string.Format("<img src=\"{0}\">", imagePath);
		}


		/// <summary>
		/// The inner rich text box does not follow the form's BackColor on its own, so it is set
		/// explicitly on every change.
		/// </summary>
		private void UpdateRichTextBoxBackColor()
		{
			((Telerik.WinForms.RichTextEditor.RadRichTextBox)radRichTextEditor1.RootElement.Children[0]).BackColor = BackColor;
		}
	}
}
