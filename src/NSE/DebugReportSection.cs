/*
 * Builds a text debug report in a StringBuilder that is handed to the caller through the out
 * parameter, starting with an environment header and the current date. For important sections, the
 * constructor also opens an "Important" header and Dispose appends a closing environment banner,
 * so a using block brackets the caller's lines. For other sections Dispose adds nothing.
 */
using System;
using System.Text;
using BFClientTools.BFPublicEnums;

namespace NSE {
    public class DebugReportSection : IDisposable {
        private readonly StringBuilder _builder;
        private readonly bool _isImportant;
        internal static DebugReportSection s_instance;

        public DebugReportSection(bool isImportant, out StringBuilder sb) {
            _builder = new StringBuilder();
            sb = _builder;
            _isImportant = isImportant;
            jOF.UOg.eOf = false;

            _builder.AppendLine("======= Environment =======");
            _builder.AppendLine($"------{jOF.UOg.QO4(DateTime.Now, null, DateFormattingFormatEnum.MonthDayYearWords, DateFormattingModeEnum.Day, DayOfWeekOptionEnum.None, true, true)}");
            _builder.AppendLine();

            if (_isImportant) {
                _builder.AppendLine("======= Important =======");
                _builder.AppendLine();
            }
        }

        /// <summary>
        /// Dispose only appends text and frees nothing, so calling it twice on an important section
        /// writes the closing banner twice.
        /// </summary>
        public void Dispose() {
            if (!_isImportant) { return; }

            _builder.AppendLine();
            _builder.AppendLine("======= Environment =======");
        }

        internal static bool IsInstanceNull() {
            return s_instance == null;
        }

        internal static DebugReportSection GetInstance() {
            return s_instance;
        }
    }
}
