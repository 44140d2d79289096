namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Analysis settings kept in the user settings file.
    /// </summary>
    internal static class AnalysisSettings
    {
        /// <summary>
        /// Name of the UI language ("English", "German"...); the same setting BrandManager reads
        /// as Settings.Default.Language. Setting it saves the settings.
        /// </summary>
        public static string Language
        {
            get { return Properties.Settings.Default.Language; }
            set
            {
                Properties.Settings.Default.Language = value;
                Properties.Settings.Default.SafeSave();
            }
        }
    }
}
