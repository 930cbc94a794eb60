using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using ElvoRio;
using GarneNix.Extensions;

namespace ElvoRio
{
    /// <summary>
    /// Provides Access to native DisplayConfig functions.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public abstract partial class BFNativeDisplayConfig
    {
        /// <summary>
        /// If the virtual screen position is not set, calling SetDisplayConfig after changing the display topology (SDC_TOPOLOGY_SUPPLIED is set) repositions the top-left corner of the monitor to the virtual screen's  coordinate (0,0).<br/>
        /// To prevent this from happening, the <see cref="DISPLAYCONFIG_MODE_INFO"/> structure includes a <see cref="DISPLAYCONFIG_SOURCE_MODE"/> structure that defines the  resolution, pixel format, and position of the monitor in the virtual screen.<br/>
        /// If no source mode information is available for a monitor or source, perhaps because a new monitor was are connected to the system but is currently inactive, set  modeInfoIdx to  DISPLAYCONFIG_PATH_MODE_IDX_INVALID. The operating system then sets the display topology based on information that it already  has.
        /// </summary>
        public const uint DISPLAYCONFIG_PATH_MODE_IDX_INVALID = 0xffffffff;

        /// <summary>
        /// DPI scale values, in percent, supported by the system.
        /// </summary>
        internal static readonly uint[] DpiValues = new uint[]
        {
            100,
            125,
            150,
            175,
            200,
            225,
            250,
            300,
            350,
            400,
            450,
            500
        };

        /// <summary>
        /// Retrieves the size of the buffers that are required to call the <see cref="QueryDisplayConfig"/> function.
        /// </summary>
        /// <param name="flags">Flags to filter the paths returned by QueryDisplayConfig. See <see cref="BFNativeEnums.QueryDisplayConfigFlagsEnum"/> for more information.</param>
        /// <param name="pNumPathArrayElements">is initially the max expected number of elements in the pathArray to be returned by QueryDisplayConfig.<br/>
        /// On success, numPathArrayElements is the number of elements in the caller-allocated pathArray into which QueryDisplayConfig would write path information.<br/>
        /// Set to zero on failure.
        /// </param>
        /// <param name="pNumModeInfoArrayElements">is initially the max expected number of elements in the modeInfoArray to be returned by QueryDisplayConfig.<br/>
        /// On success, numModeInfoArrayElements is the number of elements in the caller-allocated modeInfoArray into which QueryDisplayConfig would write mode information.<br/>
        /// Set to zero on failure.
        /// </param>
        /// <returns>
        /// <b>ERROR_SUCCESS</b> if the function succeeds.<br/>
        /// Returns an HRESULT error code if the function fails.
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum GetDisplayConfigBufferSizes(BFNativeEnums.QueryDisplayConfigFlagsEnum flags, ref uint pNumPathArrayElements, ref uint pNumModeInfoArrayElements);

        /// <summary>
        /// Retrieves display configuration information about the device.
        /// </summary>
        /// <param name="flags">A value that controls which paths are retrieved.</param>
        /// <param name="pNumPathArrayElements">
        /// As an input paramater, contains the max expected number of elements in pathArray.<br/>
        /// as an output parameter, contains the path elements actually retrieved in pathArray.<br/>
        /// Set to zero on failure.
        /// </param>
        /// <param name="pathArray">An existing, allocated array of <see cref="DISPLAYCONFIG_PATH_INFO"/> structures that receives information about all possible paths based on the value of flags.</param>
        /// <param name="pNumModeInfoArrayElements">
        /// As an input parameter, contains the max expected number of elements in modeInfoArray.<br/>
        /// As an output parameter, contains the mode elements actually retrieved in modeInfoArray.<br/>
        /// Set to zero on failure.
        /// </param>
        /// <param name="pModeInfoArray">An allocated array of <see cref="DISPLAYCONFIG_MODE_INFO"/> structures that receives information about all possible modes based on the value of flags.</param>
        /// <param name="pCurrentTopologyIdZEROONLY">
        /// Must be zero unless flags contains QDC_DATABASE_CURRENT, in which case it receives the current topology identifier.
        /// </param>
        /// <returns>
        /// <b>ERROR_SUCCESS</b> if the function succeeds.<br/>
        /// An error code if the function fails.
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum QueryDisplayConfig(BFNativeEnums.QueryDisplayConfigFlagsEnum flags, ref uint pNumPathArrayElements, [Out] DISPLAYCONFIG_PATH_INFO[] pathArray, ref uint pNumModeInfoArrayElements, [Out] DISPLAYCONFIG_MODE_INFO[] pModeInfoArray, IntPtr pCurrentTopologyIdZEROONLY);

        /// <summary>
        /// Retrieves the preferred mode of the specified target.
        /// </summary>
        /// <param name="requestPacket">A target mode to return source device name for.</param>
        /// <returns>
        /// <b>ERROR_SUCCESS</b> if the source device name is successfully extracted from the target path and specified path works.<br/>
        /// <b>ERROR_ACCESS_DENIED</b> if path does not exist because SetDisplayConfig has not been called with the target. If path does not work, DISPLAYCONFIG_MODE_INFO_TYPE_TARGET mode is not included in the DISPLAYCONFIG_PATH_INFO entry corresponding to path.<br/>
        /// <b>ERROR_INVALID_PARAMETER</b> if an unknown device type is found; can't retrieve the mode info port index, no indexes are valid; sourceModeInfo in path_info from QueryDisplayConfig call is not a valid source mode; or sourceModeInfo is valid, but either sourceModeInfo->type is not DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE or sourceModeInfo->id does not equal path->sourceInfo->id.<br/>
        /// <b>ERROR_INSUFFICIENT_BUFFER</b> if the buffer pointed to by pModeInfoArray is too small to retrieve all mode information that describes the path's access.<br/>
        /// <b>ERROR_GEN_FAILURE</b> if an internal error occurred.
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern BFNativeEnums.HResultCodesEnum DisplayConfigGetDeviceInfo(ref DISPLAYCONFIG_TARGET_PREFERRED_MODE requestPacket);

        /// <summary>
        /// Retrieves the current, minimum and maximum DPI scale of the source device.
        /// </summary>
        /// <param name="requestPacket">The source device for which device  name information is requested.</param>
        /// <returns>
        /// <b>ERROR_SUCCESS</b> if the source device name is successfully extracted from the target path and specified path works.<br/>
        /// <b>ERROR_ACCESS_DENIED</b> if path does not exist because SetDisplayConfig has not been called with the target. If path does not work, DISPLAYCONFIG_MODE_INFO_TYPE_TARGET mode is not included in the DISPLAYCONFIG_PATH_INFO entry corresponding to path.<br/>
        /// <b>ERROR_INVALID_PARAMETER</b> if an unknown device type is found; can't retrieve the mode info port index, no indexes are valid; sourceModeInfo in path_info from QueryDisplayConfig call is not a valid source mode; or sourceModeInfo is valid, but either sourceModeInfo->type is not DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE or sourceModeInfo->id does not equal path->sourceInfo->id.<br/>
        /// <b>ERROR_INSUFFICIENT_BUFFER</b> if the buffer pointed to by pModeInfoArray is too small to retrieve all mode information that describes the path's access.<br/>
        /// <b>ERROR_GEN_FAILURE</b> if an internal error occurred.
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern BFNativeEnums.HResultCodesEnum DisplayConfigGetDeviceInfo(ref DISPLAYCONFIG_SOURCE_DPI_SCALE_GET requestPacket);

        /// <summary>
        /// Extracts the source device name (e.g., \\.\DISPLAY1) from the specified target and retrieves the path between the source and target.
        /// </summary>
        /// <param name="requestPacket">The source device for which device  name information is requested.</param>
        /// <returns>
        /// <b>ERROR_SUCCESS</b> if the source device name is successfully extracted from the target path and specified path works.<br/>
        /// <b>ERROR_ACCESS_DENIED</b> if path does not exist because SetDisplayConfig has not been called with the target. If path does not work, DISPLAYCONFIG_MODE_INFO_TYPE_TARGET mode is not included in the DISPLAYCONFIG_PATH_INFO entry corresponding to path.<br/>
        /// <b>ERROR_INVALID_PARAMETER</b> if an unknown device type is found; can't retrieve the mode info port index, no indexes are valid; sourceModeInfo in path_info from QueryDisplayConfig call is not a valid source mode; or sourceModeInfo is valid, but either sourceModeInfo->type is not DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE or sourceModeInfo->id does not equal path->sourceInfo->id.<br/>
        /// <b>ERROR_INSUFFICIENT_BUFFER</b> if the buffer pointed to by pModeInfoArray is too small to retrieve all mode information that describes the path's access.<br/>
        /// <b>ERROR_GEN_FAILURE</b> if an internal error occurred.
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern BFNativeEnums.HResultCodesEnum DisplayConfigGetDeviceInfo(ref DISPLAYCONFIG_SOURCE_DEVICE_NAME requestPacket);

        /// <summary>
        /// Extracts the monitor-encoded information about the display target.
        /// </summary>
        /// <param name="requestPacket">The display target for which to retrieve information.</param>
        /// <returns>
        /// <b>ERROR_SUCCESS</b> if the monitor information is successfully retrieved.<br/>
        /// <b>ERROR_ACCESS_DENIED</b> if the path does not exist. Call SetDisplayConfig with the target.<br/>
        /// <b>ERROR_INVALID_PARAMETER</b> if an unknown device type is found only if a known device is not found.<br/>
        /// <b>ERROR_GEN_FAILURE</b> if an internal error occurred.<br/>
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern BFNativeEnums.HResultCodesEnum DisplayConfigGetDeviceInfo(ref DISPLAYCONFIG_TARGET_DEVICE_NAME requestPacket);

        /// <summary>
        /// Extracts the adapter device path from the target information.
        /// </summary>
        /// <param name="requestPacket">Adapter for which to retrieve information.</param>
        /// <returns>
        /// <b>ERROR_SUCCESS</b> if the adapter device path is successfully extracted from the target path and specified path works.<br/>
        /// <b>ERROR_ACCESS_DENIED</b> if path does not exist because SetDisplayConfig has not been called with the target. If path does not work, DISPLAYCONFIG_MODE_INFO_TYPE_TARGET mode is not included in the DISPLAYCONFIG_PATH_INFO entry corresponding to path.<br/>
        /// <b>ERROR_INVALID_PARAMETER</b> if an unknown device type is found; can't retrieve the mode info port index, no indexes are valid; sourceModeInfo in path_info from QueryDisplayConfig call is not a valid source mode; or sourceModeInfo is valid, but either sourceModeInfo->type is not DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE or sourceModeInfo->id does not equal path->sourceInfo->id.<br/>
        /// <b>ERROR_INSUFFICIENT_BUFFER</b> if the buffer pointed to by pModeInfoArray is too small to retrieve all mode information that describes the path's access.<br/>
        /// <b>ERROR_GEN_FAILURE</b> if an internal error occurred.
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern BFNativeEnums.HResultCodesEnum DisplayConfigGetDeviceInfo(ref DISPLAYCONFIG_ADAPTER_NAME requestPacket);

        /// <summary>
        /// Sets the DPI level of the source device to the specifed value.
        /// </summary>
        /// <param name="setPacket">A pointer to a <see cref="DISPLAYCONFIG_SOURCE_DPI_SCALE_SET"/> structure for which to set device information.</param>
        /// <returns>
        /// <b>ERROR_SUCCESS</b> if the device information is successfully set.<br/>
        /// <b>ERROR_ACCESS_DENIED</b> if the application doesn't have access to the source device.<br/>
        /// <b>ERROR_GEN_FAILURE</b> if an internal error occurred.<br/>
        /// <b>ERROR_INVALID_PARAMETER</b> if the specified DPI scaling was invalid.
        /// </returns>
        /// <remarks>Must call DisplayConfigGetDeviceInfo before first using this function to initialize the minimum, maximum, and current scale info correctly.</remarks>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern BFNativeEnums.HResultCodesEnum DisplayConfigSetDeviceInfo(ref DISPLAYCONFIG_SOURCE_DPI_SCALE_SET setPacket);

        /// <summary>
        /// Activates the set of display devices defined by the specified display topology, saves the topology persistently, enables topology auto-changes, or validates a proposed display topology.
        /// </summary>
        /// <param name="modeInfoArray">An existing array of <see cref="DISPLAYCONFIG_MODE_INFO"/> structures that contains an array of modes to use to set the display topology. <b>Can be Null</b>; Has to be set to Null if numModeInfoArrayElements is also zero.</param>
        /// <param name="flags">Flags that specify what to set in modeInfoArray or how to set the display topology. See <see cref="BFNativeEnums.SetDisplayConfigFlagsEnum"/> for more information.</param>
        /// <param name="numPathArrayElements">The number of elements in the <see cref="DISPLAYCONFIG_PATH_INFO"/> array pointed to by <paramref name="pathArray"/> parameter.<br/>Has to be zero if <paramref name="pathArray"/> is Null.</param>
        /// <param name="numModeInfoArrayElements">The number of elements in the <see cref="DISPLAYCONFIG_MODE_INFO"/> array pointed to by <paramref name="modeInfoArray"/> parameter.<br/>Has to be zero if <paramref name="modeInfoArray"/> is Null.</param>
        /// <param name="pathArray">An existing array of <see cref="DISPLAYCONFIG_PATH_INFO"/> structures that contains an array of potential display paths to activate. <b>Can be Null</b>. Has to be set to Null if numPathArrayElements is also zero.</param>
        /// <returns>
        /// <para><b>ERROR_SUCCESS</b> if all resultant operations succeeded without delayed changes.<br/>DISP_CHANGE_RESTART if at least one of the corresponding calls to the driver's CommitModeset function returned DISPLAY_CONFIG_COMMIT_INFORMATION_REQUIRE_RESTART. To optimize graphics performance at next boot, the system restarts.</para>
        /// <para><b>DISP_CHANGE_NOTUPDATED</b> if unable to write settings to the registry.<br/>DISP_CHANGE_BADFLAGS if an invalid set of flags was passed in.<br/>DISP_CHANGE_BADMODE if the graphics mode is not supported.<br/>DISP_CHANGE_BADPARAM if an invalid parameter was passed in. This can include an invalid flag or combination of flags.<br/>DISP_CHANGE_FAILED if the display driver failed the specified graphics mode.<br/>ERROR_CALL_NOT_IMPLEMENTED if SetDisplayConfig is not supported on the current platform.<br/>ERROR_DEVICE_NOT_AVAILABLE if the device manager returns a failure    status during device initialization.<br/>ERROR_GEN_FAILURE if an internal error occurred.<br/>ERROR_INVALID_PARAMETER if the parameters pathArray and modeInfoArray are not NULL and are also invalid (that is, are not returned from <see cref="QueryDisplayConfig"/>); handed in path and mode have a different source and targetId; the monitor EDID block in the target mode is corrupt when SDC_VALIDATE flag is set and SDC_ALLOW_CHANGES flag is not set; SDC_NO_OPTIMIZATION specified on a call that is not also using SDC_TOPOLOGY_SUPPLIED; invalid combination of SDC flags.<br/>ERROR_NOT_SUPPORTED if the display manager cannot support the specified mode. It returns this value if pathArray is non-NULL and numpathArrayElements is out of range.<br/>ERROR_NOT_VALID if the specified display topology is not valid.</para>
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern BFNativeEnums.HResultCodesEnum SetDisplayConfig(uint numPathArrayElements, IntPtr pathArray, uint numModeInfoArrayElements, IntPtr modeInfoArray, BFNativeEnums.SetDisplayConfigFlagsEnum flags);

        /// <summary>
        /// Activates the set of display devices defined by the specified display topology, saves the topology persistently, enables topology auto-changes, or validates a proposed display topology.
        /// </summary>
        /// <param name="modeInfoArray">An existing array of <see cref="DISPLAYCONFIG_MODE_INFO"/> structures that contains an array of modes to use to set the display topology. <b>Can NOT be Null</b>; Has to be set to Null if numModeInfoArrayElements is also zero.</param>
        /// <param name="flags">Flags that specify what to set in modeInfoArray or how to set the display topology. See <see cref="BFNativeEnums.SetDisplayConfigFlagsEnum"/> for more information.</param>
        /// <param name="numPathArrayElements">The number of elements in the <see cref="DISPLAYCONFIG_PATH_INFO"/> array pointed to by <paramref name="pathArray"/> parameter.<br/>Has to be zero if <paramref name="pathArray"/> is Null.</param>
        /// <param name="numModeInfoArrayElements">The number of elements in the <see cref="DISPLAYCONFIG_MODE_INFO"/> array pointed to by <paramref name="modeInfoArray"/> parameter.<br/>Has to valid as the arrays are not null.</param>
        /// <param name="pathArray">An existing array of <see cref="DISPLAYCONFIG_PATH_INFO"/> structures that contains an array of potential display paths to activate. <b>Can be Null</b>. Has to be set to Null if numPathArrayElements is also zero.</param>
        /// <returns>
        /// <para><b>ERROR_SUCCESS</b> if all resultant operations succeeded without delayed changes.<br/>DISP_CHANGE_RESTART if at least one of the corresponding calls to the driver's CommitModeset function returned DISPLAY_CONFIG_COMMIT_INFORMATION_REQUIRE_RESTART. To optimize graphics performance at next boot, the system restarts.</para>
        /// <para><b>DISP_CHANGE_NOTUPDATED</b> if unable to write settings to the registry.<br/>DISP_CHANGE_BADFLAGS if an invalid set of flags was passed in.<br/>DISP_CHANGE_BADMODE if the graphics mode is not supported.<br/>DISP_CHANGE_BADPARAM if an invalid parameter was passed in. This can include an invalid flag or combination of flags.<br/>DISP_CHANGE_FAILED if the display driver failed the specified graphics mode.<br/>ERROR_CALL_NOT_IMPLEMENTED if SetDisplayConfig is not supported on the current platform.<br/>ERROR_DEVICE_NOT_AVAILABLE if the device manager returns a failure    status during device initialization.<br/>ERROR_GEN_FAILURE if an internal error occurred.<br/>ERROR_INVALID_PARAMETER if the parameters pathArray and modeInfoArray are not NULL and are also invalid (that is, are not returned from <see cref="QueryDisplayConfig"/>); handed in path and mode have a different source and targetId; the monitor EDID block in the target mode is corrupt when SDC_VALIDATE flag is set and SDC_ALLOW_CHANGES flag is not set; SDC_NO_OPTIMIZATION specified on a call that is not also using SDC_TOPOLOGY_SUPPLIED; invalid combination of SDC flags.<br/>ERROR_NOT_SUPPORTED if the display manager cannot support the specified mode. It returns this value if pathArray is non-NULL and numpathArrayElements is out of range.<br/>ERROR_NOT_VALID if the specified display topology is not valid.</para>
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern BFNativeEnums.HResultCodesEnum SetDisplayConfig(uint numPathArrayElements, IntPtr pathArray, uint numModeInfoArrayElements, [In] DISPLAYCONFIG_MODE_INFO[] modeInfoArray, BFNativeEnums.SetDisplayConfigFlagsEnum flags);

        /// <summary>
        /// Activates the set of display devices defined by the specified display topology, saves the topology persistently, enables topology auto-changes, or validates a proposed display topology.
        /// </summary>
        /// <param name="modeInfoArray">An existing array of <see cref="DISPLAYCONFIG_MODE_INFO"/> structures that contains an array of modes to use to set the display topology. <b>Can be Null</b>; Has to be set to Null if numModeInfoArrayElements is also zero.</param>
        /// <param name="flags">Flags that specify what to set in modeInfoArray or how to set the display topology. See <see cref="BFNativeEnums.SetDisplayConfigFlagsEnum"/> for more information.</param>
        /// <param name="numPathArrayElements">The number of elements in the array pointed to by the <paramref name="pathArray"/> parameter.<br/>Has to be zero if <paramref name="pathArray"/> is Null.</param>
        /// <param name="numModeInfoArrayElements">The number of elements in the array pointed to by the <paramref name="modeInfoArray"/> parameter.<br/>Has to valid as the arrays are not null.</param>
        /// <param name="pathArray">An existing array of <see cref="DISPLAYCONFIG_PATH_INFO"/> structures that contains an array of potential display paths to activate. <b>Can NOT be Null</b>. Has to be set to Null if numPathArrayElements is also zero.</param>
        /// <returns>
        /// <para><b>ERROR_SUCCESS</b> if all resultant operations succeeded without delayed changes.<br/>DISP_CHANGE_RESTART if at least one of the corresponding calls to the driver's CommitModeset function returned DISPLAY_CONFIG_COMMIT_INFORMATION_REQUIRE_RESTART. To optimize graphics performance at next boot, the system restarts.</para>
        /// <para><b>DISP_CHANGE_NOTUPDATED</b> if unable to write settings to the registry.<br/>DISP_CHANGE_BADFLAGS if an invalid set of flags was passed in.<br/>DISP_CHANGE_BADMODE if the graphics mode is not supported.<br/>DISP_CHANGE_BADPARAM if an invalid parameter was passed in. This can include an invalid flag or combination of flags.<br/>DISP_CHANGE_FAILED if the display driver failed the specified graphics mode.<br/>ERROR_CALL_NOT_IMPLEMENTED if SetDisplayConfig is not supported on the current platform.<br/>ERROR_DEVICE_NOT_AVAILABLE if the device manager returns a failure    status during device initialization.<br/>ERROR_GEN_FAILURE if an internal error occurred.<br/>ERROR_INVALID_PARAMETER if the parameters pathArray and modeInfoArray are not NULL and are also invalid (that is, are not returned from <see cref="QueryDisplayConfig"/>); handed in path and mode have a different source and targetId; the monitor EDID block in the target mode is corrupt when SDC_VALIDATE flag is set and SDC_ALLOW_CHANGES flag is not set; SDC_NO_OPTIMIZATION specified on a call that is not also using SDC_TOPOLOGY_SUPPLIED; invalid combination of SDC flags.<br/>ERROR_NOT_SUPPORTED if the display manager cannot support the specified mode. It returns this value if pathArray is non-NULL and numpathArrayElements is out of range.<br/>ERROR_NOT_VALID if the specified display topology is not valid.</para>
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern BFNativeEnums.HResultCodesEnum SetDisplayConfig(uint numPathArrayElements, [In] DISPLAYCONFIG_PATH_INFO[] pathArray, uint numModeInfoArrayElements, IntPtr modeInfoArray, BFNativeEnums.SetDisplayConfigFlagsEnum flags);

        /// <summary>
        /// Activates the set of display devices defined by the specified display topology, saves the topology persistently, enables topology auto-changes, or validates a proposed display topology.
        /// </summary>
        /// <param name="modeInfoArray">An existing array of <see cref="DISPLAYCONFIG_MODE_INFO"/> structures that contains an array of modes to use to set the display topology. <b>Can be Null</b>; Has to be set to Null if numModeInfoArrayElements is also zero.</param>
        /// <param name="flags">Flags that specify what to set in modeInfoArray or how to set the display topology. See <see cref="BFNativeEnums.SetDisplayConfigFlagsEnum"/> for more information.</param>
        /// <param name="numPathArrayElements">The number of elements in the array pointed to by the <paramref name="pathArray"/> parameter.<br/>Has to be zero if <paramref name="pathArray"/> is Null.</param>
        /// <param name="numModeInfoArrayElements">The number of elements in the array pointed to by the <paramref name="modeInfoArray"/> parameter.<br/>Has to valid as the arrays are not null.</param>
        /// <param name="pathArray">An existing array of <see cref="DISPLAYCONFIG_PATH_INFO"/> structures that contains an array of potential display paths to activate. <b>Can NOT be Null</b>. Has to be set to Null if numPathArrayElements is also zero.</param>
        /// <returns>
        /// <para><b>ERROR_SUCCESS</b> if all resultant operations succeeded without delayed changes.<br/>DISP_CHANGE_RESTART if at least one of the corresponding calls to the driver's CommitModeset function returned DISPLAY_CONFIG_COMMIT_INFORMATION_REQUIRE_RESTART. To optimize graphics performance at next boot, the system restarts.</para>
        /// <para><b>DISP_CHANGE_NOTUPDATED</b> if unable to write settings to the registry.<br/>DISP_CHANGE_BADFLAGS if an invalid set of flags was passed in.<br/>DISP_CHANGE_BADMODE if the graphics mode is not supported.<br/>DISP_CHANGE_BADPARAM if an invalid parameter was passed in. This can include an invalid flag or combination of flags.<br/>DISP_CHANGE_FAILED if the display driver failed the specified graphics mode.<br/>ERROR_CALL_NOT_IMPLEMENTED if SetDisplayConfig is not supported on the current platform.<br/>ERROR_DEVICE_NOT_AVAILABLE if the device manager returns a failure    status during device initialization.<br/>ERROR_GEN_FAILURE if an internal error occurred.<br/>ERROR_INVALID_PARAMETER if the parameters pathArray and modeInfoArray are not NULL and are also invalid (that is, are not returned from <see cref="QueryDisplayConfig"/>); handed in path and mode have a different source and targetId; the monitor EDID block in the target mode is corrupt when SDC_VALIDATE flag is set and SDC_ALLOW_CHANGES flag is not set; SDC_NO_OPTIMIZATION specified on a call that is not also using SDC_TOPOLOGY_SUPPLIED; invalid combination of SDC flags.<br/>ERROR_NOT_SUPPORTED if the display manager cannot support the specified mode. It returns this value if pathArray is non-NULL and numpathArrayElements is out of range.<br/>ERROR_NOT_VALID if the specified display topology is not valid.</para>
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern BFNativeEnums.HResultCodesEnum SetDisplayConfig(uint numPathArrayElements, [In] DISPLAYCONFIG_PATH_INFO[] pathArray, uint numModeInfoArrayElements, [In] DISPLAYCONFIG_MODE_INFO[] modeInfoArray, BFNativeEnums.SetDisplayConfigFlagsEnum flags);

        #region Structs

        /// <summary>
        /// A 4-byte structure that identifies a <see cref="DISPLAYCONFIG_PATH_INFO"/> object.<br/>
        /// A 4-byte unsigned value that uniquely identifies the object.<br/>
        /// An ID could be found for a path source, a path target, or a video mode.<br/>
        /// For device to device this should be all fine, it could fail to duplicate monitors in cases where same generic monitor are being used.<br/>
        /// To avoid duplication complete DISPLAYCONFIG_PATH_INFO must be compared.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Explicit)]
        public struct ID : ISerializable, IEquatable<ID>
        {
            /// <summary>
            /// Union of <see cref="LowHighCombinedUNION"/>, <see cref="part1"/>, <see cref="part2"/>, <see cref="part3"/>, <see cref="part4"/>
            /// </summary>
            [FieldOffset(0)]
            public ushort LowPart;
            /// <summary>
            /// Union of <see cref="LowHighCombinedUNION"/>, <see cref="part1"/>, <see cref="part2"/>, <see cref="part3"/>, <see cref="part4"/>
            /// </summary>
            [FieldOffset(2)]
            public ushort HighPart;
            /// <summary>
            /// Union of <see cref="LowPart"/>, <see cref="HighPart"/>, <see cref="part1"/>, <see cref="part2"/>, <see cref="part3"/> and <see cref="part4"/> ; The 32 bits that form the ID
            /// </summary>
            [FieldOffset(0)]
            public uint LowHighCombinedUNION;
            /// <summary>
            /// Union of <see cref="LowPart"/>, <see cref="HighPart"/>, <see cref="LowHighCombinedUNION"/>, <see cref="part2"/>, <see cref="part3"/> and <see cref="part4"/> ; It is Left to Right for a string representation
            /// </summary>
            [FieldOffset(0)]
            public byte part1;
            /// <summary>
            /// Union of <see cref="LowPart"/>, <see cref="HighPart"/>, <see cref="LowHighCombinedUNION"/>, <see cref="part1"/>, <see cref="part3"/> and <see cref="part4"/> ; It is Left to Right for a string representation
            /// </summary>
            [FieldOffset(1)]
            public byte part2;
            /// <summary>
            /// Union of <see cref="LowPart"/>, <see cref="HighPart"/>, <see cref="LowHighCombinedUNION"/>, <see cref="part1"/>, <see cref="part2"/> and <see cref="part4"/> ; It is Left to Right for a string representation
            /// </summary>
            [FieldOffset(2)]
            public byte part3;
            /// <summary>
            /// Union of <see cref="LowPart"/>, <see cref="HighPart"/>, <see cref="LowHighCombinedUNION"/>, <see cref="part1"/>, <see cref="part2"/> and <see cref="part3"/> ; It is Left to Right for a string representation
            /// </summary>
            [FieldOffset(3)]
            public byte part4;

            /// <summary>
            /// Creates a 4 byte unsigned ID from a combined <see cref="uint"/>.
            /// </summary>
            /// <param name="lowHighCombined">Combined ID as a <see cref="uint"/></param>
            /// <remarks>Union of <see cref="LowPart"/>, <see cref="HighPart"/>, <see cref="part1"/>, <see cref="part2"/>, <see cref="part3"/> and <see cref="part4"/></remarks>
            public ID(uint lowHighCombined)
            {
                // Every overlapping view has to be assigned before the constructor ends, so the
                // views are zeroed first and the combined value is written last; because all of
                // them share the same four bytes, whatever is written last decides the result.
                this.LowPart = 0;
                this.HighPart = 0;
                this.part3 = 0;
                this.part1 = 0;
                this.part4 = 0;
                this.part2 = 0;
                // This write fills all four bytes, so LowPart, HighPart and part1 to part4 are all
                // readable afterwards. On a little-endian machine 0x00020001 gives LowPart 0x0001,
                // HighPart 0x0002 and parts 01-00-02-00.
                this.LowHighCombinedUNION = lowHighCombined;
            }

            /// <summary>
            /// Creates a 4 byte unsigned ID from a low and a high part.
            /// </summary>
            /// <param name="lowPart">Low part of ID to be built; <see cref="ushort"/>.</param>
            /// <param name="highPart">High part of ID to be built; <see cref="ushort"/>.</param>
            /// <remarks>Union of <see cref="LowPart"/>, <see cref="HighPart"/>, <see cref="part1"/>, <see cref="part2"/>, <see cref="part3"/> and <see cref="part4"/></remarks>
            public ID(ushort lowPart, ushort highPart)
            {
                // Order matters here: the combined value is zeroed before the two halves are
                // written. Moving LowHighCombinedUNION below LowPart and HighPart would wipe both
                // halves back to zero.
                this.part2 = 0;
                this.part1 = 0;
                this.part3 = 0;
                this.part4 = 0;
                this.LowHighCombinedUNION = 0;
                // LowPart fills bytes 0 and 1 and HighPart fills bytes 2 and 3, so ID(0x0001,
                // 0x0002) is the same ID as ID(0x00020001).
                this.LowPart = lowPart;
                this.HighPart = highPart;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ID"/> struct using serialization info and a streaming context.
            /// </summary>
            /// <param name="info">Serialization information used to retrieve the object data.</param>
            /// <param name="context">Streaming context for the serialization process.</param>
            /// <remarks>Should only be used for reading up a native used object</remarks>
            public ID(SerializationInfo info, StreamingContext context)
            {
                // The zeroing only satisfies definite assignment; the combined value read next
                // overwrites all four bytes, so only that one stored value matters.
                this.part2 = 0;
                this.part1 = 0;
                this.part3 = 0;
                this.part4 = 0;
                this.LowPart = 0;
                this.HighPart = 0;
                // Only the 32-bit combined value is stored, so all the overlapping views come back
                // from that single number.
                this.LowHighCombinedUNION = info.GetValue<uint>(nameof(LowHighCombinedUNION));
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Populates a serialization information object with the data needed to serialize the current <see cref="ID"/> instance.
            /// </summary>
            /// <param name="info">The object to populate with data.</param>
            /// <param name="context">The destination context of the serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // One uint holds all the data because every other member is a view over the same
                // four bytes.
                info.AddValueC(nameof(LowHighCombinedUNION), LowHighCombinedUNION);
            }

            #endregion

            public override string ToString()
            {
                // Shows every view of the same four bytes. For a combined value of 0x00020001 the
                // output is "0001:0002 [00020001 : 01-00-02-00]".
                return $@"{LowPart:X4}:{HighPart:X4} [{LowHighCombinedUNION:X8} : {part1:X2}-{part2:X2}-{part3:X2}-{part4:X2}]";
            }

            /// <summary>
            /// Short string representation of the ID made of <see cref="LowPart"/> and <see cref="HighPart"/>.
            /// </summary>
            public string ToStringSimple()
            {
                // Produces the same "LLLL:HHHH" prefix as ToString, for example "0001:0002".
                return $@"{LowPart:X4}:{HighPart:X4}";
            }

            /// <summary>
            /// As ID struct is unique by virtue of being created by Windows Operating System, there is no need to compare values for all members.<br/>
            /// But just subset of <see cref="LowPart"/> &amp; <see cref="HighPart"/> were compared.
            /// </summary>
            /// <param name="x">First instance of ID.</param>
            /// <param name="y">Second instance of ID.</param>
            /// <returns><see langword="true"/> if <paramref name="x"/> and <paramref name="y"/> are deemed equal, otherwise; returns <see langword="false"/>.</returns>
            public static bool operator ==(ID x, ID y)
            {
                // LowPart and HighPart together cover all 32 bits, so this gives the same result
                // as comparing LowHighCombinedUNION.
                return x.HighPart == y.HighPart && x.LowPart == y.LowPart;
            }

            /// <summary>
            /// Opposite of == comparision.
            /// </summary>
            /// <param name="x">First instance of ID.</param>
            /// <param name="y">Second instance of ID.</param>
            /// <returns><see langword="true"/> if <paramref name="x"/> and <paramref name="y"/> are deemed not equal, otherwise; returns <see langword="false"/>.</returns>
            public static bool operator !=(ID x, ID y)
            {
                // Kept as the exact negation of ==, so the two operators can never both be true
                // for one pair.
                return !(x.LowPart == y.LowPart && x.HighPart == y.HighPart);
            }

            /// <inheritdoc cref="IEquatable{ID}.Equals(ID)"/>
            public bool Equals(ID other)
            {
                // Matches the == operator, so IEquatable, object.Equals and the operators all
                // agree on what counts as equal.
                return LowPart == other.LowPart && HighPart == other.HighPart;
            }

            /// <inheritdoc cref="object.Equals(object)"/>
            public override bool Equals(object obj)
            {
                // A boxed ID is unboxed and compared by value. Null and any other type give false.
                return obj is not null && obj is ID id && Equals(id);
            }

            /// <inheritdoc cref="object.GetHashCode()"/>
            public override int GetHashCode()
            {
                // Multiplication binds tighter than ^, so this is (LowPart * 397) ^ HighPart. For
                // Low 1 and High 2 the result is 397 ^ 2 = 399, and the swapped pair gives 794 ^ 1
                // = 795. Equal IDs therefore always hash the same, and swapped halves usually do
                // not.
                return LowPart * 397 ^ HighPart;
            }
        }

        /// <summary>
        /// Represent a rational number that can be used for things such as frame rate.<br/>
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_RATIONAL : ISerializable
        {
            /// <summary>
            /// The nonnegative numerator of the rational number.
            /// </summary>
            public int Numerator;

            /// <summary>
            /// The nonnegative denominator of the rational number.
            /// </summary>
            public int Denominator;

            /// <summary>
            /// Initializes a new instance of the <see cref="DISPLAYCONFIG_RATIONAL"/> struct with the specified numerator and denominator.
            /// </summary>
            /// <param name="numerator">The numerator of the rational number.</param>
            /// <param name="denominator">The denominator of the rational number.</param>
            public DISPLAYCONFIG_RATIONAL(int numerator, int denominator)
            {
                // Field order matters: Numerator and then Denominator make up the native layout of
                // two 32-bit values.
                Numerator = numerator;
                Denominator = denominator;
            }

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_RATIONAL"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_RATIONAL(SerializationInfo info, StreamingContext context)
            {
                // Fields are looked up by name, so the order of reads here does not depend on the
                // order of writes in GetObjectData.
                this.Numerator = info.GetValue<int>(nameof(this.Numerator));
                this.Denominator = info.GetValue<int>(nameof(this.Denominator));
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_RATIONAL"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialised on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The names written here must stay the same as the names read in the deserializing
                // constructor, or saved data will no longer load.
                info.AddValueC(nameof(this.Numerator), this.Numerator);
                info.AddValueC(nameof(this.Denominator), this.Denominator);
            }

            #endregion

            /// <summary>
            /// Calculated value instance of the Rational number.
            /// </summary>
            public decimal Value => Denominator == 0 ? decimal.Zero : (decimal)Numerator / (decimal)Denominator;

            /// <inheritdoc />
            public override string ToString()
            {
                // Always adds " Hz", even when the value is something other than a refresh rate. A
                // zero denominator prints 0.
                return Numerator + @" / " + Denominator + @" = " + Value.ToString("N") + @" Hz";
            }
        }

        /// <summary>
        /// Represents a two-dimensional region, containing a size in X and Y directions. It has two fields: cx and cy.
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_2DREGION : ISerializable
        {
            /// <summary>
            /// cx and cy must stay in this order, since they make up the native layout of the
            /// region.
            /// </summary>
            public int cx;
            public int cy;

            /// <summary>
            /// Initializes a new instance of the <see cref="DISPLAYCONFIG_2DREGION"/> struct with the specified dimensions in the X and Y directions.
            /// </summary>
            /// <param name="x">Dimension in the X axis (cx field)</param>
            /// <param name="y">Dimension in the Y axis (cy field)</param>
            public DISPLAYCONFIG_2DREGION(int x, int y)
            {
                cx = x;
                cy = y;
            }

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_2DREGION"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_2DREGION(SerializationInfo info, StreamingContext context)
            {
                this.cx = info.GetValue<int>(nameof(this.cx));
                this.cy = info.GetValue<int>(nameof(this.cy));
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_2DREGION"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialised on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The names written here must match the names read in the deserializing
                // constructor.
                info.AddValueC(nameof(this.cx), this.cx);
                info.AddValueC(nameof(this.cy), this.cy);
            }

            #endregion

            public override string ToString()
            {
                // For example 1920 and 1080 print as "1920 x 1080".
                return cx + @" x " + cy;
            }

            /// <summary>
            /// Converts this <see cref="DISPLAYCONFIG_2DREGION"/> struct into a <see cref="Size"/>.
            /// </summary>
            /// <returns>This is a possibly lossy conversion and normally only used for screen resolutions.</returns>
            public Size ToSize()
            {
                // Both values go straight into Size, with no scaling or clamping.
                return new Size(cx, cy);
            }
        }

        /// <summary>
        /// Describes a single active display path in the display topology. A path specifies how a source (indicated by a source mode) maps to a display target (indicated by a target  mode) in the display topology. Each display path also includes information about the current state of the path in the display topology.
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_PATH_INFO : ISerializable
        {
            /// <summary>
            /// The field order sourceInfo, targetInfo, flags follows the native path layout.
            /// Reordering these fields would break the interop with QueryDisplayConfig and
            /// SetDisplayConfig.
            /// </summary>
            public DISPLAYCONFIG_PATH_SOURCE_INFO sourceInfo;
            public DISPLAYCONFIG_PATH_TARGET_INFO targetInfo;
            public BFNativeEnums.DISPLAYCONFIG_PATH_INFO_FlagsEnum flags;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_PATH_INFO"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_PATH_INFO(SerializationInfo info, StreamingContext context)
            {
                // Reads are done by name, so the order here can differ from the field order. Flags
                // are stored as a plain uint and turned back into the enum here.
                sourceInfo = info.GetValue<DISPLAYCONFIG_PATH_SOURCE_INFO>(nameof(sourceInfo));
                flags = info.GetValue<uint>(nameof(flags)).bfParseEnum<BFNativeEnums.DISPLAYCONFIG_PATH_INFO_FlagsEnum>();
                targetInfo = info.GetValue<DISPLAYCONFIG_PATH_TARGET_INFO>(nameof(targetInfo));
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_PATH_INFO"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialised on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // Flags are written as a plain uint, so the enum's own type is not part of the
                // stored form.
                info.AddValue(nameof(sourceInfo), sourceInfo);
                info.AddValueC(nameof(flags), (uint)flags);
                info.AddValue(nameof(targetInfo), targetInfo);
            }

            #endregion

            public override string ToString()
            {
                // Produces several lines: flags first, then the source block, then the target
                // block.
                return @"flags : " + flags + Environment.NewLine + sourceInfo + Environment.NewLine + targetInfo;
            }
        }

        /// <summary>
        /// Specifies the index into the array of modes (<see cref="DISPLAYCONFIG_SOURCE_MODE"/> or <see cref="DISPLAYCONFIG_DESKTOP_IMAGE_INFO"/>) that is contained in the <see cref="DISPLAYCONFIG_MODE_INFO"/> array specified by any function that uses both the array of paths, and the array of modes.<br/>
        /// Alternatively, specifies the source or desktop duplication that is cloning the source assoicated with this path.
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Explicit)]
        public struct DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion : ISerializable, IEquatable<DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion>
        {
            /// <summary>
            /// The index into the array of DISPLAYCONFIG_MODE_INFO structures in the modeInfoArray parameter of the <see cref="BFNativeDisplayConfig.QueryDisplayConfig"/> function that holds the information that describes the source.
            /// </summary>
            [FieldOffset(0)]//misaligned from documentation due to fix union in one movement.
            public uint Union1_ModeInfoIdx;

