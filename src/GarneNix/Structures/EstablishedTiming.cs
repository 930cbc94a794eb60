/*
 * Wraps one hEh9 timing value and derives its width, height and refresh frequency from fixed
 * lookup switches, so the value itself is the only stored state. Equality works on two levels:
 * against another EstablishedTiming only the timing values are compared, while against any other
 * fEhY the derived width, height and frequency are compared. The == and != operators and
 * Equals(object) all lead into these overloads, and ToString builds its text from the same derived
 * properties.
 */
using System;
using cEh6;
using uEhR;
using vyB;

namespace GarneNix.Structures
{
    public class EstablishedTiming : fEhY, IEquatable<fEhY>, IEquatable<EstablishedTiming>
    {
        /// <summary>
        /// Every property, the hash code and equality are computed from this one field, and it
        /// cannot change after construction.
        /// </summary>
        private readonly hEh9 timing;

        internal EstablishedTiming(hEh9 timing)
        {
            this.timing = timing;
        }

        public hEh9 Timing => timing;

        /// <summary>
        /// Only Timing1024X768At87HzInterlaced sets this flag; it adds the marker in ToString and
        /// blocks cross-type equality in Equals(fEhY).
        /// </summary>
        public bool IsInterlaced => Timing == hEh9.Timing1024X768At87HzInterlaced;

        public bool Equals(EstablishedTiming other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Timing == other.Timing;
        }

        public bool Equals(fEhY other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Same runtime type: defer to the timing-value comparison, so two EstablishedTiming
            // instances never reach the dimension check below.
            if (other.GetType() == GetType())
            {
                return Equals((EstablishedTiming)other);
            }

            // A different fEhY type matches only on identical derived values; for example 800x600
            // at 60 against another implementation reporting 800, 600 and 60 passes this test.
            // These getters throw ArgumentOutOfRangeException when Timing is not one of their
            // listed cases.
            if (Width != other.Width || Height != other.Height || Frequency != other.Frequency)
            {
                return false;
            }

            // Only this instance's interlace flag is consulted, so the interlaced 1024x768 entry
            // never equals another type even with matching numbers.
            return !IsInterlaced;
        }

        /// <summary>
        /// Returns the rate in each value's name; several values share a rate, for example 60 for
        /// 640x480, 800x600 and 1024x768, so the number alone does not identify the timing.
        /// </summary>
        public uint Frequency
        {
            get
            {
                switch (Timing)
                {
                    case hEh9.Timing720X400At70Hz: return 70u;
                    case hEh9.Timing640X480At60Hz: return 60u;
                    case hEh9.Timing640X480At67Hz: return 67u;
                    case hEh9.Timing640X480At72Hz: return 72u;
                    case hEh9.Timing640X480At75Hz: return 75u;
                    case hEh9.Timing720X400At88Hz: return 88u;
                    case hEh9.Timing800X600At56Hz: return 56u;
                    case hEh9.Timing800X600At60Hz: return 60u;
                    case hEh9.Timing800X600At72Hz: return 72u;
                    case hEh9.Timing800X600At75Hz: return 75u;
                    case hEh9.Timing832X624At75Hz: return 75u;
                    case hEh9.Timing1024X768At60Hz: return 60u;
                    case hEh9.Timing1024X768At72Hz: return 72u;
                    case hEh9.Timing1024X768At75Hz: return 75u;
                    case hEh9.Timing1024X768At87HzInterlaced: return 87u;
                    case hEh9.Timing1152X870At75Hz: return 75u;
                    case hEh9.Timing1280X1024At75Hz: return 75u;
                    // A Timing value missing from these cases makes the getter throw rather than
                    // return a default; Height and Width follow the same rule.
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }

        public uint Height
        {
            get
            {
                switch (Timing)
                {
                    case hEh9.Timing720X400At70Hz: return 400u;
                    case hEh9.Timing720X400At88Hz: return 400u;
                    case hEh9.Timing800X600At56Hz: return 600u;
                    case hEh9.Timing800X600At60Hz: return 600u;
                    case hEh9.Timing800X600At72Hz: return 600u;
                    case hEh9.Timing800X600At75Hz: return 600u;
                    case hEh9.Timing832X624At75Hz: return 624u;
                    case hEh9.Timing640X480At60Hz: return 480u;
                    case hEh9.Timing640X480At67Hz: return 480u;
                    case hEh9.Timing640X480At72Hz: return 480u;
                    case hEh9.Timing640X480At75Hz: return 480u;
                    case hEh9.Timing1024X768At60Hz: return 768u;
                    case hEh9.Timing1024X768At72Hz: return 768u;
                    case hEh9.Timing1024X768At75Hz: return 768u;
                    case hEh9.Timing1024X768At87HzInterlaced: return 768u;
                    case hEh9.Timing1152X870At75Hz: return 870u;
                    case hEh9.Timing1280X1024At75Hz: return 1024u;
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }

        public uint Width
        {
            get
            {
                switch (Timing)
                {
                    case hEh9.Timing720X400At70Hz: return 720u;
                    case hEh9.Timing720X400At88Hz: return 720u;
                    case hEh9.Timing640X480At60Hz: return 640u;
                    case hEh9.Timing640X480At67Hz: return 640u;
                    case hEh9.Timing640X480At72Hz: return 640u;
                    case hEh9.Timing640X480At75Hz: return 640u;
                    case hEh9.Timing800X600At56Hz: return 800u;
                    case hEh9.Timing800X600At60Hz: return 800u;
                    case hEh9.Timing800X600At72Hz: return 800u;
                    case hEh9.Timing800X600At75Hz: return 800u;
                    case hEh9.Timing832X624At75Hz: return 832u;
                    case hEh9.Timing1024X768At60Hz: return 1024u;
                    case hEh9.Timing1024X768At72Hz: return 1024u;
                    case hEh9.Timing1024X768At75Hz: return 1024u;
                    case hEh9.Timing1024X768At87HzInterlaced: return 1024u;
                    case hEh9.Timing1152X870At75Hz: return 1152u;
                    case hEh9.Timing1280X1024At75Hz: return 1280u;
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Uses the static object.Equals, which returns true for two nulls, false when only one is
        /// null, and otherwise calls left.Equals(object).
        /// </summary>
        public static bool operator ==(EstablishedTiming left, EstablishedTiming right)
            => Equals(left, right);

        public static bool operator !=(EstablishedTiming left, EstablishedTiming right)
            => !Equals(left, right);

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // A non-fEhY object is never equal; an fEhY goes to the overload above, which handles
            // both the same-type and cross-type cases.
            return obj is fEhY other ? Equals(other) : false;
        }

        /// <summary>
        /// Hashes only the timing value's integer, so equal same-type instances share a hash.
        /// </summary>
        public override int GetHashCode()
            => (int)(uint)Timing;

        /// <summary>
        /// Produces width, "x", height, an optional " Interlaced" marker, then "@" and frequency,
        /// each number passed through xys.hyK; since the derived properties throw for unlisted
        /// timing values, this can too.
        /// </summary>
        public override string ToString()
            => $"{xys.hyK(Width, null)}x{xys.hyK(Height, null)}{(IsInterlaced ? " Interlaced" : "")}@{xys.hyK(Frequency, null)}";
    }
}
