namespace GarneNix.Encryption
{
    /// <summary>Base64 text to bytes (G9H.L9r's conversion); throws on text that is no Base64.</summary>
    public abstract class Base64Tools
    {
        public static byte[] ConvertFromBase64StringToByteArrayTHROWS(string text)
        {
            return G9H.L9r.ConvertFromBase64StringToByteArrayTHROWS(text);
        }
    }
}
