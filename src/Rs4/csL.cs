/*
 * Protects and unprotects text with DPAPI. Encrypt turns the text's UTF-16 bytes into protected
 * Base64, and Decrypt reverses that under the same scope. Both log a failure and return false with
 * an empty output rather than throwing.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using ElvoRio;

namespace Rs4
{
    /// <summary>
    /// Text protected with the Windows data protection API (DPAPI) for the current user or the
    /// machine: the protected bytes of the Unicode text, as Base64.
    /// </summary>
    public abstract partial class csL
    {
        public static bool Encrypt(string data, DataProtectionScope scope, out string output)
        {
            try
            {
                // Null text is protected as empty text, and no extra entropy is passed.
                output = Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(data ?? ""), null, scope));
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, false, true);
                output = "";
                return false;
            }
        }

        public static bool Decrypt(string data, DataProtectionScope scope, out string output)
        {
            try
            {
                // Bad Base64, data protected under another user or scope, or altered bytes throw
                // here and end in the catch.
                output = Encoding.Unicode.GetString(ProtectedData.Unprotect(Convert.FromBase64String(data ?? ""), null, scope));
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, false, true);
                output = "";
                return false;
            }
        }
    }
}
