using System;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.ICloudPlugin;
using EvidenceCenter.Forms.Acquisition.Cloud;
using EvidenceCenter.Helpers;

namespace BradaLin.Gui
{
	/// <summary>
	/// Apple ID and password of an iCloud account; valid when both are filled in.
	/// </summary>
	internal partial class LoginPasswordControl : BaseAuthenticationControl
	{
		/// <summary>
		/// Setting the initial text happens before the TextChanged handlers are attached, so it
		/// never calls FireValidChanged.
		/// </summary>
		public LoginPasswordControl(string initialLogin, string initialPassword)
		{
			InitializeComponent();

			// A null initial value leaves the box empty.
			loginTextbox.Text = initialLogin ?? loginTextbox.Text;
			passwordTextbox.Text = initialPassword ?? passwordTextbox.Text;

			loginTextbox.TextChanged += OnLoginPasswordTextChanged;
			passwordTextbox.TextChanged += OnLoginPasswordTextChanged;
		}

		private void OnLoginPasswordTextChanged(object sender, EventArgs e)
		{
			ExceptionHelper.SafeLoggedHandler(() =>
			{
				FireValidChanged();
			});
		}

		public string Login
		{
			get
			{
				// Trimmed, so a login of only spaces counts as empty. The password is kept exactly
				// as typed, spaces included.
				return loginTextbox.Text.Trim();
			}
		}

		public string Password
		{
			get
			{
				return passwordTextbox.Text;
			}
		}

		public override bool IsValid
		{
			get
			{
				return !string.IsNullOrEmpty(Login) && !string.IsNullOrEmpty(Password);
			}
		}

		public override void UpdateSettings(ProtocolSettings protocolSettings)
		{
			// Replaces whatever authentication settings the protocol held, even those of another
			// method.
			protocolSettings.AuthenticationSettings = new LoginPasswordAuthenticationSettings
														  {
															  Login = Login,
															  Password = Password
														  };
		}

		public override void Fill(ProtocolSettings protocolSettings)
		{
			if (protocolSettings == null)
			{
				return;
			}

			var loginPasswordSettings = protocolSettings.AuthenticationSettings as LoginPasswordAuthenticationSettings;
			// Settings from another authentication method leave both boxes unchanged.
			if (loginPasswordSettings == null)
			{
				return;
			}

			loginTextbox.Text = loginPasswordSettings.Login;
			passwordTextbox.Text = loginPasswordSettings.Password;
		}
	}
}
