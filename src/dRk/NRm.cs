using System;
using System.Collections.Generic;
using ElvoRio;

namespace dRk
{
    /// <summary>
    /// One section of a debug-info report (yR9.wRA.qRK opens it): name/value lines in the order
    /// they are added. Disposing closes it; a closed section takes no more lines.
    /// </summary>
    public sealed partial class NRm : IDisposable
    {
        private readonly List<KeyValuePair<string, string>> lines = new List<KeyValuePair<string, string>>();
        private bool closed;

        public readonly bool ShowTitle;
        public readonly BFPublicEnums.BFDebugInfoLevelEnum Level;
        public readonly string Title;

        internal NRm(bool showTitle, BFPublicEnums.BFDebugInfoLevelEnum level, string title)
        {
            ShowTitle = showTitle;
            Level = level;
            Title = title ?? "";
        }

        public IReadOnlyList<KeyValuePair<string, string>> Lines
        {
            get
            {
                lock (lines)
                {
                    return lines.ToArray();
                }
            }
        }

        private void Add(string name, string value)
        {
            lock (lines)
            {
                if (closed)
                    throw new ObjectDisposedException(nameof(NRm), Title);
                lines.Add(new KeyValuePair<string, string>(name ?? "", value ?? ""));
            }
        }

        /// <summary>A text line.</summary>
        public void SNX(string name, string value, BFPublicEnums.BFDebugInfoLevelEnum level)
        {
            Add(name, value);
        }

        /// <summary>A yes/no line.</summary>
        public void FR1(string name, bool value, BFPublicEnums.BFDebugInfoLevelEnum level)
        {
            Add(name, GarneNix.Booleans.BoolExtensions.eKQ(value));
        }

        /// <summary>A folder line.</summary>
        public void AddLineFolder(string name, string folder, BFPublicEnums.BFDebugInfoLevelEnum level = BFPublicEnums.BFDebugInfoLevelEnum.Normal)
        {
            Add(name, folder);
        }

        /// <summary>A file line: the path as given.</summary>
        public void AddLineFile(string path, BFPublicEnums.BFDebugInfoLevelEnum level = BFPublicEnums.BFDebugInfoLevelEnum.Normal)
        {
            Add("", path);
        }

        public void Dispose()
        {
            lock (lines)
            {
                closed = true;
            }
        }
    }
}
