namespace EvidenceCenter.Base
{
	/// <summary>
	/// Kind of a data profile. The value is stored in the DataProfileType column and
	/// DataProfileTypeHelper classifies it by ranges: instant messengers 1..999, live RAM
	/// 1000..1999, browsers 2000..2999 and mobile apps 5003..6999; the other kinds lie outside
	/// these ranges. Keep the numbers.
	/// </summary>
	public enum DataProfileType
	{
		None = 0,

		// instant messengers
		HbaProcesses = 500,

		// live RAM
		ChatMediaLiveRam = 1001,
		ChatLinkLiveRam = 1002,
		ImageFragmentLiveRam = 1003,
		HbaChatMedia = 1004,
		HbaChatLink = 1005,
		HbaContactPhoto = 1006,
		HbaImageFragment = 1007,
		ProcessBasedHbaChatLink = 1008,
		ProcessBasedHbaChatMedia = 1009,

		// files
		Archive = 3001,
		Audio = 3002,
		Video = 3003,
		Pictures = 3004,
		Office = 3005,
		Location = 3006,
		Share = 3007,
		Voicemail = 3008,
		PictureMatters = 3009,
		ToxicDevice = 3010,
		ToxicProcess = 3011,

		// mails
		HbaMail = 4001,
		HbaNotification = 4002,
		HbaTraffic = 4003,

		// calls and SMS of mobile apps
		SakMobileAppsCall = 4501,
		SakMobileAppsSms = 4502,

		// mobile apps
		BrowsersLiveRam = 5003,
		ProcessBasedHbaCalendar = 5004,
		ProcessBasedHbaMsg = 5005
	}
}
