/*
 * Pins a managed object with a GCHandle so that its address stays fixed for native code. It
 * exposes that address in Address and frees the handle on Dispose. Once the handle is freed, the
 * garbage collector may move the object, so Address must not be used after Dispose. The
 * zero-address check runs only when required is true.
 */
using ElvoRio;
using dITI;
using System;
using System.Runtime.InteropServices;
using static ElvoRio.BFPublicEnums;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace Pinning
{
    public class PinnedObject : IDisposable
    {
        public IntPtr Address;
        private GCHandle pinHandle;
        private static PinnedObject instance;

        public PinnedObject(string inName, object ObjectToPin, bool required)
        {   FnLg.znLS.zY7Q();
            Address = IntPtr.Zero;
            // GCHandle.Alloc throws for objects that contain references. A null ObjectToPin gives
            // a zero Address, which is the case the required check catches.
            pinHandle = GCHandle.Alloc(ObjectToPin, GCHandleType.Pinned);
            Address = pinHandle.AddrOfPinnedObject();
            if (!required) return;
            if (Address != IntPtr.Zero) return;
            throw new Exception(InH5.AnHh.KnQX(-307839273 ^ -609442205 ^ BnLs.inLf.pn4Q.znWL) + inName + InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -244667543 ^ BnLs.inLf.pn4Q.Gn4D));
        }

        public void Dispose()
        {
            try
            {
                // Free throws InvalidOperationException if the handle was already freed, so a
                // second Dispose ends up in the catch.
                pinHandle.Free();
            }
            catch (Exception ex)
            {
                // The failure is passed to dITI.wITl.VITc rather than rethrown.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                    InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1159327194 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(746894496 ^ 308275119 ^ BnLs.inLf.pn4Q.Sn4H), 30);
            }
        }

        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static PinnedObject GetInstance()
        {
            return instance;
        }
    }
}
