using System.Drawing;

namespace QIES
{
    /// <summary>Bitmaps read from the resources of a module loaded as a data file (LoadLibraryEx).</summary>
    internal static class ResourceBitmaps
    {
        /// <summary>
        /// The resource of that id and type as a bitmap, or null when the module has no such
        /// resource or it can't be turned into an image. An RT_ICON resource is made into an icon
        /// (CreateIconFromResourceEx) and copied into a bitmap at its own size; the icon is
        /// destroyed again. These are Windows calls: under Mono they throw to the caller.
        /// </summary>
        public static Bitmap? LoadBitmapFromResourceFile(IntPtr module, uint resourceId, BFPublicEnums.BFBitmapFixBitmapAlphaModeEnum fixAlphaMode, BFPublicEnums.BFBitmapResourceTypeEnum resourceType, string reason)
        {
            IntPtr resource = BFNativeMethods.FindResource(module, new IntPtr(resourceId), new IntPtr((int)resourceType));
            if (resource == IntPtr.Zero)
            {
                return null;
            }
            IntPtr data = BFNativeMethods.LoadResource(module, resource);
            IntPtr bytesPointer = data == IntPtr.Zero ? IntPtr.Zero : BFNativeMethods.LockResource(data);
            uint size = BFNativeMethods.SizeofResource(module, resource);
            if (bytesPointer == IntPtr.Zero || size == 0)
            {
                return null;
            }
            byte[] bytes = new byte[size];
            Marshal.Copy(bytesPointer, bytes, 0, (int)size);

            // Version 3.0 of the icon resource format, the one RT_ICON resources are in.
            IntPtr icon = BFNativeMethods.CreateIconFromResourceEx(bytes, size, resourceType == BFPublicEnums.BFBitmapResourceTypeEnum.RT_ICON, 0x00030000, 0, 0, BFNativeEnums.LoadImageFlagsEnum.LR_DEFAULTCOLOR);
            if (icon == IntPtr.Zero)
            {
                return null;
            }
            try
            {
                return RIEU.zIEK(icon, true);
            }
            finally
            {
                BFNativeMethods.DestroyIcon(icon);
            }
        }
    }
}
