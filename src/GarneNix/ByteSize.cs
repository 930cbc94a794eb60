/*
 * Holds a non-negative byte count as a decimal and converts it to whole or exact kilobytes,
 * megabytes, gigabytes and terabytes, with formatted strings for each. The From factories multiply
 * by fixed powers of 1024, while the Get methods divide by the chosen unit base. ToReadableString
 * picks the largest unit the count reaches, and comparison and equality go by the stored value
 * alone.
 */
using System;
using System.Globalization;

namespace GarneNix
{
	/// <summary>
	/// Represents a count of bytes.
	/// </summary>
	public partial class ByteSize : IComparable, IComparable<ByteSize>
	{
		readonly decimal value;
		/// <summary>
		/// Static and shared by all instances; this class only reads it, through IsCachedNull and
		/// GetCached.
		/// </summary>
		internal static ByteSize Cached;

		/// <summary>
		/// Each access builds a new instance, so compare with == or Equals, which go by value, not
		/// ReferenceEquals.
		/// </summary>
		public static ByteSize Empty => new ByteSize(0);

		public static ByteSize MinValue => new ByteSize(decimal.MinValue);

		public static ByteSize MaxValue => new ByteSize(decimal.MaxValue);

		public static ByteSize FromBytes(decimal bytes)
		{
			return new ByteSize(bytes);
		}

		/// <summary>
		/// Kilobytes
		/// </summary>
		public static ByteSize FromKilobytes(decimal kilobytes)
		{
			return new ByteSize(kilobytes * 1024);
		}

		/// <summary>
		/// Megabytes
		/// </summary>
		public static ByteSize FromMegabytes(decimal megabytes)
		{
			return new ByteSize(megabytes * 1024 * 1024);
		}

		/// <summary>
		/// Gigabytes
		/// </summary>
		public static ByteSize FromGigabytes(decimal gigabytes)
		{
			return new ByteSize(gigabytes * 1024 * 1024 * 1024);
		}

		/// <summary>
		/// Terabytes
		/// </summary>
		public static ByteSize FromTerabytes(decimal terabytes)
		{
			// Decimal multiplication throws OverflowException when the product leaves the decimal
			// range, so very large inputs fail here rather than saturating.
			return new ByteSize(terabytes * 1024 * 1024 * 1024 * 1024);
		}


		/// <summary>
		/// Larger than zero
		/// </summary>
		public bool IsPositive => value > 0;


		ByteSize(decimal bytes)
		{
			// Negative inputs, decimal.MinValue among them, are clamped to zero, so no instance
			// ever holds a negative count.
			value = bytes >= 0 ? bytes : 0;
		}

		/// <summary>
		/// The explicit decimal-to-long conversion drops any fraction and throws OverflowException
		/// for values outside the long range.
		/// </summary>
		public long Bytes => (long)value;

		public decimal ExactBytes => value;

		public string ToBytesString(NumberFormatInfo numberFormat = null)
		{
			return G3e.r3p.O3q(Bytes, "", true, numberFormat);
		}

		public override string ToString() => ToBytesString();

		public long GetKilobytes(UnitBase unitBase = UnitBase.Binary) => (long)GetExactKilobytes(unitBase);

		public decimal GetExactKilobytes(UnitBase unitBase = UnitBase.Binary)
		{
			// Divides by the enum's numeric value, so the chosen UnitBase alone sets the divisor.
			return ExactBytes / (decimal)unitBase;
		}

		public string ToKilobytesString(UnitBase unitBase = UnitBase.Binary, NumberFormatInfo numberFormat = null)
		{
			return wOB.SOs.eOO(GetExactKilobytes(unitBase), 1, "", false, true, numberFormat);
		}

		public long GetMegabytes(UnitBase unitBase = UnitBase.Binary)
		{
			return (long)GetExactMegabytes(unitBase);
		}

		public decimal GetExactMegabytes(UnitBase unitBase = UnitBase.Binary)
		{
			return ExactBytes / (decimal)unitBase / (decimal)unitBase;
		}

