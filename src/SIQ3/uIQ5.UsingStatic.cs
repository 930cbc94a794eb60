// The uIQ5 partial files (uIQ5.SetDisplayConfigModel.cs, uIQ5.MonitorToSetToString.cs, uIQ5.BaseDeclaration.cs) name these types in `using static`
// lines and call none of their members: each is an empty class so that those lines compile.
// uIQ is the base that uIQ5.SetDisplayConfigModel.cs and uIQ5.BaseDeclaration.cs give uIQ5; it adds nothing.
namespace ElvoRio
{
    public static partial class BFNativeUser32 { public static class ENUM_CURRENT_SETTINGS {} public static class ChangeDisplaySettingsEx_Enum {} public static class ChangeDisplaySettings_Flags {} }
    public static partial class BFNativeMsi { public static class MsiInstallProductError {} }
    public static partial class BFNativeAdvapi32 { public static class ServiceBootFlag {} public static class ServiceCurrentStatus {} public static class ServiceErrorControl {} public static class ServiceStartConfiguration {} }
    public abstract partial class BFNativeDisplayConfig { public static class DISPLAYCONFIG_MODE_INFO_TYPE {} public static class DISPLAYCONFIG_DEVICE_INFO_TYPE {} public static class QUERY_DISPLAY_CONFIG_FLAGS {} public static class GET_ADVANCED_COLOR_INFO_Flags {} public static class SET_ADVANCED_COLOR_STATE {} public static class DISPLAYCONFIG_DEFAULT_COLOR_MODE {} public static class DISPLAYCONFIG_SPECIALIZED_COLOR_MODE {} }
}
namespace ElvoRio.BFPublicClasses { public static partial class BFSimpleLog {} }
namespace ElvoRio.BFPublicFuncs { public static partial class BFCommon {} }
namespace ElvoRio.BFPublicStructs.FuncResults { public static partial class BFTimedStructs {} }
namespace SIQ3
{
    public abstract partial class uIQ { public static class uRB {} }
    public static class tUIQ {}
    public static class CalibrativelyArchaicHereticallyDioecious {}
    public static class FGAL {}
    public static class IkLb {}
}
