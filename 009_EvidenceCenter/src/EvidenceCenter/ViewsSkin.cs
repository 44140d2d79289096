/*
 * Bundles the window icons for the application's views and three filter-button images into one
 * object, so a theme can be supplied as a single value. The class only stores what it is given.
 */
#region Usings

using System.Drawing;
using EvidenceCenter.Properties;

#endregion

namespace EvidenceCenter
{
        #region Views' images

        internal class ViewsSkin
        {
                /// <summary>
                /// Arguments are positional and ten of them share the Icon type, so passing two in
                /// the wrong order still compiles and simply shows the wrong icon. The last three
                /// are Image, not Icon.
                /// </summary>
                public ViewsSkin(Icon taskManager, Icon thumbnailViewer, Icon hexView, Icon itemProperties, Icon webBrowser, Icon searchResults,
                                 Icon profileProperties, Icon bookmarkProperties, Icon caseExplorerProperties, Icon defaultIcon,
                                 Image addFilterIcon, Image clearFilterIcon, Image editFilterIcon)
                {
                        TaskManagerIcon = taskManager;
                        ThumbnailViewerIcon = thumbnailViewer;
                        HexViewIcon = hexView;
                        ItemPropertiesIcon = itemProperties;
                        WebBrowserControlIcon = webBrowser;
                        SearchResultsIcon = searchResults;
                        ProfilePropertiesIcon = profileProperties;
                        BookmarkPropertiesIcon = bookmarkProperties;
                        // The caseExplorerProperties argument lands in CaseExplorerIcon and
                        // webBrowser in WebBrowserControlIcon, so parameter and property names
                        // differ here.
                        CaseExplorerIcon = caseExplorerProperties;
                        DefaultIcon = defaultIcon;
                        AddFilterIcon = addFilterIcon;
                        ClearFilterIcon = clearFilterIcon;
                        EditFilterIcon = editFilterIcon;
                        // ThemeName is not a parameter: every instance starts as "Blue" and only
                        // the setter changes it.
                        ThemeName = "Blue";
                }

                public Icon TaskManagerIcon { get; set; }
                public Icon ThumbnailViewerIcon { get; set; }
                public Icon HexViewIcon { get; set; }
                public Icon ItemPropertiesIcon { get; set; }
                public Icon WebBrowserControlIcon { get; set; }
                public Icon SearchResultsIcon { get; set; }
                public Icon ProfilePropertiesIcon { get; set; }
                public Icon BookmarkPropertiesIcon { get; set; }
                public Icon CaseExplorerIcon { get; set; }
                public Icon DefaultIcon { get; set; }
                public Image AddFilterIcon { get; set; }
                public Image ClearFilterIcon { get; set; }
                public Image EditFilterIcon { get; set; }
                public string ThemeName { get; set; }
        }

        #endregion
}
