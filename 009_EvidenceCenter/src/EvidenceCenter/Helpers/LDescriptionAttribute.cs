using System;
using EvidenceCenter.Properties;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Localized description attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = false)]
    public class LDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private bool localized;
        /// <summary>
        /// Initializes a new instance of LDescriptionAttribute class.
        /// </summary>
        /// <param name="text">Localizable text.</param>
        public LDescriptionAttribute(string text) : base(text)
        {
            localized = false;
        }

        /// <summary>
        /// Gets localized description.
        /// </summary>
        public override string Description
        {
            get
            {
                // The lookup happens lazily on first read and replaces the stored key, so the text
                // is resolved in the culture active at that moment. If the resource is missing,
                // GetString returns null.
                if (!localized)
                {
                    localized = true;
                    DescriptionValue = Terms.ResourceManager.GetString(DescriptionValue);
                }
                return base.Description;
            }
        }
    }
}
