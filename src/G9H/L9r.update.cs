using System;
using System.Text;

namespace G9H
{
    /// <summary>
    /// The conversions of L9r that the service reply (ServerApi.ApiResponse) calls.
    /// </summary>
    partial class L9r
    {
        /// <summary>The service's status number as its enum value.</summary>
        public static BFAPIResponseStatusEnum W9W(int value)
        {
            return (BFAPIResponseStatusEnum)value;
        }

        /// <summary>The UTF-8 text that base64 text holds; "" when it is empty or not base64.</summary>
        public static string ConvertFromBase64String(string? text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return "";
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(text!.Trim()));
            }
            catch (FormatException)
            {
                return "";
            }
        }
    }
}
