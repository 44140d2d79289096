using System.Drawing;

namespace BradaLin.Gui
{
    /// <summary>
    /// A kind of data a protocol can download. Artifacts are offered to the examiner to pick;
    /// the others are always downloaded.
    /// </summary>
    public class ProtocolCapabilityInfo
    {
        public ProtocolCapabilityInfo(string key, string displayName, string tooltipText, bool isArtifact, Image iconImage)
        {
            Key = key;
            DisplayName = displayName;
            TooltipText = tooltipText;
            IsArtifact = isArtifact;
            IconImage = iconImage;
        }

        public string Key { get; }

        public string DisplayName { get; }

        public string TooltipText { get; }

        public bool IsArtifact { get; }

        public Image IconImage { get; }
    }
}
