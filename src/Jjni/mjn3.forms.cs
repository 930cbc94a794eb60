namespace Jjni
{
    public partial interface mjn3
    {
        /// <summary>
        /// Called on the UI thread when the theme, the language or the monitor scale changed; the
        /// form base calls it on every scaled control after a scaling pass.
        /// </summary>
        ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale);
    }
}