            /// <summary>
            /// This view overlaps the low 16 bits of Union1_ModeInfoIdx. For a value of 0x00010002
            /// it reads 0x0002.
            /// </summary>
            [FieldOffset(0)]
            public ushort Union2_CloneGroupId;

            /// <summary>
            /// This view overlaps the high 16 bits of Union1_ModeInfoIdx, so 0x00010002 reads
            /// 0x0001 here. DISPLAYCONFIG_PATH_MODE_IDX_INVALID makes both halves 0xFFFF.
            /// </summary>
            [FieldOffset(2)]
            public ushort Union2_SourceModeInfoIdx;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion(SerializationInfo info, StreamingContext context)
            {
                // The 16-bit views are zeroed only to satisfy definite assignment; the 32-bit read
                // that follows overwrites both of them.
                this.Union2_SourceModeInfoIdx = 0;
                this.Union2_CloneGroupId = 0;
                this.Union1_ModeInfoIdx = info.GetValue<uint>(nameof(this.Union1_ModeInfoIdx));
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialised on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // Only the 32-bit view is saved, because it already holds both 16-bit halves.
                info.AddValue(nameof(Union1_ModeInfoIdx), Union1_ModeInfoIdx);
            }

            #endregion

            /// <inheritdoc cref="IEquatable{DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion}.Equals(DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion)"/>
            public bool Equals(DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion other)
            {
                // Comparing the 32-bit view also compares both 16-bit views, since they share the
                // same bytes.
                return Union1_ModeInfoIdx == other.Union1_ModeInfoIdx;
            }

