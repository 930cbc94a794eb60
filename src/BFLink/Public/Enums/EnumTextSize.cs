namespace BFLink.Public.Enums
{
    /// <summary>
    /// The size of a text: none, normal, or plain text.
    /// </summary>
    public enum EnumTextSize
    {
        None = 0,
        Normal = 1,
        PlainText = 2
    }
}
