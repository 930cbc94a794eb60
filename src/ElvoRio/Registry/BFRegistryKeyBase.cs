/*
 * Wraps one Windows registry subkey and reads typed values from it. The constructor resolves the
 * hive, then either opens the subkey or creates it, and keeps the result in hRegistryKey. Any
 * failure is logged and leaves that field null. Every read goes through ReadValueWORKER, which
 * hands back the caller's fallback when the key is closed, the value is missing or the read
 * throws. The typed readers then convert that object and, in the InRange variants, clamp it.
 * Dispose closes the key, after which ReadValue yields only fallbacks.
 */
using System;

using static ElvoRio.BFPublicEnums;

using Microsoft.Win32;

namespace ElvoRio.Registry
{
    using System.Diagnostics.CodeAnalysis;

    public class BFRegistryKeyBase : IDisposable
    {
        /// <summary>
        /// Null when the constructor failed or after Dispose. ReadValueWORKER and the writers in
        /// the derived class check it, so a null key turns reads into fallbacks and writes into
        /// false rather than exceptions.
        /// </summary>
        protected RegistryKey hRegistryKey = null;

        /// <summary>
        /// Lets callers tell whether opening succeeded, since the constructor logs failures instead
        /// of throwing them.
        /// </summary>
        public bool RegistryKeyIsNotNull
        {
            get
            {
                return (hRegistryKey != null);
            }
        }

        /// <summary>
        /// Public callers get read-only access. Read-write mode is reachable only through the
        /// protected constructor, which the writeable subclass uses.
        /// </summary>
        public BFRegistryKeyBase(BFRegistryHiveEnum registryHive, string registrySubkey) : this(registryHive, registrySubkey, RegistryKeyPermissionCheck.ReadSubTree) { }