            /// <inheritdoc cref="object.ToString()"/>
            public override string ToString()
            {
                // Shows the raw 32-bit value together with both 16-bit readings of it, because
                // which reading applies is not known here.
                return $@"{Union1_ModeInfoIdx:X8} -> | {nameof(Union2_CloneGroupId)} Value = {Union2_CloneGroupId:X4} | {nameof(Union2_SourceModeInfoIdx)} Value = {Union2_SourceModeInfoIdx:X4} |";
            }
        }

        /// <summary>
        /// Defines information about the source of a path in the display setup topology.
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_PATH_SOURCE_INFO : ISerializable, IEquatable<DISPLAYCONFIG_PATH_SOURCE_INFO>
        {
            /// <summary>
            /// The locally unique identifier (LUID) of the adapter that calculated this source.
            /// </summary>
            public BFNativeStructs.LUID adapterId;

            /// <summary>
            /// The adapter-specific identifier of an adapter's source. This value is defined based on the underlying driver and operating system mode of operation.
            /// </summary>
            public ID id;

            /// <summary>
            /// A union of two structures that indicates the index into an array of modes that is represented by either/or; the modeInfoIdx parameter of the <see cref="BFNativeDisplayConfig.QueryDisplayConfig"/> function, or the source of the duplicated desktop.
            /// </summary>
            public DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion sourceModeInfo;

            /// <summary>
            /// Flags. Reserved.
            /// </summary>
            public BFNativeEnums.DISPLAYCONFIG_PATH_SOURCE_INFO_StatusFlagsEnum statusFlags;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_PATH_SOURCE_INFO"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_PATH_SOURCE_INFO(SerializationInfo info, StreamingContext context)
            {
                // Each nested struct is read back through its own deserializing constructor, by
                // name.
                adapterId = info.GetValue<BFNativeStructs.LUID>(nameof(adapterId));
                id = info.GetValue<ID>(nameof(id));
                sourceModeInfo = info.GetValue<DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion>(nameof(sourceModeInfo));
                statusFlags = info.GetValue<uint>(nameof(statusFlags)).bfParseEnum<BFNativeEnums.DISPLAYCONFIG_PATH_SOURCE_INFO_StatusFlagsEnum>();
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_PATH_SOURCE_INFO"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialised on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue(nameof(adapterId), adapterId);
                info.AddValue(nameof(id), id);
                // The declared type is passed explicitly, so the value is stored under the union
                // struct type and read back with GetValue of that same type.
                info.AddValue(nameof(sourceModeInfo), sourceModeInfo, typeof(DISPLAYCONFIG_PATH_SOURCE_INFO_ModeInfoUnion));
                info.AddValueC(nameof(statusFlags), (uint)statusFlags);
            }

            #endregion

            /// <inheritdoc cref="IEquatable{DISPLAYCONFIG_PATH_SOURCE_INFO}.Equals(DISPLAYCONFIG_PATH_SOURCE_INFO)"/>
            public bool Equals(DISPLAYCONFIG_PATH_SOURCE_INFO other)
            {
                // All four members have to match, so two sources on the same adapter with the same
                // id but different mode indexes count as different.
                return adapterId.Equals(other.adapterId) && id.Equals(other.id) && sourceModeInfo.Equals(other.sourceModeInfo) && statusFlags.Equals(other.statusFlags);
            }

            /// <inheritdoc cref="object.ToString()"/>
            public override string ToString()
            {
                // Prints the clone group id a second time on its own line, taken from the low 16
                // bits of the source mode union.
                return $@"adapter : {adapterId}{Environment.NewLine}source id : {id}{Environment.NewLine}source info : {sourceModeInfo}{Environment.NewLine}clone group id : {sourceModeInfo.Union2_CloneGroupId}{Environment.NewLine}status flags : {statusFlags}";
            }
        }

