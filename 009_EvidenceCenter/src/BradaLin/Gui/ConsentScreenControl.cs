using System;
using System.Threading;
using System.Threading.Tasks;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.GoogleCloudPlugin;
using EvidenceCenter.Forms.Acquisition.Cloud;

namespace BradaLin.Gui
{
	/// <summary>
	/// Google sign-in through the consent screen. Authenticate runs the given sign-in and keeps
	/// the refresh token it gives, which UpdateSettings stores as refresh token settings.
	/// </summary>
	internal sealed class ConsentScreenControl : BaseAuthenticationControl
	{
		private readonly Func<CancellationToken, Task<string>> authenticate;
		private readonly bool keepAuthentication;
		private CancellationTokenSource cancellationTokenSource;
		private string refreshToken;

		/// <param name="authenticate">Shows the consent screen and gives the refresh token.</param>
		/// <param name="keepAuthentication">With true a token got earlier is reused instead of
		/// showing the consent screen again.</param>
		public ConsentScreenControl(Func<CancellationToken, Task<string>> authenticate, bool keepAuthentication)
		{
			this.authenticate = authenticate;
			this.keepAuthentication = keepAuthentication;
		}

		/// <summary>
		/// Blocks until the sign-in ends, so it is called on a worker thread.
		/// </summary>
		public override bool Authenticate()
		{
			if (keepAuthentication && !string.IsNullOrEmpty(refreshToken))
				return true;

			var source = new CancellationTokenSource();
			cancellationTokenSource = source;
			try
			{
				refreshToken = authenticate(source.Token).GetAwaiter().GetResult();
				return !string.IsNullOrEmpty(refreshToken);
			}
			catch (Exception)
			{
				// The sign-in logs its own failure.
				return false;
			}
			finally
			{
				cancellationTokenSource = null;
				source.Dispose();
			}
		}

		public override void CancelAuthentication()
		{
			var source = cancellationTokenSource;
			if (source != null)
			{
				try
				{
					source.Cancel();
				}
				catch (ObjectDisposedException)
				{
					// The sign-in has just ended.
				}
			}
		}

		public override void UpdateSettings(ProtocolSettings settings)
		{
			settings.AuthenticationSettings = new RefreshTokenAuthenticationSettings
												  {
													  RefreshToken = refreshToken
												  };
		}
	}
}
