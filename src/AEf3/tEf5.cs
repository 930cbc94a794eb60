namespace AEf3
{
    /// <summary>
    /// The version of a packed archive (HashToolkit's package header reads it as major, minor and
    /// three more numbers); GEKR.VPKKey names the archive of a key by it. Its members come in with
    /// the files that call them.
    /// </summary>
    public class tEf5
    {
    }
}
