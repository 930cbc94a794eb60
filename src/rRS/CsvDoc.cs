/*
 * Builds CSV text in memory row by row. AddRowField appends a field, putting the separator before
 * it unless it opens a row, and EndRow ends the line. Header columns passed to the constructor
 * become the first row. MyCsvText refuses to return text while a row is still open, and
 * destUsersDocToFile writes that text as UTF-8.
 */
using System;
using System.Text;
using System.Globalization;

namespace rRS
{
    public class CsvDoc
    {
        public enum CsvDataFieldSanitizationMode
        {
            Standard, // doubles embedded double-quotes, surrounds w/ double-quotes
            NoQuotes,  // blanks line breaks, no double-quoting
        };

        private readonly System.Text.StringBuilder _text;
        private readonly CsvDataFieldSanitizationMode _sanitizeMode;
        private readonly string _colSep;
        /// <summary>
        /// True once a field has been written on the current row; it drives separator placement and
        /// blocks retrieval of an unfinished document.
        /// </summary>
        private bool _rowStarted;

        public CsvDoc(CsvDataFieldSanitizationMode sanitizemode = CsvDataFieldSanitizationMode.Standard, string[] headerCols = null, string incolsep = "")
        {
            _text = new StringBuilder();
            _colSep = "";

            _sanitizeMode = sanitizemode;

            // A null or empty separator falls back to the current culture's list separator, so the
            // output depends on the machine's locale.
            if ((incolsep == null) || (incolsep.Length == 0))
                _colSep = CultureInfo.CurrentCulture.TextInfo.ListSeparator; // typically ","
            else
                _colSep = incolsep;

            AddRowFields(headerCols);
        }

        public void AddRowField(Guid thisguid)
        {
            AddRowField(thisguid.ToString("D"));
        }

        public void AddRowField(string thisstring)
        {
            if (_rowStarted)
                _text.Append(_colSep); // so it won't add a sep at the beginning

            switch (_sanitizeMode) // sanitizemode)
            {
                case CsvDataFieldSanitizationMode.Standard:
                    {
                        // Example: say "hi" becomes "say ""hi""" including the outer quotes; line
                        // breaks are kept inside the quotes.
                        _text.Append("\"" + thisstring
                            .Replace("\"", "\"\"") + "\"");
                        break;
                    }
                case CsvDataFieldSanitizationMode.NoQuotes:
                    {
                        // Without quoting, embedded separators and quotes pass through unchanged;
                        // only CR and LF are removed.
                        _text.Append(thisstring
                            .Replace("\r", "")  // drop carriage returns
                            .Replace("\n", "")); // drop line feeds
                        break;
                    }
                default:
                    {
                        throw new Exception("Unsupported xBERDocSanitizeMode: " + _sanitizeMode.ToString());
                    }
            }

            _rowStarted = true; // adding a col means the row is now unfinished
        } // AddRowField

        public void AddRowFields(params string[] cols)
        {
            if (cols == null)
                return;

            foreach (string col in cols)
                AddRowField(col);

            // Every call ends a row, so an empty array writes a blank line, while null adds
            // nothing.
            EndRow();
        } // AddRowFields

        public void EndRow()
        {
            _text.AppendLine();
            _rowStarted = false;
        } // EndRow

        public string MyCsvText()
        {
            if (_rowStarted == true)
                throw new Exception("CsvDoc exception, attempted incomplete doc retrieval.");

            return _text.ToString();
        }

        public void destUsersDocToFile(string filepath)
        {
            bIcc.lIcn.WriteAllText(filepath, MyCsvText(), System.Text.Encoding.UTF8, true);
        } // destUsersDocToFile
    } // class
} // namespace
