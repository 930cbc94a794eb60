namespace GarneNix.Lib;

/// <summary>
/// The library's log and error texts; DisplayString gives the text of each.
/// </summary>
public enum DBGLangsEnum
{
    [Description("")]
    Blank,
    [Description("#")]
    Hash,
    [Description(", ")]
    Comma,
    [Description(": ")]
    ColonsSpace,
    [Description("Missing: ")]
    Missing,
    [Description("Item not found")]
    Itemn,
    [Description("Problem: ")]
    Problem,
    [Description("Play audio file")]
    PlayAudioFile,
    [Description("Problem playing audio file: ")]
    ProblemPlayingAudioFile,
    [Description("Set app id: ")]
    SetAppId
}

public static partial class DBGLangsEnumExtensions
{
    /// <summary>The text of the value: its Description, else its name.</summary>
    public static string DisplayString(this DBGLangsEnum value)
    {
        var field = typeof(DBGLangsEnum).GetField(value.ToString());
        var description = field == null ? null : (DescriptionAttribute?)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
        return description?.Description ?? value.ToString();
    }
}
