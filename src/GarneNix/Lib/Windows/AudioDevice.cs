/*
 * Holds one Windows audio endpoint as read-only data and can load its icon from a resource path. A
 * device's identity is its Id compared ignoring case: both operators, Equals(object) and
 * GetHashCode use it, so devices work as dictionary keys. Sorting goes by Name instead. The two
 * icon methods parse the path the same way and differ only in which extracted handle they return.
 */
using static ElvoRio.BFNativeEnums;

namespace GarneNix.Lib.Windows;

public class AudioDevice : IComparable<AudioDevice>
{
    public readonly string Id;

    public readonly string Name;

    public readonly string IconPath;

    public readonly bool IsInput;

    public readonly bool IsDefault;

    public readonly IMMDeviceEDeviceState State;

    /// <summary>
    /// Instances can only be built inside this assembly. The Id goes through G9H.L9r.ToString and
    /// is trimmed, so stray spaces cannot break equality.
    /// </summary>
    internal AudioDevice(string id, string name, string iconPath, bool isInput, bool isDefault, IMMDeviceEDeviceState state)
    {
        this.Id = G9H.L9r.ToString(id).Trim();
        this.Name = name;
        this.IconPath = iconPath;
        this.IsInput = isInput;
        this.IsDefault = isDefault;
        this.State = state;
    }

    [MAId]
    public Bitmap? GetDeviceIconSmall()
    {
        try
        {
            if(this.IconPath.Length == 0)
            {
                throw new Exception(DBGLangsEnum.Missing.DisplayString());
            }

            // IconPath is a file and an icon index joined by a comma. For example,
            // "%SystemRoot%\x.dll,-5" has its variable expanded and splits into the file and "-5".
            // Without a second part, the method returns null and logs nothing.
            string[] array = Environment.ExpandEnvironmentVariables(this.IconPath).Split(',', StringSplitOptions.RemoveEmptyEntries);
            if(array.Length < 2)
            {
                return null;
            }

            using var zero = new PInvokeHelper.Windows.UnmanagedHandle();
            using var one = new PInvokeHelper.Windows.UnmanagedHandle();
            // ExtractIconEx fills the large-icon handle first and the small one second, so the
            // small icon lands in one, which is returned. The using declarations release both
            // handles.
            ElvoRio.BFNativeMethods.ExtractIconEx(array[0], G9H.L9r.A9B(array[1]), out zero.HandleAsIntPtr, out one.HandleAsIntPtr, 1);
            return one.ExtractIconFromHandle(true) ?? throw new Exception(DBGLangsEnum.Itemn.DisplayString());
        }
        catch(Exception ex)
        {
            _ = DebugLogger.Instance.WriteException(this.Name + DBGLangsEnum.ColonsSpace.DisplayString() + this.IconPath, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }

        return null;
    }

    [MAId]
    public Bitmap? GetDeviceIconLarge()
    {
        try
        {
            if(this.IconPath.Length == 0)
            {
                throw new Exception(DBGLangsEnum.Missing.DisplayString());
            }

            string[] array = Environment.ExpandEnvironmentVariables(this.IconPath).SplitOrdinalIgnoreCase(DBGLangsEnum.Comma.DisplayString(), true);
            if(array.Length < 2)
            {
                return null;
            }

            using var zero = new PInvokeHelper.Windows.UnmanagedHandle();
            using var one = new PInvokeHelper.Windows.UnmanagedHandle();
            // Same call with the two output handles swapped, so one now holds the large icon.
            ElvoRio.BFNativeMethods.ExtractIconEx(array[0], G9H.L9r.A9B(array[1]), out one.HandleAsIntPtr, out zero.HandleAsIntPtr, 1);
            return one.ExtractIconFromHandle(true) ?? throw new Exception(DBGLangsEnum.Itemn.DisplayString());
        }
        catch(Exception ex)
        {
            _ = DebugLogger.Instance.WriteException(this.Name + DBGLangsEnum.ColonsSpace.DisplayString() + this.IconPath, ex);
        }

        return null;
    }

    [MAId]
    public int CompareTo(AudioDevice? other)
    {
        // A null other sorts before every device.
        if(other == null)
        {
            return 1;
        }

        // Compares ordinally and ignoring case, so "alpha" against "Beta" gives a negative result
        // and sorts first.
        return this.Name.CompareToOrdinalIgnoreCase(other.Name);
    }

    [MAId]
    public static bool operator ==(AudioDevice? a, AudioDevice? b)
    {
        if(a is null && b is null)
        {
            return true;
        }

        if(a is null || b is null)
        {
            return false;
        }

        return a.Id.EqualsOrdinalIgnoreCase(b.Id);
    }

    [MAId]
    public static bool operator !=(AudioDevice? a, AudioDevice? b) => !(a == b);

    [MAId]
    public override bool Equals(object? o)
    {
        if(o is null)
        {
            return false;
        }

        if(o is not AudioDevice two)
        {
            return false;
        }

        return this.Id.EqualsOrdinalIgnoreCase(two.Id);
    }

    [MAId]
    public bool Equals(AudioDevice other) => string.Equals(this.Id, other.Id);

    /// <summary>
    /// Hashes with the same case-insensitive rule as == and Equals(object), so devices those treat
    /// as equal share a hash.
    /// </summary>
    [MAId]
    public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(this.Id);

    [MAId]
    public override string ToString() => $"{this.Name} [{this.Id}], {this.IconPath}, {this.IsInput.ExposeValueString()}, {this.IsDefault.ExposeValueString()}, {this.State}";
}
