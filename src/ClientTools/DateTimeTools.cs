/*
 * Static date helpers that build runs of consecutive days, month starts or year starts, count the
 * days, minutes or seconds in a month or year, and format a DateTime through the C runtime's
 * wcsftime by copying it into a tm struct. BuildFormat_ForPInvokeCRT rewrites a format string
 * through Replace80 and then a fixed, ordered chain of Replace calls.
 * GetEstimatedIntervalForGivenDates guesses the spacing of a date series with IsWithinMargin. The
 * class holds no fields; the only shared state is the process-wide CRT locale, which
 * SetDefaultLocale_ForPInvokeCRT changes and which later wcsftime calls read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ElvoRio;
using static ElvoRio.BFNativeStructs;
using InH5;

namespace ClientTools
{
    /// <summary>
    /// Abstract with only static members, so it is only used through the type name and is never
    /// instantiated.
    /// </summary>
    public abstract class DateTimeTools
    {
        /// <summary>
        /// 24 hours × 60 minutes = 1440.
        /// </summary>
        public const decimal MinutesPerDay = 1440;
        
        /// <summary>
        /// 24 × 60 × 60 = 86400.
        /// </summary>
        public const decimal SecondsPerDay = 86400;
        
        /// <summary>
        /// Twelve months in a calendar year.
        /// </summary>
        public const decimal MonthsPerYear = 12;
        
        [zcq.Gca]
        public static List<DateTime> GetDays(int year, int month, int day, int count)
        {
            // A zero or negative count gives an empty list instead of an exception.
            if (count < 1)
            {
                return new List<DateTime>();
            }

            var list = new List<DateTime>();

            // Throws ArgumentOutOfRangeException for an impossible start date such as February 30.
            // It is not caught here.
            DateTime date = new DateTime(year, month, day);
            for (int i = 0; i < count; i++)
            {
                // Keeps only the date part, so every entry is at midnight.
                list.Add(new DateTime(date.Year, date.Month, date.Day));
                // AddDays rolls over month and year ends. Example: 2024-02-28 with count 3 gives
                // Feb 28, Feb 29 and Mar 1. Stepping past DateTime.MaxValue throws.
                date = date.AddDays(1);
            }

            return list;
        }
        
        [zcq.Gca]
        public static List<DateTime> GetMonths(int year, int month, int count)
        {
            // A zero or negative count gives an empty list.
            if (count < 1)
            {
                return new List<DateTime>();
            }

            var list = new List<DateTime>();

            // The day is pinned to 1, so AddMonths never has to clamp a day such as the 31st to a
            // shorter month.
            DateTime date = new DateTime(year, month, 1);
            for (int i = 0; i < count; i++)
            {
                list.Add(new DateTime(date.Year, date.Month, 1));
                // Example: year 2023, month 11, count 3 gives 2023-11-01, 2023-12-01 and
                // 2024-01-01.
                date = date.AddMonths(1);
            }

            return list;
        }
        
        [zcq.Gca]
        public static List<DateTime> GetYears(int year, int count)
        {
            // A zero or negative count gives an empty list.
            if (count < 1)
            {
                return new List<DateTime>();
            }

            var list = new List<DateTime>();
            
            // Runs from year to year + count - 1. Example: 2022 with count 3 gives Jan 1 of 2022,
            // 2023 and 2024. A year outside 1–9999 makes the DateTime constructor throw.
            for (int i = year; i < year+count; i++)
            {
                list.Add(new DateTime(i, 1, 1));
            }

            return list;
        }
        
        [zcq.Gca]
        public static decimal GetDaysInMonth(int year, int month)
        {
            // DateTime.DaysInMonth throws for a month outside 1–12. The int result is widened to
            // decimal.
            return DateTime.DaysInMonth(year, month);
        }

        
        [zcq.Gca]
        public static decimal GetMinutesInMonth(int year, int month)
        {
            // Example: February 2024 has 29 days, and 29 × 1440 = 41760 minutes.
            return GetDaysInMonth(year, month) * 1440;
        }
        
        [zcq.Gca]
        public static decimal GetSecondsInMonth(int year, int month)
        {
            // Example: a 31-day month has 31 × 86400 = 2678400 seconds.
            return GetDaysInMonth(year, month) * 86400;
        }
        
        [zcq.Gca]
        public static decimal GetDaysInYear(int year)
        {
            // Both dates are at midnight, so the difference is a whole number of days: 364, or 365
            // in a leap year.
            var lastDayOfYear = new DateTime(year, 12, 31);
            var result = lastDayOfYear.Subtract(new DateTime(year, 1, 1));

            // Adds 1 so both Jan 1 and Dec 31 are counted. Example: 2024 gives 365 + 1 = 366; 2023
            // gives 365.
            return (decimal) result.TotalDays + 1;
        }
        
        [zcq.Gca]
        public static decimal GetMinutesInYear(int year)
        {
            // Example: a leap year gives 366 × 1440 = 527040 minutes.
            return GetDaysInYear(year) * 1440;
        }
        
        [zcq.Gca]
        public static decimal GetSecondsInYear(int year)
        {
            // Example: a common year gives 365 × 86400 = 31536000 seconds.
            return GetDaysInYear(year) * 86400;
        }

        [zcq.Gca]
        public static string BuildDateTimeString_ForPInvokeCRT(DateTime datetime, string formatCRT)
        {
            string output;

            try
            {
                // default() zeroes every field, so any tm member not set below stays 0.
                TM t = default(TM);

                t.tm_sec = datetime.Second;
                t.tm_min = datetime.Minute;
                t.tm_hour = datetime.Hour;
                t.tm_mday = datetime.Day;
                // tm months are zero-based. Example: March (3) becomes 2.
                t.tm_mon = datetime.Month - 1;
                // tm years count from 1900. Example: 2024 becomes 124.
                t.tm_year = datetime.Year - 1900;

                // Maps to the tm convention of 0 = Sunday through 6 = Saturday.
                switch (datetime.DayOfWeek)
                {
                    case System.DayOfWeek.Sunday:
                        t.tm_wday = 0;
                        break;
                    case System.DayOfWeek.Monday:
                        t.tm_wday = 1;
                        break;
                    case System.DayOfWeek.Tuesday:
                        t.tm_wday = 2;
                        break;
                    case System.DayOfWeek.Wednesday:
                        t.tm_wday = 3;
                        break;
                    case System.DayOfWeek.Thursday:
                        t.tm_wday = 4;
                        break;
                    case System.DayOfWeek.Friday:
                        t.tm_wday = 5;
                        break;
                    case System.DayOfWeek.Saturday:
                        t.tm_wday = 6;
                        break;
                }

                // tm_yday is zero-based. Example: January 1 becomes 0 and December 31 of a leap
                // year becomes 365.
                t.tm_yday = datetime.DayOfYear - 1;

                // IsDaylightSavingTime uses the local time zone's rules for this DateTime to
                // decide the tm_isdst flag.
                if (datetime.IsDaylightSavingTime())
                {
                    t.tm_isdst = 1;
                }
                else
                {
                    t.tm_isdst = 0;
                }

                // The capacity is passed as wcsftime's maximum size, which includes the
                // terminating null. Formatted text must fit in 100 wide characters.
                StringBuilder sb = new StringBuilder(100);
                // wcsftime names and formats fields according to the current CRT locale, which
                // SetDefaultLocale_ForPInvokeCRT can set.
                BFNativeMethods.wcsftime(sb, (UInt32)sb.Capacity, formatCRT, ref t);

                output = EVDADOR.StringBuilderExtensions.MZe(sb);
            }
            catch (Exception ex)
            {
                // The exception goes to dITI.wITl.VITc with these mode and level values, and the
                // caller receives an empty string rather than an exception.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                output = "";
            }

            return output;
        }

        /// <summary>
        /// Category 0 is LC_ALL in the Microsoft CRT, and an empty locale string selects the user's
        /// environment default. This changes process-wide CRT state that later wcsftime calls use.
        /// </summary>
        public static void SetDefaultLocale_ForPInvokeCRT()
        {
            try
            {
                BFNativeMethods._wsetlocale(0, "");
            }
            catch (Exception ex)
            {
                // Failures are only handed to the same call as the other catch blocks; nothing is
                // returned to the caller.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #region BuildFormat_ForPInvokeCRT
        
        [zcq.Gca]
        public static string BuildFormat_ForPInvokeCRT(string format)
        {
            string output;

            try
            {
                // Runs before the Replace chain, so the chain sees its output.
                format = Replace80(format);

                // In each call the first argument is the text to find and the second is what
                // replaces it, subject to the skip rules in Replace.
                format = Replace(format, InH5.AnHh.KnQX(2039977383 ^ 364655606 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(1747777553 ^ 575125249 ^ BnLs.inLf.pn4Q.An4g));
                format = Replace(format, InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1396308936 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(-910786162 ^ -1861296118 ^ BnLs.inLf.pn4Q.XnLw));
                format = Replace(format, InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -1000039921 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -693284656 ^ BnLs.inLf.pn4Q.Gn4D));
                format = Replace(format, InH5.AnHh.KnQX(693565282 ^ 1383467839 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(1640334930 ^ 233709597 ^ BnLs.inLf.pn4Q.Pn4q));
                format = Replace(format, InH5.AnHh.KnQX(1481407671 ^ 1162331308 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-745913582 ^ -186464951 ^ BnLs.inLf.pn4Q.wn4j));
                format = Replace(format, InH5.AnHh.KnQX(-307839273 ^ -400292172 ^ BnLs.inLf.pn4Q.LnL5), InH5.AnHh.KnQX(-539085880 ^ -1275751109 ^ BnLs.inLf.pn4Q.Pn4q));
                format = Replace(format, InH5.AnHh.KnQX(2031472895 ^ 1248134623 ^ BnLs.inLf.pn4Q.VnWg), InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -1189746965 ^ BnLs.inLf.pn4Q.Fn4V));
                // These two calls replace their matches with an empty string, which deletes them.
                format = Replace(format, InH5.AnHh.KnQX(-696440947 >> 6 ^ -665360546 ^ BnLs.inLf.pn4Q.bnLO), "");
                format = Replace(format, InH5.AnHh.KnQX(-1409282273 ^ -492894163 ^ BnLs.inLf.pn4Q.Qn4F), "");
                format = Replace(format, InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 736068962 ^ BnLs.inLf.pn4Q.An4g), InH5.AnHh.KnQX(-603801112 ^ -949665799 ^ BnLs.inLf.pn4Q.qnWE));
                format = Replace(format, InH5.AnHh.KnQX(1114268477 << 6 ^ -943915326 ^ BnLs.inLf.pn4Q.Vn44), InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -1490500314 ^ BnLs.inLf.pn4Q.FnWl));
                format = Replace(format, InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 796480606 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(-1182085536 ^ -1181516686 ^ BnLs.inLf.pn4Q.VnWS));
                format = Replace(format, InH5.AnHh.KnQX(-1213342038 ^ -1431936711 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-1387356864 ^ -1672648203 ^ BnLs.inLf.pn4Q.TnW9));
                format = Replace(format, InH5.AnHh.KnQX(2031472895 ^ 2043639385 ^ BnLs.inLf.pn4Q.FnWl), InH5.AnHh.KnQX(1253894659 ^ 69463343 ^ BnLs.inLf.pn4Q.Qn4F));
                format = Replace(format, InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -693282928 ^ BnLs.inLf.pn4Q.Gn4D), InH5.AnHh.KnQX(-1141904921 ^ -1267823644 ^ BnLs.inLf.pn4Q.Fn4V));
                format = Replace(format, InH5.AnHh.KnQX(-539085880 ^ -1030237001 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(590266369 ^ 2020576394 ^ BnLs.inLf.pn4Q.Yn4z));
                format = Replace(format, InH5.AnHh.KnQX(-655652143 << 5 ^ 944113507 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(-70070245 ^ -70556265 ^ BnLs.inLf.pn4Q.VnWS));
                format = Replace(format, InH5.AnHh.KnQX(1747777553 ^ 1900562444 ^ BnLs.inLf.pn4Q.cnWU), InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1631729176 ^ BnLs.inLf.pn4Q.fn4x));
                format = Replace(format, InH5.AnHh.KnQX(-1093591618 ^ -1715889109 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(1129887134 ^ 1020551114 ^ BnLs.inLf.pn4Q.UnLk));
                format = Replace(format, InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -515001961 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(888436872 << 4 ^ 2034935004 ^ BnLs.inLf.pn4Q.znWL));
                format = Replace(format, InH5.AnHh.KnQX(-1409282273 ^ -189240969 ^ BnLs.inLf.pn4Q.XnLw), InH5.AnHh.KnQX(263086578 ^ 2041110234 ^ BnLs.inLf.pn4Q.KnWT));
                format = Replace(format, InH5.AnHh.KnQX(873860987 ^ 689811540 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-745913582 ^ -494292935 ^ BnLs.inLf.pn4Q.TnW9));
                format = Replace(format, InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -1835319085 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(-1387356864 ^ -1001731938 ^ BnLs.inLf.pn4Q.lnWs));
                format = Replace(format, InH5.AnHh.KnQX(~1619615880 ^ -582309703 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 695972174 ^ BnLs.inLf.pn4Q.WnLy));
                format = Replace(format, InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1248550962 ^ BnLs.inLf.pn4Q.fn4x), InH5.AnHh.KnQX(-93504250 ^ -169060301 ^ BnLs.inLf.pn4Q.Fn4V));
                format = Replace(format, InH5.AnHh.KnQX(-1038437996 ^ -1585716904 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(~1619615880 ^ -1451510909 ^ BnLs.inLf.pn4Q.znWL));
                format = Replace(format, InH5.AnHh.KnQX(-385063868 ^ -1303566211 ^ BnLs.inLf.pn4Q.Yn4z), InH5.AnHh.KnQX(2031472895 ^ 1464905005 ^ BnLs.inLf.pn4Q.bn42));
                format = Replace(format, InH5.AnHh.KnQX(590266369 ^ 1750216410 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1165963139 ^ BnLs.inLf.pn4Q.hnWd));
                format = Replace(format, InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -813892559 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(-1213342038 ^ -107858802 ^ BnLs.inLf.pn4Q.TnWW));
                format = Replace(format, InH5.AnHh.KnQX(-653108458 ^ -401495737 ^ BnLs.inLf.pn4Q.TnW9), InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 60666824 ^ BnLs.inLf.pn4Q.UnLk));
                format = Replace(format, InH5.AnHh.KnQX(-1231605120 ^ -34874247 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(-1213342038 ^ -2035405627 ^ BnLs.inLf.pn4Q.TnW9));
                format = Replace(format, InH5.AnHh.KnQX(-645596526 ^ -1025279409 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(-910786162 ^ -1822691020 ^ BnLs.inLf.pn4Q.enWF));
                format = Replace(format, InH5.AnHh.KnQX(1647785640 << 5 ^ 1972766374 ^ BnLs.inLf.pn4Q.VnWg), InH5.AnHh.KnQX(520396443 >> 3 ^ 1875588006 ^ BnLs.inLf.pn4Q.Pn4q));
                format = Replace(format, InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -495059914 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(-1136824777 ^ -234715749 ^ BnLs.inLf.pn4Q.TnWW));
                format = Replace(format, InH5.AnHh.KnQX(-683474306 ^ -28264905 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(-53543183 ^ -2014589810 ^ BnLs.inLf.pn4Q.WnLy));
                format = Replace(format, InH5.AnHh.KnQX(1178697754 ^ 1987896250 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(-1382551077 ^ -226715738 ^ BnLs.inLf.pn4Q.FnLq));
                format = Replace(format, InH5.AnHh.KnQX(-1491047622 ^ -10704750 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(~2087252623 ^ -319818484 ^ BnLs.inLf.pn4Q.anLK));
                format = Replace(format, InH5.AnHh.KnQX(-1909027890 >> 1 ^ -2117639534 ^ BnLs.inLf.pn4Q.Yn4U), InH5.AnHh.KnQX(-1903482288 ^ -173289457 ^ BnLs.inLf.pn4Q.rnWv));
                format = Replace(format, InH5.AnHh.KnQX(855390465 ^ 2023190735 ^ BnLs.inLf.pn4Q.An4g), InH5.AnHh.KnQX(-655652143 << 5 ^ 707494730 ^ BnLs.inLf.pn4Q.InWD));
                format = Replace(format, InH5.AnHh.KnQX(2031472895 ^ 931844591 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(1641767670 ^ 342946617 ^ BnLs.inLf.pn4Q.RnLJ));
                format = Replace(format, InH5.AnHh.KnQX(181262066 >> 3 ^ 1948257358 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(724685064 << 1 ^ 1757398121 ^ BnLs.inLf.pn4Q.Sn4H));
                format = Replace(format, InH5.AnHh.KnQX(1253894659 ^ 14132149 ^ BnLs.inLf.pn4Q.An4g), InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -255922940 ^ BnLs.inLf.pn4Q.znWL));
                format = Replace(format, InH5.AnHh.KnQX(1884340331 ^ 1553663944 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(1253894659 ^ 1373334102 ^ BnLs.inLf.pn4Q.qnWE));
                format = Replace(format, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 654059832 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(-745913582 ^ -494292509 ^ BnLs.inLf.pn4Q.TnW9));
                format = Replace(format, InH5.AnHh.KnQX(~-2047566632 ^ 1245052943 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(1114268477 << 6 ^ -1863234306 ^ BnLs.inLf.pn4Q.RnLG));
                format = Replace(format, InH5.AnHh.KnQX(1781784353 ^ 1901354176 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(-683474306 ^ -870022771 ^ BnLs.inLf.pn4Q.qnWE));
                format = Replace(format, InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -345759969 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(-603801112 ^ -2031105522 ^ BnLs.inLf.pn4Q.enWF));
                format = Replace(format, InH5.AnHh.KnQX(~1022739090 ^ -733566854 ^ BnLs.inLf.pn4Q.fn4x), InH5.AnHh.KnQX(-1949401866 >> 4 ^ -432196550 ^ BnLs.inLf.pn4Q.xnW0));
                format = Replace(format, InH5.AnHh.KnQX(263086578 ^ 593864191 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(-910786162 ^ -1494302697 ^ BnLs.inLf.pn4Q.sn4E));
                format = Replace(format, InH5.AnHh.KnQX(-1160861851 << 1 ^ 1452236846 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(2039977383 ^ 2039358039 ^ BnLs.inLf.pn4Q.VnWS));
                format = Replace(format, InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1903096000 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(994190425 << 6 ^ -2106569333 ^ BnLs.inLf.pn4Q.Wn4R));
                format = Replace(format, InH5.AnHh.KnQX(-603801112 ^ -1451553590 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(-230338834 ^ -2075921478 ^ BnLs.inLf.pn4Q.KnWT));
                format = Replace(format, InH5.AnHh.KnQX(2047571219 ^ 259178555 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(-655652143 << 5 ^ 66095537 ^ BnLs.inLf.pn4Q.xnW0));
                format = Replace(format, InH5.AnHh.KnQX(-307839273 ^ -827027231 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(-1909027890 >> 1 ^ -636422100 ^ BnLs.inLf.pn4Q.HnLV));
                format = Replace(format, InH5.AnHh.KnQX(~1698837438 ^ -1068450005 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1469858193 ^ BnLs.inLf.pn4Q.anLK));
                format = Replace(format, InH5.AnHh.KnQX(-539085880 ^ -519940439 ^ BnLs.inLf.pn4Q.Sn4H), InH5.AnHh.KnQX(-53543183 ^ -705332199 ^ BnLs.inLf.pn4Q.Tn48));
                format = Replace(format, InH5.AnHh.KnQX(-1141904921 ^ -1914517643 ^ BnLs.inLf.pn4Q.znWL), InH5.AnHh.KnQX(-230338834 ^ -1859904324 ^ BnLs.inLf.pn4Q.LnLm));
                format = Replace(format, InH5.AnHh.KnQX(855390465 ^ 82909065 ^ BnLs.inLf.pn4Q.znWL), InH5.AnHh.KnQX(~-830590478 ^ 1765386831 ^ BnLs.inLf.pn4Q.XnLw));
                format = Replace(format, InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1902847802 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -2041980507 ^ BnLs.inLf.pn4Q.TnWW));
                // The last three steps delete their matches.
                format = Replace(format, InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 704000776 ^ BnLs.inLf.pn4Q.Un4d), "");
                format = Replace(format, InH5.AnHh.KnQX(-1409282273 ^ -1894630447 ^ BnLs.inLf.pn4Q.Pn46), "");
                format = Replace(format, InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 963494013 ^ BnLs.inLf.pn4Q.LnL5), "");

                output = format;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                output = "";
            }

            return output;
        }
        
        [zcq.Gca]
        private static string Replace(string format, string match, string replace)
        {
            int count = 1;
            bool flag;

            // The search is ordinal, so case and culture do not affect matching.
            int index = format.IndexOf(match, 0, StringComparison.Ordinal);

            // The limit of 25 bounds the work even when a replacement contains its own match text,
            // which would otherwise be found again on every pass.
            while (count <= 25)
            {
                if (index == -1)
                {
                    return format; // not found
                }
                else if (index - 1 >= 0 && format.Substring(index - 1, 1).Equals(InH5.AnHh.KnQX(888436872 << 4 ^ 226213108 ^ BnLs.inLf.pn4Q.hnWd)))
                {
                    flag = false;
                }
                else if (index - 2 >= 0 && format.Substring(index - 2, 2).Equals(InH5.AnHh.KnQX(50030686 ^ 734063582 ^ BnLs.inLf.pn4Q.Tn48)))
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }

                // Remove then Insert at the same index swaps the match for the replacement. An
                // empty replacement simply deletes the match.
                if (flag)
                {
                    // remove
                    format = format.Remove(index, match.Length);

                    // insert
                    format = format.Insert(index, replace);
                }

                count++;

                // The search restarts at position 0. A skipped occurrence is therefore found again
                // on every remaining pass, so occurrences after it are not reached.
                index = format.IndexOf(match, 0, StringComparison.Ordinal);
            }

            return format;
        }

        [zcq.Gca]
        private static string Replace80(string format)
        {
            int count = 1;
            bool flag;

            while (count <= 25)
            {
                int index = qMW.QM4.IndexOfOrdinalIgnoreCase(format, InH5.AnHh.KnQX(-499308115 ^ -493772745 ^ BnLs.inLf.pn4Q.anLi), 0);

                if (index == -1)
                {
                    // Leaves the loop as soon as no occurrence remains.
                    break;
                }

                flag = true;

                // An occurrence preceded by this character is skipped.
                if (index - 1 >= 0 && format.Substring(index - 1, 1).Equals(InH5.AnHh.KnQX(-230138159 ^ -322335690 ^ BnLs.inLf.pn4Q.xnW0)))
                {
                    flag = false;
                }

                // An occurrence followed by this character is also skipped. Each check guards its
                // index, so matches at either end of the string are safe.
                if (index + 1 < format.Length && format.Substring(index + 1, 1).Equals(InH5.AnHh.KnQX(-1862942099 ^ -1737160590 ^ BnLs.inLf.pn4Q.NnL8)))
                {
                    flag = false;
                }

                if (flag)
                {
                    // Removes exactly one character at the match position and inserts the
                    // replacement text there.
                    format = format.Remove(index, 1);
                    format = format.Insert(index, InH5.AnHh.KnQX(1781784353 ^ 1190664818 ^ BnLs.inLf.pn4Q.knWf));
                }

                // Each search starts at position 0, so a skipped occurrence is found again on
                // every remaining pass until the count runs out.
                count++;
            }

            return format;
        }
        #endregion

        #region GetEstimatedIntervalForGivenDates()

        [zcq.Gca]
        public static BFPublicEnums.DateIntervalEnum GetEstimatedIntervalForGivenDates(List<DateTime> dates)
        {
            try
            {
                // A null list, or fewer than two dates, has no gap to measure.
                if (dates == null || dates.Count < 2)
                {
                    return BFPublicEnums.DateIntervalEnum.Unknown;
                }

                // OrderBy plus ToList builds a new sorted list, so the caller's list keeps its
                // order.
                dates = dates.OrderBy(d => d).ToList();

                List<TimeSpan> spanList = new List<TimeSpan>();
                for (int i = 1; i < dates.Count; i++)
                {
                    // Duplicate dates produce zero-length gaps, which pull the average down.
                    spanList.Add(dates[i] - dates[i - 1]);
                }

                // Average over the Ticks values returns a double, which is cast back to whole
                // ticks. Example: Jan 1, Jan 8 and Jan 15 give gaps of 7 and 7 days, an average of
                // 7 days, and so Weekly.
                TimeSpan averageSpan = TimeSpan.FromTicks((long)spanList.Average(i => i.Ticks));

                // The ±20% bands do not overlap: about 0.8–1.2, 5.6–8.4, 24.4–36.5, 73–110 and
                // 292–438 days. An average such as 3 days matches none of them and gives Unknown.
                if (IsWithinMargin(averageSpan, TimeSpan.FromDays(1), 0.2))
                {
                    return BFPublicEnums.DateIntervalEnum.Daily;
                }

                if (IsWithinMargin(averageSpan, TimeSpan.FromDays(7), 0.2))
                {
                    return BFPublicEnums.DateIntervalEnum.Weekly;
                }

                // 30.44 days is 365.25 / 12, an average month length.
                if (IsWithinMargin(averageSpan, TimeSpan.FromDays(30.44), 0.2))
                {
                    return BFPublicEnums.DateIntervalEnum.Monthly;
                }

                // 91.31 days is 365.25 / 4, an average quarter.
                if (IsWithinMargin(averageSpan, TimeSpan.FromDays(91.31), 0.2))
                {
                    return BFPublicEnums.DateIntervalEnum.Quarterly;
                }

                if (IsWithinMargin(averageSpan, TimeSpan.FromDays(365.25), 0.2))
                {
                    return BFPublicEnums.DateIntervalEnum.Yearly;
                }

                return BFPublicEnums.DateIntervalEnum.Unknown;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                // Any exception is handed to the same call as the other catch blocks, and Unknown
                // is returned.
                return BFPublicEnums.DateIntervalEnum.Unknown;
            }
        }

        [zcq.Gca]
        private static bool IsWithinMargin(TimeSpan timeSpan, TimeSpan target, double margin)
        {
            double diff = Math.Abs((timeSpan - target).TotalHours);

            return (diff <= target.TotalHours * margin);
        }

        #endregion
    }
}