        /// <summary>
        /// Specifies the index into the array of modes (DISPLAYCONFIG_TARGET_MODE or DISPLAYCONFIG_DESKTOP_IMAGE_INFO) that is contained in the DISPLAYCONFIG_MODE_INFO array specified by any function that uses both the array of paths and the array of modes.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Explicit)]
        public struct DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion : ISerializable, IEquatable<DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion>
        {
            /// <summary>
            /// The index into the array of DISPLAYCONFIG_MODE_INFO structures in the modeInfoArray parameter of the QueryDisplayConfig function that holds the information that describes the target.
            /// </summary>
            [FieldOffset(0)]//misaligned from documentation due to fix union in one movement.
            public uint Union1_ModeInfoIdx;

            /// <summary>
            /// This view overlaps the low 16 bits of Union1_ModeInfoIdx.
            /// </summary>
            [FieldOffset(0)]
            public ushort Union2_DesktopModeInfoIdx;

            /// <summary>
            /// This view overlaps the high 16 bits of Union1_ModeInfoIdx.
            /// </summary>
            [FieldOffset(2)]
            public ushort Union2_TargetModeInfoIdx;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion(SerializationInfo info, StreamingContext context)
            {
                // Both 16-bit views are zeroed only so that every field is assigned; the 32-bit
                // read that follows overwrites them.
                this.Union2_DesktopModeInfoIdx = 0;
                this.Union2_TargetModeInfoIdx = 0;
                this.Union1_ModeInfoIdx = info.GetValue<uint>(nameof(this.Union1_ModeInfoIdx));
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialized on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // Only the 32-bit view is saved, because both 16-bit halves are contained in it.
                info.AddValue(nameof(Union1_ModeInfoIdx), Union1_ModeInfoIdx);
            }

