/*
 * Icon properties that each return an empty string, so any caller reading them receives no icon
 * data.
 */
namespace Fennetor.Api.Stubs
{
    /// <summary>
    /// Every property builds nothing and returns string.Empty on each access, never null, so
    /// callers can use the value without a null check. The class is internal, so only code in this
    /// assembly can reach these icon values.
    /// </summary>
    internal static class AppIcons
	{
		public static string SMSIco
		{
			get { return string.Empty; }
		}

		public static string MailsIco
		{
			get { return string.Empty; }
		}

		public static string JumplistIco
		{
			get { return string.Empty; }
		}

		public static string CallIco
		{
			get { return string.Empty; }
		}

		public static string CalendarIco
		{
			get { return string.Empty; }
		}

		public static string InstalledApplicationsIco
		{
			get { return string.Empty; }
		}

		public static string VoiceMailIco
		{
			get { return string.Empty; }
		}

		public static string NoteIco
		{
			get { return string.Empty; }
		}

		public static string SwarmCommentIco
		{
			get { return string.Empty; }
		}

		public static string ThumbnailIco
		{
			get { return string.Empty; }
		}

		public static string Bluetooth
		{
			get { return string.Empty; }
		}

		public static string Wifi
		{
			get { return string.Empty; }
		}

		public static string NotificationIco
		{
			get { return string.Empty; }
		}

		public static string MacMailIco
		{
			get { return string.Empty; }
		}
	}
}
