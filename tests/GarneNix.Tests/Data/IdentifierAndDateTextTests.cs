/*
 * Checks that GuidFactory makes time-based GUIDs that carry their moment, and random ones
 * otherwise; that a GUID check accepts only standard layouts; and how a date formatter writes
 * month names.
 */
using System;
using System.Globalization;
using Identifiers;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Data
{
    public class IdentifierAndDateTextTests
    {
        /// <summary>
        /// Guid.ToByteArray stores the third group little-endian, so byte 7 holds its high byte,
        /// and the top four bits of that byte are the version.
        /// </summary>
        private static int Version(Guid guid) => guid.ToByteArray()[7] >> 4;

        [Fact]
        public void GuidForAMoment_IsTimeBased_AndCarriesTheMomentBack()
        {
            var moment = new DateTime(2024, 3, 5, 14, 7, 9, 123, DateTimeKind.Utc);

            Guid guid = GuidFactory.CreateGuid(moment);

            byte[] b = guid.ToByteArray();
            // Rebuilds the 60-bit timestamp from the low 12 bits of bytes 6–7, then bytes 4–5,
            // then bytes 0–3; the mask 0x0FFF drops the version bits.
            long ticks = ((long)(BitConverter.ToUInt16(b, 6) & 0x0FFF) << 48) | ((long)BitConverter.ToUInt16(b, 4) << 32) | BitConverter.ToUInt32(b, 0);
            Assert.Equal(1, Version(guid));
            // The top two bits of byte 8 must be 10, the standard variant.
            Assert.Equal(0x80, b[8] & 0xC0);
            Assert.Equal(moment, new DateTime(1582, 10, 15, 0, 0, 0, DateTimeKind.Utc).AddTicks(ticks));
        }

        [Fact]
        public void GuidWithoutAMoment_IsRandom_AndMinValueCountsAsNoMoment()
        {
            Assert.Equal(4, Version(GuidFactory.CreateGuid()));
            Assert.Equal(4, Version(GuidFactory.CreateGuid(DateTime.MinValue)));
        }

        [Fact]
        public void GuidCheck_TakesOnlyRfcLayouts()
        {
            Assert.True(ehG.zho.ehP(Guid.NewGuid()));
            Assert.False(ehG.zho.ehP(Guid.Empty));
            // Version 7 with variant bits 11 is refused.
            Assert.False(ehG.zho.ehP(new Guid("00000000-0000-7000-c000-000000000000")));
        }

        [Fact]
        public void DateText_WritesTheMonthAsAWord_WithOrWithoutYearAndTime()
        {
            // The flag is static and shared, so its value is saved here and restored in finally.
            bool before = jOF.UOg.eOf;
            try
            {
                jOF.UOg.eOf = false;
                var date = new DateTime(2024, 3, 5, 14, 7, 0);

                Assert.Equal("March 5, 2024", jOF.UOg.QO4(date, CultureInfo.InvariantCulture, DateFormattingFormatEnum.MonthDayYearWords, DateFormattingModeEnum.Day, DayOfWeekOptionEnum.None, false, true));
                Assert.Equal("March 5 14:07", jOF.UOg.QO4(date, CultureInfo.InvariantCulture, DateFormattingFormatEnum.MonthDayYearWords, DateFormattingModeEnum.Day, DayOfWeekOptionEnum.None, true, false));

                jOF.UOg.eOf = true;
                // With the flag set, the current day is written as a word instead of a date.
                Assert.Equal("Today", jOF.UOg.QO4(DateTime.Now, CultureInfo.InvariantCulture, DateFormattingFormatEnum.MonthDayYearWords, DateFormattingModeEnum.Day, DayOfWeekOptionEnum.None, false, true));
            }
            finally
            {
                jOF.UOg.eOf = before;
            }
        }
    }
}
