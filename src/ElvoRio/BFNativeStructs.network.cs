using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeStructs
    {
        /// <summary>
        /// A property named by number or by string (propidl.h); the union is one pointer wide.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PROPSPEC
        {
            public uint ulKind;
            public IntPtr propidOrLpwstr;
        }

        /// <summary>
        /// A property and its property set (filter.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FULLPROPSPEC
        {
            public Guid guidPropSet;
            public PROPSPEC psProperty;
        }

        /// <summary>
        /// What IFilter.GetChunk tells of the chunk it moved to (filter.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct STAT_CHUNK
        {
            public uint idChunk;
            public BFNativeEnums.IFILTER_CHUNK_BREAKTYPE breakType;
            public uint flags;
            public uint locale;
            public FULLPROPSPEC attribute;
            public uint idChunkSource;
            public uint cwcStartSource;
            public uint cwcLenSource;
        }

        /// <summary>
        /// A span of a chunk (filter.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FILTERREGION
        {
            public uint idChunk;
            public uint cwcStart;
            public uint cwcExtent;
        }
        /// <summary>
        /// One IPv4 address text in the IP helper's linked list (iptypes.h); IpAddress and IpMask
        /// are 16-byte ANSI strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IP_ADDR_STRING
        {
            public IntPtr Next;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IpAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IpMask;
            public uint Context;
        }

        /// <summary>
        /// One adapter of GetAdaptersInfo (iptypes.h). The *DONOTUSE members point into the native
        /// buffer and are read only while it is allocated.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IP_ADAPTER_INFO
        {
            public IntPtr NextDONOTUSE;
            public int ComboIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string AdapterName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string Description;
            public uint AddressLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Address;
            public int Index;
            public BFNativeEnums.IP_ADAPTER_INFOType Type;
            public uint DhcpEnabled;
            public IntPtr CurrentIpAddress;
            public IP_ADDR_STRING IpAddressListDONOTUSE;
            public IP_ADDR_STRING GatewayListDONOTUSE;
            public IP_ADDR_STRING DhcpServer;
            [MarshalAs(UnmanagedType.Bool)]
            public bool HaveWins;
            public IP_ADDR_STRING PrimaryWinsServer;
            public IP_ADDR_STRING SecondaryWinsServer;
            public long LeaseObtained;
            public long LeaseExpires;
        }

        /// <summary>
        /// The head of one adapter of GetAdaptersAddresses (iptypes.h), up to the link speeds; the
        /// list is walked through NextDONOTUSE, so the fields after them are not needed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct IP_ADAPTER_ADDRESSES
        {
            public uint Length;
            public uint IfIndex;
            public IntPtr NextDONOTUSE;
            public IntPtr AdapterNameDONOTUSE;
            public IntPtr FirstUnicastAddress;
            public IntPtr FirstAnycastAddress;
            public IntPtr FirstMulticastAddress;
            public IntPtr FirstDnsServerAddress;
            public IntPtr DnsSuffix;
            public IntPtr DescriptionDONOTUSE;
            public IntPtr FriendlyName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] PhysicalAddress;
            public uint PhysicalAddressLength;
            public BFNativeEnums.IP_ADAPTER_ADDRESSESFlags Flags;
            public uint Mtu;
            public uint IfType;
            public BFNativeEnums.IP_ADAPTER_ADDRESSESOperStatus OperStatus;
            public uint Ipv6IfIndex;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public uint[] ZoneIndices;
            public IntPtr FirstPrefix;
            public ulong TransmitLinkSpeed;
            public ulong ReceiveLinkSpeed;
        }

        /// <summary>
        /// A Wi-Fi network name (wlantypes.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DOT11_SSID
        {
            public uint uSSIDLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] ucSSID;
        }

        /// <summary>
        /// The access point a Wi-Fi interface is joined to (wlanapi.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WLAN_ASSOCIATION_ATTRIBUTES
        {
            public DOT11_SSID dot11Ssid;
            public int dot11BssType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] dot11Bssid;
            public int dot11PhyType;
            public uint uDot11PhyIndex;
            public uint wlanSignalQuality;
            public uint ulRxRate;
            public uint ulTxRate;
        }

        /// <summary>
        /// The security of a Wi-Fi connection (wlanapi.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WLAN_SECURITY_ATTRIBUTES
        {
            [MarshalAs(UnmanagedType.Bool)]
            public bool bSecurityEnabled;
            [MarshalAs(UnmanagedType.Bool)]
            public bool bOneXEnabled;
            public int dot11AuthAlgorithm;
            public int dot11CipherAlgorithm;
        }

        /// <summary>
        /// The current connection of a Wi-Fi interface (wlanapi.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WLAN_CONNECTION_ATTRIBUTES
        {
            public int isState;
            public int wlanConnectionMode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strProfileName;
            public WLAN_ASSOCIATION_ATTRIBUTES wlanAssociationAttributes;
            public WLAN_SECURITY_ATTRIBUTES wlanSecurityAttributes;
        }

        /// <summary>
        /// One Wi-Fi interface (wlanapi.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WLAN_INTERFACE_INFO
        {
            public GUID InterfaceGuid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strInterfaceDescription;
            public int isState;
        }

        /// <summary>
        /// The list WlanEnumInterfaces returns (wlanapi.h), read out of native memory: a count, the
        /// current index, then the entries.
        /// </summary>
        public sealed class WLAN_INTERFACE_INFO_LIST
        {
            public readonly uint dwNumberOfItems;
            public readonly uint dwIndex;
            public readonly WLAN_INTERFACE_INFO[] InterfaceInfo;

            public WLAN_INTERFACE_INFO_LIST(IntPtr pList)
            {
                this.dwNumberOfItems = (uint)Marshal.ReadInt32(pList, 0);
                this.dwIndex = (uint)Marshal.ReadInt32(pList, 4);
                this.InterfaceInfo = new WLAN_INTERFACE_INFO[this.dwNumberOfItems];
                int size = Marshal.SizeOf(typeof(WLAN_INTERFACE_INFO));
                for (int i = 0; i < this.dwNumberOfItems; i++)
                {
                    this.InterfaceInfo[i] = Marshal.PtrToStructure<WLAN_INTERFACE_INFO>(new IntPtr(pList.ToInt64() + 8 + (long)i * size));
                }
            }
        }

        /// <summary>
        /// Reading a structure out of native memory.
        /// </summary>
        public static class ReadStructureExtensions
        {
            public static T ReadStructure<T>(IntPtr pointer) where T : struct
            {
                return Marshal.PtrToStructure<T>(pointer);
            }
        }
    }
}
