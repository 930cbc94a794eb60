namespace wIna
{
    /// <summary>
    /// The names of the taskbar and start menu code's hidden texts (window class names, process
    /// names, registry paths and value names). The texts are not part of this source: each entry is
    /// read through bIcc.lIcn.CIc2(NTe), which gives a placeholder carrying the entry's name.
    /// </summary>
    public enum NTe
    {
        AllBackFolder_n,
        ClassicShell_n,
        CoreWindow_n,
        DefaultLang10ProcessAdded_n,
        Explorer_n,
        InstalationPath_n,
        IsWindowsSearchSuggestionsEnabled_n,
        OpenShell_n,
        Reg_Explorer,
        Reg_Exstart,
        Reg_Search,
        ReportPath11_n,
        SearchApp_n,
        SearchHost_n,
        SearchKeyPath_n,
        SearchKeyVirtualKeyCodeString_n,
        SearchKey_n,
        Search_n,
        ShellExperienceHost_n,
        ShowAllApps_n,
        Start10_DV2ControlHost_n,
        Start10_Search,
        Start10_Search_n,
        Start10_n,
        Start11_DV2ControlHost_n,
        Start11_n,
        StartAllBack_DV2ControlHost_n,
        StartIsBack_DV2ControlHost_n,
        StartMenu10_n,
        StartMenu11_n,
        StartMenu_ClassicModternUI_n,
        StartMenu_Experience_n,
        StartMenu_NewApp_n,
        StartSubSetting_n,
        Tag11_n,
        TaskThread_n,
        Text_n,
        UseClassicStartMenu_n,
        Win10Search_n,
        tb_n,
    }
}
