/*
 * Supplies the product's branding: display names, version and build strings, links, icons, image
 * strips and skins. Each of these is chosen from the edition label that ProductEditionName derives
 * from the "ProductName" feature value. Most visual members pick a green resource set for the
 * Reader edition and a blue set otherwise. The three skin getters build their object on first read
 * and keep it for the life of the instance. Themes flow from ViewsSkin.ThemeName through
 * ApplicationSkinName into LoadThemeAndApply, which loads an embedded .tssp package once per name,
 * records the outcome in a static table and then switches the application theme to its mapped
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using Telerik.WinControls;
using EvidenceCenter.Properties;
using EvidenceCenter.Base;
using BaseHelpers;
using Path = Fennetor.IO.Path;
using Environment = System.Environment;
using System.Configuration;
using EvidenceCenter;

internal sealed class BrandManager
{
	/// <summary>
	/// Filled by ProductFullNameWithBuild with company, product, version, build number and
	/// architecture.
	/// </summary>
	private const String productWithBuildFormat = "{0} {1} {2} Build {3} {4}";
	private const String acquisitionToolProductFormat = "{0} {1}";
	private const String copyrightYearsFormat = "(C) {0} 2002-{1}";
	private const String arabicLanguage = "Arabic";

	private CustomProgressBarSkin progressSkin;
	private ViewsSkin viewsSkin;

	internal const String BecDefaultSkinName = "Blue";

	private const String readerDefaultSkinName = "Light";

	private SplashScreenSkin splashScreenSkin;

	public String DefaultAppDataRootDir
	{
		get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fennetor"), "Acquisition Tool"); }
	}

	public BrandManager()
	{
	}

	public static String BuildNumber
	{
		// Read from the buildNumber app setting; a missing key gives null, which String.Format
		// renders as empty text.
		get { return ConfigurationManager.AppSettings["buildNumber"]; }
	}

	public static String ProcessArchitecture
	{
		get
		{
			// IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one; any other size yields an
			// empty string.
			if (IntPtr.Size == 4)
				return "x86";
			else if (IntPtr.Size == 8)
				return "x64";

			return String.Empty;
		}
	}

	public static String ProductFullNameWithBuild
	{
		// For build 1234 in a 64-bit process this gives "<company name> Acquisition Tool 8.5 Build
		// 1234 x64".
		get { return String.Format(productWithBuildFormat, Constants.CompanyName, "Acquisition Tool", "8.5", BuildNumber, ProcessArchitecture); }
	}

	public static String ProductVersionWithBuild
	{
		// Joins the fixed version and the build, e.g. "8.5.1234".
		get { return String.Format("{0}.{1}", "8.5", BuildNumber); }
	}

	private static readonly String urlWithProductVersion = String.Format("{0}/becver.txt", "http://vendor.example");

	public static String ProductVersionUrl
	{
		get { return urlWithProductVersion; }
	}

	private static readonly String personalCabinetURL = String.Format("{0}/cgi-bin/customer.cgi", "http://vendor.example");

	public static String PersonalCabinetUrl
	{
		get { return personalCabinetURL; }
	}

	public String CompanyName
	{
		get { return Constants.CompanyName; }
	}

	public String ProductName
	{
		get
		{
			String featureName = ProductEditionName;

			// An empty edition drops the middle part, giving "Acquisition Tool x64"; otherwise
			// e.g. "Acquisition Tool Ultimate x64".
			if (String.IsNullOrEmpty(featureName))
				return String.Format(acquisitionToolProductFormat, "Acquisition Tool", ProcessArchitecture);

			return String.Format("{0} {1} {2}", "Acquisition Tool", featureName, ProcessArchitecture);
		}
	}

	public String ProductNameWithEditionAndVersionNumber
	{
		get
		{
			String featureName = ProductEditionName;

			if (String.IsNullOrEmpty(featureName))
				return String.Format("{0} {1} {2}", "Acquisition Tool", ProductVersionWithBuild, ProcessArchitecture);

			return String.Format("{0} {1} {2} {3}", "Acquisition Tool", featureName, ProductVersionWithBuild, ProcessArchitecture);
		}
	}

	public String ProductEditionName
	{
		get
		{
			// Order matters here. Trial and Reader values, compared with EqInv, are returned as
			// they are before the IsAdf check, so an ADF build still reports them. After that,
			// IsAdf wins over every later mapping. A value matched by none of the checks, null
			// included, passes through unchanged.
			String feature = Program.FeaturesManager.GetFeatureStrValue("ProductName");

			if (StringHelper.EqInv("Trial", feature) || StringHelper.EqInv("Reader", feature))
				return feature;

			if (Constants.IsAdf())
				return Constants.ProductEditionPartnerAdfGui;

			if (StringHelper.EqInvNoCase("Evidence Center", feature))
				return "Professional";

			if (StringHelper.EqInvNoCase("Forensic IM Analyzer", feature))
				return "IM Analyzer";

			if (StringHelper.EqInvNoCase("Forensic Studio Ultimate", feature))
				return "Ultimate";

			if (StringHelper.EqInvNoCase("Evidence Reader", feature))
				return "Reader";

			if (StringHelper.EqInvNoCase("Chat Analyzer", feature))
				return "Chat Analyzer";

			if (StringHelper.EqInvNoCase("Chat and Social Analyzer", feature))
				return "Chat and Social Analyzer";

			return feature;
		}
	}

	public String ProductKey
	{
		// Built from ProductName, so the key also carries edition and architecture, e.g. "<company
		// key>\Acquisition Tool Ultimate x64".
		get { return String.Format(CultureInfo.InvariantCulture, "{0}\\{1}", EvidenceCenter.CManager.Constants.CompanyKey, this.ProductName); }
	}
	
	private static String GetProductPurchaseUrl(){
		return "http://vendor.example/purchase";
	}

	public String ProductPurchaseUrl
	{
		get { return GetProductPurchaseUrl(); }
	}

	public String PersonalCabinet
	{
		get { return ProductPurchaseUrl; }
	}

	public String CopyrightYears
	{
		// The year range ends in the current year of the local clock.
		get { return String.Format(copyrightYearsFormat, "Fennetor", DateTime.Now.Year); }
	}

	public String RegisteredTo
	{
		get
		{
			// Reader shows no registration, and a trial feature file shows the demo message
			// instead of a customer name. The license comes from
			// ApplicationEnvironment.FeaturesManager, while the edition comes from
			// Program.FeaturesManager.
			if (StringHelper.EqInv("Reader", ProductEditionName))
				return String.Empty;

			IFeaturesManager featuresManager = ApplicationEnvironment.FeaturesManager;
			if (featuresManager.IsTrialFeatureFile)
				return Terms.DemoModePleasePurchaseLicense;

			return featuresManager.GetFeatureStrValue("CustomerName");
		}
	}

	public Icon ApplicationIcon
	{
		get
		{
			String featureName = ProductEditionName;

			if (StringHelper.EqInv("Reader", featureName))
			{
				return Resources.bfcmain;
			}

			return Resources.becmain;
		}
	}

	public Icon SearchResultsIco
	{
		get
		{
			String featureName = ProductEditionName;

			if (StringHelper.EqInv("Reader", featureName))
			{
				return Resources.searchresults_green;
			}

			return Resources.searchresults;
		}
	}

	public ImageStrip ToolbarImageStrip
	{
		get
		{
			String featureName = ProductEditionName;

			if (StringHelper.EqInv("Reader", featureName))
			{
				// Each read builds a new ImageStrip, whose one-argument constructor works out the
				// image count from the strip's proportions.
				return new ImageStrip(Resources.toolbar_normal_disabled_hover_green);
			}

			return new ImageStrip(Resources.toolbar_normal_disabled_hover_blue);
		}
	}

	public CustomProgressBarSkin ProgressSkin
	{
		get
		{
			// Built on first read and reused afterwards, so the edition seen at that first read
			// fixes the colours for this instance.
			if (progressSkin != null)
				return progressSkin;

			String featureName = ProductEditionName;

			if (StringHelper.EqInv("Reader", featureName))
			{
				progressSkin = new CustomProgressBarSkin(Resources.progress_background_green, Resources.progress_gauge_green);
			}
			else
			{
				progressSkin = new CustomProgressBarSkin(Resources.progress_background_blue, Resources.progress_gauge_blue);
			}

			return progressSkin;
		}
	}

	public ViewsSkin ViewsSkin
	{
		get
		{
			// Cached like ProgressSkin. Its ThemeName feeds ApplicationSkinName and
			// ApplyDefaultTheme: Reader gets the "Light" theme, all others get "Blue".
			if (viewsSkin == null)
			{
				String featureName = ProductEditionName;

				if (StringHelper.EqInv("Reader", featureName))
				{
					viewsSkin = new ViewsSkin(
						Resources.taskmanager_green,
						Resources.imagepreview_green,
						Resources.hexviewer_green,
						Resources.itemproperties_green,
						Resources.webbrowser_green,
						Resources.searchresults_green,
						Resources.profileproperties_green,
						Resources.bookmarkproperties_green,
						Resources.caseexplorer_green,
						ApplicationIcon,
						Resources.add_filter_green,
						Resources.clear_filter_green,
						Resources.edit_green) { ThemeName = readerDefaultSkinName };

				}
				else
				{
					viewsSkin = new ViewsSkin(
						Resources.taskmanager,
						Resources.imagepreview,
						Resources.hexviewer,
						Resources.itemproperties,
						Resources.webbrowser,
						Resources.searchresults,
						Resources.profileproperties,
						Resources.bookmarkproperties,
						Resources.caseexplorer,
						ApplicationIcon,
						Resources.add_filter_blue,
						Resources.clear_filter_blue,
						Resources.edit_blue) { ThemeName = BecDefaultSkinName };
				}
			}

			return viewsSkin;
		}
	}

	public SplashScreenSkin SplashScreenSkin
	{
		get
		{
			if (splashScreenSkin != null)
				return splashScreenSkin;

			// Arabic is picked when the saved language setting equals "Arabic", ignoring case. It
			// only changes the background, and the ADF branch has no Arabic variant. Because the
			// skin is cached, a later language change does not reach it.
			bool isArabic = arabicLanguage.Equals(Settings.Default.Language, StringComparison.InvariantCultureIgnoreCase);

			String featureName = ProductEditionName;

			Image splashScreenBackground;
			Image feature;
			if (Constants.IsAdf())
			{
				splashScreenBackground = Resources.adf_splash_background;
				feature = Resources.feature_enabled;
			}
			else if (StringHelper.EqInv("Reader", featureName))
			{
				splashScreenBackground = isArabic ? Resources.bfia_splash_background_arabic : Resources.bfia_splash_background;
				feature = Resources.feature_enabled_green;
			}
			else
			{
				splashScreenBackground = isArabic ? Resources.bec_splash_background_arabic : Resources.bec_splash_background;
				feature = Resources.feature_enabled;
			}

			splashScreenSkin = new SplashScreenSkin(splashScreenBackground, feature, Resources.feature_disabled);

			return splashScreenSkin;
		}
	}
	/// <summary>
	/// Keys are the names used for the embedded .tssp files and passed to LoadThemeAndApply; values
	/// are the names set on ThemeResolutionService. Lookups ignore case.
	/// </summary>
	private static readonly Dictionary<String, String> FileToThemeNameMapping = new Dictionary<String, String>(StringComparer.InvariantCultureIgnoreCase)
{
	{ "Aqua", "Aqua" }, 
	{ "Blue", "Blue" },
	{ "Windows 7", "Windows7" },
	{ "Dark", "Dark" },
	{ "Light", "Light" },
	{ "Office Silver", "Office2010Silver" },
	{ "Office Black", "Office2010Black" }
};

	/// <summary>
	/// Static and shared by all instances. It records each name's load result, failures included,
	/// so a failed package is not loaded again.
	/// </summary>
	private static readonly ConcurrentDictionary<String, bool> LoadedThemes = new ConcurrentDictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);

	private bool LoadTheme(string themeName)
	{
		// For example, "Windows 7" reads EvidenceCenter.Resources.Themes.Windows 7.tssp, while the
		// mapping later applies "Windows7".
		bool success = ThemeResolutionService.LoadPackageResource(string.Format("EvidenceCenter.Resources.Themes.{0}.tssp", themeName));

		// TryAdd keeps a result another thread stored first, and the value read back from the
		// table is returned so both callers agree.
		LoadedThemes.TryAdd(themeName, success);

		return LoadedThemes.TryGetValue(themeName, out success) && success;
	}

	public string GetCurrentThemeName()
	{
		string name = null;
		// Reverse lookup from the applied theme name to its key; returns null when the current
		// theme is not in the mapping.
		FileToThemeNameMapping.ForEach((themeNameToTelerikName) =>
		{
			if (themeNameToTelerikName.Value == ThemeResolutionService.ApplicationThemeName)
			{
				name = themeNameToTelerikName.Key;
			}
		});

		return name;
	}

	public void LoadThemeAndApply(String themeName)
	{
		if (String.IsNullOrEmpty(themeName))
			return;

		bool themeLoadSuccess = false;
		// A recorded result, true or false, is used as it is; only an unseen name is loaded.
		if (!LoadedThemes.TryGetValue(themeName, out themeLoadSuccess))
			themeLoadSuccess = LoadTheme(themeName);

		if (!themeLoadSuccess)
			return;

		string themeFileName = String.Empty;
		// A name that loads but has no mapping entry stays loaded without being applied.
		if (!FileToThemeNameMapping.TryGetValue(themeName, out themeFileName))
			return;

		ThemeResolutionService.ApplicationThemeName = themeFileName;
	}

	public IList<String> AvailableThemes
	{
		get
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			string folderName = "EvidenceCenter.Resources.Themes";

			// Returns full manifest resource names such as
			// EvidenceCenter.Resources.Themes.Dark.tssp; GetThemeName turns that into "Dark".
			return assembly.GetManifestResourceNames().Where(r => r.StartsWith(folderName) && r.EndsWith(".tssp")).ToList();
		}
	}

	public static String GetThemeName(String themePath)
	{
		// Takes the part before the last dot, so the path needs at least one dot.
		String[] splittedName = themePath.Split('.');
		return splittedName[splittedName.Length - 2];
	}

	public void ApplyDefaultTheme()
	{
		// Applies "Light" for Reader and "Blue" otherwise, through the cached ViewsSkin.
		LoadThemeAndApply(ApplicationSkinName);
	}

	public String ApplicationSkinName
	{
		get { return ViewsSkin.ThemeName; }
	}

	public static String AcqusitionToolProductFullName
	{
		// Gives "<vendor> Acquisition Tool", with no edition or architecture.
		get { return String.Format(acquisitionToolProductFormat, "Fennetor", "Acquisition Tool"); }
	}
}
