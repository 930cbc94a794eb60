namespace UTv.xTF
{
    /// <summary>
    /// A job with no arguments and no result, as handed to a thread or an invoke.
    /// </summary>
    public delegate void KEiY();
}
