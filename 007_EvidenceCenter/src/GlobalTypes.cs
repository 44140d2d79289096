/*
 * Loads the product's licensed feature set from a signed XML file and answers licensing questions
 * from it, and also supplies build and branding constants. FeaturesManager's constructor finds the
 * feature file, extracting it from a zip in the app folder when the plain file is absent. It then
 * hands a FeatureSignConfig to FeaturesReader, which verifies an RSA signature over the file's
 * text and returns name/value pairs. The manager keeps those pairs only when verification
 * succeeds; otherwise its dictionary stays empty and each key lookup falls back to false, null or
 * a default. The dictionary is not written after construction, and Constants derives company and
 * product names from the product-name feature through the application's features manager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using EvidenceCenter;
using EvidenceCenter.Base;
using System.Text;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using EvidenceCenter.Base.Time;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using EvidenceCenter.Base.Helpers;

/// <summary>
/// contains global types and helpers for Evidence Center CManager
/// </summary>
public sealed class FeaturesManager : EvidenceCenter.Base.IFeaturesManager
{
	/// <summary>
	/// key of feature that enables instant messengers support
	/// </summary>
    public const String FeatureInstantMessengers = "InstantMessengers";
	/// <summary>
    /// key of feature that enables email message parsing.
	/// </summary>
    public const String FeatureEmails = "Emails";
	/// <summary>
	/// key of feature that enables browser history support
	/// </summary>
    public const String FeatureBrowsers = "Browsers";
	/// <summary>
	/// key of feature that enables FAT and NTFS partiton and disk images decomposition
	/// </summary>
    public const String FeatureMountImages = "MountImages";
	/// <summary>
	/// key of feature that enables complex carving of images and RAM
	/// </summary>
    public const String FeatureCarving = "Carving";
    public const String FeatureLiveRamAnalysis = "LiveRAMAnalysis";
    public const String FeatureNetworkTrafficAnalysis = "NetworkTrafficAnalysis";
    public const String FeatureEnterpriseClient = "EnterpriseClient";
    public const String FeaturesEnterpriseServer = "EnterpriseServer";
    public const String FeatureUsbKey = "UsbKey";
    public const String FeatureNetworkLicense = "NetworkLicense";
    public const String FeatureTrainingKey = "TrainingKey";
    public const String FeatureImages = "Images";
    public const String FeaturePasswords = "Passwords";
    public const String FeatureDocuments = "Documents";
    public const String FeatureMobileDeviceBackup = "MobileDeviceBackup";
    public const String FeatureGpu = "GPU";
    /// <summary>
    /// key of feature that enables Windows system files analyzer
    /// </summary>
    public const String FeatureSystemFiles = "SystemFiles";
    public const String FeatureScripting = "Scripting";
    public const String FeatureSystemEventLogs = "SystemEventLogs";
    /// <summary>
    /// key for SQLite viewer addin (sqliteviewer.dll)
    /// </summary>
    public const String FeatureSqliteViewer = "SqliteViewer";
	/// <summary>
	/// this key enables nudity detector engine for images analysis
	/// </summary>
	public const String FeatureImagesPornAnalyzer = "ImagesPornAnalyzer";
	public const String FeatureImagesTextAnalyzer = "ImagesTextAnalyzer";
	public const String FeatureImagesFaceAnalyzer = "ImagesFaceAnalyzer";
	public const String FeatureForgeryDetection = "ImagesForgeryDetection";
	
    public const String FeatureRegistrationKey = "RegistrationKey";
	public const String FeatureStrictExpirationDate = "StrictExpirationDate";

	/// <summary>
	/// if this feature is present, embedded mode will be enabled
	/// </summary>
    public const String FeatureEmbedded = "EmbeddedMode";

	public const String FeatureVideos = "Videos";

	public const String FeatureRegistryAnalyzer = "RegistryAnalyzer";
    public const String FeaturePortable = "Portable";
	public const String FeatureHardwareId = "HardwareId";
	public const String FeatureNetworkHardwareId = "NetworkHardwareId";
    public const String FeatureCustomerName = "CustomerName";
	/// <summary>
	/// obsolete, left only for old product editions, use <see cref="FeatureLicenseExpiration"/> and <see cref="FeatureSupportExpiration"/>
	/// </summary>
	[Obsolete("Use LicenseExpiration and SupportExpiration instead")]
	public const String FeatureExpiration = "Expiration";
    public const String FeatureLicenseExpiration = "LicenseExpiration";
	public const String FeatureSupportExpiration = "SupportExpiration";
    public const String FeatureLicenseStartDate = "LicenseStartDate";
    public const String FeatureDemoMode = "DemoMode";
    public const String FeatureDbType = "DatabaseType";
	public const String DbTypeMsSql = "mssql";
    public const String DbTypeSqliteInMemory = "sqliteinmemory";
    public const String DbTypeSqlite = "sqlite";
    public const String FeatureProductName = "ProductName";
    public const String FeatureReadOnly = "ReadOnly";
    public const String FeatureFileSystem = "FileSystem";
    public const String FeatureForgeryKeyExpiration = "ForgeryKeyExpiration";

	/// <summary>
	/// Equals int.MaxValue; DemoModeItemsCount returns it unchanged whatever the feature file
	/// holds.
	/// </summary>
	public const int DemoModeItemsCountConst = 2147483647;
	public int DemoModeItemsCount { get { return DemoModeItemsCountConst; } }

    /// <summary>
    /// Result of the signature check run in the constructor; when false, the features dictionary is
    /// left empty.
    /// </summary>
    private readonly bool isConfigValid;
	private readonly FeatureSignConfig cfg;

    /// <summary>
    /// let's unpack featyures.xml from features.xml.zip
    /// specially fo people, who do not wanna put u,l and options.ini 
    /// in one bat file
    /// </summary>
	private static string TryToPrepairFeatures()
	{
		// unpackedPath holds the path of the archive itself; when the archive is absent nothing is
		// extracted and an empty string is returned.
		string unpackedPath = FileHelper.GetFileNameInAppFolder("features.xml.zip");
		if (!File.Exists(unpackedPath))
		{
			return String.Empty;
		}
		try
		{
			using (ZipFile zip = new ZipFile(unpackedPath))
			{
				ZipEntry ze = zip.GetEntry("features.xml");
				// A missing entry, or a directory entry with that name, yields an empty string and
				// nothing is written.
				if ((ze == null) || (!ze.IsFile))
				{
					return String.Empty;
				}
				using (Stream st = zip.GetInputStream(ze))
				{
					String targetFeaturePath = FileHelper.GetFileNameInAppFolder("features.xml");
					// FileMode.Create overwrites any existing features.xml; GetFeatureFilePath
					// only calls this when that file is absent.
					using (FileStream outStr = new FileStream(targetFeaturePath, FileMode.Create, FileAccess.Write, FileShare.Read))
					{
						// Buffer 8KB
						byte[] buffer = new byte[8192];
						StreamUtils.Copy(st, outStr, buffer);
					}
					return targetFeaturePath;
				}
			}
		}
		catch
		{ }
		// Any failure while opening or extracting, such as a corrupt archive or an unwritable
		// folder, lands here with an empty string.
		return String.Empty;
	}

	/// <summary>
	/// Returns the features.xml path in the app folder whether or not the file exists; the
	/// extracted path is built by the same call, so the string is the same either way. A
	/// still-missing file is handled by FeaturesReader, which switches to the demo file.
	/// </summary>
	private static String GetFeatureFilePath()
	{
		String eFile = FileHelper.GetFileNameInAppFolder("features.xml");
		if (!File.Exists(eFile))
		{
			String tryFile = TryToPrepairFeatures();
			if (!String.IsNullOrEmpty(tryFile))
			{
				eFile = tryFile;
			}
		}
		return eFile;
	}

	/// <summary>
	/// Returns the configured path even when that file does not exist and the demo file was
	/// verified instead.
	/// </summary>
	public String FeatureFilePath
	{
        get { return cfg.FeatureFile; }
	}

	/// <summary>
	/// Holds the verified feature pairs; the constructor replaces it only when the signature check
	/// passed, otherwise it stays empty.
	/// </summary>
	private readonly Dictionary<String, String> features = new Dictionary<string, string>();

    // If fails, EvidenceCenter features are limited to feature demo file benefits.
	public FeaturesManager()
    {
        // The feature and demo files are looked up in the app folder and the certificate next to
        // the executable; SignatureContainerElement is the root element name that every XPath in
        // FeaturesReader starts from.
        cfg = new FeatureSignConfig
				{
					// Parse this if exists
					FeatureFile = GetFeatureFilePath(),
					// Parse this if exists
					DemoFile = FileHelper.GetFileNameInAppFolder("demofeatures.xml"),
					// Public key, for signature verification
					CertFile = FileHelper.GetFileNameNearExecutable("features.cer"),
					// User must not confuse with signature xml element and cert file
					SignatureContainerElement = "evidenceCenter"
				};

        Dictionary<String, String> tempFeatures;
		// SafeCheckFileValid swallows exceptions, so a missing certificate, malformed XML or a
		// failed signature all show up here only as false.
		this.isConfigValid = new FeaturesReader().SafeCheckFileValid(cfg, out tempFeatures);

		if (this.isConfigValid)
		{
			features = tempFeatures;
			//force evaluate
			this.GetFeatureStrValue(FeatureHardwareId);
		}
    }

    /// <summary>
    /// Trims the stored value and parses it with bool.TryParse, so " False " gives false and "TRUE"
    /// gives true; a missing key or a whitespace-only value gives false.
    /// </summary>
    public bool HasFeature(String featureName)
    {
        String sVal = GetStringValue(features, featureName, null);

	    if (sVal == null)
	    {
		    return false;
	    }

	    sVal = sVal.Trim();

	    if (sVal.Length == 0)
	    {
		    return false;
	    }

	    bool val;
	    if (bool.TryParse(sVal, out val))
	    {
		    return val;
	    }

	    // Return true for any non-empty unparsable value, e.g. FeatureDemoMode = "YES".
	    return true; 
	}

	/// <summary>
	/// True only when the forgery expiry is not earlier than BuildInfo.BuildDate and is still in
	/// the future; a missing or unparsable value becomes TimeHelper.DefaultDateTime and goes
	/// through the same two comparisons.
	/// </summary>
	public bool HasForgeryFeature()
	{
		DateTime forgeryExp = this.GetFeatureDateTimeValue(FeatureForgeryKeyExpiration);
		if (forgeryExp < BuildInfo.BuildDate)
		{
			return false;
		}
		return forgeryExp > DateTime.Now;
	}

	public String GetFeatureStrValue(String featureName)
	{
		return GetStringValue(this.features, featureName, null);
	}

	/// <summary>
	/// Missing, blank and wrongly formatted values all come back as TimeHelper.DefaultDateTime, so
	/// callers cannot tell them apart.
	/// </summary>
	public DateTime GetFeatureDateTimeValue(String featureName)
	{
		return GetDateTimeValue(features, featureName, TimeHelper.DefaultDateTime);
	}

    /// <summary>
    /// Maps each analysis type to the feature key that licenses it; any type not listed in the
    /// switch is always allowed.
    /// </summary>
    public bool IsHistoryTypeLicensedForAnalysis(HistoryType historyType)
    {
        switch (historyType)
        {
            case HistoryType.AllSupportedIM:
            case HistoryType.SkypeEmoticonAnalysis:
				// reasonable as it is impossible to decode IM messages without carving feature
            case HistoryType.OtherChat: 
                return HasFeature(FeatureInstantMessengers);

            case HistoryType.Urls:
                return HasFeature(FeatureBrowsers);

            case HistoryType.Email:
                return HasFeature(FeatureEmails);

            case HistoryType.Images:
                return HasFeature(FeatureImages);

            case HistoryType.Videos:
                return HasFeature(FeatureVideos);

            case HistoryType.WindowsLoginLog:
                return HasFeature(FeatureRegistryAnalyzer);

            case HistoryType.Passwords:
                return HasFeature(FeaturePasswords);

            case HistoryType.Document:
                return HasFeature(FeatureDocuments);

            case HistoryType.NetworkTraffic:
                return HasFeature(FeatureNetworkTrafficAnalysis);

            // Windows Mail, POP3 => EML files
            case HistoryType.WinMail:
            case HistoryType.AppData:
            case HistoryType.POP3Mail:
            case HistoryType.PlistFiles:
            case HistoryType.PrefFiles:
                return HasFeature(FeatureSystemFiles);

            // password files and cache files related with mobile backup
            case HistoryType.UnknownFileType:
            case HistoryType.MsSqlDatabases:
                return HasFeature(FeatureMobileDeviceBackup);
            // file system tree (server backups)
            case HistoryType.MyFilesTree:
            case HistoryType.MyMailFilesTree:
                return HasFeature(FeatureFileSystem);
            case HistoryType.Carving:
                return IsCarvingLicensedForAnalysis();
            default:
                return true;
        }
    }

    /// <summary>
    /// Carving is licensed by either of two keys, so a license holding only the live RAM feature
    /// still unlocks carving.
    /// </summary>
    public bool IsCarvingLicensedForAnalysis()
    {
        return HasFeature(FeatureCarving) || HasFeature(FeatureLiveRamAnalysis);
    }

    public bool IsEnterprise
    {
        get {
            return HasFeature(FeatureEnterpriseClient) || HasFeature(FeaturesEnterpriseServer);    
        }
    }

    /// <summary>
    /// A Trial product-name feature decides first; otherwise the protection helper decides, and a
    /// missing helper or a null IsDemo counts as trial.
    /// </summary>
    public bool IsTrial
    {
        get {
            if (IsTrialFeatureFile)
            {
                return true;
            }
            return ApplicationEnvironment.ProtectionHelper?.IsDemo ?? true;
        }
    }

	public bool IsTrialFeatureFile
	{
		get
		{
            return StringHelper.EqInv("Trial", this.GetFeatureStrValue(FeatureProductName));
		}
	}

    /// <summary>
    /// Uses case-sensitive Equals, so only exact DbTypeMsSql or DbTypeSqlite values enable case
    /// management; DbTypeSqliteInMemory, other casing and a missing key do not.
    /// </summary>
    public bool IsCaseManagementEnabled
    {
        get {
            String dbType = GetFeatureStrValue(FeatureDbType);
            
            if (dbType == null)
            {
                return false;
            }

            return dbType.Equals(DbTypeMsSql) || dbType.Equals(DbTypeSqlite);
        }
    }

    public bool IsReadOnly
    {
        get
        {
            return HasFeature(FeatureReadOnly);
        }
    }

    /// <summary>
    /// Every read-only install is also treated as portable.
    /// </summary>
    public bool IsPortable
    {
        get
        {
            return IsReadOnly || HasFeature(FeaturePortable);
        }
    }

    /// <summary>
    /// Read-only installs and Trial product files never expire. Otherwise the license counts as
    /// expired when its date has passed or lies before BuildInfo.BuildDate, so a license that ended
    /// before this build was made is rejected even with the system clock set back.
    /// </summary>
    public bool IsLicenseExpired
    {
        get
        {
            if (IsReadOnly || IsTrialFeatureFile)
            {
                return false;
            }
            DateTime expiration = this.GetFeatureDateTimeValue(FeatureLicenseExpiration);
			return expiration < DateTime.Now || expiration < BuildInfo.BuildDate;
        }
    }

	/// <summary>
	/// A missing key yields an empty string here, whereas GetFeatureStrValue yields null.
	/// </summary>
	public String RegistrationKey
	{
		get
		{
			return GetStringValue(this.features, FeatureRegistrationKey, String.Empty);
		}
	}

	public String CustomerName
	{
		get
		{
            return GetStringValue(this.features, FeatureCustomerName, String.Empty);
		}
	}

	/// <summary>
	/// Plain lookup with the dictionary's default comparer, so feature names are matched
	/// case-sensitively.
	/// </summary>
	private static String GetStringValue(IDictionary<string, string> propertyMap, String propertyName, String defValue)
	{
		String retString;
		return propertyMap.TryGetValue(propertyName, out retString) ? retString : defValue;
	}

	private static DateTime GetDateTimeValue(IDictionary<string, string> propertyMap, String propertyName, DateTime defValue)
	{
		String dt = GetStringValue(propertyMap, propertyName, null);
		if (dt == null)
		{
			return defValue;
		}

		dt = dt.Trim();
		if (dt.Length == 0)
		{
			return defValue;
		}
			
		DateTime dtVal;
		// Parses exactly TimeHelper.DefaultDateTimeFormat under en-US culture, so stored dates do
		// not depend on the machine's regional settings.
		if (!DateTime.TryParseExact(dt, TimeHelper.DefaultDateTimeFormat, new CultureInfo("en-US"), DateTimeStyles.None, out dtVal))
		{
			return defValue;
		}

		return dtVal;
	}

	/// <summary>
	/// we use config, but if something goes wrong, we just limit features that
	/// were presented in feature file. Methods must not return value or throw exceptions.
	/// </summary>
	public bool IsConfigurationValid
	{
		get
		{
			return isConfigValid;
		}
	}

	/// <summary>
	/// Content of current feature file
	/// </summary>
	public String FeatureFileText
	{
		get
		{
			// Always reads cfg.FeatureFile, even when verification used the demo file.
			return FileHelper.ReadAllText(cfg.FeatureFile);
		}
	}

	/// <summary>
	/// Element and file names used by FeaturesReader; the hardware id element name also becomes a
	/// key in the feature map.
	/// </summary>
	internal class FeaturesConstants
	{
		public const string SignatureContainerDefElementName = "evidenceCenter";
		public const string SignatureElementName = "signature";
		public const string HardwareIdElementName = "hardwareId";
		public const string FeatureElementName = "feature";
		public const string SignatureElementOuterDecorator = "";

		public const string FeatureNameElementName = "name";
		public const string FeatureValueElementName = "value";

		public const string UserNameElementName = "userName";
		public const string ExpirationDateElementName = "expirationDate";

		public const string FeatureConfigFilename = "features.xml";
		public const string PackedFeatureConfigFilename = "features.xml.zip";
		public const string FeatureCertFilename = "features.cer";
		public const string DemoFeatureConfigFilename = "demofeatures.xml";

		public const string DefHardwareId = "none";

		public const string DatabaseType = "database.type";		
	}

	internal class ErrorMessages
	{
		/// <summary>
		/// Format string that receives the XPath SelectSingleNode failed to find.
		/// </summary>
		public const string XElementNotFound = "Element with path {0} not found";
	}

	//
	// The most transparent solution
	//
	internal class FeatureSignConfig
	{
		public String DemoFile { get; set; }
		public String FeatureFile { get; set; }
		public String OutFile { get; set; }
		public String HardwareId { get; set; }
		public String Password { get; set; }
		public String CertFile { get; set; }
		public String SignatureContainerElement { get; set; }
	}

	internal class FeaturesReader
	{
        public static String ReadXmlToString(String xmlFile, Encoding encoding)
        {
            using (StreamReader sr = new StreamReader(xmlFile, encoding))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Always reports UTF-8; the raw text is decoded with it, and the same encoding turns the
        /// stripped text back into bytes for verification.
        /// </summary>
        public static Encoding DetectXmlEncoding(String xmlFile)
        {
            return Encoding.UTF8;
        }

        private static XmlDocument ReadXmlToDoc(String xmlFile, out Encoding encoding)
        {
            encoding = DetectXmlEncoding(xmlFile);
            using (var reader = new StreamReader(xmlFile, encoding))
                return ReadXmlToDoc(reader, out encoding);
        }

        /// <summary>
        /// Setting XmlResolver to null keeps loading from fetching external DTDs or entities; the
        /// encoding out value is fixed to UTF-8 whatever the reader used.
        /// </summary>
        private static XmlDocument ReadXmlToDoc(TextReader reader, out Encoding encoding)
        {
            encoding = Encoding.UTF8;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(reader);

            return doc;
        }

		private void CheckFoundAndExit(int index, string whatToFind, string whereToFind)
		{
			if (index == -1)
			{
				throw new ApplicationException(String.Format("{0} not found in {1}.", whatToFind, whereToFind));
			}
		}

		/// <summary>
		/// Cuts from the first opening tag to the end of the first closing tag, matching
		/// case-insensitively and only bare tags without attributes; CheckFoundAndExit throws when
		/// either tag is missing.
		/// </summary>
		private String RemoveElement(String source, String elementName)
		{
			String elementStart = "<" + elementName + ">";
			int elementStartIndex = source.IndexOf(elementStart, StringComparison.InvariantCultureIgnoreCase);
			CheckFoundAndExit(elementStartIndex, elementStart, "source file");

			String elementEnd = "</" + elementName + ">";
			int elementEndIndex = source.IndexOf(elementEnd, StringComparison.InvariantCultureIgnoreCase);
			CheckFoundAndExit(elementEndIndex, elementEnd, "source file");

			// Moves the index past the closing tag: for signature, 9 letters plus 3 for the slash
			// and angle brackets gives 12 characters.
			elementEndIndex += elementName.Length + 3;
			return source.Remove(elementStartIndex, elementEndIndex - elementStartIndex);
		}

		private static String XPathCombine(String path, String elementName)
		{
			return path + "/" + elementName;
		}

		private static void ShowErrorAndStop(String error)
		{
			throw new ApplicationException(String.Format("Error: {0}.", error));
		}

		/// <summary>
		/// Falls back to the demo file when the feature file is absent. The same file is read
		/// twice: once parsed for XPath queries and once as raw text, since the signature is
		/// checked against the text as stored, whitespace included.
		/// </summary>
		private bool GetXmlDoc(FeatureSignConfig cfg, out XmlDocument xmlDoc, out String xmlText, out Encoding encoding)
		{
			String filePath = File.Exists(cfg.FeatureFile) ? cfg.FeatureFile : cfg.DemoFile;
			xmlDoc = ReadXmlToDoc(filePath, out encoding);
			xmlText = ReadXmlToString(filePath, encoding);
			return true;
		}

		//
		// Methods to call
		//

		public bool CheckFileValid(FeatureSignConfig cfg, out Dictionary<string, string> featuresMap)
		{
			try
			{
				featuresMap = new Dictionary<string, string>();

				// The certificate's public key must be an RSACryptoServiceProvider; any other key
				// type ends in ShowErrorAndStop, which throws.
				X509Certificate2 x509 = new X509Certificate2(cfg.CertFile);
				RSACryptoServiceProvider rsa = x509.PublicKey.Key as RSACryptoServiceProvider;
				if (rsa == null)
				{
					ShowErrorAndStop(String.Format("Error extracting public key from file \"{0}\"", cfg.CertFile));
				}
				
				// Read xml in stream and remove uneeded blocks, because we need the same
				// Different TR mashines...
				Encoding encoding;
				XmlDocument xmlDoc;
				String filteredFile;
				if (!GetXmlDoc(cfg, out xmlDoc, out filteredFile, out encoding))
				{
					return false;
				}

				// Paths are relative to the document node, e.g. evidenceCenter/signature, so they
				// match only when the root element has the configured name.
				String path = XPathCombine(cfg.SignatureContainerElement, FeaturesConstants.SignatureElementName);
				XmlNode signatureNode = xmlDoc.SelectSingleNode(path);

				if (signatureNode == null)
				{
					ShowErrorAndStop(String.Format(ErrorMessages.XElementNotFound, path));
					return false;
				}

				// Convert to bits for signature check
				byte[] signatureBits = Convert.FromBase64String(signatureNode.InnerText);

				path = XPathCombine(cfg.SignatureContainerElement, FeaturesConstants.HardwareIdElementName);
				String machineId;
				// A missing hardwareId element stores DefHardwareId; a present one has only CR and
				// LF trimmed from its ends, so spaces and tabs stay.
				XmlNode hardwareNode = xmlDoc.SelectSingleNode(path);
				if (hardwareNode == null)
				{
					machineId = FeaturesConstants.DefHardwareId;
				}
				else
				{
					machineId = hardwareNode.InnerText.Trim(new Char[] {'\r', '\n'});
				}

				// Stored under both names before any feature is read, so a feature element with
				// either name cannot replace it, because later duplicates are skipped.
				featuresMap.Add(FeaturesConstants.HardwareIdElementName, machineId);
				featuresMap.Add(FeatureHardwareId, machineId);

				// Remove signature from file
				filteredFile = RemoveElement(filteredFile, FeaturesConstants.SignatureElementName);

				// In embedded mode the feature key text is appended before hashing, so a file
				// signed for one mode fails verification in the other.
				if (EmbeddedHelper.EmbeddedMode)
				{
					filteredFile += FeatureEmbedded;
				}

				byte[] data = encoding.GetBytes(filteredFile);
				
				if (rsa == null)
				{
					return false;
				}
				// RSA with SHA-1 over the UTF-8 bytes of the stripped text; on a false result the
				// map holds only the two hardware id entries.
				bool isSignOk = rsa.VerifyData(data, new SHA1Managed(), signatureBits);

				if (isSignOk)
				{
					path = XPathCombine(cfg.SignatureContainerElement, FeaturesConstants.FeatureElementName);
					XmlNodeList features = xmlDoc.SelectNodes(path);
					if (features != null)
					{
						foreach (XmlNode featureNode in features)
						{
							// featureNode[...] returns the first child element with that name;
							// features lacking a name or a value are skipped, and the first
							// occurrence of a key wins.
							XmlNode name = featureNode[FeaturesConstants.FeatureNameElementName];
							XmlNode value = featureNode[FeaturesConstants.FeatureValueElementName];

							if (name != null && value != null)
							{
								String key = name.InnerText;
								if (!featuresMap.ContainsKey(key))
								{
									featuresMap.Add(name.InnerText, value.InnerText);
								}
							}
						}
						// The legacy key is replaced by both newer expiration keys with the same
						// value. A newer key the file holds itself is kept.
						if (featuresMap.ContainsKey(FeatureExpiration))
						{
							String exp = featuresMap[FeatureExpiration];
							featuresMap.Remove(FeatureExpiration);
							if (!featuresMap.ContainsKey(FeatureSupportExpiration))
								featuresMap.Add(FeatureSupportExpiration, exp);
							if (!featuresMap.ContainsKey(FeatureLicenseExpiration))
								featuresMap.Add(FeatureLicenseExpiration, exp);
						}
					}
				}

				return isSignOk;
			}
			catch (IOException io)
			{
				// Only IO and cryptographic errors are rewrapped; XmlException, FormatException
				// from bad Base64 and other exceptions pass through unchanged.
				throw new ApplicationException("Error: " + io.Message, io);
			}
			catch (CryptographicException cr)
			{
				throw new ApplicationException("Error: " + cr.Message, cr);
			}
		}

		/// <summary>
		/// Every exception from CheckFileValid is turned into false; the constructor ignores the
		/// map whenever false comes back.
		/// </summary>
		public bool SafeCheckFileValid(FeatureSignConfig cfg, out Dictionary<string, string> featuresMap)
		{
			featuresMap = new Dictionary<string, string>();
			try
			{
				return this.CheckFileValid(cfg, out featuresMap);
			}
			catch (Exception)
			{ }
			return false;
		}
	}
}

namespace EvidenceCenter
{
    public sealed class BuildInfo
    {
        // Get a magic date and time (UTC)
        private const String buildDate = "2017.10.02 ";

        /// <summary>
        /// Get a magic date and time (UTC)
        /// </summary>
        public static DateTime BuildDate
        {
            get
            {
                DateTime result;
                // Parses on every read, using format yyyy.MM.dd and invariant culture; on failure
                // it returns DateTime.MinValue, and each BuildDate comparison in FeaturesManager
                // then reduces to its DateTime.Now check.
                if (!DateTime.TryParseExact(buildDate, "yyyy.MM.dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                {
                    return DateTime.MinValue;
                }
                return result;
            }
        }
    }
}

namespace EvidenceCenter.CManager
{
    /// <summary>
    /// this class maintain Evidence Center product constants, that are static (do not depend on some settings)
    /// </summary>
    public static class Constants
    {
        public const string FennetorCompanyName = "Fennetor";
        private const string JalneviaCompanyName = "JALNEVIA";
        public const string CompanySupportMail = "support@vendor.example";
        public const string CompanySite = "http://vendor.example";
        /// <summary>
        /// see SystemConfiguration (FennetorCompanyName, JALNEVIA=JalneviaCompanyName)
        /// </summary>
        public static string CompanyName
        {
            get
            {
                // Re-evaluated on each read, so the result follows the product-name feature of the
                // current features manager.
                return IsJalnevia() ? JalneviaCompanyName : FennetorCompanyName;
            }
        }
        /// <summary>
        /// Built once when the type initializes, from the first company constant only, so it does
        /// not follow the partner edition check.
        /// </summary>
        public static readonly string CompanyKey = string.Format(CultureInfo.InvariantCulture, @"Software\{0}", FennetorCompanyName);

        /// <summary>
        /// "Fennetor Evidence Center" and similar 
        /// see SystemConfiguration (Evidence Center, JALNEVIA Mobile Module)
        /// </summary>
        private const string productNameEvidenceCenter = @"Evidence Center";

        /// <summary>
        /// "JALNEVIA Mobile Module" - Brand name
        /// </summary>
        private const string productNameJalneviaMobileModule = @"Mobile Computing Module";
        public static string ProductNameEvidenceCenter
        {
            get
            {
                // Chosen by IsJalnevia on each read, like CompanyName.
                return IsJalnevia() ? productNameJalneviaMobileModule : productNameEvidenceCenter;
            }
        }
        /// <summary>
        /// Leaves a {0} placeholder for a product name to be filled in later with string.Format.
        /// </summary>
        public static readonly string ProductKeyTemplate = CompanyKey + @"\{0}";
        public const string ProductNameAcquisitionTool = "Acquisition Tool";
        public const string ProductEditionUltimate = "Ultimate";
        public const string ProductEditionProfessional = "Professional";
        public const string ProductEditionChatAndSocialAnalyzer = "Chat and Social Analyzer";
        public const string ProductEditionChatAnalyzer = "Chat Analyzer";
        public const string ProductEditionReader = "Reader";
        [Obsolete("Use ProductEditionChatAndSocialAnalyzer instead")]
        public const string ProductEditionImAnalyzer = "IM Analyzer";
        public const string ProductEditionTrial = "Trial";
        public const string ProductEditionPartnerJalnevia = "Jalnevia";
        public const string ProductEditionPartnerJalneviaGui = "Powered by Fennetor";

        [Obsolete("Use ProductEditionProfessional instead")]
        public const string ProductNameEvidenceCenterOld = "Evidence Center";
        [Obsolete("Use ProductEditionImAnalyzer instead")]
        public const string ProductNameImAnalyzerOld = "Forensic IM Analyzer";
        [Obsolete("Use ProductEditionUltimate instead")]
        public const string ProductNameStudioOld = "Forensic Studio Ultimate";
        [Obsolete("Use ProductEditionReader instead")]
        public const string ProductNameEvidenceReaderOld = "Evidence Reader";
        [Obsolete("Use ProductEditionChatAnalyzer instead")]
        public const string ProductNameChatAnalyzerOld = "Chat Analyzer";
        [Obsolete("Use ProductEditionChatAndSocialAnalyzer instead")]
        public const string ProductNameChatAndSocialAnalyzerOld = "Chat and Social Analyzer";
        public const string EmbeddedMode = "Embedded";
        public const string ProductPurchasePage = @"/purchase";
        public const string VersionNumber = "8.5";

        public const string HelpFileName = @"Evidence Center Help.pdf";
        
        public static bool IsJalnevia()
        {
			// Returns false when no features manager is set; otherwise it compares the
			// product-name feature with the partner edition constant through StringHelper.EqInv.
			IFeaturesManager featuresManager = ApplicationEnvironment.FeaturesManager;
            return featuresManager != null && StringHelper.EqInv(ProductEditionPartnerJalnevia, featuresManager.GetFeatureStrValue(FeaturesManager.FeatureProductName));
        }

    }
}
