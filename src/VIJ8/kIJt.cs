using System;
using System.IO;
using ElvoRio;

namespace VIJ8
{
    /// <summary>
    /// An open file, opened as CreateFile opens it (access, sharing, creation disposition). The
    /// stream is null when the file could not be opened; the failure is logged.
    /// </summary>
    public partial class kIJt : IDisposable
    {
        /// <summary>The open file's stream, or null when opening failed.</summary>
        public FileStream RIJx { get; private set; }

        public kIJt(string path, FileAccess access, FileShare share, BFNativeEnums.CreateFileDisposition disposition)
        {
            try
            {
                RIJx = new FileStream(path, ToFileMode(disposition), access, share);
            }
            catch (Exception ex)
            {
                RIJx = null;
                dITI.wITl.VITc(path, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, false, true);
            }
        }

        private static FileMode ToFileMode(BFNativeEnums.CreateFileDisposition disposition)
        {
            switch (disposition)
            {
                case BFNativeEnums.CreateFileDisposition.CreateNew: return FileMode.CreateNew;
                case BFNativeEnums.CreateFileDisposition.CreateAlways: return FileMode.Create;
                case BFNativeEnums.CreateFileDisposition.OpenExisting: return FileMode.Open;
                case BFNativeEnums.CreateFileDisposition.OpenAlways: return FileMode.OpenOrCreate;
                case BFNativeEnums.CreateFileDisposition.TruncateExisting: return FileMode.Truncate;
                default: throw new ArgumentOutOfRangeException(nameof(disposition));
            }
        }

        public void Dispose()
        {
            RIJx?.Dispose();
            RIJx = null;
        }
    }
}
