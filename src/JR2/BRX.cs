/*
 * Turns a byte array into a SourceType value by copying the bytes into a buffer and marshaling a
 * structure from it. Null, empty or wrongly sized input, or any exception, yields
 * default(SourceType).
 */
using System;
using System.Runtime.InteropServices;
using dITI;

namespace JR2
{
    public static class BRX<SourceType> where SourceType : struct
    {
        public static SourceType ByteArrayToStructure(byte[] data)
        {
            try
            {
                if ((data == null) || (data.Length == 0))
                    return default(SourceType);

                // The length must match exactly: a 3-byte array for an 8-byte struct returns
                // default rather than being partly read.
                if (Marshal.SizeOf(typeof(SourceType)) != data.Length)
                    return default(SourceType);

                using (EVVONEX.Toolkit.UnsafeReadWriteAccess fast = new EVVONEX.Toolkit.UnsafeReadWriteAccess(nameof(ByteArrayToStructure), data.Length, true, true))
                {
                    Marshal.Copy(data, 0, fast.ptr, fast.byteswriteable);
                    return Marshal.PtrToStructure<SourceType>(fast.ptr);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, "BRX." + nameof(ByteArrayToStructure), "Exception. Empty return.");
                return default(SourceType);
            }
        }
    }
}