            #endregion

            /// <inheritdoc cref="IEquatable{DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion}.Equals(DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion)"/>
            public bool Equals(DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion other)
            {
                // Comparing the 32-bit view is enough, since it covers both halves.
                return Union1_ModeInfoIdx == other.Union1_ModeInfoIdx;
            }

            /// <inheritdoc cref="object.ToString()"/>
            public override string ToString()
            {
                return $@"{Union1_ModeInfoIdx:X8} -> | {nameof(Union2_DesktopModeInfoIdx)} Value = {Union2_DesktopModeInfoIdx:X4} | {nameof(Union2_TargetModeInfoIdx)} Value = {Union2_TargetModeInfoIdx:X4} |";
            }
        }

        /// <summary>
        /// Defines information about the target of a path in the display setup topology.
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_PATH_TARGET_INFO : ISerializable
        {
            /// <summary>
            /// The locally unique identifier (LUID) of the graphics adapter that contains the target (connector). This parameter is optional.
            /// </summary>
            public BFNativeStructs.LUID adapterId;

            /// <summary>
            /// Zero-based identifier for the target.
            /// </summary>
            public ID id;

            /// <summary>
            /// Index into an array of DISPLAYCONFIG_TARGET_MODE structures.
            /// </summary>
            public DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion targetModeInfo;

            /// <summary>
            /// The type of video output technology used by the target.
            /// </summary>
            public BFNativeEnums.DisplayConfigOutputTechnologyEnum outputTechnology;

            /// <summary>
            /// This member specifies how the source is rotated.
            /// </summary>
            public BFNativeEnums.DisplayConfigRotationEnum rotation;
            /// <summary>
            /// Field order from adapterId to statusFlags must match the native target info layout,
            /// which QueryDisplayConfig writes in place.
            /// </summary>
            public BFNativeEnums.DisplayConfigScalingEnum scaling;
            public DISPLAYCONFIG_RATIONAL refreshRate;
            public BFNativeEnums.DisplayConfigScanLineOrderingEnum scanLineOrdering;
            /// <summary>
            /// A bool field inside a marshalled struct defaults to a 4-byte Win32 BOOL, which keeps
            /// the native size here. Changing it to a different marshalling would shift
            /// statusFlags.
            /// </summary>
            public bool targetAvailable;

            /// <summary>
            /// The current status of this target.
            /// </summary>
            public BFNativeEnums.DISPLAYCONFIG_PATH_TARGET_INFO_StatusFlagsEnum statusFlags;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_PATH_TARGET_INFO"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_PATH_TARGET_INFO(SerializationInfo info, StreamingContext context)
            {
                // Reads are by name. Every enum is stored as a uint and parsed back with
                // bfParseEnum.
                this.adapterId = info.GetValue<BFNativeStructs.LUID>(nameof(this.adapterId));
                this.id = info.GetValue<ID>(nameof(this.id));
                this.targetModeInfo = info.GetValue<DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion>(nameof(this.targetModeInfo));
                this.outputTechnology = info.GetValue<uint>(nameof(this.outputTechnology)).bfParseEnum<BFNativeEnums.DisplayConfigOutputTechnologyEnum>();
                this.rotation = info.GetValue<uint>(nameof(this.rotation)).bfParseEnum<BFNativeEnums.DisplayConfigRotationEnum>();
                this.scaling = info.GetValue<uint>(nameof(this.scaling)).bfParseEnum<BFNativeEnums.DisplayConfigScalingEnum>();
                this.refreshRate = info.GetValue<DISPLAYCONFIG_RATIONAL>(nameof(this.refreshRate));
                this.scanLineOrdering = info.GetValue<uint>(nameof(this.scanLineOrdering)).bfParseEnum<BFNativeEnums.DisplayConfigScanLineOrderingEnum>();
                // Stored as a CLR bool rather than a uint, unlike the enum fields around it.
                this.targetAvailable = info.GetValue<bool>(nameof(this.targetAvailable));
                this.statusFlags = info.GetValue<uint>(nameof(this.statusFlags)).bfParseEnum<BFNativeEnums.DISPLAYCONFIG_PATH_TARGET_INFO_StatusFlagsEnum>();
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_PATH_TARGET_INFO"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialized on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The names written here must match the constructor above, or targets saved
                // earlier will fail to load.
                info.AddValue(nameof(this.adapterId), this.adapterId);
                info.AddValue(nameof(this.id), this.id);
                info.AddValue(nameof(this.targetModeInfo), this.targetModeInfo, typeof(DISPLAYCONFIG_PATH_TARGET_INFO_ModeInfoUnion));
                info.AddValueC(nameof(this.outputTechnology), (uint)this.outputTechnology);
                info.AddValueC(nameof(this.rotation), (uint)this.rotation);
                info.AddValueC(nameof(this.scaling), (uint)this.scaling);
                info.AddValue(nameof(this.refreshRate), this.refreshRate);
                info.AddValueC(nameof(this.scanLineOrdering), (uint)this.scanLineOrdering);
                info.AddValue(nameof(this.targetAvailable), this.targetAvailable);
                info.AddValueC(nameof(this.statusFlags), (uint)this.statusFlags);
            }

            #endregion

            /// <inheritdoc cref="object.ToString()"/>
            public override string ToString()
            {
                return $@"adapter : {this.adapterId}{Environment.NewLine}target id : {this.id}{Environment.NewLine}target info : {this.targetModeInfo}{Environment.NewLine}outputTechnology : {this.outputTechnology}{Environment.NewLine}rotation : {this.rotation}{Environment.NewLine}scaling : {this.scaling}{Environment.NewLine}refreshRate : {this.refreshRate}{Environment.NewLine}scanLineOrdering : {this.scanLineOrdering}{Environment.NewLine}targetAvailable : {this.targetAvailable}{Environment.NewLine}statusFlags : {this.statusFlags}";
            }
        }

