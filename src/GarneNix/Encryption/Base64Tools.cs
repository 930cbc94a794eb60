using System;
using System.IO;
using BFClientTools.BFPublicEnums;

namespace GarneNix.Encryption
{
    /// <summary>Base64 text to bytes; throws (FormatException) on text that is no Base64.</summary>
    public abstract class Base64Tools
    {
        public static byte[] ConvertFromBase64StringToByteArrayTHROWS(string text)
        {
            return Convert.FromBase64String(text);
        }
    }
}
