namespace mjIR
{
    /// <summary>
    /// An element that gjIO.IElementCollection hands out by index (marshalled as a COM interface).
    /// No member of it is called yet.
    /// </summary>
    public interface tjI9
    {
    }
}
