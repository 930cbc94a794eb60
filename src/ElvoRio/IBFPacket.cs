namespace ElvoRio
{
    /// <summary>
    /// A packet that can give its content as JSON text, for sending.
    /// </summary>
    public partial interface IBFPacket
    {
        string BFGetJSON();
    }
}
