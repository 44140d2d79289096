using System;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Forms.Acquisition.Cloud;
using EvidenceCenter.Helpers;
using EvidenceCenter.Acquisition.CloudImager.GoogleCloudPlugin;

namespace BradaLin.Gui
{
	internal sealed partial class RefreshTokenControl : BaseAuthenticationControl
	{
		public RefreshTokenControl(string defaultValue)
		{
			InitializeComponent();

			// The handler is subscribed before the initial text is set, so assigning defaultValue
			// already raises the validity notification.
			refreshTokenTextBox.TextChanged += OnRefreshTokenTextChanged;

			refreshTokenTextBox.Text = defaultValue;
		}

		private void OnRefreshTokenTextChanged(object sender, EventArgs e)
		{
			ExceptionHelper.SafeUIHandler(FireValidChanged);
		}

		public string RefreshToken
		{
			get
			{
				// The typed text is unescaped, so "1%2Fabc" is returned as "1/abc"; the setter
				// escapes it back.
				return Uri.UnescapeDataString(refreshTokenTextBox.Text);
			}
			set
			{
				refreshTokenTextBox.Text = Uri.EscapeDataString(value);
			}
		}

		public override bool IsValid
		{
			get
			{
				// Input made only of whitespace counts as empty.
				return !string.IsNullOrEmpty(refreshTokenTextBox.Text.Trim());
			}
		}

		public override void UpdateSettings(ProtocolSettings settings)
		{
			settings.AuthenticationSettings = new RefreshTokenAuthenticationSettings
													{
														RefreshToken = RefreshToken
													};
		}

		public override void Fill(ProtocolSettings protocolSettings)
		{
			if (protocolSettings == null)
			{
				return;
			}

			var refreshTokenSettings =
				protocolSettings.AuthenticationSettings as RefreshTokenAuthenticationSettings;

			// Settings saved by another authentication method are ignored, and the box keeps its
			// current text.
			if (refreshTokenSettings == null)
			{
				return;
			}

			refreshTokenTextBox.Text = refreshTokenSettings.RefreshToken;
		}
	}
}
