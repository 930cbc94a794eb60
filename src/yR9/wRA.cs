using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using ElvoRio;

namespace yR9
{
    /// <summary>
    /// The program's debug-info report: sections of name/value lines that the framework and the
    /// program (through the PEZR builder given to the startup object) add, written out as plain
    /// text and as HTML.
    /// </summary>
    public partial class wRA
    {
        /// <summary>Adds the program's own sections to a report being built.</summary>
        public delegate void PEZR(wRA report);

        private readonly zIfU.BFData bfData;
        private readonly PEZR appBuilder;
        private readonly List<dRk.NRm> sections = new List<dRk.NRm>();

        public wRA(zIfU.BFData bfData, PEZR appBuilder)
        {
            this.bfData = bfData;
            this.appBuilder = appBuilder;
        }

        /// <summary>
        /// Opens a new section of the report, titled title (the title line is written when
        /// showTitle is set). Lines go in until the section is disposed.
        /// </summary>
        public dRk.NRm qRK(bool showTitle, BFPublicEnums.BFDebugInfoLevelEnum level, string title)
        {
            dRk.NRm section = new dRk.NRm(showTitle, level, title);
            lock (sections)
            {
                sections.Add(section);
            }
            return section;
        }

        /// <summary>
        /// Opens a section like qRK for a list of itemCount entries; with showItemCount the count
        /// is added to the title, e.g. "Advanced settings (12)".
        /// </summary>
        public dRk.NRm oRO(bool showTitle, BFPublicEnums.BFDebugInfoLevelEnum level, string title, int itemCount, bool showItemCount)
        {
            return qRK(showTitle, level, showItemCount ? title + " (" + itemCount + ")" : title);
        }

        /// <summary>
        /// Builds the report afresh: the sections the program's builder adds, up to the asked
        /// level, as plain text (a title line, then "name: value" lines) and as an HTML page of
        /// the same content. The support form (won.GoE) calls it so.
        /// </summary>
        public void GetDebugInfoHtml(BFPublicEnums.BFDebugInfoLevelEnum level, out string text, out string html)
        {
            lock (sections)
            {
                sections.Clear();
            }
            try
            {
                appBuilder?.Invoke(this);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex);
            }

            StringBuilder sbText = new StringBuilder();
            StringBuilder sbHtml = new StringBuilder();
            sbHtml.Append("<html><body>");
            lock (sections)
            {
                foreach (dRk.NRm section in sections)
                {
                    if (section.Level > level)
                        continue;
                    if (section.ShowTitle)
                    {
                        sbText.AppendLine("[" + section.Title + "]");
                        sbHtml.Append("<h3>").Append(WebUtility.HtmlEncode(section.Title)).Append("</h3>");
                    }
                    sbHtml.Append("<table>");
                    foreach (KeyValuePair<string, string> line in section.Lines)
                    {
                        sbText.AppendLine(line.Key.Length > 0 ? line.Key + ": " + line.Value : line.Value);
                        sbHtml.Append("<tr><td>").Append(WebUtility.HtmlEncode(line.Key)).Append("</td><td>").Append(WebUtility.HtmlEncode(line.Value)).Append("</td></tr>");
                    }
                    sbHtml.Append("</table>");
                    sbText.AppendLine();
                }
            }
            sbHtml.Append("</body></html>");
            text = sbText.ToString();
            html = sbHtml.ToString();
        }
    }
}
