/*
 * Maps a HelpTopic to a help page name, builds the online help URL from it and starts it, or
 * starts the bundled PDF help file.
 */
using System.IO;
using System.Windows.Forms;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Provides online help support.
    /// </summary>
    internal sealed class HelpHelper
    {
        /// <summary>
        /// A relative path; GetOfflineHelpPath resolves it through
        /// FileHelper.GetFileNameInAppFolder.
        /// </summary>
        private static readonly string
            helpFilePath = Fennetor.IO.Path.Combine("Help", "Evidence Center Help.pdf");

        /// <summary>
        /// Selects a help web page corresponded to the form or page.
        /// </summary>
        /// <param name="helpTopic">Help topic.</param>
        /// <returns>Help page inside help folder.</returns>
        private static string GetHelpPage(HelpTopic helpTopic)
        {
            // Several topics share a page: for example, all export wizard pages and both export
            // option forms open the exporting page. Any topic not listed falls through to the
            // contents page.
            switch (helpTopic)
            {
                case HelpTopic.FoundProfilesForm:
                    return "Reviewing_Found_Profiles.asp";
                case HelpTopic.MainWindow:
                    return "Product_Windows.asp";
                case HelpTopic.OpenCaseForm:
                    return "Opening_Case.asp";
                case HelpTopic.OptionsForm:
                    return "Options.asp";
                case HelpTopic.RegistrationForm:
                    return "Registering_Product.asp";
                case HelpTopic.SearchForm:
                    return "Searching_For_History.asp";
                case HelpTopic.ShowErrorForm:
                    return "Error_Window.asp";
                case HelpTopic.ExportChooseContactsPage:
                case HelpTopic.ExportFinishPage:
                case HelpTopic.ExportSelectColumnsPage:
                case HelpTopic.ExportSelectTimePeriodPage:
                case HelpTopic.ExportSplittingGroupingPage:
                case HelpTopic.ExportStylePage:
                case HelpTopic.ExportTargetFormatPage:
                case HelpTopic.ExportOptionsForm:
                case HelpTopic.AdvancedOptionsForm:
                    return "Exporting_History.asp";
                case HelpTopic.SearchHistoriesPage:
                case HelpTopic.WhereToSearchHistoriesPage:
                    return "Searching_For_Profiles.asp";
                case HelpTopic.FilterManagerForm:
                    return "Managing_Filters.asp";
                case HelpTopic.EditFilterPropertiesForm:
                    return "Editing_Filter_Properties.asp";
                case HelpTopic.ImageViewerForm:
                    return "Product_Windows.asp";
                case HelpTopic.WelcomeForm:
                    return "Quick_Start.asp";
                case HelpTopic.SelectCarverTypesPage:
                case HelpTopic.WhatToCarveHistoriesPage:
                    return "Carving.asp";
                default:
                    return "Evidence_Center_Help_Contents.asp";
            }
        }

        // Returns help page url.
        public static string GetHelpUrl(HelpTopic helpTopic)
        {
            var remoteHelpHost = "http://vendor.example";
            // Joins the host, a constant path segment and the page with slashes, so
            // HelpTopic.OptionsForm ends in "/Options.asp". The segment is the same whatever the
            // current UI culture is.
            return string.Format("{0}/{1}/{2}", remoteHelpHost, "bec/en", GetHelpPage(helpTopic));
        }

        // Executes OS specific command to show web page with online help.
        internal static void Help(HelpTopic helpTopic)
        {
            // The online URL is passed as the target to start; no local help file is involved on
            // this path.
            ProcessStartHelper.Start(GetHelpUrl(helpTopic));
        }

        // Returns offline help file path.
        private static string GetOfflineHelpPath()
        {
            return FileHelper.GetFileNameInAppFolder(helpFilePath);
        }

        // Executes process with the offline help file.
        internal static void ShowOfflineHelp()
        {
            // The resolved PDF path is passed to ProcessStartHelper.Start in the same way as the
            // online URL.
            ProcessStartHelper.Start(GetOfflineHelpPath());
        }
    }
}
