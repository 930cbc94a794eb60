/*
 * Reads the host's network adapters through native Windows IP Helper and WLAN calls and wraps them
 * for the rest of the program, alongside helpers that resolve host names and expand IPv4 address
 * ranges. GetNetworkInterfaces first collects the extended entries from GetAdapterStates. It then
 * walks the GetAdaptersInfo list, wraps each entry in lEwJ and attaches the NetworkAdapter whose
 * Name matches its AdapterName. GetWiFiNetworks builds a map keyed by interface GUID, which
 * lEwJ.FindThisWifiNetwork searches with its own parsed Guid. The DNS helpers try the host address
 * part first, then the host name part, and retry once after two seconds. Most public methods log
 * failures and return an empty result, but GetWiFiNetworks returns null.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using ElvoRio;
using System.Security.Principal;
using DirectNCore;
using qMW;
using System.Text;

namespace IndigoPritania {
    public abstract class SIRC {
        /// <summary>
        /// Holds one entry of the extended adapter list built by GetAdapterStates, with its name
        /// and description copied out of native memory as managed strings.
        /// </summary>
        public class NetworkAdapter {
            public readonly BFNativeStructs.IP_ADAPTER_ADDRESSES DataForEthernetCardFromOperatingSystem;
            public readonly string Name;
            public readonly string Description;
            /// <summary>
            /// Both strings start empty, so they stay empty if a pointer is zero or reading throws;
            /// the exception is only logged. The name pointer is read as ANSI and the description
            /// as UTF-16. The pointers lead into the caller's native buffer, so GetAdapterStates
            /// constructs each instance inside its using block.
            /// </summary>
            public NetworkAdapter(BFNativeStructs.IP_ADAPTER_ADDRESSES dataForEthernetCardFromOperatingSystem) {
                this.Name = "";
                this.Description = "";
                this.DataForEthernetCardFromOperatingSystem = dataForEthernetCardFromOperatingSystem;
                try {
                    if (this.DataForEthernetCardFromOperatingSystem.AdapterNameDONOTUSE != IntPtr.Zero) {
                        this.Name = Marshal.PtrToStringAnsi(this.DataForEthernetCardFromOperatingSystem.AdapterNameDONOTUSE).CleanString();
                    }
                    if (this.DataForEthernetCardFromOperatingSystem.DescriptionDONOTUSE != IntPtr.Zero) {
                        this.Description = Marshal.PtrToStringUni(this.DataForEthernetCardFromOperatingSystem.DescriptionDONOTUSE).CleanString();
                    }
                } catch (Exception ex) {
                    L.Log(ex);
                }
            }
            /// <summary>
            /// Display text only; it is Name, not this string, that GetNetworkInterfaces compares
            /// against AdapterName.
            /// </summary>
            public override string ToString() {
                return this.Description + ": " + this.Name;
            }
        }
        /// <summary>
        /// Compared as text: GetListFromIP_ADDR_STRING drops entries equal to it, and IsIPv6 builds
        /// prefixes from it.
        /// </summary>
        const string IPv4Loopback = "127.0.0.1";
        /// <summary>
        /// Pairs one GetAdaptersInfo entry with its matching extended NetworkAdapter. That adapter
        /// may be null, and the properties that need the extended data then fall back to unknown,
        /// NULL or a fixed message.
        /// </summary>
        public class lEwJ {
            public readonly BFNativeStructs.IP_ADAPTER_INFO DataForEthernetCardFromOperatingSystem;
            /// <summary>
            /// Assigned by GetNetworkInterfaces after construction, so it is null inside the
            /// constructor and stays null for unmatched adapters.
            /// </summary>
            public NetworkAdapter NetworkAdapter;
            /// <summary>
            /// Both lists hold only entries whose IpAddress text is non-blank and not the loopback
            /// string, so a count of zero can mean the native list held only blanks or loopback.
            /// </summary>
            public readonly List<BFNativeStructs.IP_ADDR_STRING> IpAddressList;
            public readonly List<BFNativeStructs.IP_ADDR_STRING> GatewayList;
            public BFNativeEnums.IP_ADAPTER_ADDRESSESOperStatus Status {
                get {
                    if (this.NetworkAdapter == null) {
                        return BFNativeEnums.IP_ADAPTER_ADDRESSESOperStatus.NET_IF_OPER_STATUS_UNKNOWN;
                    }
                    return this.NetworkAdapter.DataForEthernetCardFromOperatingSystem.OperStatus;
                }
            }
            public BFNativeEnums.IP_ADAPTER_ADDRESSESFlags AdapterFlags {
                get {
                    if (this.NetworkAdapter == null) {
                        return BFNativeEnums.IP_ADAPTER_ADDRESSESFlags.NULL;
                    }
                    return this.NetworkAdapter.DataForEthernetCardFromOperatingSystem.Flags;
                }
            }
            /// <summary>
            /// Parsed afresh from AdapterName on every read; this is the value compared with the
            /// keys of the dictionary from GetWiFiNetworks.
            /// </summary>
            public Guid Guid {
                get {
                    return this.DataForEthernetCardFromOperatingSystem.AdapterName.ParseGuid();
                }
            }
            /// <summary>
            /// Divides TransmitLinkSpeed by one million: 1000000000 reads "1000 Mb/s" and 54000000
            /// reads "54 Mb/s".
            /// </summary>
            public string SpeedSummary {
                get {
                    if (this.NetworkAdapter == null) {
                        return "Connected Adapter Is Null";
                    }
                    return (this.NetworkAdapter.DataForEthernetCardFromOperatingSystem.TransmitLinkSpeed / 1000 / 1000).ToString() + " Mb/s";
                }
            }
            /// <summary>
            /// AddressLength decides how many bytes are printed. If Address holds 8 bytes and
            /// AddressLength is 6, only the first six show, as in 00-1A-2B-3C-4D-5E. If
            /// AddressLength is at least the array length, the whole array is printed.
            /// </summary>
            public string MacString {
                get {
                    if (this.DataForEthernetCardFromOperatingSystem.AddressLength >= (long)this.DataForEthernetCardFromOperatingSystem.Address.Length) {
                        return string.Join("-", this.DataForEthernetCardFromOperatingSystem.Address.Select(x => x.ToString("X2")));
                    }
                    return string.Join("-", this.DataForEthernetCardFromOperatingSystem.Address.Take((int)this.DataForEthernetCardFromOperatingSystem.AddressLength).Select(x => x.ToString("X2")));
                }
            }
            /// <summary>
            /// Returns true only when every test passes: IPv4 or IPv6 is flagged as enabled, at
            /// least one address and one gateway survived filtering, and the type is one of the
            /// Ethernet kinds or Wi-Fi.
            /// </summary>
            public bool xEww() {
                {
                    if (this.AdapterFlags.HasFlag(BFNativeEnums.IP_ADAPTER_ADDRESSESFlags.Ipv4Enabled) == false && this.AdapterFlags.HasFlag(BFNativeEnums.IP_ADAPTER_ADDRESSESFlags.Ipv6Enabled) == false) {
                        return false;
                    }
                    if (this.IpAddressList.Count == 0) {
                        return false;
                    }
                    if (this.GatewayList.Count == 0) {
                        return false;
                    }
                    return this.IsEthernet || this.IsWifi;
                }
            }
            /// <summary>
            /// Compares against four Ethernet interface types; IsWifi checks the single IEEE 802.11
            /// type, and xEww accepts either.
            /// </summary>
            public bool IsEthernet {
                get {
                    return this.DataForEthernetCardFromOperatingSystem.Type == BFNativeEnums.IP_ADAPTER_INFOType.IF_TYPE_ETHERNET_CSMACD
                        || this.DataForEthernetCardFromOperatingSystem.Type == BFNativeEnums.IP_ADAPTER_INFOType.IF_TYPE_FASTETHER_FX
                        || this.DataForEthernetCardFromOperatingSystem.Type == BFNativeEnums.IP_ADAPTER_INFOType.IF_TYPE_FASTETHER
                        || this.DataForEthernetCardFromOperatingSystem.Type == BFNativeEnums.IP_ADAPTER_INFOType.IF_TYPE_GIGABITETHERNET;
                }
            }
            public bool IsWifi {
                get {
                    return this.DataForEthernetCardFromOperatingSystem.Type == BFNativeEnums.IP_ADAPTER_INFOType.IF_TYPE_IEEE80211;
                }
            }
            /// <summary>
            /// The lists are set to empty first, so they are never null even if the walk fails. The
            /// walk follows Next pointers into the native buffer, which is why GetNetworkInterfaces
            /// builds each instance before leaving the block that owns that buffer.
            /// </summary>
            public lEwJ(BFNativeStructs.IP_ADAPTER_INFO memberData) {
                this.IpAddressList = new List<BFNativeStructs.IP_ADDR_STRING>();
                this.GatewayList = new List<BFNativeStructs.IP_ADDR_STRING>();
                this.DataForEthernetCardFromOperatingSystem = memberData;
                try {
                    this.IpAddressList = lEwJ.GetListFromIP_ADDR_STRING(this.DataForEthernetCardFromOperatingSystem.IpAddressListDONOTUSE);
                    this.GatewayList = lEwJ.GetListFromIP_ADDR_STRING(this.DataForEthernetCardFromOperatingSystem.GatewayListDONOTUSE);
                } catch (Exception ex) {
                    L.Log(ex);
                }
            }
            private static List<BFNativeStructs.IP_ADDR_STRING> GetListFromIP_ADDR_STRING(BFNativeStructs.IP_ADDR_STRING address) {
                try {
                    List<BFNativeStructs.IP_ADDR_STRING> addresses = new List<BFNativeStructs.IP_ADDR_STRING>();
                    BFNativeStructs.IP_ADDR_STRING ipAddress = address;
                    if (!string.IsNullOrWhiteSpace(ipAddress.IpAddress) && ipAddress.IpAddress.EqualsOrdinalIgnoreCase(IPv4Loopback) == false) {
                        addresses.Add(ipAddress);
                    }
                    IntPtr nextIpAddress = ipAddress.Next;
                    while (nextIpAddress != IntPtr.Zero) {
                        ipAddress = (BFNativeStructs.IP_ADDR_STRING)Marshal.PtrToStructure(nextIpAddress, typeof(BFNativeStructs.IP_ADDR_STRING));
                        if (!string.IsNullOrWhiteSpace(ipAddress.IpAddress) && ipAddress.IpAddress.EqualsOrdinalIgnoreCase(IPv4Loopback) == false) {
                            addresses.Add(ipAddress);
                        }
                        nextIpAddress = ipAddress.Next;
                    }
                    return addresses;
                } catch (Exception ex) {
                    L.Log(ex);
                    return new List<BFNativeStructs.IP_ADDR_STRING>();
                }
            }
            /// <summary>
            /// Linear scan that compares each key with Guid, reparsing it for every comparison. A
            /// null map, which GetWiFiNetworks returns on failure, or no matching key gives null.
            /// </summary>
            public BFNativeStructs.WLAN_CONNECTION_ATTRIBUTES? FindThisWifiNetwork(Dictionary<Guid, BFNativeStructs.WLAN_CONNECTION_ATTRIBUTES> wifiNetworks) {
                try {
                    if (wifiNetworks == null) {
                        return null;
                    }
                    foreach (KeyValuePair<Guid, BFNativeStructs.WLAN_CONNECTION_ATTRIBUTES> kvp in wifiNetworks) {
                        if (kvp.Key.Equals(this.Guid)) {
                            return kvp.Value;
                        }
                    }
                    return null;
                } catch (Exception ex) {
                    L.Log(ex);
                    return null;
                }
            }
            /// <summary>
            /// Calls xEww and parses the Guid on every call, so the text reflects the current
            /// fields, including a NetworkAdapter attached after construction.
            /// </summary>
            public override string ToString() {
                return this.DataForEthernetCardFromOperatingSystem.Description + @": " + @"(" + this.DataForEthernetCardFromOperatingSystem.Type.ToString() + @") IpAddress#: " + this.IpAddressList.Count.ToString() + @" Gateway#: " + this.GatewayList.Count.ToString() + @", " + this.DataForEthernetCardFromOperatingSystem.AdapterName + @" / " + this.Guid.ToString() + @", Is Active: " + this.xEww().ToString() + @", Status: " + this.Status.ToString() + @", Is Ethernet: " + this.IsEthernet.ToString() + ", Is Wifi: " + this.IsWifi.ToString();
            }
        }
        /// <summary>
        /// GetAddressParts splits the input into the parts used here; if splitting fails, its
        /// message is thrown into the outer catch, so that case is retried too. Resolution tries
        /// hostAddress, then hostName, and returns the first non-empty result. When both throw, the
        /// hostAddress exception is rethrown ahead of the hostName one; when neither throws but
        /// both come back empty, a generic exception is raised.
        /// </summary>
        public static async Task<IPAddress[]> ResolveAddressToIpUsingDnsAsync(string address, bool retryWithDelayIfNeeded = true) {
            try {
                if (uIt5.WIth.GetAddressParts(address, out _, out string hostAddress, out string hostName, out _, out _, out _, out string errorMessage) == false) {
                    throw new Exception(errorMessage);
                }
                Exception e1 = null;
                try {
                    IPAddress[] ipAddresses = await Dns.GetHostAddressesAsync(hostAddress);
                    if (ipAddresses != null && ipAddresses.Length > 0) {
                        return ipAddresses;
                    }
                } catch (Exception ex1) {
                    e1 = ex1;
                }
                Exception e2 = null;
                try {
                    IPAddress[] ipAddresses = await Dns.GetHostAddressesAsync(hostName);
                    if (ipAddresses != null && ipAddresses.Length > 0) {
                        return ipAddresses;
                    }
                } catch (Exception ex2) {
                    e2 = ex2;
                }
                if (e1 != null) {
                    throw e1;
                }
                if (e2 != null) {
                    throw e2;
                }
                throw new Exception("Cannot resolve hostname to an IP address: " + address);
            } catch (Exception ex) {
                // The retry passes false, so recursion is at most one level deep, and a failing
                // first attempt adds at least two seconds. The final failure is logged and returns
                // an empty array, never null, so callers can loop over the result directly.
                if (retryWithDelayIfNeeded) {
                    await Task.Delay(TimeSpan.FromSeconds(2)); // try again in 2 seconds - useful for when network cable gets plugged in - and there is a temporary no internet/network errors until the cable is plugged in.
                    return await ResolveAddressToIpUsingDnsAsync(address, retryWithDelayIfNeeded: false);
                } else {
                    L.Log("SIRC.ResolveAddressToIpUsingDNS -> resolveAddress: " + address, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return Array.Empty<IPAddress>();
                }
            }
        }
        /// <summary>
        /// Same steps as the async version, but Thread.Sleep blocks the calling thread for the
        /// two-second retry. errorMessage is set on every path: empty on success, or the message of
        /// the last exception once the retry fails.
        /// </summary>
        public static IPAddress[] ResolveAddressToIpUsingDns(string address, out string errorMessage, bool retryWithDelayIfNeeded = true) {
            try {
                if (uIt5.WIth.GetAddressParts(address, out _, out string hostAddress, out string hostName, out _, out _, out _, out string erMessage) == false) {
                    throw new Exception(erMessage);
                }
                Exception e1 = null;
                try {
                    IPAddress[] ipAddresses = Dns.GetHostAddresses(hostAddress);
                    if (ipAddresses != null && ipAddresses.Length > 0) {
                        errorMessage = "";
                        return ipAddresses;
                    }
                } catch (Exception ex1) {
                    e1 = ex1;
                }
                Exception e2 = null;
                try {
                    IPAddress[] ipAddresses = Dns.GetHostAddresses(hostName);
                    if (ipAddresses != null && ipAddresses.Length > 0) {
                        errorMessage = "";
                        return ipAddresses;
                    }
                } catch (Exception ex2) {
                    e2 = ex2;
                }
                if (e1 != null) {
                    throw e1;
                }
                if (e2 != null) {
                    throw e2;
                }
                throw new Exception("Cannot resolve hostname to an IP address: " + address);
            } catch (Exception ex) {
                if (retryWithDelayIfNeeded) {
                    Thread.Sleep(TimeSpan.FromSeconds(2)); // try again in 2 seconds - useful for when network cable gets plugged in - and there is a temporary no internet/network errors until the cable is plugged in.
                    return ResolveAddressToIpUsingDns(address, out errorMessage, retryWithDelayIfNeeded: false);
                } else {
                    L.Log("SIRC.ResolveAddressToIpUsingDNS -> resolveAddress: " + address, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
                    errorMessage = ex.Message;
                    return Array.Empty<IPAddress>();
                }
            }
        }
        public static string[] GetLocalIpAddresses() {
            try {
                List<string> result = new List<string>();
                // Resolves the machine's own host name through the resolver above. An unresolvable
                // name costs the two-second retry and then yields an empty array rather than an
                // exception.
                IPAddress[] localIpAddresses = SIRC.ResolveAddressToIpUsingDns(Dns.GetHostName(), out _);
                for (int i = 0; i < localIpAddresses.Length; i++) {
                    // Only loopback addresses are dropped; IPv4 and IPv6 results both pass through
                    // as text.
                    if (IPAddress.IsLoopback(localIpAddresses[i]) == false) {
                        result.Add(localIpAddresses[i].ToString());
                    }
                }
                return result.ToArray();
            } catch (Exception ex) {
                L.Log("", ex);
                return new string[] { };
            }
        }
        /// <summary>
        /// Works only on text prefixes and does no parsing. After CleanString, it returns true for
        /// an empty string, anything starting with "0", "::/0" or "fe80::/10", the loopback text
        /// followed by a colon, or the loopback text followed by a number from 16 to 31 and a
        /// colon. For example, "fe80::/10" is true and "2001:db8::1" is false.
        /// </summary>
        public static bool IsIPv6(string ipAddressSourceString) {
            ipAddressSourceString = ipAddressSourceString.CleanString();
            if (ipAddressSourceString.Length == 0)
                return true;
            if (ipAddressSourceString.StartsWithOrdinalIgnoreCase("0"))
                return true;
            if (ipAddressSourceString.StartsWithOrdinalIgnoreCase("::/0"))
                return true;
            if (ipAddressSourceString.StartsWithOrdinalIgnoreCase("fe80::/10"))
                return true;
            for (int times = 16; times <= 31; times++) {
                if (ipAddressSourceString.StartsWithOrdinalIgnoreCase(IPv4Loopback + times.ToString() + ":"))
                    return true;
            }
            if (ipAddressSourceString.StartsWithOrdinalIgnoreCase(IPv4Loopback + ":"))
                return true;
            if (ipAddressSourceString.StartsWithOrdinalIgnoreCase("0:"))
                return true;

            return false;
        }
        /// <summary>
        /// Expands an IPv4 address with an optional CIDR suffix into the list of addresses it
        /// covers. Without a suffix, or with /32, the single address comes back as the dotted parts
        /// joined again. Any parse or range failure is logged and yields an empty list.
        /// </summary>
        public static List<string> ParseIpAddress(string ipSource) {
            try {
                ipSource = ipSource.CleanString();
                // One or two parts are allowed: the address, and optionally the prefix length
                // after the slash.
                string[] ipParts = ipSource.SplitOrdinalIgnoreCase("/", true, false);
                if (ipParts.Length < 1 || ipParts.Length > 2) {
                    throw new Exception("Malformed IP Address, must be XXX.XXX.XXX.XXX or 1.2.3.4 or 1.2.3.4/32 or .x.x.x etc...");
                }
                string[] ips = ipParts[0].SplitOrdinalIgnoreCase(".", true, false);
                if (ips.Length != 4) {
                    throw new Exception("Malformed IP Address: " + ipParts[0] + ", must be XXX.XXX.XXX.XXX or 1.2.3.4 or .x.x.x like this.");
                }
                byte[] bytes = new byte[ips.Length];
                for (int times = 0; times < ips.Length; times++) {
                    ips[times] = ips[times];
                    int ipaddresspart = ips[times].ToInt();
                    if (ipaddresspart < 0 || ipaddresspart > 255) {
                        throw new Exception("Malformed IP Address, number was not within 0 to 255 range, in string: " + ips[times] + " as source: " + ipSource);
                    }
                    bytes[times] = (byte)ipaddresspart;
                }
                int cidr = 32;
                if (ipParts.Length == 2) {
                    // Prefix 0 is rejected, so the widest accepted range is /1. The number of
                    // combinations walked is 2 to the power of 32 minus the prefix.
                    cidr = ipParts[1].ToInt();
                    if (cidr < 1 || cidr > 32) {
                        throw new Exception("Malformed CIDR prefix length, number was not within 1 to 32 range!");
                    }
                }
                if (cidr == 32) {
                    return new List<string>(new string[] { String.Join(".", ips) });
                }
                // Shifting all-ones right by the prefix and inverting gives the mask; /30 gives
                // FFFFFFFC. GetBytes returns the bytes in machine order, and on little-endian
                // machines the reversal puts the most significant byte first, giving FF FF FF FC
                // to line up with the dotted parts.
                byte[] maskBytes = BitConverter.GetBytes(~(UInt32.MaxValue >> cidr));
                Array.Reverse(maskBytes);
                byte[] networkIp = new byte[bytes.Length];
                byte[] broadcastIp = new byte[bytes.Length];
                for (int times = 0; times < bytes.Length; times++) {
                    networkIp[times] = (byte)(bytes[times] & (maskBytes[times]));
                    broadcastIp[times] = (byte)(bytes[times] | ~(maskBytes[times]));
                }
                List<string> Iplist = new List<string>();
                for (int byte1 = networkIp[0]; byte1 <= broadcastIp[0]; byte1++) {
                    for (int byte2 = networkIp[1]; byte2 <= broadcastIp[1]; byte2++) {
                        for (int byte3 = networkIp[2]; byte3 <= broadcastIp[2]; byte3++) {
                            for (int byte4 = networkIp[3]; byte4 <= broadcastIp[3]; byte4++) {
                                // The last byte must be between 1 and 254 in every combination, so
                                // a /24 yields 254 addresses, and a /16 skips .0 and .255 within
                                // each third-byte value, not only at the ends of the range.
                                if (byte4 > 0 && byte4 < 255) {
                                    Iplist.Add($"{byte1.ToString()}.{byte2.ToString()}.{byte3.ToString()}.{byte4.ToString()}");
                                }
                            }
                        }
                    }
                }
                return Iplist;
            } catch (Exception ex) {
                L.Log("ParseIpAddress: " + ipSource, ex);
                return new List<string>();
            }
        }
        /// <summary>
        /// Reads the extended adapter list first, then calls GetAdaptersInfo twice: once with no
        /// buffer to learn the size, then with a buffer of that size. The first call must return
        /// 111 and the second 0; any other result throws, and the method returns an empty list.
        /// </summary>
        public static List<lEwJ> GetNetworkInterfaces() {
            try {
                List<NetworkAdapter> states = GetAdapterStates();
                uint size = 0;
                uint result = BFNativeMethods.GetAdaptersInfo(IntPtr.Zero, ref size);
                if (result != 111) {
                    throw new Exception("SIRC GetNetworkInterfaces: Cannot get adapters info: " + EnumExtensions.ToStringHeaderSpace(result));
                }
                List<lEwJ> adapters = new List<lEwJ>();
                // Each lEwJ is built inside this block because its constructor follows
                // address-list pointers into this buffer. The structs kept afterwards still hold
                // raw pointer fields that refer into this buffer.
                using (MarshalledPointer pointer = new MarshalledPointer(Marshal.AllocHGlobal((int)size))) {
                    result = BFNativeMethods.GetAdaptersInfo(pointer.Pointer, ref size);
                    if (result != 0) {
                        throw new Exception("SIRC GetNetworkInterfaces: Cannot get adapters info correctly now: " + EnumExtensions.ToStringHeaderSpace(result));
                    }
                    IntPtr currentAdapterPointer = pointer.Pointer;
                    // The adapters form a linked list in the buffer; the last entry's NextDONOTUSE
                    // is zero and ends the walk.
                    while (currentAdapterPointer != IntPtr.Zero) {
                        BFNativeStructs.IP_ADAPTER_INFO adapter = (BFNativeStructs.IP_ADAPTER_INFO)Marshal.PtrToStructure(currentAdapterPointer, typeof(BFNativeStructs.IP_ADAPTER_INFO));
                        lEwJ newNetworkCard = new lEwJ(adapter);
                        // Names are compared ignoring case and the first match wins; states is
                        // searched from the start for every adapter.
                        foreach (NetworkAdapter state in states) {
                            if (state.Name.EqualsOrdinalIgnoreCase(adapter.AdapterName)) {
                                newNetworkCard.NetworkAdapter = state;
                                break;
                            }
                        }
                        // An unmatched adapter is still returned; its Status reads unknown, its
                        // flags NULL and its speed text says the adapter is null, so
                        // xEww() is false for it.
                        if (newNetworkCard.NetworkAdapter == null) {
                            L.Log("SIRC GetNetworkInterfaces: Unable to find required matching extended info for this adapter: " + newNetworkCard.DataForEthernetCardFromOperatingSystem.AdapterName + " / " + newNetworkCard.DataForEthernetCardFromOperatingSystem.Description, null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important);
                        }
                        adapters.Add(newNetworkCard);
                        currentAdapterPointer = adapter.NextDONOTUSE;
                    }
                }
                return adapters;
            } catch (Exception ex) {
                L.Log("", ex);
                return new List<lEwJ>();
            }
        }
        /// <summary>
        /// Uses the same two-call sizing pattern with GetAdaptersAddresses for every address
        /// family, then wraps each entry. Each NetworkAdapter copies its strings out before this
        /// block ends.
        /// </summary>
        public static List<NetworkAdapter> GetAdapterStates() {
            try {
                uint size = 0;
                uint result = BFNativeMethods.GetAdaptersAddresses(BFNativeMethods.AF_UNSPEC, 0, IntPtr.Zero, IntPtr.Zero, ref size);
                if (result != 111) {
                    throw new Exception("SIRC GetAdapterStates: Cannot get adapters addresses info: " + EnumExtensions.ToStringHeaderSpace(result));
                }
                List<NetworkAdapter> adapters = new List<NetworkAdapter>();
                using (MarshalledPointer pointer = new MarshalledPointer(Marshal.AllocHGlobal((int)size))) {
                    result = BFNativeMethods.GetAdaptersAddresses(BFNativeMethods.AF_UNSPEC, 0, IntPtr.Zero, pointer.Pointer, ref size);
                    if (result != 0) {
                        throw new Exception("SIRC GetAdapterStates: Cannot get adapters addresses info correctly now: " + EnumExtensions.ToStringHeaderSpace(result));
                    }
                    IntPtr currentAdapterPointer = pointer.Pointer;
                    while (currentAdapterPointer != IntPtr.Zero) {
                        BFNativeStructs.IP_ADAPTER_ADDRESSES entry = (BFNativeStructs.IP_ADAPTER_ADDRESSES)Marshal.PtrToStructure(currentAdapterPointer, typeof(BFNativeStructs.IP_ADAPTER_ADDRESSES));
                        adapters.Add(new NetworkAdapter(entry));
                        currentAdapterPointer = entry.NextDONOTUSE;
                    }
                }
                return adapters;
            } catch (Exception ex) {
                L.Log("", ex);
                return new List<NetworkAdapter>();
            }
        }
        /// <summary>
        /// Opens a WLAN client handle, lists its interfaces and asks each one for its current
        /// connection. Only interfaces whose query returns 0 with a non-null result enter the map,
        /// keyed by interface GUID. A duplicate GUID would make Add throw and send the whole call
        /// to the catch.
        /// </summary>
        public static Dictionary<Guid, BFNativeStructs.WLAN_CONNECTION_ATTRIBUTES> GetWiFiNetworks() {
            try {
                IntPtr clientHandle = IntPtr.Zero;
                Dictionary<Guid, BFNativeStructs.WLAN_CONNECTION_ATTRIBUTES> networks = new Dictionary<Guid, BFNativeStructs.WLAN_CONNECTION_ATTRIBUTES>();
                try {
                    BFNativeEnums.HResultCodesEnum hResultOpenHandle = BFNativeMethods.WlanOpenHandle(2, IntPtr.Zero, out uint version, out clientHandle);
                    HResultCodesEnumExtensions.ThrowIfError(hResultOpenHandle, "SIRC.GetWiFiNetworks(1) failed (WlanOpenHandle) json return: ", "");
                    // A success code alone is not enough: a zero handle is also treated as
                    // failure, and the finally block then has nothing to close.
                    if (clientHandle == IntPtr.Zero) {
                        throw new Exception("SIRC.GetWiFiNetworks() failed (WlanOpenHandle) - returned a null clientHandle");
                    }
                    BFNativeEnums.HResultCodesEnum hResultEnumInterfaces = BFNativeMethods.WlanEnumInterfaces(clientHandle, IntPtr.Zero, out IntPtr interfacesList);
                    HResultCodesEnumExtensions.ThrowIfError(hResultEnumInterfaces, "SIRC.GetWiFiNetworks(2) failed (WlanEnumInterfaces) json return: ", "");
                    if (interfacesList == IntPtr.Zero) {
                        throw new Exception("SIRC.GetWiFiNetworks() failed (WlanEnumInterfaces) - returned a null interfacesList");
                    }
                    BFNativeStructs.WLAN_INTERFACE_INFO[] interfaces = new BFNativeStructs.WLAN_INTERFACE_INFO_LIST(interfacesList).InterfaceInfo;
                    for (int i = 0; i < interfaces.Length; i++) {
                        BFNativeStructs.GUID interfaceGuid = interfaces[i].InterfaceGuid;
                        IntPtr queryResult = IntPtr.Zero;
                        if (BFNativeMethods.WlanQueryInterface(clientHandle, ref interfaceGuid, BFNativeEnums.WLAN_INTF_OPCODE.wlan_intf_opcode_current_connection, IntPtr.Zero, out _, out queryResult, IntPtr.Zero) == 0) {
                            if (queryResult != IntPtr.Zero) {
                                BFNativeStructs.WLAN_CONNECTION_ATTRIBUTES connectionAttributes = BFNativeStructs.ReadStructureExtensions.ReadStructure<BFNativeStructs.WLAN_CONNECTION_ATTRIBUTES>(queryResult);
                                networks.Add(interfaceGuid.ToGuid(), connectionAttributes);
                            }
                        }
                    }
                } finally {
                    // Once opened, the handle is closed on every path. An error from closing is
                    // thrown here and ends in the outer catch, returning null even if the map was
                    // already filled.
                    if (clientHandle != IntPtr.Zero) {
                        BFNativeEnums.HResultCodesEnum hResultClosingHandle = BFNativeMethods.WlanCloseHandle(clientHandle, IntPtr.Zero);
                        HResultCodesEnumExtensions.ThrowIfError(hResultClosingHandle, "SIRC.GetWiFiNetworks(3) failed (WlanCloseHandle) ", "");
                    }
                }
                return networks;
            } catch (Exception ex) {
                L.Log("", ex);
                return null;
            }
        }
    }
}
