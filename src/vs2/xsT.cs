namespace vs2
{
    /// <summary>Text encrypted with a product's AES key: the AES-CBC encryption of GarneNix.Encryption.Modes.</summary>
    public abstract partial class xsT : GarneNix.Encryption.Modes.AesCbcEncryption
    {
    }
}
