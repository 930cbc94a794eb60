namespace QIP
{
    /// <summary>The aspect ratio of a standard timing (bits 6-7 of its second byte); 1:1 only before version 1.3.</summary>
    public enum xIG
    {
        Ratio1x1 = -1,
        Ratio16x10 = 0,
        Ratio4x3 = 1,
        Ratio5x4 = 2,
        Ratio16x9 = 3
    }
}