        /// <summary>
        /// Describes a target mode.<br/>
        /// Currently this structure has only one member. If a target output is capable of supporting a variety of input formats, it's possible that more members could be added in the future.
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_TARGET_MODE : ISerializable
        {
            /// <summary>
            /// Describes the tings such as pixel rate, horizontal &amp; Vertical resolutions, and refresh rate for a target in the current display topology.
            /// </summary>
            public DISPLAYCONFIG_VIDEO_SIGNAL_INFO targetVideoSignalInfo;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_TARGET_MODE"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_TARGET_MODE(SerializationInfo info, StreamingContext context)
            {
                // Reading the nested struct by name calls its own deserializing constructor.
                targetVideoSignalInfo = info.GetValue<DISPLAYCONFIG_VIDEO_SIGNAL_INFO>(nameof(targetVideoSignalInfo));
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_TARGET_MODE"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialized on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue(nameof(targetVideoSignalInfo), targetVideoSignalInfo);
            }

            #endregion

            /// <inheritdoc cref="object.ToString()"/>
            public override string ToString()
            {
                // The target mode carries no data beyond the signal info, so its text is the same
                // as the signal info text.
                return targetVideoSignalInfo.ToString();
            }
        }

        /// <summary>
        /// Defines the desktop image information.
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_DESKTOP_IMAGE_INFO : ISerializable
        {
            /// <summary>
            /// The three fields must keep this order to match the native desktop image layout
            /// inside the mode union.
            /// </summary>
            public BFNativeStructs.POINT PathSourceSize;
            public BFNativeStructs.RECT DesktopImageRegion;

            /// <summary>
            /// The area of the source that contains the desktop image.
            /// </summary>
            public BFNativeStructs.RECT DesktopImageClip;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_DESKTOP_IMAGE_INFO"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_DESKTOP_IMAGE_INFO(SerializationInfo info, StreamingContext context)
            {
                // Reads are by name; the point and the two rectangles rely on the serialization
                // support of their own types.
                this.PathSourceSize = info.GetValue<BFNativeStructs.POINT>(nameof(this.PathSourceSize));
                this.DesktopImageRegion = info.GetValue<BFNativeStructs.RECT>(nameof(this.DesktopImageRegion));
                this.DesktopImageClip = info.GetValue<BFNativeStructs.RECT>(nameof(this.DesktopImageClip));
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_DESKTOP_IMAGE_INFO"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialized on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue(nameof(this.PathSourceSize), this.PathSourceSize);
                info.AddValue(nameof(this.DesktopImageRegion), this.DesktopImageRegion);
                info.AddValue(nameof(this.DesktopImageClip), this.DesktopImageClip);
            }

            #endregion

            /// <inheritdoc cref="object.ToString()"/>
            public override string ToString()
            {
                // The rectangles go through ToStringBF, while the point uses its own ToString.
                return $@"{nameof(this.PathSourceSize)} : {this.PathSourceSize.ToString()} | {nameof(this.DesktopImageRegion)} : {this.DesktopImageRegion.ToStringBF()} | {nameof(this.DesktopImageClip)} : {this.DesktopImageClip.ToStringBF()}";
            }
        }

