namespace Ljn1
{
    public partial interface Yjnk
    {
        /// <summary>A caller set the fore colour (Color.Transparent means none is set).</summary>
        bool ForeColorIsOverridden { get; }

        /// <summary>The fore colour the caller set, used in place of the theme text colour.</summary>
        Color ForeColorOVERRIDE { get; }
    }
}
