/*
 * Adds write and delete operations to the registry key wrapper by opening the subkey with
 * ReadWriteSubTree, which creates it if absent. Each operation reports success as a bool. A null
 * key, whether left by a failed constructor or by Dispose, is raised as an exception inside the
 * try so that it is logged with the value name and yields false.
 */
using System;

namespace ElvoRio.Registry
{
    using static ElvoRio.BFPublicEnums;

    using Microsoft.Win32;

    public class BFRegistryKeyWriteableBase : BFRegistryKeyBase
    {
        public BFRegistryKeyWriteableBase(BFRegistryHiveEnum registryHive, string registrySubkey) : base(registryHive, registrySubkey, RegistryKeyPermissionCheck.ReadWriteSubTree)
        {
        }

        public bool WriteValue(string regValueName, object value, RegistryValueKind valueKind)
        {
            bool returnOK;

            try
            {
                if (hRegistryKey == null)
                {
                    throw new Exception("registryKeyPermissionCheck");
                }

                // SetValue throws when value cannot be stored as valueKind; that exception is
                // logged below and false is returned.
                hRegistryKey.SetValue(regValueName, value, valueKind);
                returnOK = true;
            }
            catch (Exception ex)
            {
                BFLogger.dlgLoggerFunction(regValueName, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                returnOK = false;
            }

            return returnOK;
        }

        /// <summary>
        /// returns false if the value could not be written
        /// </summary>
        /// <param name="regValueName"></param>
        /// <returns></returns>
        public bool WriteValueStringArray(string regValueName, string[] value)
        {
            bool returnOK;

            try
            {
                if (hRegistryKey == null)
                {
                    throw new Exception("registryKeyPermissionCheck");
                }

                // Turns a null array into an empty one, so a null input writes an empty
                // multi-string value instead of failing.
                if (value == null)
                {
                    value = new string[0];
                }

                hRegistryKey.SetValue(regValueName, value, RegistryValueKind.MultiString);
                returnOK = true;
            }
            catch (Exception ex)
            {
                BFLogger.dlgLoggerFunction(regValueName, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                returnOK = false;
            }

            return returnOK;
        }

        /// <summary>
        /// returns false if the value could not be deleted; a missing value is not an error
        /// </summary>
        /// <param name="regValueName"></param>
        /// <returns></returns>
        public bool DeleteValue(string regValueName)
        {
            bool returnOK;

            try
            {
                if (hRegistryKey == null)
                {
                    throw new Exception("registryKeyPermissionCheck");
                }

                // Passing false means a missing value does not throw, so deleting an absent value
                // returns true.
                hRegistryKey.DeleteValue(regValueName, false);
                returnOK = true;
            }
            catch (Exception ex)
            {
                BFLogger.dlgLoggerFunction(regValueName, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                returnOK = false;
            }

            return returnOK;
        }
    }
}