        /// <summary>
        /// Describes the technical details of the video signal for a monitor.<br/>
        /// Not all members of this structure are used by all display drivers.<br/>
        /// For members that are not used, the operating system filters out such values and passes the rest of the information to TCON.<br/>
        /// For more information on the EDID standard, see the VESA DisplayID and EDID specifications, on VESA.org.
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_VIDEO_SIGNAL_INFO : ISerializable
        {
            /// <summary>
            /// Contains the pixel rate at which the output device is driven in Hz (unit used for frequency of an electromagnetic wave).
            /// </summary>
            public long pixelRate;

            /// <summary>
            /// Contains the target mode's horizontal synchronization frequency.
            /// </summary>
            public DISPLAYCONFIG_RATIONAL hSyncFreq;

            /// <summary>
            /// Contains the target mode's vertical synchronization frequency.
            /// </summary>
            public DISPLAYCONFIG_RATIONAL vSyncFreq;

            /// <summary>
            /// Contains the target mode's displayable resolution, in pixels.
            /// </summary>
            public DISPLAYCONFIG_2DREGION activeSize;

            /// <summary>
            /// Contains the target mode's total resolution, in pixels.<br/>
            /// So parameter contains total distance including those pixels outside the visible part of the screen as well.
            /// </summary>
            public DISPLAYCONFIG_2DREGION totalSize;

            /// <summary>
            /// The video standard (D3DKMDT_VIDEO_SIGNAL_STANDARD) of the target mode.
            /// </summary>
            public ushort videoStandard;

            /// <summary>
            /// This member can store a value used for calculations that depend on the target mode's vertical synchronization frequency. The value stored in this member can help with the hardware implementation of stating vertical synchronization frequencies as divider fractions (for example, 540/1.001).
            /// </summary>
            public ushort vSyncFreqDivider;

            /// <summary>
            /// The type of scan-line ordering used by the target mode.
            /// </summary>
            public BFNativeEnums.DisplayConfigScanLineOrderingEnum scanLineOrdering;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_VIDEO_SIGNAL_INFO"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_VIDEO_SIGNAL_INFO(SerializationInfo info, StreamingContext context)
            {
                // Every name read here must match a name written in GetObjectData. Enums are
                // stored as a uint.
                this.pixelRate = info.GetValue<long>(nameof(pixelRate));
                this.hSyncFreq = info.GetValue<DISPLAYCONFIG_RATIONAL>(nameof(hSyncFreq));
                this.vSyncFreq = info.GetValue<DISPLAYCONFIG_RATIONAL>(nameof(vSyncFreq));
                this.activeSize = info.GetValue<DISPLAYCONFIG_2DREGION>(nameof(activeSize));
                this.totalSize = info.GetValue<DISPLAYCONFIG_2DREGION>(nameof(totalSize));
                // videoStandard and vSyncFreqDivider are two ushorts that together take up four
                // bytes in the native layout, so their size and order must not change.
                this.videoStandard = info.GetValue<ushort>(nameof(videoStandard));
                this.vSyncFreqDivider = info.GetValue<ushort>(nameof(vSyncFreqDivider));
                this.scanLineOrdering = info.GetValue<uint>(nameof(scanLineOrdering)).bfParseEnum<BFNativeEnums.DisplayConfigScanLineOrderingEnum>();
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_VIDEO_SIGNAL_INFO"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialized on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // pixelRate is written as a long, which gives the 64-bit slot that the native
                // layout has at this position.
                info.AddValue(nameof(this.pixelRate), this.pixelRate);
                info.AddValue(nameof(this.hSyncFreq), this.hSyncFreq);
                info.AddValue(nameof(this.vSyncFreq), this.vSyncFreq);
                info.AddValue(nameof(this.activeSize), this.activeSize);
                info.AddValue(nameof(this.totalSize), this.totalSize);
                info.AddValue(nameof(this.videoStandard), this.videoStandard);
                info.AddValue(nameof(this.vSyncFreqDivider), this.vSyncFreqDivider);
                info.AddValueC(nameof(this.scanLineOrdering), (uint)this.scanLineOrdering);
            }

            #endregion

            /// <inheritdoc cref="object.ToString()"/>
            public override string ToString()
            {
                // Produces one line per member, in field order.
                return $@"{nameof(this.pixelRate)} : {this.pixelRate}{Environment.NewLine}{nameof(this.hSyncFreq)} : {this.hSyncFreq}{Environment.NewLine}{nameof(this.vSyncFreq)} : {this.vSyncFreq}{Environment.NewLine}{nameof(this.activeSize)} : {this.activeSize}{Environment.NewLine}{nameof(this.totalSize)} : {this.totalSize}{Environment.NewLine}{nameof(this.videoStandard)} : {this.videoStandard}{Environment.NewLine}{nameof(this.vSyncFreqDivider)} : {this.vSyncFreqDivider}{Environment.NewLine}{nameof(this.scanLineOrdering)} : {this.scanLineOrdering}";
            }
        }

        /// <summary>
        /// Describes a source mode.
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_SOURCE_MODE : ISerializable
        {
            /// <summary>
            /// Specifies the width, in active pixels, of the source mode.
            /// </summary>
            public int width;

            /// <summary>
            /// Specifies the height, in active scan lines, of the source mode.
            /// </summary>
            public int height;

            /// <summary>
            /// Specifies the pixel format of the source mode.
            /// </summary>
            public BFNativeEnums.DisplayConfigPixelFormatEnum pixelFormat;

            /// <summary>
            /// Specifies the position of the source.
            /// </summary>
            public BFNativeStructs.POINT position;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_SOURCE_MODE"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_SOURCE_MODE(SerializationInfo info, StreamingContext context)
            {
                // Reads are by name; pixelFormat is stored as a uint and parsed back.
                this.width = info.GetValue<int>(nameof(this.width));
                this.height = info.GetValue<int>(nameof(this.height));
                this.pixelFormat = info.GetValue<uint>(nameof(this.pixelFormat)).bfParseEnum<BFNativeEnums.DisplayConfigPixelFormatEnum>();
                this.position = info.GetValue<BFNativeStructs.POINT>(nameof(this.position));
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_SOURCE_MODE"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialized on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The names must match the deserializing constructor. pixelFormat is written as a
                // uint.
                info.AddValue(nameof(this.width), this.width);
                info.AddValue(nameof(this.height), this.height);
                info.AddValueC(nameof(this.pixelFormat), (uint)this.pixelFormat);
                info.AddValue(nameof(this.position), this.position);
            }

            #endregion

            /// <inheritdoc cref="object.ToString()"/>
            public override string ToString()
            {
                // Produces one line each for width, height, pixel format and position.
                return $@"{nameof(this.width)} : {this.width}{Environment.NewLine}{nameof(this.height)} : {this.height}{Environment.NewLine}{nameof(this.pixelFormat)} : {this.pixelFormat}{Environment.NewLine}{nameof(this.position)} : {this.position}";
            }
        }

        /// <summary>
        /// A single mode that may be assigned to a path source or target.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Explicit)]
        public struct DISPLAYCONFIG_MODE_INFO : ISerializable
        {
            /// <summary>
            /// The type of information in the structure, which governs how the union should be interpreted (<see cref="sourceMode"/>, <see cref="targetMode"/>, <see cref="desktopImageInfo"/>).
            /// </summary>
            [FieldOffset(0)]
            public BFNativeEnums.DisplayConfigModeInfoTypeEnum infoType;

            /// <summary>
            /// A value whose meaning depends on the mode format.
            /// </summary>
            [FieldOffset(4)]
            public ID id;

            /// <summary>
            /// The locally unique identifier (LUID) of the adapter this mode belongs to.
            /// </summary>
            [FieldOffset(8)]
            public BFNativeStructs.LUID adapterId;

            /// <summary>
            /// The union starts at byte 16: infoType takes 4 bytes, id takes 4 and the 8-byte LUID
            /// runs from byte 8 to 15. The three mode members overlap, and only the one selected by
            /// infoType holds meaningful data.
            /// </summary>
            [FieldOffset(16)]
            public DISPLAYCONFIG_TARGET_MODE targetMode;

            /// <summary>
            /// This member shares its bytes with targetMode and desktopImageInfo, so writing any
            /// one of them changes what the others read.
            /// </summary>
            [FieldOffset(16)]
            public DISPLAYCONFIG_SOURCE_MODE sourceMode;

            /// <summary>
            /// This member overlaps the other two union members. Read it only when infoType is the
            /// desktop image type.
            /// </summary>
            [FieldOffset(16)]
            public DISPLAYCONFIG_DESKTOP_IMAGE_INFO desktopImageInfo;

            /// <summary>
            /// Deserializes <see cref="DISPLAYCONFIG_MODE_INFO"/> from a <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>
            /// </summary>
            /// <param name="info">Serialization values to retrieve from.</param>
            /// <param name="context">Context of serialization.</param>
            /// <remarks>Meant for internal native use only.</remarks>
            public DISPLAYCONFIG_MODE_INFO(SerializationInfo info, StreamingContext context)
            {
                // infoType is read first because it decides which union member, if any, was
                // stored.
                infoType = info.GetValue<uint>(nameof(infoType)).bfParseEnum<BFNativeEnums.DisplayConfigModeInfoTypeEnum>();
                id = info.GetValue<ID>(nameof(id));
                adapterId = info.GetValue<BFNativeStructs.LUID>(nameof(adapterId));

                // Only the member that matches infoType exists in the stored data; asking for any
                // other name would fail. The three members share their bytes, so the stored one is
                // written after the other two are cleared.
                if (infoType == BFNativeEnums.DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE)
                {
                    targetMode = default(DISPLAYCONFIG_TARGET_MODE);
                    desktopImageInfo = default(DISPLAYCONFIG_DESKTOP_IMAGE_INFO);
                    sourceMode = info.GetValue<DISPLAYCONFIG_SOURCE_MODE>(nameof(sourceMode));
                }
                else if (infoType == BFNativeEnums.DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_TARGET)
                {
                    sourceMode = default(DISPLAYCONFIG_SOURCE_MODE);
                    desktopImageInfo = default(DISPLAYCONFIG_DESKTOP_IMAGE_INFO);
                    targetMode = info.GetValue<DISPLAYCONFIG_TARGET_MODE>(nameof(targetMode));
                }
                else if (infoType == BFNativeEnums.DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_DESKTOP_IMAGE)
                {
                    sourceMode = default(DISPLAYCONFIG_SOURCE_MODE);
                    targetMode = default(DISPLAYCONFIG_TARGET_MODE);
                    desktopImageInfo = info.GetValue<DISPLAYCONFIG_DESKTOP_IMAGE_INFO>(nameof(desktopImageInfo));
                }
                else
                {
                    // An unknown infoType has no stored union member, so the union stays zeroed.
                    sourceMode = default(DISPLAYCONFIG_SOURCE_MODE);
                    targetMode = default(DISPLAYCONFIG_TARGET_MODE);
                    desktopImageInfo = default(DISPLAYCONFIG_DESKTOP_IMAGE_INFO);
                }
            }

