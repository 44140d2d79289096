namespace EvidenceCenter
{
    /// <summary>
    /// Forms and wizard pages that have a page in the online help (see HelpHelper).
    /// </summary>
    public enum HelpTopic
    {
        AdvancedOptionsForm,
        EditFilterPropertiesForm,
        ExportChooseContactsPage,
        ExportFinishPage,
        ExportOptionsForm,
        ExportSelectColumnsPage,
        ExportSelectTimePeriodPage,
        ExportSplittingGroupingPage,
        ExportStylePage,
        ExportTargetFormatPage,
        FilterManagerForm,
        FoundProfilesForm,
        ImageViewerForm,
        MainWindow,
        OpenCaseForm,
        OptionsForm,
        RegistrationForm,
        SearchForm,
        SearchHistoriesPage,
        SelectCarverTypesPage,
        ShowErrorForm,
        WelcomeForm,
        WhatToCarveHistoriesPage,
        WhereToSearchHistoriesPage
    }
}
