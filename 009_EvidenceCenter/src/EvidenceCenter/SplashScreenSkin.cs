/*
 * Holds the three images a splash screen skin needs: a background and the images for enabled and
 * disabled features. It has no logic, and callers read and replace the properties directly.
 */
#region Usings

using System.Drawing;
using System.Windows.Forms;
using EvidenceCenter.Properties;

#endregion

namespace EvidenceCenter
{
        #region SplashScreen skin

        internal class SplashScreenSkin
        {
                public SplashScreenSkin(Image background, Image enabledFeature, Image disabledFeature)
                {
                        BackgroundImage = background;
                        EnabledFeatureImage = enabledFeature;
                        DisabledFeatrueImage = disabledFeature;
                }

                public Image BackgroundImage { get; set; }    
                public Image EnabledFeatureImage { get; set; }
                public Image DisabledFeatrueImage { get; set; }
    }

        #endregion
}
