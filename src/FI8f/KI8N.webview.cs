/*
 * Reads the charset parameter from the last response's Content-Type header and returns that
 * encoding, otherwise the client's Encoding, or UTF-8 if that is null.
 */
using System;
using System.Net;
using System.Text;

namespace FI8f;

public partial class KI8N
{
    /// <summary>
    /// The text encoding of the last response: the charset its Content-Type names, else the
    /// client's own Encoding.
    /// </summary>
    public Encoding GetContentEncoding()
    {
        try
        {
            string contentType = ResponseHeaders?[HttpResponseHeader.ContentType] ?? "";
            foreach (string part in contentType.Split(';'))
            {
                string item = part.Trim();
                if (item.StartsWith("charset=", StringComparison.OrdinalIgnoreCase))
                {
                    // Surrounding quotes are stripped, so charset="utf-8" yields utf-8.
                    string charset = item.Substring("charset=".Length).Trim().Trim('"', '\'');
                    if (charset.Length > 0)
                    {
                        return Encoding.GetEncoding(charset);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // An unrecognised charset name makes GetEncoding throw; it is logged and the fallback
            // below is used.
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }
        return Encoding ?? Encoding.UTF8;
    }
}
