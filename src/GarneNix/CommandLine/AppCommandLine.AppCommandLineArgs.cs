using System;
using System.Collections.Generic;
using G9H;

namespace GarneNix.CommandLine
{
    public partial class AppCommandLine
    {
        public class AppCommandLineArgs
        {
            public readonly List<String> Args = new();

            /// <summary>
            ///     Stores the arguments that were given for a command.
            /// </summary>
            internal AppCommandLineArgs(List<String> a)
            {
                // The given list is kept, not copied. Parse hands over a fresh list each time, so
                // commands never share values.
                Args = a;
            }

            /// <summary>
            ///     Returns the value of the first argument in the list by default
            /// </summary>
            public String Value()
            {
                // A switch given with no values reads as "". Each As method converts this text.
                if (Args.Count == 0)
                    return "";

                // Only the first value is used by the typed readers. Further values are reached
                // through Args.
                return Args[0];
            }

            /// <summary>
            ///     Expected to be a bool
            /// </summary>
            public Boolean AsBool()
            {
                return L9r.I9q(Value());
            }

            /// <summary>
            ///     Expected to be a GUID
            /// </summary>
            public Guid AsGuid()
            {
                return L9r.M9R(Value());
            }

            /// <summary>
            ///     Expected to be an Int32
            /// </summary>
            public Int32 AsInt()
            {
                return L9r.A9B(Value());
            }

            /// <summary>
            ///     Expected to be a UInt32
            /// </summary>
            public UInt32 AsUInt()
            {
                return L9r.D9O(Value());
            }

            /// <summary>
            ///     Expected to be a decimal
            /// </summary>
            public Decimal AsDecimal()
            {
                return L9r.e9m(Value());
            }

            /// <summary>
            ///     Expected to be an IntPtr
            /// </summary>
            public IntPtr AsIntPtr()
            {
                return L9r.ToIntPtr(Value());
            }

            public override String ToString()
            {
                return "Count: " + Args.Count + ", First: " + Value() + "";
            }
        }
    }
}
