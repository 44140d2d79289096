using System;
using System.Windows.Forms;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.ICloudPlugin;
using EvidenceCenter.Forms.Acquisition.Cloud;
using EvidenceCenter.Helpers;

namespace BradaLin.Gui
{
	internal partial class CookiesControl : BaseAuthenticationControl
	{
		public CookiesControl(string initialWebAuthToken, string initialWebAuthUser, string initialWebAuthPcsDocuments)
		{
			InitializeComponent();

			// A null initial value keeps the designer's text for that box instead of overwriting
			// it.
			webAuthTokenTextbox.Text = initialWebAuthToken ?? webAuthTokenTextbox.Text;
			webAuthUserTextbox.Text = initialWebAuthUser ?? webAuthUserTextbox.Text;
			webAuthPcsDocumentsTextbox.Text = initialWebAuthPcsDocuments ?? webAuthPcsDocumentsTextbox.Text;

			// Handlers are attached only after the initial values are set, so construction raises
			// no validity notifications.
			webAuthTokenTextbox.TextChanged += OnCookiesTextChanged;
			webAuthUserTextbox.TextChanged += OnCookiesTextChanged;
			webAuthPcsDocumentsTextbox.TextChanged += OnCookiesTextChanged;
		}

		private void OnCookiesTextChanged(object sender, EventArgs e)
		{
			ExceptionHelper.SafeLoggedHandler(() =>
			{
				FireValidChanged();
			});
		}

		public string WebAuthToken
		{
			get
			{
				return webAuthTokenTextbox.Text;
			}
		}

		public string WebAuthUser
		{
			get
			{
				return webAuthUserTextbox.Text;
			}
		}

		public string WebAuthPcsDocuments
		{
			get
			{
				return webAuthPcsDocumentsTextbox.Text;
			}
		}

		public override bool IsValid
		{
			get
			{
				// Token and user must contain non-whitespace text, but the PCS documents value is
				// not trimmed, so whitespace alone passes.
				return 
					!string.IsNullOrEmpty(WebAuthToken.Trim()) &&
					!string.IsNullOrEmpty(WebAuthUser.Trim()) &&
					!string.IsNullOrEmpty(WebAuthPcsDocuments);
			}
		}

		public override void UpdateSettings(ProtocolSettings protocolSettings)
		{
			protocolSettings.AuthenticationSettings = new CookiesAuthenticationSettings
														  {
															  WebAuthToken = WebAuthToken,
															  WebAuthUser = WebAuthUser,
															  WebAuthPcsDocuments = WebAuthPcsDocuments
														  };
		}

		public override void Fill(ProtocolSettings protocolSettings)
		{
			if (protocolSettings == null)
			{
				return;
			}

			var loginPasswordSettings = protocolSettings.AuthenticationSettings as CookiesAuthenticationSettings;
			// Settings from another authentication method leave all three boxes unchanged.
			if (loginPasswordSettings == null)
			{
				return;
			}

			webAuthTokenTextbox.Text = loginPasswordSettings.WebAuthToken;
			webAuthUserTextbox.Text = loginPasswordSettings.WebAuthUser;
			webAuthPcsDocumentsTextbox.Text = loginPasswordSettings.WebAuthPcsDocuments;
		}
	}
}