        protected BFRegistryKeyBase(BFRegistryHiveEnum registryHive, string registrySubkey,
            RegistryKeyPermissionCheck registryKeyPermissionCheck)
        {
            // Exceptions, including a null result from opening, are logged and swallowed, so a
            // constructed object may hold no key; check RegistryKeyIsNotNull.
            try
            {
                // The hive handle is disposed when this block ends, while the subkey opened from
                // it stays open in hRegistryKey until Dispose.
                using (RegistryKey hRegistryHive = DirectNShell.Registry.DirectNShellRegistryTools.GetRegistryKey(registryHive))
                {
                    // ReadWriteSubTree creates the subkey if it is missing, while any other mode
                    // only opens an existing one, so a missing subkey leaves the field null.
                    if (registryKeyPermissionCheck == RegistryKeyPermissionCheck.ReadWriteSubTree)
                    {
                        hRegistryKey = hRegistryHive.CreateSubKey(registrySubkey, registryKeyPermissionCheck);
                    }
                    else
                    {
                        hRegistryKey = hRegistryHive.OpenSubKey(registrySubkey, registryKeyPermissionCheck);
                    }

                    // Turns a null result into an exception so the failure reaches the logger
                    // below.
                    if (hRegistryKey == null)
                    {
                        throw new Exception("registryKeyPermissionCheck");
                    }
                }
            }
            catch (Exception ex)
            {
                BFLogger.dlgLoggerFunction("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }


        /// <summary>
        /// Releases the resources used by the BFRegistryKeyBase class.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (hRegistryKey != null)
                {
                    hRegistryKey.Close();
                    // Clearing the field makes a second Dispose do nothing and makes later reads
                    // fall back.
                    hRegistryKey = null;
                }
            }
            catch (Exception ex)
            {
                BFLogger.dlgLoggerFunction("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }


        

        /// <summary>
        /// Gets the value of the specified registry value, or the fallback value if it does not exist.
        /// </summary>
        /// <returns>False if the registry key is not open or an error occurred, true otherwise.</returns>
        private bool ReadValueWORKER(string regValueName, object valueIfNotExistsOrError, out object value)
        {
            try
            {
                // A closed key returns false along with the fallback, which lets callers tell a
                // missing key from a missing value.
                if (hRegistryKey == null)
                {
                    value = valueIfNotExistsOrError;
                    return false;
                }

                // Passing null as the default makes a missing value detectable, so the fallback
                // can be substituted and the out value is never null unless the fallback is.
                value = hRegistryKey.GetValue(regValueName, null);

                if (value == null)
                {
                    value = valueIfNotExistsOrError;
                }

                // A missing value still counts as success. True means only that the key was open
                // and the read did not throw.
                return true;
            }
            catch (Exception ex)
            {
                BFLogger.dlgLoggerFunction("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                value = valueIfNotExistsOrError;
                return false;
            }
        }

        public bool ReadValue(string regValueName, object valueIfNotExistsOrError, out object value)
        {
            return ReadValueWORKER(regValueName, valueIfNotExistsOrError, out value);
        }

        public bool ReadValueBool(string regValueName, bool valueIfNotExistsOrErrOrWrongFormat)
        {
            // The boolean result is ignored because value already holds the fallback on every
            // failure, so the conversion runs on either the stored value or the default.
            ReadValue(regValueName, valueIfNotExistsOrErrOrWrongFormat, out object value);
            return BFConvert.ToBool(value);
        }

        public int ReadValueInt(string regValueName, int valueIfNotExistsOrErrOrWrongFormat)
        {
            ReadValue(regValueName, valueIfNotExistsOrErrOrWrongFormat, out object value);
            return BFConvert.ToInt(value);
        }
        public int ReadValueIntInRange(string regValueName, int valueIfNotExistsOrErrOrWrongFormat, int desiredMin, int desiredMax)
        {
            int value = ReadValueInt(regValueName, valueIfNotExistsOrErrOrWrongFormat);

            // Clamps into desiredMin to desiredMax: with 1 and 10, a stored 0 becomes 1 and 15
            // becomes 10. The upper check runs last, so crossed bounds yield desiredMax; for
            // example, min 10, max 5 and a stored 3 give 5.
            if (value < desiredMin)
            {
                value = desiredMin;
            }

            if (value > desiredMax)
            {
                return desiredMax;
            }

            return value;
        }

        public uint ReadValueUInt(string regValueName, uint valueIfNotExistsOrErrOrWrongFormat)
        {
            ReadValue(regValueName, valueIfNotExistsOrErrOrWrongFormat, out object value);
            return BFConvert.ToUInt(value);
        }

        public uint ReadValueUIntInRange(string regValueName, uint valueIfNotExistsOrErrOrWrongFormat, uint desiredMin, uint desiredMax)
        {
            uint value = ReadValueUInt(regValueName, valueIfNotExistsOrErrOrWrongFormat);

            // Same clamping as the int version: values below desiredMin are raised and values
            // above desiredMax are lowered, and desiredMax wins when the bounds cross.
            if (value < desiredMin)
            {
                value = desiredMin;
            }

            if (value > desiredMax)
            {
                return desiredMax;
            }

            return value;
        }

        public long ReadValueLong(string regValueName, long valueIfNotExistsOrErrOrWrongFormat)
        {
            ReadValue(regValueName, valueIfNotExistsOrErrOrWrongFormat, out object value);
            return BFConvert.ToLong(value);
        }

        public long ReadValueLongInRange(string regValueName, long valueIfNotExistsOrErrOrWrongFormat, long desiredMin, long desiredMax)
        {
            long value = ReadValueLong(regValueName, valueIfNotExistsOrErrOrWrongFormat);

            // Same clamping as the int version, with desiredMax winning when desiredMin exceeds
            // it.
            if (value < desiredMin)
            {
                value = desiredMin;
            }

            if (value > desiredMax)
            {
                return desiredMax;
            }

            return value;
        }

        public decimal ReadValueDecimal(string regValueName, decimal valueIfNotExistsOrErrOrWrongFormat)
        {
            ReadValue(regValueName, valueIfNotExistsOrErrOrWrongFormat, out object value);
            return BFConvert.ToDecimal(value);
        }

        public decimal ReadValueDecimalInRange(string regValueName, decimal valueIfNotExistsOrErrOrWrongFormat, decimal desiredMin, decimal desiredMax)
        {
            decimal value = ReadValueDecimal(regValueName, valueIfNotExistsOrErrOrWrongFormat);
            // Same clamping as the other range readers: min 0 and max 1 turn a stored 1.5 into 1.
            if (value < desiredMin) { value = desiredMin; }
            if (value > desiredMax) { value = desiredMax; }

            return value;
        }

        public string ReadValueString(string regValueName, string valueIfNotExistsOrError)
        {
            ReadValue(regValueName, valueIfNotExistsOrError, out object value);
            return BFConvert.ToString(value);
        }

        /// <summary>
        /// Retrieves a string array value from the registry.
        /// </summary>
        /// <param name="regValueName">The name of the registry value to retrieve.</param>
        /// <param name="valueIfNotExistsOrError">The value to return if the registry value does not exist.</param>
        /// <returns>The string array value from the registry, the fallback value if the registry value does not exist, or an empty array if the key is not open or an error occurs.</returns>
        public string[] ReadValueStringArray(string regValueName, string[] valueIfNotExistsOrError)
        {
            try
            {
                // False from ReadValue means the key was closed or the read failed, and then an
                // empty array is returned rather than the caller's fallback.
                if (ReadValue(regValueName, valueIfNotExistsOrError, out object value))
                {
                    // Null here only when the value is missing and the caller passed a null
                    // fallback.
                    if (value != null)
                    {
                        // A stored value of another registry type fails this cast, and the catch
                        // below logs it and returns an empty array.
                        return (string[])value;
                    }
                    else
                    {
                        return new string[0];
                    }
                }
                else
                {
                    return new string[0];
                }
            }
            catch (Exception ex)
            {
                BFLogger.dlgLoggerFunction("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                return new string[0];
            }
        }

        public Guid ReadValueGuid(string regValueName, Guid valueIfNotExistsOrError)
        {
            ReadValue(regValueName, valueIfNotExistsOrError, out object value);
            return BFConvert.ToGuid(value);
        }
    }
}
