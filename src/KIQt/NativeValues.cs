/*
 * Holds fixed native-sized integer constants and a Guid as static fields. The static constructor
 * sets all of them once, before any static member is first used: small handle values 0 to 4,
 * several -1 values, a run of internal values from 65575 to 65585, and five negative DPI awareness
 * contexts. IsInstanceMissing and GetInstance both read the private instance field.
 */
using Microsoft.Win32.SafeHandles;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KIQt
{
    [System.Security.SuppressUnmanagedCodeSecurity]
    public abstract class NativeValues
    {
        /// <summary>
        /// Built from text returned by InH5.AnHh.KnQX; if the Guid constructor cannot parse that
        /// text it throws, and the type initializer fails.
        /// </summary>
        public static readonly Guid EIQ8;
        public static readonly nint ZeroHandle;
        public static readonly nint HandleOne;
        public static readonly nint HandleTwo;
        public static readonly nint HandleThree;
        public static readonly nint HandleFour;
        public static readonly nint LILl;
        /// <summary>
        /// Holds -1, the same value as LILl and DpiAwarenessContextUnaware.
        /// </summary>
        public static readonly nint NegativeOneHandleSecondary;
        public static readonly int NegativeOne;

        /// <summary>
        /// These are not readonly, so other code in the assembly can change them after
        /// initialization. Each name gives its starting value in hexadecimal: for example,
        /// Value10027 starts at 65575, which is 0x10027.
        /// </summary>
        internal static nint Value10027;
        internal static nint Value10028;
        internal static nint Value10029;
        internal static nint Value1002A;
        internal static nint Value1002B;
        internal static nint Value1002C;
        internal static nint Value1002D;
        internal static nint Value1002E;
        internal static nint Value1002F;
        internal static nint Value10030;
        internal static nint Value10031;

		/// <summary>
		/// Windows DPI awareness contexts are the pseudo-handles -1 to -5, not real handles.
		/// </summary>
		public static readonly nint DpiAwarenessContextUnaware;
		public static readonly nint DpiAwarenessContextSystemAware;
		public static readonly nint DpiAwarenessContextPerMonitorAware;
		public static readonly nint DpiAwarenessContextPerMonitorAwareV2;
		public static readonly nint DpiAwarenessContextUnawareGdiScaled;

		private static NativeValues instance;

		/// <summary>
		/// FnLg.znLS.zY7Q runs before any field is set, so EIQ8's text lookup comes after it.
		/// </summary>
		static NativeValues()
        {
            FnLg.znLS.zY7Q();
            EIQ8 = new Guid(InH5.AnHh.KnQX(1381925561 ^ 1666803662 ^ BnLs.inLf.pn4Q.TnW9));

            ZeroHandle = new IntPtr(0);

            HandleOne = new IntPtr(1);

            HandleTwo = new IntPtr(2);

            HandleThree = new IntPtr(3);

            HandleFour = new IntPtr(4);

            LILl = new IntPtr(-1);

            NegativeOneHandleSecondary = new IntPtr(-1);

            NegativeOne = -1;

            Value10027 = new IntPtr(65575);

            Value10028 = new IntPtr(65576);

            Value10029 = new IntPtr(65577);

            Value1002A = new IntPtr(65578);

            Value1002B = new IntPtr(65579);

            Value1002C = new IntPtr(65580);

            Value1002D = new IntPtr(65581);

            Value1002E = new IntPtr(65582);

            Value1002F = new IntPtr(65583);

            Value10030 = new IntPtr(65584);

            Value10031 = new IntPtr(65585);

            DpiAwarenessContextUnaware = new IntPtr(-1);

            DpiAwarenessContextSystemAware = new IntPtr(-2);

            DpiAwarenessContextPerMonitorAware = new IntPtr(-3);

            DpiAwarenessContextPerMonitorAwareV2 = new IntPtr(-4);

            DpiAwarenessContextUnawareGdiScaled = new IntPtr(-5);
        }

        internal static bool IsInstanceMissing()
        {
            return instance == null;
        }

        /// <summary>
        /// Returns instance unchanged, so it yields null whenever IsInstanceMissing is true.
        /// </summary>
        internal static NativeValues GetInstance()
        {
            return instance;
        }
    }
}