            #region ISerializable and NativeMethodsBind handling

            /// <summary>
            /// Serializes a <see cref="DISPLAYCONFIG_MODE_INFO"/> into a <see cref="SerializationInfo"/>
            /// </summary>
            /// <param name="info">Serialization values to serialized on.</param>
            /// <param name="context">Context of serialization.</param>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // Only the union member selected by infoType is written. An unknown infoType
                // writes just the three header fields.
                info.AddValue(nameof(infoType), infoType, typeof(BFNativeEnums.DisplayConfigModeInfoTypeEnum));
                info.AddValue(nameof(id), id, typeof(ID));
                info.AddValue(nameof(adapterId), adapterId, typeof(BFNativeStructs.LUID));
                // This branch order must match the deserializing constructor, so that each type
                // reads back the member it wrote.
                if (infoType == BFNativeEnums.DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE)
                {
                    info.AddValue(nameof(sourceMode), sourceMode, typeof(DISPLAYCONFIG_SOURCE_MODE));
                }
                else if (infoType == BFNativeEnums.DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_TARGET)
                {
                    info.AddValue(nameof(targetMode), targetMode, typeof(DISPLAYCONFIG_TARGET_MODE));
                }
                else if (infoType == BFNativeEnums.DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_DESKTOP_IMAGE)
                {
                    info.AddValue(nameof(desktopImageInfo), desktopImageInfo, typeof(DISPLAYCONFIG_DESKTOP_IMAGE_INFO));
                }
            }

            #endregion

            /// <inheritdoc cref="object.ToString()"/>
            public override string ToString()
            {
                // The union is printed only through the member that matches infoType, because the
                // other members would show the same bytes read as the wrong type.
                if (infoType == BFNativeEnums.DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE)
                {
                    return $@"{nameof(this.infoType)} : {this.infoType}{Environment.NewLine}{nameof(this.id)} : {this.id}{Environment.NewLine}{nameof(this.adapterId)} : {this.adapterId}{Environment.NewLine}{this.sourceMode}";
                }

                if (infoType == BFNativeEnums.DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_TARGET)
                {
                    return $@"{nameof(this.infoType)} : {this.infoType}{Environment.NewLine}{nameof(this.id)} : {this.id}{Environment.NewLine}{nameof(this.adapterId)} : {this.adapterId}{Environment.NewLine}{this.targetMode}";
                }

                if (infoType == BFNativeEnums.DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_DESKTOP_IMAGE)
                {
                    return $@"{nameof(this.infoType)} : {this.infoType}{Environment.NewLine}{nameof(this.id)} : {this.id}{Environment.NewLine}{nameof(this.adapterId)} : {this.adapterId}{Environment.NewLine}{this.desktopImageInfo}";
                }

                // Any infoType other than source, target or desktop image ends here.
                return @"INVALID";
            }
        }

        /// <summary>
        /// Represents target details for handling display device connection and estimating EDID not being not available.<br/>
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_TARGET_DEVICE_NAME_FLAGS
        {
            /// <summary>
            /// flags value; use the following properties to get more information.
            /// </summary>
            public uint value;
            /// <summary>
            /// These helpers only test bits of value; the bit positions passed here must keep the
            /// same order as the native flag layout.
            /// </summary>
            public bool friendlyNameFromEdid() => value.bfHasFlag(0);
            public bool friendlyNameForced() => value.bfHasFlag(1);
            public bool edidIdsValid() => value.bfHasFlag(2);
        }

        /// <summary>
        /// Contains information that identifies the type of mode information, the graphics adapter's locally unique identifier (LUID), the source or target identifier, and the desktop video output technology.
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DISPLAYCONFIG_ADAPTER_NAME
        {
            /// <summary>
            /// The header must come first, since the native call reads the header at the start of
            /// the packet to find out the request type and size.
            /// </summary>
            internal DISPLAYCONFIG_DEVICE_INFO_HEADER header;
            /// <summary>
            /// ByValTStr with Unicode makes this an inline block of 128 UTF-16 characters, 256
            /// bytes. The text is cut at the first null, so at most 127 characters are visible.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            internal string adapterDevicePath;
        }

        /// <summary>
        /// Represents general device info with operations related with device identification.<br/>
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        [Serializable]
        public struct DISPLAYCONFIG_DEVICE_INFO_HEADER
        {
            /// <summary>
            /// type selects which request DisplayConfigGetDeviceInfo performs, and size must be the
            /// full byte size of the packet that contains this header. The fields must stay in
            /// native order.
            /// </summary>
            public BFNativeEnums.DisplayConfigGetDeviceInfoFlagsEnum type;
            public uint size;
            public BFNativeStructs.LUID adapterId;
            public ID id;
        }

        /// <summary>
        /// Contains information about the source in the display setup topology that receives information about the persistent GDI device name, and, if possible, the display adapter's device path.
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DISPLAYCONFIG_SOURCE_DEVICE_NAME
        {
            /// <summary>
            /// The header has to be filled in, with the source-name type, the packet size, the
            /// adapter and the source id, before the call.
            /// </summary>
            internal DISPLAYCONFIG_DEVICE_INFO_HEADER header;
            /// <summary>
            /// 32 UTF-16 characters inline, 64 bytes. The GDI device name is read up to the first
            /// null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            internal string viewGdiDeviceName;
        }

        /// <summary>
        /// Gets the DPI level of the source device.<br/>
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        internal struct DISPLAYCONFIG_SOURCE_DPI_SCALE_GET
        {
            /// <summary>
            /// All four fields are blittable, so the packet is passed to the native call as is. Its
            /// size must be put in header.size.
            /// </summary>
            public DISPLAYCONFIG_DEVICE_INFO_HEADER header;
            /// <summary>
            /// These are signed values, because the minimum and current values can be negative.
            /// </summary>
            public int minScaleRel;
            public int curScaleRel;
            public int maxScaleRel;
        }

        /// <summary>
        /// Sets the DPI level of the source device to the specifed value.<br/>
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        internal struct DISPLAYCONFIG_SOURCE_DPI_SCALE_SET
        {
            /// <summary>
            /// The header's type and size must describe this set packet, not the get packet, even
            /// when the same source is being addressed.
            /// </summary>
            public DISPLAYCONFIG_DEVICE_INFO_HEADER header;
            /// <summary>
            /// Unsigned here, unlike the signed values in the get packet, so a negative step has to
            /// be cast before it is stored.
            /// </summary>
            public uint scaleRel;
        }

        /// <summary>
        /// Contains information about the target in the display setup topology, such as the monitor's friendly name, EDID identifiers and device path.<br/>
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DISPLAYCONFIG_TARGET_DEVICE_NAME
        {
            /// <summary>
            /// The header must come first, with its size set to the full size of this struct
            /// including both inline strings.
            /// </summary>
            public DISPLAYCONFIG_DEVICE_INFO_HEADER header;

            /// <summary>
            /// Flags describing how the friendly name and the EDID identifiers were obtained.
            /// </summary>
            public DISPLAYCONFIG_TARGET_DEVICE_NAME_FLAGS flags;

            /// <summary>
            /// The type of video output technology used by the target.
            /// </summary>
            public BFNativeEnums.DisplayConfigOutputTechnologyEnum outputTechnology;

            /// <summary>
            /// Three-character device manufacturer ID made up of one sixteen-bit word obtained from base <i>Product ID</i> section of the <b>EDID</b>.
            /// </summary>
            public ushort edidManufactureId;

            /// <summary>
            /// <b>EDID</b> manufacturing product code.
            /// </summary>
            public ushort edidProductCodeId;

            /// <summary>
            /// Optional; Set to zero if device path can be unique.
            /// </summary>
            /// <remarks>
            /// Some displays do not return a unique for EDID, and are unable to be distinguished as separate targets. For these displays it may be necessary to set the connectorInstance member. It cannot always be set, as it requires knowledge of specific video outputs on the adapter.
            /// </remarks>
            public uint connectorInstance;

            /// <summary>
            /// This is a string that contains a friendly name for the monitor. In the absence of an EDID, this is set to an empty string and the flags indicate that it was not possible to retrieve a unique name for this monitor.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string monitorFriendlyDeviceName;

            /// <summary>
            /// The device path of the monitor.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string monitorDevicePath;
        }

        /// <summary>
        /// Represents the preferred mode of the target device.<br/>
        /// <b>Do NOT use directly; Only used within Native methods.</b>
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DISPLAYCONFIG_TARGET_PREFERRED_MODE
        {
            /// <summary>
            /// The display device information header.
            /// </summary>
            internal DISPLAYCONFIG_DEVICE_INFO_HEADER header;

            /// <summary>
            /// The width, in pixels, of the monitor's preferred mode.
            /// </summary>
            internal int width;

            /// <summary>
            /// The height, in pixels, of the monitor's preferred mode.
            /// </summary>
            internal int height;

            /// <summary>
            /// The target mode of the target device.
            /// </summary>
            internal DISPLAYCONFIG_TARGET_MODE targetMode;
        }

        #endregion
    }
}
