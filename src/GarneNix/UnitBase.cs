namespace GarneNix
{
    /// <summary>
    /// The step between byte units: Binary counts 1024 bytes to the kilobyte, Decimal 1000. The
    /// value is the divisor ByteSize uses.
    /// </summary>
    public enum UnitBase
    {
        Decimal = 1000,
        Binary = 1024
    }
}
