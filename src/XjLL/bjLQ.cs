namespace XjLL
{
    /// <summary>The list of colour themes (Light, Dark) the settings pages offer.</summary>
    public class bjLQ : ojLN.BjL9<ElvoRio.BFPublicEnums.BFColourControlsThemeEnum>
    {
    }
}
