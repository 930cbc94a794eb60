/*
 * Checks the CSV writer in both field modes and when saved to disk, the byte-size unit
 * conversions, and the date helpers that build runs of days, months or years and guess the
 * interval of a list of dates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ClientTools;
using GarneNix;
using rRS;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Data
{
    public class DataFormatTests
    {
        [Fact]
        public void Csv_QuotesFieldsAndDoublesQuotes_OrDropsLineBreaksWithoutQuotes()
        {
            // Standard mode wraps every field in quotes, the header included, and doubles any
            // quote inside, so each quote in the filename becomes two.
            var doc = new CsvDoc(CsvDoc.CsvDataFieldSanitizationMode.Standard, new[] { "File", "Hash" }, ",");
            doc.AddRowFields("a \"b\".txt", "D41D");
            Assert.Equal("\"File\",\"Hash\"" + Environment.NewLine + "\"a \"\"b\"\".txt\",\"D41D\"" + Environment.NewLine, doc.MyCsvText());

            // With a null header no header line is written. In this mode the line break is removed
            // from the field instead of being quoted.
            var plain = new CsvDoc(CsvDoc.CsvDataFieldSanitizationMode.NoQuotes, null, ";");
            plain.AddRowField("two\r\nlines");
            plain.AddRowField("x");
            // The text is refused while a row is still open, so EndRow must come before it is
            // read.
            Assert.Throws<Exception>(() => plain.MyCsvText());
            plain.EndRow();
            Assert.Equal("twolines;x" + Environment.NewLine, plain.MyCsvText());
        }

        [Fact]
        public void Csv_SavedFile_HoldsTheText()
        {
            string path = Path.Combine(Path.GetTempPath(), "data-csv-" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                var doc = new CsvDoc(CsvDoc.CsvDataFieldSanitizationMode.Standard, new[] { "A" }, ",");
                doc.destUsersDocToFile(path);
                Assert.Equal("\"A\"" + Environment.NewLine, File.ReadAllText(path, Encoding.UTF8));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ByteSize_DividesByTheUnitBase_OncePerUnit()
        {
            // 3 × 1024 × 1024 = 3,145,728 bytes: one division by 1024 gives 3072 KB and two give 3
            // MB, while the decimal base divides by 1000 and keeps the fraction, 3145.728.
            ByteSize size = ByteSize.FromBytes(3 * 1024 * 1024);
            Assert.Equal(3072, size.GetKilobytes());
            Assert.Equal(3, size.GetMegabytes());
            Assert.Equal(3145.728m, size.GetExactKilobytes(UnitBase.Decimal));
            Assert.Equal("3,145,728", size.ToBytesString());
            Assert.Equal("3,072", size.ToKilobytesString());
        }

        [Fact]
        public void EstimatedInterval_UsesTheAverageGap_WithTwentyPercentBands()
        {
            var start = new DateTime(2024, 1, 1);
            // Null and a single date both give Unknown, since neither has a gap between dates.
            Assert.Equal(DateIntervalEnum.Unknown, DateTimeTools.GetEstimatedIntervalForGivenDates(null));
            Assert.Equal(DateIntervalEnum.Unknown, DateTimeTools.GetEstimatedIntervalForGivenDates(new List<DateTime> { start }));
            Assert.Equal(DateIntervalEnum.Daily, DateTimeTools.GetEstimatedIntervalForGivenDates(DateTimeTools.GetDays(2024, 2, 27, 5)));
            // These dates are out of order and still read as weekly, so the gap does not come from
            // the list order.
            Assert.Equal(DateIntervalEnum.Weekly, DateTimeTools.GetEstimatedIntervalForGivenDates(new List<DateTime> { start.AddDays(14), start, start.AddDays(7) }));
            // Starting in November, the four months have gaps of 30, 31 and 31 days, which average
            // just under 31.
            Assert.Equal(DateIntervalEnum.Monthly, DateTimeTools.GetEstimatedIntervalForGivenDates(DateTimeTools.GetMonths(2023, 11, 4)));
            Assert.Equal(DateIntervalEnum.Quarterly, DateTimeTools.GetEstimatedIntervalForGivenDates(new List<DateTime> { start, start.AddMonths(3), start.AddMonths(6) }));
            Assert.Equal(DateIntervalEnum.Yearly, DateTimeTools.GetEstimatedIntervalForGivenDates(DateTimeTools.GetYears(2020, 3)));
            // A single gap of three days is near neither a day nor a week, so no interval is
            // guessed.
            Assert.Equal(DateIntervalEnum.Unknown, DateTimeTools.GetEstimatedIntervalForGivenDates(new List<DateTime> { start, start.AddDays(3) }));
        }

        [Fact]
        public void DateLists_RollOverMonthAndYearEnds()
        {
            // Runs of days cross the leap day into the next month, and runs of months cross into
            // the next year; a count of zero gives an empty list.
            Assert.Equal(new[] { new DateTime(2024, 2, 28), new DateTime(2024, 2, 29), new DateTime(2024, 3, 1) }, DateTimeTools.GetDays(2024, 2, 28, 3));
            Assert.Equal(new[] { new DateTime(2023, 12, 1), new DateTime(2024, 1, 1) }, DateTimeTools.GetMonths(2023, 12, 2));
            Assert.Empty(DateTimeTools.GetYears(2020, 0));
        }
    }
}
