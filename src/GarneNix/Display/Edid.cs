/*
 * Parses and validates a 128-byte display identification block and exposes its fields. The
 * constructor checks input length, header, checksum and version, then builds
 * BasicDisplayParameters, so the accessors can assume the data passed those checks. Accessors read
 * fixed offsets from the wrapped _data on each call. Descriptors, extensions and timings are
 * produced lazily by iterators. Equality and hashing depend only on the first 128 bytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BnLs;
using cEh6;
using InH5;
using oEJP;
using QIP;
using TEJe;
using uEhR;
using vyB;
using XE7s;

namespace GarneNix.Display {
	/// <summary>
	/// Display identification block: header, version, maker data, timings and extension blocks.
	/// </summary>
	public class Edid : IEquatable<Edid> {
		static Edid() {
			Header = new byte[] { 0, 255, 255, 255, 255, 255, 255, 0 };
		}

		/// <summary>
		/// Standard header bytes: 00 FF FF FF FF FF FF 00.
		/// </summary>
		private static readonly byte[] Header;

		/// <summary>
		/// Raw data block.
		/// </summary>
		private readonly SEOP.SEOG _data;
		/// <summary>
		/// Built last in the constructor, only after every check passes, and given a reference to
		/// this instance; GetDetails returns it unchanged.
		/// </summary>
		private readonly BasicDisplayParameters _details;

		/// <summary>
		/// Wraps the given bytes and validates length, header, checksum and version.
		/// </summary>
		public Edid(byte[] data) {
			if (data.Length < 128) {
				throw new Exception(AnHh.KnQX(-335452966 ^ -918603665 ^ BnLs.inLf.pn4Q.YnLz));
			}

			_data = new SEOP.SEOG(data);

			if (!_data.wE7l(0, 8).SequenceEqual(Header))
				throw new Exception(AnHh.KnQX(181262066 >> 3 ^ 1244419315 ^ BnLs.inLf.pn4Q.Bn4X));

			// The first 128 bytes must sum to a multiple of 256; e.g. a sum of 512 passes, 513
			// throws.
			if (_data.zE7j().Take(128).Aggregate(0, (i, b) => (i + b) % 256) > 0)
				throw new Exception(AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1266827984 ^ BnLs.inLf.pn4Q.anLi));

			// Only major version 1 with a nonzero minor is accepted, so 1.3 passes while 2.0 and
			// 1.0 throw.
			if (GetVersion().Major != 1)
				throw new Exception(AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1229741509 ^ BnLs.inLf.pn4Q.RnLJ));

			if (GetVersion().Minor == 0)
				throw new Exception(AnHh.KnQX(~-1843635351 ^ 244053558 ^ BnLs.inLf.pn4Q.LnLm));

			_details = new BasicDisplayParameters(this, _data);
		}

		/// <summary>
		/// Iterates through the four 18-byte descriptor blocks.
		/// </summary>
		public IEnumerable<nEJp> GetDescriptors() {
			// Offsets 54, 72, 90 and 108 give the four descriptors; null results from nEJp.oEJa
			// are skipped.
			for (int offset = 54; offset < 126; offset += 18) {
				var descriptor = nEJp.oEJa(this, _data, offset);

				if (descriptor != null)
					yield return descriptor;
			}
		}

		public BasicDisplayParameters GetDetails() {
			return _details;
		}

		/// <summary>
		/// Reads version from bytes 18-19. Major.Minor.
		/// </summary>
		public Version GetVersion() {
			return new Version(_data.nEOz(18), _data.nEOz(19));
		}

		/// <summary>
		/// Extension blocks, 128 bytes each, following the base block.
		/// </summary>
		public IEnumerable<aEJG> GetExtensions() {
			// The count is reread from byte 126 on each pass; extension i starts at i*128, so the
			// first follows the base block.
			for (int i = 1; i <= GetExtensionCount(); i++) {
				var extension = aEJG.rEJb(this, _data, i * 128);

				if (extension != null)
					yield return extension;
			}
		}

		public DateTime GetManufactureDate() {
			// Finds the Thursday of the week holding January 1 and counts weeks from it. If
			// January 1 is a Wednesday, a is 1 and h is the next day; that Thursday is in week 1,
			// so w drops by one. Week 10 then lands 63 days later, and moving back 3 days gives
			// its Monday.
			var y = new DateTime((int)ManufactureYear, 1, 1);
			var a = 4 - (int)y.DayOfWeek;

			var h = y.AddDays(a);
			var k = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(h, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

			var w = ManufactureWeek;

			if (k == 1)
				w--;

			var d = h.AddDays(w * 7);

			return d.AddDays(-3);
		}

		public string GetManufacturerId() {
			var b = GetManufacturerCode();
			// Swaps the two bytes, then unpacks three 5-bit letters, 1 meaning 'A'; e.g. 0x4304
			// becomes 0x0443, whose fields 1, 2, 3 give "ABC".
			b = ((b & 0xFF00) >> 8) | ((b & 0xFF) << 8);

			var c = (char)(65 + ((b & 0x1F) - 1));
			var d = Convert.ToChar(65 + (((b >> 5) & 0x1F) - 1));
			var e = Convert.ToChar(65 + (((b >> 10) & 0x1F) - 1));

			return $"{e}{d}{c}";
		}

		public uint GetManufacturerCode() {
			return (uint)_data.IE7I(8, 0, 16);
		}

		public uint ManufactureWeek {
			get {
				byte a = _data.nEOz(16);
				// A zero week throws, so ManufactureYear, which reads this first, throws as well.
				if (a == 0) {
					throw new Exception(AnHh.KnQX(-364667116 >> 3 ^ -564961900 ^ BnLs.inLf.pn4Q.Pn46));
				}

				return a;
			}
		}

		public uint ManufactureYear {
			get {
				if (ManufactureWeek > 0) {
					return ReadManufactureYear();
				}

				throw new Exception(AnHh.KnQX(2128409294 ^ 1985296677 ^ BnLs.inLf.pn4Q.NnL8));
			}
		}

		public uint GetExtensionCount() {
			return _data.nEOz(126);
		}

		public uint GetProductCode() {
			return (uint)_data.IE7I(10, 0, 16);
		}

		public uint ReadManufactureYear() {
			// The stored byte is an offset from 1990; e.g. 30 gives 2020.
			return _data.nEOz(17) + 1990u;
		}

		public uint SerialNumber => (uint)_data.IE7I(12, 0, 32);

		/// <summary>
		/// Established timings followed by the standard timings.
		/// </summary>
		public IEnumerable<fEhY> GetTimings() {
			var established = (hEh9)(uint)_data.IE7I(35, 0, 24);

			// Yields one timing for each hEh9 value whose flag is set in the 24 bits read at
			// offset 35.
			foreach (Enum item in Enum.GetValues(typeof(hEh9))) {
				if (established.HasFlag(item)) {
					yield return new zE7C.eE7D((hEh9)item);
				}
			}

			for (int offset = 38; offset < 54; offset += 2) {
				// 257 (0x0101) marks an unused slot and is skipped.
				if (_data.IE7I(offset, 0, 16) == 257)
					continue;

				var width = _data.IE7I(offset, 0, 8);
				var refresh = _data.IE7I(offset + 1, 0, 6);
				var aspect = (int)_data.IE7I(offset + 1, 6, 2);

				// Before version 1.3, aspect code 0 is replaced by -1 before the cast to xIG.
				if (GetVersion() < new Version(1, 3) && aspect == 0)
					aspect = -1;

				// Width is (byte+31)*8, so 129 gives 1280; refresh is the low six bits plus 60;
				// aspect comes from the top two bits.
				yield return new OEhX.LEhd(((uint)width + 31u) * 8u, (xIG)aspect, (uint)refresh + 60u);
			}
		}

		public bool Equals(Edid a) {
			if (ReferenceEquals(a, null)) {
				return false;
			}

			if (ReferenceEquals(this, a)) {
				return true;
			}

			// Confronta i primi 128 byte
			return _data.wE7l(0, 128).SequenceEqual(a._data.wE7l(0, 128));
		}

		// Operatori di uguaglianza
		public static bool operator ==(Edid a, Edid b) {
			// The static object.Equals treats two nulls as equal and one null as unequal;
			// otherwise it calls the override.
			return Equals(a, b);
		}

		public static bool operator !=(Edid a, Edid b) {
			return !Equals(a, b);
		}

		public override bool Equals(object a) {
			if (a == null) {
				return false;
			}

			if (ReferenceEquals(this, a)) {
				return true;
			}

			// Requires an exact type match, so an instance of a derived type never equals a base
			// instance.
			if (a.GetType() != GetType()) {
				return false;
			}

			return Equals((Edid)a);
		}

		public override int GetHashCode() {
			// Hashes the same 128 bytes that Equals compares, using seed 17 and multiplier 31, so
			// equal blocks hash alike.
			return _data?.wE7l(0, 128).Aggregate(17, (h, b) => unchecked(h * 31 + b)) ?? 0;
		}

		public override string ToString() {
			// Joins the manufacturer ID, formatted product code, two-part version and formatted
			// serial, with string pieces between them.
			return $"{GetManufacturerId()}{xys.hyK(GetProductCode(), null)}{AnHh.KnQX(-683474306 ^ -1204619102 ^ BnLs.inLf.pn4Q.anLK)}{GetVersion().ToString(2)}{AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1466907347 ^ BnLs.inLf.pn4Q.Vn44)}{xys.hyK(SerialNumber, null)}";
		}
	}
}
