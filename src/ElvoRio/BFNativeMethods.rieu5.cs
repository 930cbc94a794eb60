using System.Text;

namespace ElvoRio
{
    public static partial class BFNativeMethods
    {
        /// <summary>The icon Windows shows for the file (shell32 ExtractAssociatedIcon); the path and index may be rewritten to where the icon came from. The caller destroys it.</summary>
        [DllImport("shell32.dll", EntryPoint = "ExtractAssociatedIconW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr ExtractAssociatedIcon(IntPtr hInst, StringBuilder pszIconPath, ref ushort piIcon);

        /// <summary>Icons of the size asked for from an EXE, DLL or ICO file, with their resource ids (user32 PrivateExtractIconsW); returns how many were extracted. The caller destroys them.</summary>
        [DllImport("user32.dll", EntryPoint = "PrivateExtractIconsW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint PrivateExtractIconsW(string szFileName, int nIconIndex, int cxIcon, int cyIcon, out IntPtr phicon, out uint piconid, uint nIcons, BFNativeEnums.LoadImageFlagsEnum flags);

        /// <summary>The large icon only at the index (shell32 ExtractIconEx, no small icon asked for); the caller destroys it.</summary>
        [DllImport("shell32.dll", EntryPoint = "ExtractIconExW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint ExtractIconEx(string lpszFile, int nIconIndex, out IntPtr phiconLarge, IntPtr phiconSmall, uint nIcons);

        /// <summary>A resource of a loaded module by numeric id and type (kernel32 FindResourceW).</summary>
        [DllImport("kernel32.dll", EntryPoint = "FindResourceW", SetLastError = true)]
        public static extern IntPtr FindResource(IntPtr hModule, IntPtr lpName, IntPtr lpType);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LockResource(IntPtr hResData);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint SizeofResource(IntPtr hModule, IntPtr hResInfo);

        /// <summary>An icon made from an RT_ICON resource's bytes (user32 CreateIconFromResourceEx); the caller destroys it.</summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr CreateIconFromResourceEx(byte[] presbits, uint dwResSize, [MarshalAs(UnmanagedType.Bool)] bool fIcon, uint dwVer, int cxDesired, int cyDesired, BFNativeEnums.LoadImageFlagsEnum flags);
    }
}
