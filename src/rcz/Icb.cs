using System;
using ElvoRio;

namespace rcz
{
    /// <summary>
    /// An audio endpoint as the device list holds it: its id, name and icon, whether it is the
    /// default for the multimedia (AYn) and communications (FYc) roles, and its state. Lists of
    /// them sort by name, then by id.
    /// </summary>
    public sealed partial class Icb : IComparable<Icb>
    {
        public readonly string vYI;
        public readonly string VYj;
        public readonly string IconPath;
        public readonly bool AYn;
        public readonly bool FYc;
        public readonly BFNativeEnums.IMMDeviceEDeviceState State;

        public Icb(string id, string name, string iconPath, bool isDefaultMultimedia, bool isDefaultCommunications, BFNativeEnums.IMMDeviceEDeviceState state)
        {
            vYI = id ?? "";
            VYj = name ?? "";
            IconPath = iconPath ?? "";
            AYn = isDefaultMultimedia;
            FYc = isDefaultCommunications;
            State = state;
        }

        public int CompareTo(Icb other)
        {
            if (other == null)
                return 1;
            int byName = string.Compare(VYj, other.VYj, StringComparison.OrdinalIgnoreCase);
            return byName != 0 ? byName : string.Compare(vYI, other.vYI, StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString() => VYj + " [" + vYI + "] " + State;
    }
}
