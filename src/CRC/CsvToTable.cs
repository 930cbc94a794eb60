using System;
using System.Collections.Generic;

namespace CRC
{
    public abstract class CsvToTable
    {
        /// <summary>
        /// Split csv data parameter string into rows/columns as list of lists of strings.
        /// Double-quotes toggle quoted mode and are not kept; a separator inside quotes is data.
        /// The first skipHeaderRowCount rows are skipped.  Returns a .NET List of CsvRow objects.
        /// </summary>
        /// <param name="textCsv"></param>
        /// <returns></returns>
        public static List<CsvRow> ProcessCsvTHROWS(string textCsv, int skipHeaderRowCount, bool throwForZeroDataRows, char separator = ',')
        {
            try
            {
                string[] rows = qMW.QM4.FMz(textCsv.Trim(), true, false);
                List<CsvRow> ret = new List<CsvRow>();

                for (int i = 0; i < rows.Length; i++)
                {
                    // Skipped rows keep their index, so RowNo of the first data row equals
                    // skipHeaderRowCount.
                    if (i < skipHeaderRowCount)
                        continue; // skip headers

                    ret.Add(ParseRow(i, rows[i], separator));
                }

                // With throwing off, text with no data rows returns an empty list instead.
                if (throwForZeroDataRows && ret.Count == 0)
                    throw new Exception("Provided CSV text content to parse was empty.");

                return ret;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(CsvToTable) + "." + nameof(ProcessCsvTHROWS), "Exception, throwingÂ´"); // Never swallow the original exception
                // Every failure, including the empty-data check, is rethrown wrapped with the
                // original as inner exception.
                throw new Exception(nameof(ProcessCsvTHROWS) + " threw.", e);
            }
        }

        public static CsvRow ParseRow(int rowno, string row, char sep = ',')
        {
            CsvRow ret = new CsvRow(rowno);
            string thisFieldContent = "";

            bool flip = false; // this is for quote/noquote (true=quote so don't end unless the 2nd has closing quote)
            char arrow;

            row = row.Trim();

            for (int i = 0; i < row.Length; i++)
            {
                arrow = row[i];

                if (arrow.Equals('"'))
                {
                    // Every quote toggles quoted mode and is dropped, so a doubled quote inside a
                    // field yields no quote character at all.
                    flip = !flip;
                    continue;
                }

                if (flip == false)
                {
                    // A separator counts as a field break only outside quotes; inside quotes it is
                    // kept as data.
                    if (arrow.Equals(sep))
                    {
                        // Trimming drops leading and trailing spaces even when they were inside
                        // quotes.
                        ret.Fields.Add(thisFieldContent.Trim()); // save this col
                        thisFieldContent = ""; // start next
                        continue;
                    }
                }

                thisFieldContent += arrow;
            } // for each row

            // last item needs to be added as well
            ret.Fields.Add(thisFieldContent.Trim()); // save this col

            return ret;
        }

        public class CsvRow
        {
            public readonly int RowNo;
            public readonly List<string> Fields;
            public int FieldCount => Fields.Count;

            public override string ToString()
            {
                return "RowNo" + RowNo.ToString() + " strcount" + FieldCount.ToString();
            }

            internal CsvRow(int rowno)
            {
                Fields = new List<string>();            // return container
                RowNo = rowno;
            }
        }
    }
}
