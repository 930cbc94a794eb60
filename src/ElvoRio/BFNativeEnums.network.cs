namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>
        /// The results of the IFilter calls (filterr.h); 0 is success.
        /// </summary>
        public enum IFILTER_RETURNCODE : uint
        {
            S_OK = 0,
            FILTER_E_END_OF_CHUNKS = 0x80041700,
            FILTER_E_NO_MORE_TEXT = 0x80041701,
            FILTER_E_NO_MORE_VALUES = 0x80041702,
            FILTER_E_ACCESS = 0x80041703,
            FILTER_W_MONIKER_CLIPPED = 0x00041704,
            FILTER_E_NO_TEXT = 0x80041705,
            FILTER_E_NO_VALUES = 0x80041706,
            FILTER_E_EMBEDDING_UNAVAILABLE = 0x80041707,
            FILTER_E_LINK_UNAVAILABLE = 0x80041708,
            FILTER_S_LAST_TEXT = 0x00041709,
            FILTER_S_LAST_VALUES = 0x0004170A,
            FILTER_E_PASSWORD = 0x8004170B,
            FILTER_E_UNKNOWNFORMAT = 0x8004170C
        }

        /// <summary>
        /// How IFilter.Init is to present the text (filter.h).
        /// </summary>
        [Flags]
        public enum IFILTER_INIT : uint
        {
            CANON_PARAGRAPHS = 1,
            HARD_LINE_BREAKS = 2,
            CANON_HYPHENS = 4,
            CANON_SPACES = 8,
            APPLY_INDEX_ATTRIBUTES = 16,
            APPLY_OTHER_ATTRIBUTES = 32,
            INDEXING_ONLY = 64,
            SEARCH_LINKS = 128,
            APPLY_CRAWL_ATTRIBUTES = 256,
            FILTER_OWNED_VALUE_OK = 512
        }

        /// <summary>
        /// What IFilter.Init reports back (filter.h).
        /// </summary>
        [Flags]
        public enum IFILTER_FLAGS : uint
        {
            NONE = 0,
            OLE_PROPERTIES = 1
        }

        /// <summary>
        /// Whether a chunk holds text or a value (filter.h).
        /// </summary>
        [Flags]
        public enum IFILTER_CHUNKSTATE : uint
        {
            CHUNK_TEXT = 1,
            CHUNK_VALUE = 2,
            CHUNK_FILTER_OWNED_VALUE = 4
        }

        /// <summary>
        /// The break between a chunk and the one before it (filter.h).
        /// </summary>
        public enum IFILTER_CHUNK_BREAKTYPE : uint
        {
            CHUNK_NO_BREAK = 0,
            CHUNK_EOW = 1,
            CHUNK_EOS = 2,
            CHUNK_EOP = 3,
            CHUNK_EOC = 4
        }
        /// <summary>
        /// The state of an adapter (ifdef.h IF_OPER_STATUS).
        /// </summary>
        public enum IP_ADAPTER_ADDRESSESOperStatus
        {
            NET_IF_OPER_STATUS_UP = 1,
            NET_IF_OPER_STATUS_DOWN = 2,
            NET_IF_OPER_STATUS_TESTING = 3,
            NET_IF_OPER_STATUS_UNKNOWN = 4,
            NET_IF_OPER_STATUS_DORMANT = 5,
            NET_IF_OPER_STATUS_NOT_PRESENT = 6,
            NET_IF_OPER_STATUS_LOWER_LAYER_DOWN = 7
        }

        /// <summary>
        /// The flags of an adapter (iptypes.h IP_ADAPTER_*).
        /// </summary>
        [Flags]
        public enum IP_ADAPTER_ADDRESSESFlags : uint
        {
            NULL = 0,
            DdnsEnabled = 0x1,
            RegisterAdapterSuffix = 0x2,
            DhcpEnabled = 0x4,
            ReceiveOnly = 0x8,
            NoMulticast = 0x10,
            Ipv6OtherStatefulConfig = 0x20,
            NetbiosOverTcpipEnabled = 0x40,
            Ipv4Enabled = 0x80,
            Ipv6Enabled = 0x100,
            Ipv6ManagedAddressConfigurationSupported = 0x200
        }

        /// <summary>
        /// The kind of an adapter (ipifcons.h IF_TYPE_*).
        /// </summary>
        public enum IP_ADAPTER_INFOType : uint
        {
            IF_TYPE_OTHER = 1,
            IF_TYPE_ETHERNET_CSMACD = 6,
            IF_TYPE_ISO88025_TOKENRING = 9,
            IF_TYPE_PPP = 23,
            IF_TYPE_SOFTWARE_LOOPBACK = 24,
            IF_TYPE_ATM = 37,
            IF_TYPE_FASTETHER = 62,
            IF_TYPE_FASTETHER_FX = 69,
            IF_TYPE_IEEE80211 = 71,
            IF_TYPE_GIGABITETHERNET = 117,
            IF_TYPE_TUNNEL = 131,
            IF_TYPE_IEEE1394 = 144
        }

        /// <summary>
        /// What WlanQueryInterface is asked for (wlanapi.h).
        /// </summary>
        public enum WLAN_INTF_OPCODE
        {
            wlan_intf_opcode_autoconf_enabled = 1,
            wlan_intf_opcode_background_scan_enabled = 2,
            wlan_intf_opcode_media_streaming_mode = 3,
            wlan_intf_opcode_radio_state = 4,
            wlan_intf_opcode_bss_type = 5,
            wlan_intf_opcode_interface_state = 6,
            wlan_intf_opcode_current_connection = 7
        }
    }
}
