using System;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Licensed features read from the signed feature file. A feature file that fails its signature
	/// check gives an invalid configuration with no features.
	/// </summary>
	public interface IFeaturesManager
	{
		/// <summary>
		/// False when the feature file is missing or its signature does not verify.
		/// </summary>
		bool IsConfigurationValid { get; }

		bool IsReadOnly { get; }

		bool IsPortable { get; }

		bool IsTrial { get; }

		bool IsTrialFeatureFile { get; }

		string CustomerName { get; }

		string RegistrationKey { get; }

		string FeatureFilePath { get; }

		bool HasFeature(string featureName);

		/// <summary>
		/// Value of the feature, or null when the feature is absent.
		/// </summary>
		string GetFeatureStrValue(string featureName);

		/// <summary>
		/// Date value of the feature, or TimeHelper.DefaultDateTime when absent or unparsable.
		/// </summary>
		DateTime GetFeatureDateTimeValue(string featureName);
	}
}