		public string ToMegabytesString(UnitBase unitBase = UnitBase.Binary, NumberFormatInfo numberFormat = null)
		{
			return wOB.SOs.eOO(GetExactMegabytes(unitBase), 2, "", false, true, numberFormat);
		}

		public long GetGigabytes(UnitBase unitBase = UnitBase.Binary)
		{
			return (long)GetExactGigabytes(unitBase);
		}

		public decimal GetExactGigabytes(UnitBase unitBase = UnitBase.Binary)
		{
			return ExactBytes / (decimal)unitBase / (decimal)unitBase / (decimal)unitBase;
		}

		public string ToGigabytesString(UnitBase unitBase = UnitBase.Binary, NumberFormatInfo numberFormat = null)
		{
			return wOB.SOs.eOO(GetExactGigabytes(unitBase), 3, "", false, true, numberFormat);
		}

		public long GetTerabytes(UnitBase unitBase = UnitBase.Binary)
		{
			return (long)GetExactTerabytes(unitBase);
		}

		public decimal GetExactTerabytes(UnitBase unitBase = UnitBase.Binary)
		{
			return ExactBytes / (decimal)unitBase / (decimal)unitBase / (decimal)unitBase / (decimal)unitBase;
		}

		public string ToTerabytesString(UnitBase unitBase = UnitBase.Binary, NumberFormatInfo numberFormat = null)
		{
			return wOB.SOs.eOO(GetExactTerabytes(unitBase), 4, "", false, true, numberFormat);
		}


		/// <summary>
		/// B, KB, MB, GB, TB
		/// </summary>
		public string ToReadableString(UnitBase unitBase = UnitBase.Binary, NumberFormatInfo numberFormat = null)
		{
			// The thresholds are always powers of 1024 compared against the truncated Bytes,
			// whatever unitBase is. For 1536 bytes, the tests against 1 TB, 1 GB and 1 MB
			// (1048576) fail and the 1024 test passes, so the kilobyte string is returned.
			if (Bytes >= FromTerabytes(1).Bytes) return ToTerabytesString(unitBase, numberFormat);
			if (Bytes >= FromGigabytes(1).Bytes) return ToGigabytesString(unitBase, numberFormat);
			if (Bytes >= FromMegabytes(1).Bytes) return ToMegabytesString(unitBase, numberFormat);
			if (Bytes >= FromKilobytes(1).Bytes) return ToKilobytesString(unitBase, numberFormat);

			return ToBytesString(numberFormat);
		}

		/// <summary>
		/// A null or a non-ByteSize argument becomes null through as, and CompareTo then returns 1.
		/// </summary>
		public int CompareTo(object obj) => CompareTo(obj as ByteSize);

		public int CompareTo(ByteSize? other)
		{
			if (other == null)
				return 1;

			return value.CompareTo(other.value);
		}

		public static bool operator ==(ByteSize? left, ByteSize? right)
		{
			// If both are null, or both are same instance, return true.
			if (ReferenceEquals(left, right)) return true;

			// If one is null, but not both, return false.
			if (((object)left == null) || ((object)right == null)) return false;

			// Return true if the fields match:
			return left.value == right.value;
		}

		public static bool operator !=(ByteSize? left, ByteSize? right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			var other = obj as ByteSize;
			// Uses the overloaded ==, which handles null without touching value.
			if (other == (ByteSize?)null)
				return false;
			return value == other.value;
		}

		public bool Equals(ByteSize? other)
		{
			if ((object)other == null)
				return false;
			else
				return object.Equals(value, other.value);
		}

		/// <summary>
		/// Hashes the same decimal that equality compares, so equal instances give equal hash
		/// codes.
		/// </summary>
		public override int GetHashCode() => value.GetHashCode();

		internal static bool IsCachedNull()
		{
			return (object)Cached == null;
		}

		internal static ByteSize GetCached()
		{
			return Cached;
		}
	}
}
