namespace Gj7P
{
    public partial class ej7o<Pj7G>
    {
        /// <summary>
        /// The theme, the language or the monitor scale changed: the list keeps the new scale
        /// (its margins, paddings and icons are sized from it when drawn) and repaints.
        /// </summary>
        public ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            BFMonitorScale = monitorScale;
            Invalidate();
            return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }
    }
}
