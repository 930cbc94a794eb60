/*
 * Extension methods on Microsoft.Win32.RegistryKey that read typed values with fallbacks, write
 * binary and multi-string values, and delete or probe values while turning exceptions into return
 * values. The read helpers rely on GetValue returning the supplied default when the value is
 * missing. The delete and probe helpers log any exception through wITl.VITc before reporting
 * failure.
 */
using System;
using ElvoRio;
using Melvorix;
using dITI;
using G9H;
using Microsoft.Win32;
using o5T;

namespace GarneNix.Extensions
{
    public static class RegistryKeyExtensions
    {
        #region GENERAL - READ

        /// <summary>
        /// GetValue returns valueIfNotExists only when the name is absent; a value that exists is
        /// passed to the converter as stored, whatever its kind.
        /// </summary>
        public static bool ReadValueBool(this RegistryKey regKey, string valueName, bool valueIfNotExists = false) => BFConvert.ToBool(regKey.GetValue(valueName, valueIfNotExists));
        public static int ReadValueInt(this RegistryKey regKey, string valueName, int valueIfNotExists = 0) => regKey.GetValue(valueName, valueIfNotExists).ToInt();
        public static uint ReadValueUInt(this RegistryKey regKey, string valueName, uint valueIfNotExists = 0) => BFConvert.ToUInt(regKey.GetValue(valueName, valueIfNotExists));
        public static string ReadValueString(this RegistryKey regKey, string valueName, string valueIfNotExists = "") => L9r.ToString(regKey.GetValue(valueName, valueIfNotExists));
        /// <summary>
        /// The as cast yields null when the stored value is not a byte array, for example a DWORD,
        /// even when a default was supplied; the string array reader behaves the same way.
        /// </summary>
        public static byte[] ReadValueBytes(this RegistryKey regKey, string valueName, byte[] valueIfNotExists = null) => regKey.GetValue(valueName, valueIfNotExists) as byte[];
        public static string[] ReadValueStringArray(this RegistryKey regKey, string valueName, string[] valueIfNotExists = null) => regKey.GetValue(valueName, valueIfNotExists) as string[];

        #endregion GENERAL - READ
        #region GENERAL - WRITE

        public static void WriteValueBytes(this RegistryKey regKey, string regValueName, byte[] value)
        {
            // SetValue does not accept a null value, so null is written as an empty REG_BINARY
            // value.
            value ??= new byte[0];

            regKey.SetValue(regValueName, value, RegistryValueKind.Binary);
        }

        public static void WriteValueStringArray(this RegistryKey regKey, string regValueName, string[] value)
        {
            // Uses the same substitution as the byte writer, giving an empty REG_MULTI_SZ value
            // for null.
            value ??= new string[0];

            regKey.SetValue(regValueName, value, RegistryValueKind.MultiString);
        }

        #endregion GENERAL - WRITE
        #region SAFE

        public static bool DeleteValueSafe(this RegistryKey regKey, string regValueName, out string error)
        {
            try
            {
                // Passing false means a missing value raises no exception, so the method also
                // returns true when nothing was deleted.
                regKey.DeleteValue(regValueName, false);

                error = "";
                return true;
            }
            catch (Exception ex)
            {
                // Failures, such as a key opened without write access, are logged and reported as
                // text from ExceptionHelper.Es9 in error, with false returned.
                wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                error = ExceptionHelper.Es9(ex, false, true, true, 0);

                return false;
            }
        }

        public static BFPublicEnums.BFRegistryExistsEnum CheckValueExists(this RegistryKey regKey, string regValueName)
        {
            try
            {
                // A missing value reads as null. Any exception gives the third state, NULL, so
                // callers can tell a failed check from an absent value.
                return regKey.GetValue(regValueName) != null 
                    ? BFPublicEnums.BFRegistryExistsEnum.Exists 
                    : BFPublicEnums.BFRegistryExistsEnum.NotExists;
            }
            catch(Exception ex)
            {
                wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return BFPublicEnums.BFRegistryExistsEnum.NULL;
            }
        }

        #endregion SAFE
    }
}
