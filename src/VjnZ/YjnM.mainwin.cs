namespace VjnZ
{
    public partial interface YjnM
    {
        /// <summary>A caller set the back colour (Color.Transparent means none is set).</summary>
        bool BackColorIsOverridden { get; }

        /// <summary>The back colour the caller set, used in place of the theme colour.</summary>
        Color BackColorOVERRIDE { get; }
    }
}
