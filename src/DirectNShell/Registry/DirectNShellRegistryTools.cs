#region Using Directives

using System;
using System.Collections.Generic;
using Microsoft.Win32;

using ElvoRio;
using BFClientTools.BFNativeEnums;
using static ElvoRio.BFNativeEnums;
using BFClientTools.BFPublicEnums;

#endregion

namespace DirectNShell.Registry
{
    /// <summary>
    /// Tools for accessing registry keys and values, including reading and writing.
    /// BFClientTools defaults are implemented, which throw exceptions with helpful error messages and contents for debugging.
    /// </summary>
    public static partial class DirectNShellRegistryTools
    {

        #region Properties

        /// <summary>
        /// Convert BFRegistryHiveEnum enum to Microsoft.Win32.RegistryKey. NOTE: This only provides a registry Key that you can check if it is not null
        /// </summary>
        /// <param name="registryHive"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static RegistryKey GetRegistryKey(BFRegistryHiveEnum registryHive)
        {
            // Maps the library's hive enum to an opened base key. LocalMachine32 and
            // LocalMachine64 both open HKEY_LOCAL_MACHINE but pin the 32-bit or 64-bit registry
            // view, so the same subpath can land on different keys. Every other hive uses the
            // default view of the running process. The caller owns the returned key and must
            // dispose it. Any enum value without a case here throws instead of returning null.
            switch (registryHive)
            {
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.ClassesRoot:
                    return RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.ClassesRoot, RegistryView.Default);
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentConfig:
                    return RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentConfig, RegistryView.Default);
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser:
                    return RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, RegistryView.Default);
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine:
                    return RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Default);
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine32:
                    return RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32);
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine64:
                    return RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry64);
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.PerformanceData:
                    return RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.PerformanceData, RegistryView.Default);
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.Users:
                    return RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.Users, RegistryView.Default);
                default:
                    // Enum values added later without a case end up here. The hive name is
                    // appended so the log shows which value had no mapping.
                    throw new Exception(InH5.AnHh.KnQX(545061979 ^ 1721977004 ^ BnLs.inLf.pn4Q.Yn4U) + registryHive.ToString());
            }
        }

        /// <summary>
        /// Checks reg key existence
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <returns></returns>
        public static BFRegistryExistsEnum CheckKeyExists(BFRegistryHiveEnum registryHive, string regPath)
        {
            // Returns one of three states. NotExists means the key could not be opened because it
            // is absent. NULL means the open itself threw, for example on access denied or a bad
            // path. Callers must not treat NULL as NotExists.
            try
            {
                // ReadSubTree asks only for read access, so the check also works on keys the
                // process cannot write. Both the base key and the subkey are disposed on every
                // return path.
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.OpenSubKey(regPath, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -627319341 ^ BnLs.inLf.pn4Q.bn42));
                    // OpenSubKey returns null for a missing subkey and does not throw.
                    if (registryKey == null)
                    {
                        return ElvoRio.BFPublicEnums.BFRegistryExistsEnum.NotExists;
                    }
                    return ElvoRio.BFPublicEnums.BFRegistryExistsEnum.Exists;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -163651371 ^ BnLs.inLf.pn4Q.Wn4G), registryHive, regPath), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(855390465 ^ 1180776007 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(1747777553 ^ 1760640885 ^ BnLs.inLf.pn4Q.FnWl), 55);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(-476038363 ^ -840817591 ^ BnLs.inLf.pn4Q.bn42));
                // NULL is returned only from this failure path, never for a key that opened.
                return ElvoRio.BFPublicEnums.BFRegistryExistsEnum.NULL;
            }
        }

        /// <summary>
        /// Checks reg key value existence (not subkey)
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <returns></returns>
        public static BFRegistryExistsEnum CheckValueExists(BFRegistryHiveEnum registryHive, string regPath, string regValueName)
        {
            // Reports the value as missing when either the key or the named value is absent. Both
            // cases give NotExists, so the caller cannot tell which one it was.
            try
            {
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.OpenSubKey(regPath, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(1249952090 ^ 899398031 ^ BnLs.inLf.pn4Q.xn4y));
                    if (registryKey == null)
                    {
                        return ElvoRio.BFPublicEnums.BFRegistryExistsEnum.NotExists;
                    }
                    // GetValue returns null for a value that does not exist. A value that exists
                    // is never null here, so null is a reliable test for absence.
                    if (registryKey.GetValue(regValueName) == null)
                    {
                        return ElvoRio.BFPublicEnums.BFRegistryExistsEnum.NotExists;
                    }
                    return ElvoRio.BFPublicEnums.BFRegistryExistsEnum.Exists;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -513533246 ^ BnLs.inLf.pn4Q.jn4w), registryHive, regPath), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -875305856 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 163424431 ^ BnLs.inLf.pn4Q.RnLJ), 85);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(-997252079 << 5 ^ -1497810446 ^ BnLs.inLf.pn4Q.InWD));
                // Same three-state rule as CheckKeyExists: NULL means the lookup threw, not that
                // the value is absent.
                return ElvoRio.BFPublicEnums.BFRegistryExistsEnum.NULL;
            }
        }

        /// <summary>
        /// Parse registry string (hhD.... or "Hkey_Local_Machine\\hhdsds\\dhhjdfk\\sfld.sdf\"
        /// </summary>
        /// <param name="registry">Registry string</param>
        /// <param name="registryHive">Registryhive</param>
        /// <param name="regPath">reg path, NO REG VALUE NAME IN IT.
        /// correct: Software\ExternalDeviceManager\Settings
        /// INcorrect: Software\ExternalDeviceManager\Settings\mysetting
        /// INcorrect: Software\ExternalDeviceManager\Settings\
        /// 
        /// </param>
        /// <param name="regValueName">reg value name</param>
        /// <param name="error">as in default</param>
        /// <returns>true if ok</returns>
        public static bool ParseRegistryString(string registry, out BFRegistryHiveEnum registryHive, out string regPath, out string regValueName, out string error)
        {
            // Splits a full registry string into hive, key path and value name. The last segment
            // is always taken as the value name. On failure all outputs are still assigned, the
            // hive falls back to CurrentUser, and the error text is filled in.
            try
            {
                // The prefixes are tested in this order and the first match wins. Changing the
                // order matters if one prefix is also the start of another. No branch produces
                // PerformanceData, so that hive cannot be parsed from a string.
                if (qMW.QM4.StartsWithOrdinalIgnoreCase(registry, new string[] { InH5.AnHh.KnQX(~2087252623 ^ -1945039927 ^ BnLs.inLf.pn4Q.Fn4V) }))
                {
                    registryHive = ElvoRio.BFPublicEnums.BFRegistryHiveEnum.ClassesRoot;
                }
                else if (qMW.QM4.StartsWithOrdinalIgnoreCase(registry, new string[] { InH5.AnHh.KnQX(1129887134 ^ 796162045 ^ BnLs.inLf.pn4Q.Pn4q) }))
                {
                    registryHive = ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentConfig;
                }
                else if (qMW.QM4.StartsWithOrdinalIgnoreCase(registry, new string[] { InH5.AnHh.KnQX(-1038437996 ^ -1832320671 ^ BnLs.inLf.pn4Q.UnWX) }))
                {
                    registryHive = ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser;
                }
                else if (qMW.QM4.StartsWithOrdinalIgnoreCase(registry, new string[] { InH5.AnHh.KnQX(1163787770 << 6 ^ 1796233630 ^ BnLs.inLf.pn4Q.SnW4) }))
                {
                    registryHive = ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine;
                }
                else if (qMW.QM4.StartsWithOrdinalIgnoreCase(registry, new string[] { InH5.AnHh.KnQX(1771785018 ^ 486950606 ^ BnLs.inLf.pn4Q.tnLM) }))
                {
                    registryHive = ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine32;
                }
                else if (qMW.QM4.StartsWithOrdinalIgnoreCase(registry, new string[] { InH5.AnHh.KnQX(-252404653 ^ -1618278863 ^ BnLs.inLf.pn4Q.anLK) }))
                {
                    registryHive = ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine64;
                }
                else if (qMW.QM4.StartsWithOrdinalIgnoreCase(registry, new string[] { InH5.AnHh.KnQX(~-2047566632 ^ 357843714 ^ BnLs.inLf.pn4Q.sn4E) }))
                {
                    registryHive = ElvoRio.BFPublicEnums.BFRegistryHiveEnum.Users;
                }
                else
                {
                    throw new Exception(InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 564443863 ^ BnLs.inLf.pn4Q.Ln4p) + registry);
                }

                // RemoveEmptyEntries drops empty segments, so doubled or trailing backslashes do
                // not create empty parts. Part 0 is the hive token, the middle parts form the
                // path, and the last part is the value name. A trailing backslash is therefore
                // ignored, not treated as an empty value name.
                string[] parts = registry.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                // At least three parts are required: hive, one path segment and a value name. A
                // string naming only a hive and a key fails here, because its last segment would
                // otherwise be taken as the value name.
                if (parts.Length < 3)
                {
                    throw new Exception(InH5.AnHh.KnQX(725043382 << 2 ^ -1646677441 ^ BnLs.inLf.pn4Q.TnW9) + registry);
                }

                // Joins the parts from index 1 up to, but not including, the last one. Example: a
                // hive token followed by Software, App and Setting gives 4 parts. The path is
                // Join(parts, 1, 2), which is Software\App, and the value name is Setting.
                regPath = string.Join(InH5.AnHh.KnQX(1585541603 ^ 1405766083 ^ BnLs.inLf.pn4Q.Nn4J), parts, 1, parts.Length - 2);
                if (regPath.Length == 0)
                {
                    throw new Exception(InH5.AnHh.KnQX(1178697754 ^ 1489014559 ^ BnLs.inLf.pn4Q.xnW0));
                }

                regValueName = parts[parts.Length - 1];
                if (regValueName.Length == 0)
                {
                    throw new Exception(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1120558371 ^ BnLs.inLf.pn4Q.Sn4H));
                }

                error = "";
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-(1966069047) ^ 1566605161 ^ xKdm.MGgq(BnLs.inLf.pn4Q.knW7, BnLs.inLf.pn4Q.rn43)), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-966571984 ^ 1289907333 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(-1187095866 ^ -1892411628 ^ BnLs.inLf.pn4Q.znWL), 132);
                error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
                // CurrentUser is a placeholder so the out parameter is assigned. It must not be
                // used when the method returns false.
                registryHive = ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser;
                regPath = "";
                regValueName = "";
                return false;
            }
        }

        /// <summary>
        /// Builds REG_ERROR string
        /// </summary>
        /// <param name="path"></param>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <returns></returns>
        private static string RegError(string path, BFRegistryHiveEnum registryHive, string regPath)
        {
            // Builds the message for key-level failures from the caller's label, the hive name and
            // the key path. Used both for logging and for the returned error text.
            return InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1668404080 ^ BnLs.inLf.pn4Q.tnLM)
                + path
                + InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -693486692 ^ BnLs.inLf.pn4Q.Gn4D)
                + registryHive.ToString()
                + InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -432791345 ^ BnLs.inLf.pn4Q.bn42)
                + regPath
                + InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 684265499 ^ BnLs.inLf.pn4Q.TnW9);
        }

        /// <summary>
        /// Builds REG_ERROR string
        /// </summary>
        /// <param name="path"></param>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <returns></returns>
        private static string RegValueError(string path, BFRegistryHiveEnum registryHive, string regPath, string regValueName)
        {
            // Same as RegError, with the value name added. Used by the methods that act on a
            // single value.
            return InH5.AnHh.KnQX(-655652143 << 5 ^ 171832267 ^ BnLs.inLf.pn4Q.fn4x)
                + path
                + InH5.AnHh.KnQX(1747777553 ^ 935392038 ^ BnLs.inLf.pn4Q.FnLq)
                + registryHive.ToString()
                + InH5.AnHh.KnQX(-1093591618 ^ -1093680118 ^ BnLs.inLf.pn4Q.VnWS)
                + regPath
                + InH5.AnHh.KnQX(-1160861851 << 1 ^ 1391633245 ^ BnLs.inLf.pn4Q.wn4j)
                + regValueName
                + InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -61294592 ^ BnLs.inLf.pn4Q.NnL8);
        }

        /// <summary>
        /// return a string array with sub key names for supplied regpath
        /// </summary>
        /// <param name="registryHive">The base RIGHT ONE (make sure x64 vs x86)</param>
        /// <param name="regPath">sub key reg path, for example Subkey\\SubSubKey...</param>
        /// <param name="names">OUT: the names, may be 0 length but NOT null</param>
        /// <returns></returns>
        public static bool GetSubKeyNames(BFRegistryHiveEnum registryHive, string regPath, out string[] names)
        {
            // Returns an empty array, never null, on every path, so callers can loop over it
            // without a null check.
            try
            {
                // CreateSubKey opens the key and creates it if it is missing. Listing a key that
                // does not exist therefore creates an empty key and returns zero names. Creating
                // it needs write access to the parent, so on a read-only branch the lookup can
                // throw even though only a read was intended.
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.CreateSubKey(regPath, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    // CreateSubKey can return null when the key could not be opened or created.
                    // This is logged as a failure, not as an empty result.
                    if (registryKey == null)
                    {
                        dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(725043382 << 2 ^ -781725627 ^ BnLs.inLf.pn4Q.Wn4G), registryHive, regPath), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1286345664 >> 1 ^ -258663838 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -1548022181 ^ BnLs.inLf.pn4Q.bnLO), 164);
                        names = new string[0];
                        return false;
                    }

                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1743479007 ^ BnLs.inLf.pn4Q.knWf));
                    names = registryKey.GetSubKeyNames();
                    if (names == null)
                    {
                        throw new Exception(InH5.AnHh.KnQX(-683474306 ^ -1945996971 ^ BnLs.inLf.pn4Q.Yn4z));
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(-(-1381925561) ^ 1047838176 ^ BnLs.inLf.pn4Q.Pn4q), registryHive, regPath), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-(1914406132) ^ -1162227954 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(-962612217 ^ -238940871 ^ BnLs.inLf.pn4Q.InWD), 180);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1858606602 ^ BnLs.inLf.pn4Q.YnLz));
                names = new string[0];
                return false;
            }
        }

        /// <summary>
        /// return a string array with sub key name GUIDS for supplied regpath, names that are NOT guids will not be returned
        /// </summary>
        /// <param name="registryHive">The base RIGHT ONE (make sure x64 vs x86)</param>
        /// <param name="regPath">sub key reg path, for example Subkey\\SubSubKey...</param>
        /// <param name="names">OUT: the names as guids, may be 0 length, null on error</param>
        /// <returns></returns>
        public static bool GetSubKeyNamesAsGuid(BFRegistryHiveEnum registryHive, string regPath, out List<Guid> names)
        {
            // Unlike GetSubKeyNames, the out list is null on every failure path and an empty list
            // only on success. Callers must check the return value or test for null.
            try
            {
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.CreateSubKey(regPath, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    if (registryKey == null)
                    {
                        dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(~2087252623 ^ -595917101 ^ BnLs.inLf.pn4Q.FnLq), registryHive, regPath), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1627288174 ^ BnLs.inLf.pn4Q.UnWX), InH5.AnHh.KnQX(556414773 ^ 103006917 ^ BnLs.inLf.pn4Q.bnLO), 198);
                        names = null;
                        return false;
                    }

                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(-706711971 ^ -1363005244 ^ BnLs.inLf.pn4Q.WnLy));
                    string[] subKeyNames = registryKey.GetSubKeyNames();
                    names = new List<Guid>();
                    for (int i = 0; i < subKeyNames.Length; i++)
                    {
                        // Subkey names are converted by the G9H.L9r.M9R call. Results equal to
                        // Guid.Empty are skipped. This drops names that do not convert, and also a
                        // subkey whose name is the all-zero GUID.
                        Guid guid = G9H.L9r.M9R(subKeyNames[i]);
                        if (guid != Guid.Empty)
                        {
                            names.Add(guid);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(-252404653 ^ -1949290240 ^ BnLs.inLf.pn4Q.WnLy), registryHive, regPath), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(681608544 >> 1 ^ 153012471 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(-1387356864 ^ -277492780 ^ BnLs.inLf.pn4Q.hnWd), 219);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(724685064 << 1 ^ 1529783108 ^ BnLs.inLf.pn4Q.Nn4J));
                names = null;
                return false;
            }
        }

        /// <summary>
        ///  return a string array with the value names for supplied regpath
        /// </summary>
        /// <param name="registryHive">The base RIGHT ONE (make sure x64 vs x86)</param>
        /// <param name="regPath">sub key reg path, for example Subkey\\SubSubKey...</param>
        /// <param name="names">OUT: the value names, may be 0 length but NOT null</param>
        /// <returns></returns>
        public static bool GetSubKeyValueNames(BFRegistryHiveEnum registryHive, string regPath, out string[] names)
        {
            // Returns an empty array, never null, on failure. A key that exists but has only its
            // default value returns a list that may contain an empty name.
            try
            {
                // Uses CreateSubKey, so asking for the value names of a missing key creates that
                // key.
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.CreateSubKey(regPath, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    if (registryKey == null)
                    {
                        dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(1253894659 ^ 635684132 ^ BnLs.inLf.pn4Q.sn4E), registryHive, regPath), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1698837438 ^ -791549331 ^ BnLs.inLf.pn4Q.An4g), InH5.AnHh.KnQX(-189008690 ^ -247584003 ^ BnLs.inLf.pn4Q.LnL5), 237);
                        names = new string[0];
                        return false;
                    }

                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(-1136824777 ^ -1418291336 ^ BnLs.inLf.pn4Q.fn4x));
                    names = registryKey.GetValueNames();
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(-1031070423 ^ -438173016 ^ BnLs.inLf.pn4Q.wn4j), registryHive, regPath), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1182085536 ^ -1561714231 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(2039977383 ^ 1236113055 ^ BnLs.inLf.pn4Q.Un4d), 250);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(-655652143 << 5 ^ 418679617 ^ BnLs.inLf.pn4Q.LnL5));
                names = new string[0];
                return false;
            }
        }

        /// <summary>
        /// for sub key value name, supply regPath as regpath + subkey
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool GetValueKind(BFRegistryHiveEnum registryHive, string regPath, string regValueName, out RegistryValueKind kind)
        {
            // On any failure, kind is RegistryValueKind.Unknown and the method returns false.
            // Unknown alone does not mean failure, so the return value decides.
            try
            {
                // Uses CreateSubKey, so querying a missing key creates it.
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.CreateSubKey(regPath, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    if (registryKey == null)
                    {
                        dITI.wITl.VITc(RegValueError(InH5.AnHh.KnQX(556414773 ^ 68814470 ^ BnLs.inLf.pn4Q.YnLz), registryHive, regPath, regValueName), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 6048437 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1646748680 ^ BnLs.inLf.pn4Q.xn4y), 268);
                        kind = RegistryValueKind.Unknown;
                        return false;
                    }

                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(-1857822558 ^ -1302944976 ^ BnLs.inLf.pn4Q.Pn46));
                    // RegistryKey.GetValueKind throws when the named value does not exist. A
                    // missing value therefore goes through the catch block and returns false with
                    // Unknown.
                    kind = registryKey.GetValueKind(regValueName);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The catch logs with RegError, the key-level message, so the value name does not
                // appear in this log entry.
                dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(1219370206 >> 2 ^ 2066631723 ^ BnLs.inLf.pn4Q.lnWs), registryHive, regPath), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-335452966 ^ -1485118455 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(unchecked(-(1914406132)) ^ -1591157591 ^ BnLs.inLf.pn4Q.knWf), 281);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(-499308115 ^ -1110367802 ^ BnLs.inLf.pn4Q.FnLq));
                kind = RegistryValueKind.Unknown;
                return false;
            }
        }

        /// <summary>
        /// Copy reg keys and sub keys from source to target. this may take some time
        /// </summary>
        /// <param name="keySource"></param>
        /// <param name="subKeySource"></param>
        /// <param name="keyTarget"></param>
        /// <param name="subkeyTarget"></param>
        /// <returns></returns>
        public static bool CopyKeyRecursive(RegOpenKey keySource, string subKeySource, RegOpenKey keyTarget, string subkeyTarget)
        {
            // Copies the whole tree under the source key into the target key through the native
            // SHCopyKey call. Both wrapper objects are disposed before success is reported, and
            // any exception inside is logged and turned into false.
            try
            {
                using (GI3L.wI3Q source = new GI3L.wI3Q(InH5.AnHh.KnQX(590266369 ^ 496010463 ^ BnLs.inLf.pn4Q.Gn4D), keySource, subKeySource, true))
                using (gI36.kI3Y target = new gI36.kI3Y(InH5.AnHh.KnQX(-1160861851 << 1 ^ 1758709293 ^ BnLs.inLf.pn4Q.Ln4p), keyTarget, subkeyTarget, true))
                {
                    // The empty subkey name copies the source key itself, with all its values and
                    // subkeys. SHCopyKey returns 0 on success and a Win32 error code otherwise.
                    // Any nonzero code is turned into an exception so it shares the common logging
                    // path.
                    if (ElvoRio.BFNativeMethods.SHCopyKey(source.SI34, "", target.DI3d, 0u) != 0)
                    {
                        throw new Exception(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -889112466 ^ BnLs.inLf.pn4Q.Pn46));
                    }
                }

                SYTETOR.WFj.Add(InH5.AnHh.KnQX(-1903482288 ^ -564620921 ^ BnLs.inLf.pn4Q.UnWX));
                return true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-(1966069047) ^ 2127418198 ^ xKdm.MGgq(-1997035671, -14823995)), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1129887134 ^ 404656601 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -2117517832 ^ BnLs.inLf.pn4Q.InWD), 310);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(-230338834 ^ -452021919 ^ BnLs.inLf.pn4Q.fn4x));
                return false;
            }
        }

        #endregion

        #region Manipulation

        /// <summary>
        /// Deletes reg value.
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <returns></returns>
        public static bool DeleteValue(BFRegistryHiveEnum registryHive, string regPath, string regValueName)
        {
            // Convenience overload that discards the error text. Only the boolean tells the caller
            // whether the delete worked.
            string error;
            return DeleteValue(registryHive, regPath, regValueName, out error);
        }

        /// <summary>
        /// Deletes reg value.
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <param name="error">error return.. check string not null to see if worked</param>
        /// <returns></returns>
        public static bool DeleteValue(BFRegistryHiveEnum registryHive, string regPath, string regValueName, out string error)
        {
            // Returns true when the value was removed, and also when the key exists but the value
            // was already absent. Returns false when the key itself is missing or cannot be opened
            // for writing. error is "" on success and non-empty on false.
            try
            {
                // Opens with ReadWriteSubTree because deleting needs write access. OpenSubKey, not
                // CreateSubKey, is used, so a missing key is not created only to delete from it.
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.OpenSubKey(regPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (registryKey == null)
                    {
                        error = RegValueError(InH5.AnHh.KnQX(~1022739090 ^ -272197756 ^ BnLs.inLf.pn4Q.knWf), registryHive, regPath, regValueName);
                        dITI.wITl.VITc(error, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1387356864 ^ -1653303456 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(1641767670 ^ 400209074 ^ BnLs.inLf.pn4Q.KnWT), 24);
                        return false;
                    }

                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(-364667116 >> 3 ^ -148464646 ^ BnLs.inLf.pn4Q.RnLG));
                    // Passing false for throwOnMissingValue makes a missing value a no-op, so
                    // repeated deletes still return true.
                    registryKey.DeleteValue(regValueName, false);
                    error = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(RegValueError(InH5.AnHh.KnQX(1901625209 >> 3 ^ 111827090 ^ BnLs.inLf.pn4Q.NnL8), registryHive, regPath, regValueName), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-1843635351 ^ 274289247 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(681608544 >> 1 ^ 507423234 ^ BnLs.inLf.pn4Q.RnLG), 37);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(2134716651 << 6 ^ -2076721923 ^ BnLs.inLf.pn4Q.Bn4X));
                // The error text combines the formatted exception with the hive, path and value
                // name, so the caller can show the full context without reading the log.
                error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0) + Environment.NewLine + RegValueError(InH5.AnHh.KnQX(~2087252623 ^ -646192410 ^ BnLs.inLf.pn4Q.enWF), registryHive, regPath, regValueName);
                return false;
            }
        }

        /// <summary>
        /// Delete sub key recursive without sub key previously exists (exits if does not exist)
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <returns></returns>
        public static bool DeleteSubKeyRecursive(BFRegistryHiveEnum registryHive, string regPath)
        {
            // Convenience overload that discards the error text.
            string error;
            return DeleteSubKeyRecursive(registryHive, regPath, out error);
        }

        /// <summary>
        /// Delete sub key recursive without sub key previously exists (exits if does not exist)
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <returns></returns>
        public static bool DeleteSubKeyRecursive(BFRegistryHiveEnum registryHive, string regPath, out string error)
        {
            // Deletes a key and everything under it. A key that is already missing counts as
            // success, so the call can be repeated.
            try
            {
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                {
                    // Only NotExists skips the delete. If the existence check itself failed and
                    // returned NULL, the code still goes on to DeleteSubKeyTree, and that call
                    // decides the outcome. The check opens the key in a separate session, so the
                    // key can be removed in between. DeleteSubKeyTree then throws, and the catch
                    // reports false.
                    if (CheckKeyExists(registryHive, regPath) == ElvoRio.BFPublicEnums.BFRegistryExistsEnum.NotExists)
                    {
                        error = "";
                        return true;
                    }

                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1593105512 ^ BnLs.inLf.pn4Q.Pn4q));
                    // DeleteSubKeyTree removes the key and all its subkeys. It is called on the
                    // base key because regPath is relative to the hive.
                    registryKeyRoot.DeleteSubKeyTree(regPath);
                    error = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(RegError(InH5.AnHh.KnQX(-1387356864 ^ -1653448198 ^ BnLs.inLf.pn4Q.Un4d), registryHive, regPath), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1481407671 ^ 751925321 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(-848854757 ^ -396905210 ^ BnLs.inLf.pn4Q.YnLz), 70);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(2128409294 ^ 1074266029 ^ BnLs.inLf.pn4Q.Sn4H));
                error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0) + Environment.NewLine + RegError(InH5.AnHh.KnQX(725043382 << 2 ^ -1014694095 ^ BnLs.inLf.pn4Q.sn4E), registryHive, regPath);
                return false;
            }
        }

        #endregion

        #region Reads

        /// <summary>
        /// Returns "segment\\key\\"
        /// </summary>
        public static string zI77()
        {
            // Built from two parts supplied elsewhere, joined by fixed separators. The value
            // changes whenever either of those calls returns something different.
            return InH5.AnHh.KnQX(1640334930 ^ 2024168663 ^ BnLs.inLf.pn4Q.cnWU) + MUK.DUB.CUZ() + InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -987316818 ^ BnLs.inLf.pn4Q.LnL5) + zIfU.BFData.JIBu();
        }

        public static string NI7h()
        {
            {
                // Same layout as SettingsKey, with its own fixed prefix and separator.
                return InH5.AnHh.KnQX(-745913582 ^ -619847415 ^ BnLs.inLf.pn4Q.NnL8) + MUK.DUB.CUZ() + InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -2060728112 ^ BnLs.inLf.pn4Q.Bn4X) + zIfU.BFData.JIBu();
            }
        }

        /// <summary>
        /// With perSession true, the current session id is appended, so each session reads and
        /// writes its own subkey under SettingsKey. With false, every session shares one fixed
        /// subkey.
        /// </summary>
        public static string hI7W(bool perSession)
        {
            if (perSession)
            {
                return zI77() + InH5.AnHh.KnQX(181262066 >> 3 ^ 928251344 ^ BnLs.inLf.pn4Q.znWL) + vyB.xys.hyK(aIRq.lIRa.GetSessionIdCurrent(), null);
            }
            return zI77() + InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -603064815 ^ BnLs.inLf.pn4Q.XnLw);
        }

        public static string GlobalSettingsKey
        {
            get
            {
                return InH5.AnHh.KnQX(-1031070423 ^ -1578293669 ^ BnLs.inLf.pn4Q.LnLm);
            }
        }

        /// <summary>
        /// Reads a registry value
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError"></param>
        /// <param name="logErrors">meant for when the value does not exists.. used to write to log as a trace. does not generate exceptions</param>
        /// <param name="value">OUT parameter</param>
        /// <param name="error">OUT: error message, "" if ok</param>
        /// <returns>false = error, true = no error</returns>
        private static bool ReadValueWORKER(BFRegistryHiveEnum registryHive, string regPath, string regValueName, object valueIfNotExistsOrError, bool logErrors, out object value, out string error)
        {
            // Value missing and key missing are handled differently. If the value is missing but
            // the key exists, the default is returned with true and error "". If the key is
            // missing, the default is returned with false and a filled error. If an exception
            // occurs, the default is also returned with false. value is never left unassigned.
            try
            {
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.OpenSubKey(regPath, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    if (registryKey == null)
                    {
                        SYTETOR.WFj.Add(InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 1353732625 ^ BnLs.inLf.pn4Q.TnW9));
                        value = valueIfNotExistsOrError;
                        error = RegValueError(InH5.AnHh.KnQX(2039977383 ^ 1335743801 ^ BnLs.inLf.pn4Q.znWL), registryHive, regPath, regValueName);
                        // logErrors only controls the log call. The error text is still returned,
                        // and tracing with SYTETOR.WFj.Add still happens.
                        if (logErrors)
                        {
                            dITI.wITl.VITc(error, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-230338834 ^ -131357530 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 1149535205 ^ BnLs.inLf.pn4Q.YnLz), 23);
                        }
                        return false;
                    }

                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(181262066 >> 3 ^ 575439554 ^ BnLs.inLf.pn4Q.Pn46));
                    // GetValue returns the stored object as the registry provides it, for example
                    // int for DWORD, long for QWORD, string, string[] or byte[]. It does not
                    // convert to the caller's type.
                    value = registryKey.GetValue(regValueName, null);
                    // null here can only mean the value does not exist, so the fallback is used.
                    // This case is not reported as an error.
                    if (value == null)
                    {
                        value = valueIfNotExistsOrError;
                    }
                    error = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (logErrors)
                {
                    dITI.wITl.VITc(RegValueError(InH5.AnHh.KnQX(888436872 << 4 ^ 1376776657 ^ BnLs.inLf.pn4Q.Ln4p), registryHive, regPath, regValueName), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2072922194 ^ 1270104434 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(-1903482288 ^ -701212486 ^ BnLs.inLf.pn4Q.XnLw), 42);
                }
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 2134850363 ^ BnLs.inLf.pn4Q.Nn4J));
                value = valueIfNotExistsOrError;
                error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0) + Environment.NewLine + RegValueError(InH5.AnHh.KnQX(693565282 ^ 94154565 ^ BnLs.inLf.pn4Q.knWf), registryHive, regPath, regValueName);
                return false;
            }
        }

        /// <summary>
        /// Reads a registry value
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="value">OUT: value</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        /// <returns>true = no error, false = error</returns>
        public static bool ReadValue(BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors, out object value, out string error)
        {
            // Passes null as the default, so a missing value or key gives value == null.
            return ReadValueWORKER(registryHive, regPath, regValueName, null, logErrors, out value, out error);
        }

        /// <summary>
        /// Reads a registry value
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="value">OUT: value</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        /// <returns>true = no error, false = error</returns>
        public static bool ReadValue(BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors, out object value)
        {
            string error;
            return ReadValueWORKER(registryHive, regPath, regValueName, null, logErrors, out value, out error);
        }

        /// <summary>
        /// Reads a registry value
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="value">OUT: value</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        /// <returns>true = no error, false = error</returns>
        public static bool ReadValue(BFRegistryHiveEnum registryHive, string regPath, string regValueName, object valueIfNotExistsOrError, bool logErrors, out object value)
        {
            string error;
            return ReadValueWORKER(registryHive, regPath, regValueName, valueIfNotExistsOrError, logErrors, out value, out error);
        }

        /// <summary>
        /// Reads "value" as a Boolean
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        /// <returns></returns>
        public static bool EI7u(BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool valueIfNotExistsOrError, bool logErrors)
        {
            // The default bool is converted to an int through the same helper used for stored
            // values, and the stored value is read as an int. Any nonzero result is true. A stored
            // string or other non-DWORD value becomes true or false depending on how G9H.L9r.A9B
            // converts it.
            return JI7D(registryHive, regPath, regValueName, G9H.L9r.A9B((object)valueIfNotExistsOrError), logErrors) != 0;
        }

        /// <summary>
        /// Reads "value" as a Int32, do not supply min max
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static int JI7D(BFRegistryHiveEnum registryHive, string regPath, string regValueName, int valueIfNotExistsOrError, bool logErrors)
        {
            // Using the full int range as limits means no clamping takes place.
            return UI7C(registryHive, regPath, regValueName, valueIfNotExistsOrError, int.MinValue, int.MaxValue, logErrors);
        }

        /// <summary>
        /// Reads "value" as a Int32
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="minimumValue">performs a minimum</param>
        /// <param name="maximumValue">performs a maximum</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static int UI7C(BFRegistryHiveEnum registryHive, string regPath, string regValueName, int valueIfNotExistsOrError, int minimumValue, int maximumValue, bool logErrors)
        {
            object value;
            // The return value is ignored. A failed read has already put the default into value,
            // so conversion and clamping work the same way either way.
            ReadValue(registryHive, regPath, regValueName, (object)valueIfNotExistsOrError, logErrors, out value);
            // Clamping is applied after conversion, so it also applies to the default. Example:
            // default 0, min 1, max 10 returns 1.
            int result = G9H.L9r.A9B(value);
            // The minimum is checked before the maximum. If minimumValue is greater than
            // maximumValue, the result is always maximumValue. Example: a stored 25 with min 1 and
            // max 10 gives 10, and a stored -3 gives 1.
            if (result < minimumValue)
            {
                result = minimumValue;
            }
            if (result > maximumValue)
            {
                result = maximumValue;
            }
            return result;
        }

        /// <summary>
        /// Reads "value" as a UInt32, do not supply min max
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static uint RI70(BFRegistryHiveEnum registryHive, string regPath, string regValueName, uint valueIfNotExistsOrError, bool logErrors)
        {
            // 0 to uint.MaxValue is the full range, so no clamping takes place.
            return ReadValueUInt(registryHive, regPath, regValueName, valueIfNotExistsOrError, 0u, uint.MaxValue, logErrors);
        }

        /// <summary>
        /// Reads "value" as a UInt32
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="minimumValue">performs a minimum</param>
        /// <param name="maximumValue">performs a maximum</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static uint ReadValueUInt(BFRegistryHiveEnum registryHive, string regPath, string regValueName, uint valueIfNotExistsOrError, uint minimumValue, uint maximumValue, bool logErrors)
        {
            object value;
            ReadValue(registryHive, regPath, regValueName, (object)valueIfNotExistsOrError, logErrors, out value);
            // How a stored negative DWORD or other type maps to uint depends on G9H.L9r.D9O. The
            // clamp below works only on the converted result.
            uint result = G9H.L9r.D9O(value);
            // Same order as the int version: minimum first, then maximum, so min greater than max
            // yields max.
            if (result < minimumValue)
            {
                result = minimumValue;
            }
            if (result > maximumValue)
            {
                result = maximumValue;
            }
            return result;
        }

        /// <summary>
        /// Reads "value" as a Int64, do not supply min max
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static long aI79(BFRegistryHiveEnum registryHive, string regPath, string regValueName, long valueIfNotExistsOrError, bool logErrors)
        {
            // The full long range means no clamping takes place.
            return ReadValueLong(registryHive, regPath, regValueName, valueIfNotExistsOrError, long.MinValue, long.MaxValue, logErrors);
        }

        /// <summary>
        /// Reads "value" as a Int64
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="minimumValue">performs a minimum</param>
        /// <param name="maximumValue">performs a maximum</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static long ReadValueLong(BFRegistryHiveEnum registryHive, string regPath, string regValueName, long valueIfNotExistsOrError, long minimumValue, long maximumValue, bool logErrors)
        {
            object value;
            ReadValue(registryHive, regPath, regValueName, (object)valueIfNotExistsOrError, logErrors, out value);
            // QWORD values come back from GetValue as long. DWORD values come back as int and rely
            // on G9H.L9r.n95 to widen them.
            long result = G9H.L9r.n95(value);
            // Same order as the int version: minimum first, then maximum.
            if (result < minimumValue)
            {
                result = minimumValue;
            }
            if (result > maximumValue)
            {
                result = maximumValue;
            }
            return result;
        }

        /// <summary>
        /// Reads "value" as a IntPtr, do not supply min max
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static nint ReadValueIntPtr(BFRegistryHiveEnum registryHive, string regPath, string regValueName, nint valueIfNotExistsOrError, bool logErrors)
        {
            // Read as a 64-bit value, then narrowed to the pointer size. In a 32-bit process, the
            // IntPtr constructor throws OverflowException for values outside the int range, and
            // nothing in this method catches it.
            return new System.IntPtr(aI79(registryHive, regPath, regValueName, (long)valueIfNotExistsOrError, logErrors));
        }

        /// <summary>
        /// Reads "value" as a Decimal, do not supply min max
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static decimal TI7f(BFRegistryHiveEnum registryHive, string regPath, string regValueName, decimal valueIfNotExistsOrError, bool logErrors)
        {
            // decimal.MinValue to decimal.MaxValue is the full range, so no clamping takes place.
            return ReadValueDecimal(registryHive, regPath, regValueName, valueIfNotExistsOrError, decimal.MinValue, decimal.MaxValue, logErrors);
        }

        /// <summary>
        /// Reads "value" as a Decimal
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="valueIfNotExistsOrError">If the value does not exist, or any error occurs considered not good, return this value.</param>
        /// <param name="minimumValue">performs a minimum</param>
        /// <param name="maximumValue">performs a maximum</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static decimal ReadValueDecimal(BFRegistryHiveEnum registryHive, string regPath, string regValueName, decimal valueIfNotExistsOrError, decimal minimumValue, decimal maximumValue, bool logErrors)
        {
            object value;
            ReadValue(registryHive, regPath, regValueName, (object)valueIfNotExistsOrError, logErrors, out value);
            // The registry has no decimal kind, so the stored value is typically a string or
            // number that G9H.L9r.e9m converts.
            decimal result = G9H.L9r.e9m(value);
            // Same order as the int version: minimum first, then maximum.
            if (result < minimumValue)
            {
                result = minimumValue;
            }
            if (result > maximumValue)
            {
                result = maximumValue;
            }
            return result;
        }

        /// <summary>
        /// Reads "value" as a String. Error string not returned
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static string ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors)
        {
            // No default is supplied, so a missing value reaches the converter as null. The result
            // is whatever G9H.L9r.ToString returns for null.
            object value;
            ReadValue(registryHive, regPath, regValueName, logErrors, out value);
            return G9H.L9r.ToString(value);
        }

        /// <summary>
        /// Reads "value" as a String. Error string returned
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        /// <param name="error">Error string if the read failed.</param>
        public static string ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors, out string error)
        {
            // Unlike the overload above, the error text is passed back. It is "" when the value
            // was merely missing, because only a missing key or an exception sets it.
            object value;
            ReadValue(registryHive, regPath, regValueName, logErrors, out value, out error);
            return G9H.L9r.ToString(value);
        }

        /// <summary>
        /// Reads "value" as a String[]. Error string Not Supplied, "" returned if success
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static string[] ReadValueStringArray(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors)
        {
            // Convenience overload that discards the error text.
            string error;
            return ReadValueStringArray(registryHive, regPath, regValueName, logErrors, out error);
        }

        /// <summary>
        /// Reads "value" as a String[]. Error string supplied,  "" returned if success
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        /// <param name="error">Error string if the read failed.</param>
        public static string[] ReadValueStringArray(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors, out string error)
        {
            // Always returns an array, never null: the stored strings on success and an empty
            // array otherwise.
            try
            {
                object value;
                if (ReadValue(registryHive, regPath, regValueName, logErrors, out value, out error))
                {
                    if (value != null)
                    {
                        // The cast works only for a MultiString value. Any other stored kind
                        // throws InvalidCastException, which the catch turns into an empty array
                        // with error text, even though the read itself succeeded.
                        return (string[])value;
                    }
                    // The value is absent but the key exists, so the result is an empty array and
                    // error stays "".
                    return new string[0];
                }
                return new string[0];
            }
            catch (Exception ex)
            {
                if (logErrors)
                {
                    dITI.wITl.VITc(RegValueError(InH5.AnHh.KnQX(1982361036 ^ 722321956 ^ BnLs.inLf.pn4Q.Vn44), registryHive, regPath, regValueName), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2134716651 << 6 ^ -360816377 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -1113795387 ^ BnLs.inLf.pn4Q.Pn46), 211);
                }
                error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0) + Environment.NewLine + RegValueError(InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 646205822 ^ BnLs.inLf.pn4Q.knWf), registryHive, regPath, regValueName);
                return new string[0];
            }
        }

        /// <summary>
        /// Reads "value" as a Byte[]. Error string Not Supplied, "" returned if success
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        public static byte[] ReadValueByteArray(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors)
        {
            // Convenience overload that discards the error text.
            string error;
            return ReadValueByteArray(registryHive, regPath, regValueName, logErrors, out error);
        }

        /// <summary>
        /// Reads "value" as a Byte[].  Error string supplied, "" returned if success
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to read</param>
        /// <param name="logErrors">log to debug window (real time)</param>
        /// <param name="error">Error string if the read failed.</param>
        public static byte[] ReadValueByteArray(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors, out string error)
        {
            // Always returns an array, never null: the stored bytes on success and an empty array
            // otherwise.
            try
            {
                object value;
                if (ReadValue(registryHive, regPath, regValueName, logErrors, out value, out error))
                {
                    if (value != null)
                    {
                        // The cast works only for a Binary value. A string or DWORD stored under
                        // this name throws InvalidCastException and is reported as an error in the
                        // catch block.
                        return (byte[])value;
                    }
                    return new byte[0];
                }
                return new byte[0];
            }
            catch (Exception ex)
            {
                if (logErrors)
                {
                    dITI.wITl.VITc(RegValueError(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 876236395 ^ BnLs.inLf.pn4Q.xn4y), registryHive, regPath, regValueName), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -900362202 ^ BnLs.inLf.pn4Q.LnL5), InH5.AnHh.KnQX(~1698837438 ^ -1029756548 ^ BnLs.inLf.pn4Q.Xn4b), 246);
                }
                error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0) + Environment.NewLine + RegValueError(InH5.AnHh.KnQX(-1231605120 ^ -1290529999 ^ BnLs.inLf.pn4Q.LnL5), registryHive, regPath, regValueName);
                return new byte[0];
            }
        }

        /// <summary>
        /// Reads "value" as a Guid
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <param name="logErrors"></param>
        /// <returns></returns>
        public static Guid bI7B(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors)
        {
            // A missing value reaches G9H.L9r.M9R as null. The result for that case, and for text
            // that is not a GUID, is whatever that helper returns.
            object value;
            ReadValue(registryHive, regPath, regValueName, logErrors, out value);
            return G9H.L9r.M9R(value);
        }

        /// <summary>
        /// Reads "value" as a Guid, error string returned
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <param name="logErrors"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static Guid ReadValueGuid(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool logErrors, out string error)
        {
            object value;
            // Same as the overload above, but the read error text is passed back. A value that is
            // present but not a GUID is not reported in error.
            ReadValue(registryHive, regPath, regValueName, logErrors, out value, out error);
            return G9H.L9r.M9R(value);
        }

        #endregion

        #region Writes

        /// <summary>
        /// Writes "value" to registry. if already written it is overwritten.
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to write to </param>
        /// <param name="value">object to write.</param>
        /// <param name="valueKind">reg kind to write as</param>
        /// <param name="error">error message if return false</param>
        /// <returns>true = ok success. false = error</returns>
        public static bool WriteValue(BFRegistryHiveEnum registryHive, string regPath, string regValueName, object value, RegistryValueKind valueKind, out string error)
        {
            // Overwrites any existing value of the same name. The kind is replaced as well, not
            // only the data.
            try
            {
                // CreateSubKey creates every missing key along regPath, so a write to a new path
                // builds the whole chain. ReadWriteSubTree is needed for SetValue.
                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.CreateSubKey(regPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (registryKey == null)
                    {
                        error = RegValueError(InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -298669925 ^ BnLs.inLf.pn4Q.Pn46), registryHive, regPath, regValueName);
                        dITI.wITl.VITc(error, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -369995925 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(-1182085536 ^ -1748457920 ^ BnLs.inLf.pn4Q.bn42), 19);
                        return false;
                    }

                    SYTETOR.WFj.Add(InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 16254517 ^ BnLs.inLf.pn4Q.qnWE));
                    // SetValue throws ArgumentException when the object does not match valueKind,
                    // for example a string written as DWORD. The catch turns that into false with
                    // error text.
                    registryKey.SetValue(regValueName, value, valueKind);
                    error = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(RegValueError(InH5.AnHh.KnQX(1585541603 ^ 368836692 ^ BnLs.inLf.pn4Q.Bn4X), registryHive, regPath, regValueName), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1025671389 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1069199828 ^ BnLs.inLf.pn4Q.tnLM), 32);
                SYTETOR.WFj.Add(InH5.AnHh.KnQX(-70070245 ^ -555574526 ^ BnLs.inLf.pn4Q.YnLz));
                error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0) + Environment.NewLine + RegValueError(InH5.AnHh.KnQX(1253894659 ^ 922806864 ^ BnLs.inLf.pn4Q.Wn4G), registryHive, regPath, regValueName);
                return false;
            }
        }

        /// <summary>
        /// Writes "value" to registry. if already written it is overwritten.
        /// </summary>
        /// <param name="registryHive">The base registry node</param>
        /// <param name="regPath">The working registry path</param>
        /// <param name="regValueName">The reg value name to write to </param>
        /// <param name="value">object to write.</param>
        /// <param name="valueKind">reg kind to write as</param>
        /// <returns>true = ok success. false = error</returns>
        public static bool WriteValue(BFRegistryHiveEnum registryHive, string regPath, string regValueName, object value, RegistryValueKind valueKind)
        {
            // Convenience overload that discards the error text.
            string error;
            return WriteValue(registryHive, regPath, regValueName, value, valueKind, out error);
        }

        /// <summary>
        /// Writes a byte array to registry
        /// If input null, writes same reg entry but byte[0] 
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteValueByteArray(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, byte[] value)
        {
            // null is replaced with an empty byte array, so the value is still created or
            // overwritten as a zero-length Binary value instead of being deleted.
            if (value == null)
            {
                value = new byte[0];
            }
            string error;
            return WriteValue(registryHive, regPath, regValueName, (object)value, Microsoft.Win32.RegistryValueKind.Binary, out error);
        }

        /// <summary>
        /// Writes a string array to registry, replacing old value
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteValueStringArray(BFRegistryHiveEnum registryHive, string regPath, string regValueName, string[] value)
        {
            // Convenience overload that discards the error text.
            string error;
            return WriteValueStringArray(registryHive, regPath, regValueName, value, out error);
        }

        /// <summary>
        /// Writes a string array to registry, replacing old value
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="regPath"></param>
        /// <param name="regValueName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WriteValueStringArray(BFRegistryHiveEnum registryHive, string regPath, string regValueName, string[] value, out string error)
        {
            try
            {
                // A null array is written as an empty MultiString value. The null check sits
                // inside the try, so it is covered by the same error handling as the write.
                if (value == null)
                {
                    value = new string[0];
                }

                using (RegistryKey registryKeyRoot = GetRegistryKey(registryHive))
                using (RegistryKey registryKey = registryKeyRoot.CreateSubKey(regPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (registryKey == null)
                    {
                        error = RegValueError(InH5.AnHh.KnQX(-230138159 ^ -1989541556 ^ BnLs.inLf.pn4Q.WnLy), registryHive, regPath, regValueName);
                        dITI.wITl.VITc(error, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-364667116 >> 3 ^ -1519741811 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(1208456493 ^ 1869087226 ^ BnLs.inLf.pn4Q.wn4j), 72);
                        return false;
                    }

                    // SetValue with MultiString rejects an array that contains a null element and
                    // throws ArgumentException. The catch reports that as false, and nothing is
                    // written.
                    registryKey.SetValue(regValueName, (object)value, Microsoft.Win32.RegistryValueKind.MultiString);
                    error = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(RegValueError(InH5.AnHh.KnQX(-230138159 ^ -719240880 ^ BnLs.inLf.pn4Q.wn4j), registryHive, regPath, regValueName), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1436410827 ^ -1670896049 ^ BnLs.inLf.pn4Q.znWL), InH5.AnHh.KnQX(-1903482288 ^ -1961983817 ^ BnLs.inLf.pn4Q.LnL5), 84);
                error = Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0) + Environment.NewLine + RegValueError(InH5.AnHh.KnQX(-1213342038 ^ -2035305587 ^ BnLs.inLf.pn4Q.TnW9), registryHive, regPath, regValueName);
                return false;
            }
        }

        #endregion

    }
}
