using System;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace BFWin.StaticHelpers
{
    public static partial class HelpersExtensions
    {

        /// <summary>
        /// Returns a stream containing the contents of the specified file.
        /// </summary>
        /// <param name="path">The path to read.</param>
        /// <param name="ignoreDirectories"><c>True</c> to ignore directories and empty paths; otherwise, <c>false</c>.</param>
        /// <param name="cancellationToken">A cancellation token to stop loading contents of the file.</param>
        /// <returns>A stream containing the contents of the specified file.</returns>
        public static MemoryStream LoadToMemoryStream(this string path, bool ignoreDirectories, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return default(MemoryStream);
            }

            if ((ignoreDirectories) && (Directory.Exists(path)))
            {
                return default(MemoryStream);
            }

            if (path.Length > 4 && path.StartsWith(@"\\"))
            {
                return default(MemoryStream);
            }

            if (!File.Exists(path))
            {
                return default(MemoryStream);
            }

            // Reads in 512 KiB chunks. Cancellation is checked once per chunk.
            var buffer = 512 * 1024;
            byte[] bytes;


            try
            {
                using (var netWorkStream = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    bytes = new byte[buffer];
                    var stream = new MemoryStream();
                    int bytesRead;
                    do
                    {
                        if (cancellationToken.IsCancellationRequested == true)
                        {
                            return default(MemoryStream);
                        }

                        bytesRead = netWorkStream.Read(bytes, 0, buffer);
                        stream.Write(bytes, 0, bytesRead);
                    } while (bytesRead > 0);

                    stream.Position = 0;
                    return stream;

                }
            }
            catch
            {
            }
            return default(MemoryStream);
        }
    }
}
