using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using static ElvoRio.BFPublicEnums;

namespace Melvorix
{
    /// <summary>
    /// Accessor for the exception helper's hidden strings. The text is not part of this source:
    /// each call returns a placeholder that carries the id, written as a GUID so that the helper's
    /// GUID names can be built from it.
    /// </summary>
    public static class ProtectedText
    {
        public static string Get(int id)
        {
            return new Guid(id, 0, 0, new byte[8]).ToString();
        }

        /// <summary>
        /// The keys that the ids are mixed with; each is 0, so an id stays as its caller wrote it.
        /// </summary>
        public static class Keys
        {
            public const int Key1 = 0, Key2 = 0, Key3 = 0, Key4 = 0, Key5 = 0, Key6 = 0, Key7 = 0, Key8 = 0, Key9 = 0, Key10 = 0,
                Key11 = 0, Key12 = 0, Key13 = 0, Key14 = 0, Key15 = 0, Key16 = 0, Key17 = 0, Key18 = 0, Key19 = 0, Key20 = 0,
                Key21 = 0, Key22 = 0, Key23 = 0, Key24 = 0, Key25 = 0, Key26 = 0, Key27 = 0, Key28 = 0, Key29 = 0, Key30 = 0,
                Key31 = 0, Key32 = 0, Key33 = 0, Key34 = 0, Key35 = 0;
        }
    }

    public static class GuidText
    {
        public static string Resolve(Guid guid) => guid.ToString("B");
    }

    /// <summary>
    /// The exception helper's way into the program's logger.
    /// </summary>
    public static class Log
    {
        public enum ProcessRole
        {
            Client = 0,
            Server = 1
        }

        public static ProcessRole GetProcessRole() => global::dITI.wITl.IITU() == global::dITI.wITl.rEm1.Server ? ProcessRole.Server : ProcessRole.Client;

        public static void Write(string message, Exception? ex, BFLogModeEnum mode, BFLogLevelEnum level, bool showAlertOnFail, bool trimDuplicateEntries)
        {
            global::dITI.wITl.VITc(message, ex, mode, level, showAlertOnFail, trimDuplicateEntries);
        }
    }

    public static class RegistryPaths
    {
        /// <summary>
        /// The program's settings key under HKEY_CURRENT_USER.
        /// </summary>
        public static string GetSettingsKeyPath() => @"Software\" + AppDomain.CurrentDomain.FriendlyName;
    }

    public static class TextHelpers
    {
        /// <summary>
        /// The value as a number; anything that isn't one gives 0.
        /// </summary>
        public static int ToInt32(object? value)
        {
            if (value is int i) return i;
            return int.TryParse(Convert.ToString(value), out int parsed) ? parsed : 0;
        }

        public static string AsText(object? value) => value?.ToString() ?? "";

        /// <summary>
        /// The text without line breaks and outer spaces.
        /// </summary>
        public static string Clean(string? text) => (text ?? "").Replace("\r", " ").Replace("\n", " ").Trim();
    }

    public static class HResultText
    {
        public static string ToText(long hResult, IFormatProvider? provider) => "0x" + ((uint)hResult).ToString("X8", provider);
    }

    public static partial class NativeErrors
    {
        /// <summary>
        /// The last Windows error of this thread as a result code; 0 is SUCCESS.
        /// </summary>
        public static ElvoRio.BFNativeEnums.HResultCodesEnum? GetLastErrorAsHResult() => (ElvoRio.BFNativeEnums.HResultCodesEnum)Marshal.GetLastWin32Error();
    }

    public static class TextCombine
    {
        /// <summary>
        /// Appends the addition, with the separator only where text is already there.
        /// </summary>
        public static void RadiateCombineSeparator(ref string text, string separator, string addition)
        {
            text = string.IsNullOrEmpty(text) ? addition : text + separator + addition;
        }
    }

    public static class IntegerText
    {
        public static string ToText(int value, IFormatProvider? provider) => value.ToString(provider);

        public static string ToPaddedText(int value, string padding, bool padLeft, IFormatProvider? provider)
        {
            string text = value.ToString(provider);
            return padLeft ? padding + text : text + padding;
        }
    }

    public static class BoolText
    {
        public static string ToText(bool value) => value ? "true" : "false";
    }

    public static class BuilderText
    {
        public static string Finish(StringBuilder sb) => sb.ToString().Trim();
    }

    public static class StringExtensions
    {
        public static string ToDisplayText(string? text) => string.IsNullOrEmpty(text) ? "(none)" : text!;

        public static bool EqualsOrdinalIgnoreCase(this string text, string[] candidates)
        {
            foreach (string c in candidates)
            {
                if (string.Equals(text, c, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }
    }

    public static class WebErrors
    {
        /// <summary>
        /// The body of the server's reply that a WebException carries, or "" when it has none.
        /// </summary>
        public static string ReadWebExceptionResponseStreamString(Exception ex)
        {
            try
            {
                if (ex is WebException web && web.Response != null)
                {
                    using Stream? s = web.Response.GetResponseStream();
                    if (s == null) return "";
                    using var reader = new StreamReader(s);
                    return reader.ReadToEnd();
                }
            }
            catch
            {
            }
            return "";
        }
    }

    /// <summary>
    /// A service's reply that came back as an error.
    /// </summary>
    public class ApiResponseException : Exception
    {
        public HttpStatusCode Status { get; }
        public string? ResponseCode { get; }
        public string? ResponseText { get; }

        public ApiResponseException(string message, HttpStatusCode status, string? responseCode, string? responseText) : base(message)
        {
            Status = status;
            ResponseCode = responseCode;
            ResponseText = responseText;
        }
    }

    /// <summary>
    /// An error that the code already handled; it is only logged where it asks for that.
    /// </summary>
    public class HandledException : Exception
    {
        private readonly string details;
        private readonly bool logOnly;

        public HandledException(string message, string details, bool logOnly) : base(message)
        {
            this.details = details;
            this.logOnly = logOnly;
        }

        public string GetDetails() => details;
        public bool ShouldLogOnly() => logOnly;
    }
}
