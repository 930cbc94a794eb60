/*
 * Exposes one display-description block as typed queries over a shared SEOP.SEOG buffer, with the
 * GarneNix.Display.Edid owner consulted only for its version. Most queries call IsDigital first
 * and throw when the other signal mode is in effect, so callers should branch on IsDigital before
 * using mode-specific getters. Equality and hashing both work on the same wE7l(20, 15) byte
 * sequence, so they agree with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace XE7s
{
    public class BasicDisplayParameters : IEquatable<BasicDisplayParameters>
    {
        private readonly GarneNix.Display.Edid _edid;
        private readonly SEOP.SEOG _data;

        /// <summary>
        /// Both references are stored as given without checks; with a null _data every query that
        /// reads it fails, while GetHashCode returns 0.
        /// </summary>
        internal BasicDisplayParameters(GarneNix.Display.Edid edid, SEOP.SEOG data)
        {
            _edid = edid;
            _data = data;
        }

        /// <summary>
        /// Reads the same (24, 3, 2) field as GetDigitalDisplayType but casts it to the analog
        /// enum, so it is valid only when IsDigital is false and throws otherwise.
        /// </summary>
        public oEhC.mEhD GetAnalogDisplayType()
        {
            if (!IsDigital())
            {
                return (oEhC.mEhD)_data.IE7I(24, 3, 2);
            }
            throw new Exception("Invalid NumberType");
        }

        public bE7Y.bE7c GetChromaticity()
        {
            return new bE7Y.bE7c(_data);
        }

        public PEhf.eEhN GetDigitalDisplayType()
        {
            if (!IsDigital())
            {
                throw new Exception("Invalid NumberType");
            }
            return (PEhf.eEhN)_data.IE7I(24, 3, 2);
        }

        public double GetGamma()
        {
            // Example: a stored 120 gives (120 + 100) / 100.0 = 2.2, while 255 is rejected and
            // throws.
            byte b = _data.nEOz(23);
            if (b == 255)
            {
                throw new Exception("Pace is not scaled");
            }
            return (b + 100) / 100.0;
        }

        public double GetDiagonalInches()
        {
            // Both size getters throw when IsScreenSizeUndefined is true, so this method fails in
            // that case too.
            double d = GetHorizontalSize() * 0.393701;
            double d2 = GetVerticalSize() * 0.393701;
            // Rounds to the nearest half: sizes 60 and 34 give about 23.62 and 13.39, a hypotenuse
            // near 27.15, doubled 54.3, rounded 54, result 27.0. Math.Round's default
            // round-to-even rule decides exact midpoints.
            return Math.Round(Math.Sqrt(Math.Pow(d, 2.0) + Math.Pow(d2, 2.0)) * 2.0) / 2.0;
        }

        public bool IsActiveOffSupported()
        {
            return _data.JEOb(24, 5);
        }

        /// <summary>
        /// Throws for digital displays, like the other sync and serration queries that read offset
        /// 20.
        /// </summary>
        public bool IsBlankToBlack()
        {
            if (IsDigital())
            {
                throw new Exception("NumberType is USX");
            }
            return _data.JEOb(20, 4);
        }

        public bool IsCompositeSyncSupported()
        {
            if (IsDigital())
            {
                throw new Exception("NumberType is not 2D");
            }
            return _data.JEOb(20, 2);
        }

        public bool IsContinuousFrequency()
        {
            return _data.JEOb(24, 0);
        }

        /// <summary>
        /// Shares the (20, 0) query with IsSerrationSupported; which meaning applies depends on
        /// IsDigital, and each of the two methods throws in the other mode.
        /// </summary>
        public bool IsDigitalInterfaceBitSet()
        {
            if (!IsDigital())
            {
                throw new Exception("NumberType is not MSX");
            }
            return _data.JEOb(20, 0);
        }

        public bool IsDigital()
        {
            return _data.JEOb(20, 7);
        }

        public bool IsPreferredTimingIncluded()
        {
            // From version 1.3 on this returns true without reading the flag; before that, the
            // (24, 1) flag decides.
            if (_edid.GetVersion() >= new Version(1, 3))
            {
                return true;
            }
            return _data.JEOb(24, 1);
        }

        public bool IsNativeFormatPreferred()
        {
            // Reuses the (24, 1) flag that IsPreferredTimingIncluded reads for older versions;
            // below 1.3 the answer is always false.
            if (_edid.GetVersion() < new Version(1, 3))
            {
                return false;
            }
            return _data.JEOb(24, 1);
        }

        /// <summary>
        /// True when either size value is zero, so a zero width with a nonzero height still counts
        /// as undefined.
        /// </summary>
        public bool IsScreenSizeUndefined()
        {
            if (_data.nEOz(21) != 0)
            {
                return _data.nEOz(22) == 0;
            }
            return true;
        }

        public bool IsSeparateSyncSupported()
        {
            if (IsDigital())
            {
                throw new Exception("NumberType is USX");
            }
            return _data.JEOb(20, 3);
        }

        public bool IsStandardSrgb()
        {
            return _data.JEOb(24, 2);
        }

        public bool IsStandbySupported()
        {
            return _data.JEOb(24, 7);
        }

        public bool IsSuspendSupported()
        {
            return _data.JEOb(24, 6);
        }

        public bool IsSyncOnGreenSupported()
        {
            if (!IsDigital())
            {
                return _data.JEOb(20, 1);
            }
            throw new Exception("NumberType is not 1D");
        }

        public bool IsSerrationSupported()
        {
            if (IsDigital())
            {
                throw new Exception("NumberType is not MSX");
            }
            return _data.JEOb(20, 0);
        }

        public uint GetVerticalSize()
        {
            // Because of this guard, neither size getter can return zero.
            if (IsScreenSizeUndefined())
            {
                throw new Exception("Invalid minor axis");
            }
            return _data.nEOz(22);
        }

        public uint GetHorizontalSize()
        {
            if (IsScreenSizeUndefined())
            {
                throw new Exception("Invalid major axis");
            }
            return _data.nEOz(21);
        }

        /// <summary>
        /// Only analog displays have this field; digital ones throw.
        /// </summary>
        public GEhA.WEh0 GetSignalLevel()
        {
            if (!IsDigital())
            {
                return (GEhA.WEh0)_data.IE7I(20, 5, 2);
            }
            throw new Exception("Invalid super type");
        }

        /// <summary>
        /// Compares only the wE7l(20, 15) byte sequences; _edid is ignored, so parameters from
        /// different Edid objects with equal bytes are equal.
        /// </summary>
        public bool Equals(BasicDisplayParameters? other)
        {
            if ((object?)other == null)
            {
                return false;
            }
            if ((object)this == other)
            {
                return true;
            }
            return ((IEnumerable<byte>)_data.wE7l(20, 15)).SequenceEqual((IEnumerable<byte>)other._data.wE7l(20, 15));
        }

        public static bool operator ==(BasicDisplayParameters? left, BasicDisplayParameters? right)
        {
            // object.Equals handles null on either side before calling the overridden Equals.
            return object.Equals(left, right);
        }

        public static bool operator !=(BasicDisplayParameters? left, BasicDisplayParameters? right)
        {
            return !object.Equals(left, right);
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((object)this == obj)
            {
                return true;
            }
            // Requires the exact runtime type, so a subclass instance never equals a base instance
            // through this overload.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((BasicDisplayParameters?)obj);
        }

        /// <summary>
        /// Hashes the same bytes that Equals compares, so equal objects get equal hashes; a null
        /// _data or a null byte result yields 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (_data == null)
            {
                return 0;
            }
            IEnumerable<byte>? bytes = (IEnumerable<byte>?)_data.wE7l(20, 15);
            if (bytes == null)
            {
                return 0;
            }
            HashCode hash = new HashCode();
            foreach (byte value in bytes)
            {
                hash.Add(value);
            }
            return hash.ToHashCode();
        }

        public override string ToString()
        {
            string[] array = new string[5];
            // Builds a string such as "USX-F5-" followed by the type name; the type getter is
            // chosen by IsDigital, so neither getter throws here.
            array[0] = IsDigital() ? "USX" : "2D";
            array[1] = "-";
            array[2] = (IsScreenSizeUndefined() ? "F3" : "F5");
            array[3] = "-";
            array[4] = (IsDigital() ? GetDigitalDisplayType().ToString() : GetAnalogDisplayType().ToString());
            return string.Concat(array);
        }
    }
}
