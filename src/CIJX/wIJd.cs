using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace CIJX
{
    /// <summary>
    /// The localised strings of Windows itself: a string resource of a system file's MUI file
    /// (the file of the user's interface language, "&lt;folder&gt;\&lt;language&gt;\&lt;file&gt;.mui"), read by
    /// its id, and an indirect ms-resource string from the PRI file of a package under the
    /// Windows SystemResources folder. A string that can't be found comes back as "".
    /// </summary>
    public static partial class wIJd
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern int SHLoadIndirectString(string pszSource, StringBuilder pszOutBuf, int cchOutBuf, IntPtr ppvReserved);

        /// <summary>
        /// String <paramref name="stringId"/> of the MUI file of <paramref name="fileName"/> in the
        /// Windows folder. <paramref name="name"/> names the string in <paramref name="details"/>,
        /// which tells where it was read from or why it wasn't found.
        /// </summary>
        public static string GetStringFromMui_Windows(string fileName, uint stringId, string name, out string details)
        {
            return GetStringFromMui(Environment.GetFolderPath(Environment.SpecialFolder.Windows), fileName, stringId, name, out details);
        }

        /// <summary>
        /// Entry <paramref name="stringIndex"/> (0-15) of string table <paramref name="stringTable"/>
        /// (as resource tools show them) of the MUI file of <paramref name="fileName"/> in the
        /// Windows folder.
        /// </summary>
        public static string GetStringFromMui_Windows(string fileName, uint stringTable, uint stringIndex, string name, out string details)
        {
            return GetStringFromMui_Windows(fileName, StringIdOf(stringTable, stringIndex), name, out details);
        }

        /// <summary>String <paramref name="stringId"/> of the MUI file of <paramref name="fileName"/> in the System32 folder.</summary>
        public static string GetStringFromMui_WindowsSystem32(string fileName, uint stringId, string name, out string details)
        {
            return GetStringFromMui(Environment.GetFolderPath(Environment.SpecialFolder.System), fileName, stringId, name, out details);
        }

        /// <summary>Entry <paramref name="stringIndex"/> of string table <paramref name="stringTable"/> of the MUI file of <paramref name="fileName"/> in the System32 folder.</summary>
        public static string GetStringFromMui_WindowsSystem32(string fileName, uint stringTable, uint stringIndex, string name, out string details)
        {
            return GetStringFromMui_WindowsSystem32(fileName, StringIdOf(stringTable, stringIndex), name, out details);
        }

        /// <summary>
        /// The ms-resource string <paramref name="resource"/> of the system package
        /// <paramref name="packageName"/>, whose resources lie in
        /// "&lt;Windows&gt;\SystemResources\&lt;package&gt;\&lt;package&gt;.pri"; Windows picks the user's language.
        /// </summary>
        public static string GetStringFromPriSystemResources(zIfU.BFData bfData, string packageName, string resource)
        {
            string priFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "SystemResources", packageName, packageName + ".pri");
            StringBuilder buffer = new StringBuilder(1024);
            if (SHLoadIndirectString("@{" + priFile + "? " + resource + "}", buffer, buffer.Capacity, IntPtr.Zero) != 0)
            {
                return "";
            }
            return buffer.ToString();
        }

        /// <summary>A string table holds 16 strings; table 1 holds the ids 0-15.</summary>
        private static uint StringIdOf(uint stringTable, uint stringIndex)
        {
            return (stringTable - 1) * 16 + stringIndex;
        }

        private static string GetStringFromMui(string folder, string fileName, uint stringId, string name, out string details)
        {
            string muiFile = Path.Combine(folder, AIdU.zId2.GetLanguageMui(), fileName + ".mui");
            using (ElvoRio.BFNativeTools.LanguageLibrary library = new ElvoRio.BFNativeTools.LanguageLibrary(name, muiFile, ElvoRio.BFNativeEnums.LoadLibraryExFlagsEnum.LOAD_LIBRARY_AS_DATAFILE | ElvoRio.BFNativeEnums.LoadLibraryExFlagsEnum.LOAD_LIBRARY_AS_IMAGE_RESOURCE, false))
            {
                if (library.Handle == IntPtr.Zero)
                {
                    details = name + ": " + muiFile + " could not be loaded (error " + Marshal.GetLastWin32Error() + ")";
                    return "";
                }
                string text = library.GetResourceString(stringId, name);
                if (text.Length == 0)
                {
                    details = name + ": string " + stringId + " not found in " + muiFile + " (error " + Marshal.GetLastWin32Error() + ")";
                    return "";
                }
                details = name + ": string " + stringId + " of " + muiFile;
                return text;
            }
        }
    }
}
