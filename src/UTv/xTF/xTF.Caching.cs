namespace UTv.xTF
{
    /// <summary>Builds a text only when it is asked for (a log message that may not be written).</summary>
    public delegate string AEiL();
}
