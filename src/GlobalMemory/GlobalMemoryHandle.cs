/*
 * Owns a pointer to unmanaged memory and frees it with Marshal.FreeHGlobal on Dispose, then zeroes
 * it so that a second Dispose does nothing. ToString passes the pointer to Wma.tme.Skl.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace GlobalMemory
{
    public class GlobalMemoryHandle : IDisposable
    {
        public IntPtr Pointer = IntPtr.Zero;
        private static GlobalMemoryHandle instance;

        public GlobalMemoryHandle()
        {    FnLg.znLS.zY7Q();
        }

        public GlobalMemoryHandle(IntPtr val)
        { FnLg.znLS.zY7Q();
            // val becomes owned by this object. It has to come from Marshal.AllocHGlobal or an
            // equivalent allocation, because FreeHGlobal releases it.
            Pointer = val;
        }

        public void Dispose()
        {
            try
            {
                if (Pointer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(Pointer);
                    Pointer = IntPtr.Zero;
                }
            }
            catch { }
        }

        public override string ToString()
        {
            // After Dispose this passes a zero pointer.
            return Wma.tme.Skl(Pointer);
        }

        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static GlobalMemoryHandle GetInstance()
        {
            return instance;
        }
    }
}
