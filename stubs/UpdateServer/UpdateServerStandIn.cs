// Stand-in for the maker's update server (the service the update check, dHj.dHI, asks through
// Yn7.UnO for UpdateCheck). The maker's server is not reached from here: this one listens on
// 127.0.0.1 only, and the program is pointed at it by its service address setting
// (TcT.zcX.ApiServerBaseUrl = BaseUrl). It answers <base>/<product>/UpdateCheck.php with the
// latest release it was given (the beta one when the request asks for beta), and, as a licence
// server that can't check keys, it always refuses a licence key that a request carries.
//
// The request and reply field names of the update check are hidden strings in the program
// ("#" + id), so the caller hands them in (UpdateCheckFieldNames), as the program names them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Stubs.Servers
{
    /// <summary>A release the stand-in offers.</summary>
    public sealed class UpdateRelease
    {
        public Version Version = new Version(0, 0);
        public int Build;
        public string ProductName = "";
        public string InfoLink = "";
    }

    /// <summary>The field names of the update check, as the program names them.</summary>
    public sealed class UpdateCheckFieldNames
    {
        /// <summary>Request: the beta flag (bool) and the licence key (base64 text).</summary>
        public string RequestBeta = "";
        public string RequestLicenceKey = "";

        /// <summary>Reply: the update node and its fields.</summary>
        public string UpdateNode = "";
        public string Build = "";
        public string Version = "";
        public string ProductName = "";
        public string InfoLink = "";
        public string LicenceInvalid = "";
    }

    public sealed class UpdateServerStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly UpdateCheckFieldNames names;
        private readonly Thread thread;
        private readonly object sync = new object();
        private readonly List<string> requests = new List<string>();

        public UpdateRelease Latest = new UpdateRelease();
        public UpdateRelease? LatestBeta;

        /// <summary>The base address to put into the program's service address setting.</summary>
        public string BaseUrl { get; }

        public UpdateServerStandIn(UpdateCheckFieldNames names)
        {
            this.names = names ?? throw new ArgumentNullException(nameof(names));
            int port = FreeLoopbackPort();
            BaseUrl = "http://127.0.0.1:" + port + "/api";
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = nameof(UpdateServerStandIn) };
            thread.Start();
        }

        /// <summary>The request bodies (JSON text) received so far.</summary>
        public IReadOnlyList<string> Requests
        {
            get { lock (sync) return requests.ToList(); }
        }

        private static int FreeLoopbackPort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 500, Encoding.UTF8.GetBytes(ex.Message));
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            if (request.HttpMethod != "POST" || !request.Url.AbsolutePath.EndsWith("/UpdateCheck.php", StringComparison.Ordinal))
            {
                Reply(context, 404, Array.Empty<byte>());
                return;
            }

            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }

            string json = Encoding.UTF8.GetString(Decompress(body, request.Headers["cmt"]));
            lock (sync) requests.Add(json);

            XElement root = ParseJson(json);
            bool beta = string.Equals(Field(root, names.RequestBeta), "true", StringComparison.OrdinalIgnoreCase);
            string licenceKey = FromBase64(Field(root, names.RequestLicenceKey));
            XElement? licence = root.Elements().FirstOrDefault(e => FieldName(e) == "license");
            if (licence != null && licence.Elements().Any(e => FieldName(e) == "licenseKeyIsScan" && e.Value.Length > 0))
                licenceKey += licence.Value;

            UpdateRelease release = beta && LatestBeta != null ? LatestBeta : Latest;

            var reply = new StringBuilder();
            reply.Append("{\"Response\":{\"ResponseStatus\":0,\"ResponseMessageBase64\":\"\"},");
            reply.Append(Quote(names.UpdateNode)).Append(":{");
            reply.Append(Quote(names.Build)).Append(':').Append(release.Build).Append(',');
            reply.Append(Quote(names.Version)).Append(':').Append(Quote(ToBase64(release.Version.ToString()))).Append(',');
            reply.Append(Quote(names.ProductName)).Append(':').Append(Quote(ToBase64(release.ProductName))).Append(',');
            reply.Append(Quote(names.InfoLink)).Append(':').Append(Quote(ToBase64(release.InfoLink))).Append(',');
            // No key can be checked here, so every key that comes is refused.
            reply.Append(Quote(names.LicenceInvalid)).Append(':').Append(licenceKey.Length > 0 ? "true" : "false");
            reply.Append("}}");

            Reply(context, 200, Encoding.UTF8.GetBytes(reply.ToString()));
        }

        /// <summary>The request body as the client's header "cmt" says it was packed: 0 plain, 1 GZIP, 2 ZIP (first entry).</summary>
        private static byte[] Decompress(byte[] body, string? mode)
        {
            switch (mode)
            {
                case null:
                case "":
                case "0":
                    return body;
                case "1":
                    using (var input = new GZipStream(new MemoryStream(body), CompressionMode.Decompress))
                    using (var output = new MemoryStream())
                    {
                        input.CopyTo(output);
                        return output.ToArray();
                    }
                case "2":
                    using (var archive = new ZipArchive(new MemoryStream(body), ZipArchiveMode.Read))
                    using (var output = new MemoryStream())
                    {
                        using (Stream entry = archive.Entries[0].Open())
                            entry.CopyTo(output);
                        return output.ToArray();
                    }
                default:
                    throw new InvalidDataException("Unknown compression mode: " + mode);
            }
        }

        private static XElement ParseJson(string json)
        {
            using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(json), XmlDictionaryReaderQuotas.Max))
                return XElement.Load(reader);
        }

        /// <summary>The JSON name of an element (names that aren't XML names are kept in an "item" attribute).</summary>
        private static string FieldName(XElement element)
        {
            return (string?)element.Attribute("item") ?? element.Name.LocalName;
        }

        private static string Field(XElement root, string name)
        {
            if (name.Length == 0)
                return "";
            XElement? element = root.Elements().FirstOrDefault(e => FieldName(e) == name);
            return element?.Value ?? "";
        }

        private static string ToBase64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));

        private static string FromBase64(string text)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(text));
            }
            catch (FormatException)
            {
                return "";
            }
        }

        private static string Quote(string text)
        {
            var quoted = new StringBuilder("\"");
            foreach (char c in text ?? "")
            {
                if (c == '"' || c == '\\')
                    quoted.Append('\\').Append(c);
                else if (c < ' ')
                    quoted.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    quoted.Append(c);
            }
            return quoted.Append('"').ToString();
        }

        private static void Reply(HttpListenerContext context, int status, byte[] body)
        {
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            try
            {
                listener.Stop();
                listener.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
