using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>
        /// DEVMODEW with its unions taken as the display fields (position, orientation, fixed
        /// output, display flags): what EnumDisplaySettings fills and ChangeDisplaySettingsEx takes
        /// for a display device. dmSize must be set to the struct's size (220 bytes).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEVMODE_NOUNIONSW
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public ushort dmSpecVersion;
            public ushort dmDriverVersion;
            public ushort dmSize;
            public ushort dmDriverExtra;
            public BFNativeEnums.DevModeFieldsEnum dmFields;
            public int dmPositionX;
            public int dmPositionY;
            public BFNativeEnums.DevModeDisplayOrientationEnum dmDisplayOrientation;
            public uint dmDisplayFixedOutput;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public ushort dmLogPixels;
            public uint dmBitsPerPel;
            public uint dmPelsWidth;
            public uint dmPelsHeight;
            public uint dmDisplayFlags;
            public uint dmDisplayFrequency;
            public uint dmICMMethod;
            public uint dmICMIntent;
            public uint dmMediaType;
            public uint dmDitherType;
            public uint dmReserved1;
            public uint dmReserved2;
            public uint dmPanningWidth;
            public uint dmPanningHeight;
        }
    }
}
