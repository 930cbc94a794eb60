/*
 * Serves one HTTP request over an accepted TCP connection and lets handlers on YI94.HttpServer2
 * answer it. HandleRequest wraps the socket stream in buffered reader and writer streams, parses
 * the request line and headers, fills the query collections, then sends GET or POST to the
 * server's MethodGet or MethodPost delegate. Handlers read the request through the public fields
 * and getters and answer with one of the Write methods. Each Write method sets a shared flag so a
 * not-found reply is sent only when a handler wrote nothing. Parse failures produce a bad-request
 * reply and handler failures a server-error reply, and the connection is closed whatever the
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net.Sockets;
using System.Text;

using static ElvoRio.BFPublicEnums;

namespace BFServer
{
    /// <summary>
    /// One instance handles one connection: HandleRequest reads a single request, writes a reply
    /// and closes the client, so an instance is not reused.
    /// </summary>
    public class HttpRequestHandler
    {
        public readonly Guid ConnectionId;
        private readonly System.Net.Sockets.TcpClient tcpClient;
        /// <summary>
        /// Supplies the MethodGet and MethodPost delegates that HandleGet and HandlePost call.
        /// </summary>
        private readonly YI94.HttpServer2 server;
        /// <summary>
        /// Relative request targets are resolved against this in ParseRequestLine.
        /// </summary>
        public readonly System.Uri BaseUri;
        public string Method, ProtocolVersion;
        private Stream inputStream;
        /// <summary>
        /// OutputWriter writes into OutputStream, which buffers into the same network stream that
        /// inputStream reads. HandleRequest sets both to null after flushing, so Write calls made
        /// after that fail.
        /// </summary>
        public StreamWriter OutputWriter;
        public BufferedStream OutputStream;
        public System.Uri RequestUri;
        /// <summary>
        /// Set by WriteSuccess, WriteRedirect and WriteFailureWorker. HandleGet and HandlePost read
        /// it to decide whether a not-found reply is still needed.
        /// </summary>
        private bool responseWritten;
        /// <summary>
        /// Keys are lower-cased in ReadHeaders, and GetHeader lower-cases its lookup name to match.
        /// A repeated header name keeps only its last value.
        /// </summary>
        public readonly Dictionary<string, string> Headers;
        /// <summary>
        /// FormValues and PostValues hold the same parse of a form body with keys in their original
        /// case. QueryValues and QueryParameters hold the same parse of the URI query with
        /// lower-cased keys. All four start empty so handlers never see null.
        /// </summary>
        public SortedList<string, string> FormValues;
        public SortedList<string, string> PostValues;
        public SortedList<string, string> QueryValues;
        public SortedList<string, string> QueryParameters;
        /// <summary>
        /// A null client or server throws before BaseUri is built, because BaseUri reads the
        /// client's local endpoint.
        /// </summary>
        public HttpRequestHandler(YI94.HttpServer2 server, TcpClient client) {
            FnLg.znLS.zY7Q();
            this.ConnectionId = oIjj.IIjI.sIjE();
            this.Method = "";
            this.ProtocolVersion = "";
            this.Headers = new Dictionary<string, string>();
            this.FormValues = new SortedList<string, string>();
            this.PostValues = new SortedList<string, string>();
            this.QueryValues = new SortedList<string, string>();
            this.QueryParameters = new SortedList<string, string>();
            this.tcpClient = client ?? throw new Exception(InH5.AnHh.KnQX(556414773 ^ 308164867 ^ BnLs.inLf.pn4Q.VnWg));
            this.server = server ?? throw new Exception(InH5.AnHh.KnQX(1096536550 << 1 ^ -257505351 ^ BnLs.inLf.pn4Q.rnWv));
            // BaseUri is a prefix string followed by the socket's local endpoint text. If that
            // endpoint is null, only the prefix remains.
            this.BaseUri = new System.Uri(InH5.AnHh.KnQX(-1373617747 ^ -1499201690 ^ BnLs.inLf.pn4Q.NnL8) + this.tcpClient.Client.LocalEndPoint?.ToString(), System.UriKind.Absolute);
        }
        /// <summary>
        /// Returns an empty string when there is no client or the remote endpoint is not an
        /// IPEndPoint. Any exception is logged and also yields an empty string.
        /// </summary>
        public string RemoteIPAddress {
            get {
                try {
                    return this.tcpClient == null ? "" : (this.tcpClient.Client.RemoteEndPoint as System.Net.IPEndPoint)?.Address.ToString() ?? "";
                } catch (Exception ex) {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -116433312 ^ BnLs.inLf.pn4Q.Wn4G) + ehG.zho.Ghz(this.ConnectionId), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-307839273 ^ -1833010774 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(-189008690 ^ -190407584 ^ BnLs.inLf.pn4Q.VnWS), 60);
                    return "";
                }
            }
        }
        /// <summary>
        /// Re-parses RemoteIPAddress and returns its bytes only for an InterNetwork (IPv4) address,
        /// which gives four bytes. IPv6, an unparsable address or a missing client gives null.
        /// </summary>
        public byte[] RemoteIPAddressBytes {
            get {
                try {
                    return this.tcpClient != null && System.Net.IPAddress.TryParse(this.RemoteIPAddress, out System.Net.IPAddress address) ? address.AddressFamily == AddressFamily.InterNetwork ? address.GetAddressBytes() : null : null;
                } catch (Exception ex) {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(746894496 ^ 1656448440 ^ BnLs.inLf.pn4Q.TnWW) + ehG.zho.Ghz(this.ConnectionId), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(681608544 >> 1 ^ 1320808086 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -55052833 ^ BnLs.inLf.pn4Q.Yn4z), 82);
                    return null;
                }
            }
        }

        /// <summary>
        /// Three nested error layers: handler failures become a server-error reply, request-parsing
        /// failures a bad-request reply, and anything else is logged only. The finally block always
        /// closes the client and logs the end of the connection.
        /// </summary>
        internal void HandleRequest() {
            try {
                dITI.wITl.VITc(InH5.AnHh.KnQX(~-830590478 ^ 956382440 ^ BnLs.inLf.pn4Q.NnL8) + ehG.zho.Ghz(this.ConnectionId) + InH5.AnHh.KnQX(1585541603 ^ 563721610 ^ BnLs.inLf.pn4Q.xn4y), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1862942099 ^ -1399236577 ^ BnLs.inLf.pn4Q.SnW4), InH5.AnHh.KnQX(2128409294 ^ 1377036743 ^ BnLs.inLf.pn4Q.knWf), 93);
                using Stream networkStream = this.tcpClient.GetStream();
                // Reading and writing use separate buffers over the one network stream, so input
                // that is read ahead cannot mix with pending output.
                this.inputStream = new BufferedStream(networkStream);
                this.OutputStream = new BufferedStream(networkStream);
                this.OutputWriter = new StreamWriter(this.OutputStream);
                try {
                    // The request line must come first, because ReadHeaders continues from where
                    // it stopped in inputStream.
                    this.ParseRequestLine();
                    this.ReadHeaders();
                    // Throws when ParseRequestLine did not set RequestUri, so the outer catch
                    // sends bad request.
                    _ = this.RequestUri ?? throw new Exception(InH5.AnHh.KnQX(1988732321 << 6 ^ -2057100698 ^ BnLs.inLf.pn4Q.bnLO));
                    // With queryOnly true, an empty Query (no '?') leaves both collections empty
                    // instead of parsing other text.
                    this.QueryParameters = ParseParameters(this.RequestUri.Query, true, false);
                    this.QueryValues = ParseParameters(this.RequestUri.Query, true, false);

                    try {
                        // Method was upper-cased in ParseRequestLine. Any method that matches
                        // neither string gets no reply written here, and the writer is just
                        // flushed.
                        if (this.Method.Equals(InH5.AnHh.KnQX(~-2047566632 ^ 1154734722 ^ BnLs.inLf.pn4Q.Sn4H))) {
                            this.HandleGet();
                        } else if (this.Method.Equals(InH5.AnHh.KnQX(~-1914128872 ^ 1125558716 ^ BnLs.inLf.pn4Q.TnW9))) {
                            this.HandlePost();
                        }
                    } catch (Exception ex) {
                        // IsConnectionClosed only suppresses the log entry. A reply is still
                        // attempted, and WriteFailureWorker catches its own write errors.
                        if (!IsConnectionClosed(ex)) {
                            dITI.wITl.VITc(InH5.AnHh.KnQX(2031472895 ^ 253211794 ^ BnLs.inLf.pn4Q.Rn47) + ehG.zho.Ghz(this.ConnectionId), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(520396443 >> 3 ^ 519041662 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-997252079 << 5 ^ -1193549838 ^ BnLs.inLf.pn4Q.Tn48), 122);
                        }
                        // This catch only runs for exceptions from HandleGet or HandlePost. Their
                        // finally blocks skip not-found when they failed, so server error is the
                        // only reply.
                        this.WriteServerError();
                    }
                } catch (Exception ex) {
                    if (!IsConnectionClosed(ex)) {
                        dITI.wITl.VITc(InH5.AnHh.KnQX(-276942087 ^ -1302710135 ^ BnLs.inLf.pn4Q.Vn44) + ehG.zho.Ghz(this.ConnectionId), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-364667116 >> 3 ^ -1482564602 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(-539085880 ^ -2097225970 ^ BnLs.inLf.pn4Q.Vn44), 130);
                    }
                    // WriteFailureWorker never throws, so execution always reaches the flushes
                    // below even when this reply cannot be written.
                    this.WriteBadRequest();
                }
                // The writer is flushed before the stream because its buffered text only reaches
                // OutputStream on flush. Both flushes must happen before the network stream is
                // disposed and the client closed.
                this.OutputWriter.Flush();
                this.OutputStream.Flush();
                // Cleared so a handler that kept a reference cannot write after the reply is
                // finished: WriteSuccess and WriteRedirect then throw, and failure writes only
                // log.
                this.inputStream = null;
                this.OutputWriter = null;
                this.OutputStream = null;
            } catch (Exception ex) {
                if (!IsConnectionClosed(ex)) {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -730070200 ^ BnLs.inLf.pn4Q.SnW4) + ehG.zho.Ghz(this.ConnectionId), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -864785490 ^ BnLs.inLf.pn4Q.Wn4R), InH5.AnHh.KnQX(-1093591618 ^ -1281381284 ^ BnLs.inLf.pn4Q.Nn4J), 148);
                }
            } finally {
                try {
                    // Runs even when stream setup failed, so the socket is released on every path.
                    this.tcpClient?.Close();
                } catch (Exception ex) {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-189008690 ^ -779316693 ^ BnLs.inLf.pn4Q.YnLz) + ehG.zho.Ghz(this.ConnectionId), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(556414773 ^ 105277638 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 46800138 ^ BnLs.inLf.pn4Q.NnL8), 158);
                }
                dITI.wITl.VITc(InH5.AnHh.KnQX(1884340331 ^ 1830362274 ^ BnLs.inLf.pn4Q.Ln4p) + ehG.zho.Ghz(this.ConnectionId) + InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1987255018 ^ BnLs.inLf.pn4Q.Nn4J), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1064210425 ^ -1088863187 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(-53543183 ^ -879690909 ^ BnLs.inLf.pn4Q.InWD), 161);
            }
        }
        /// <summary>
        /// Expects exactly three parts separated by single spaces. For example, a target holding a
        /// raw space gives four parts, so it throws and HandleRequest answers with bad request.
        /// </summary>
        private void ParseRequestLine() {
            string line = ReadLine(this.inputStream ?? throw new Exception(InH5.AnHh.KnQX(~914771354 ^ -415755781 ^ BnLs.inLf.pn4Q.bn42)));
            string[] parts = line.Split(' ');
            if (parts.Length == 3) {
                this.Method = parts[0].ToUpper();
                // A target starting with either prefix is taken as an absolute URI. Any other
                // target, such as a path, is combined with BaseUri.
                if (parts[1].StartsWith(InH5.AnHh.KnQX(-1373617747 ^ -2026863788 ^ BnLs.inLf.pn4Q.jn4w)) || parts[1].StartsWith(InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1763095930 ^ BnLs.inLf.pn4Q.qnWE))) {
                    this.RequestUri = new System.Uri(parts[1]);
                } else {
                    this.RequestUri = new System.Uri(this.BaseUri ?? throw new Exception(InH5.AnHh.KnQX(1249952090 ^ 1951955063 ^ BnLs.inLf.pn4Q.Sn4H)), parts[1]);
                }
                this.ProtocolVersion = parts[2];
            } else {
                throw new Exception(InH5.AnHh.KnQX(-539085880 ^ -1783519982 ^ BnLs.inLf.pn4Q.An4g) + line);
            }
        }

        /// <summary>
        /// Reads header lines until the first empty line, which ReadLine also returns at end of
        /// stream.
        /// </summary>
        private void ReadHeaders() {
            long headerBytes = 0;
            while (true) {
                string line = ReadLine(this.inputStream ?? throw new Exception(InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 346639342 ^ BnLs.inLf.pn4Q.Yn4U)));
                if (line == "")
                    break;
                // Each line adds its length plus 2 for the stripped line ending. For example,
                // "Host: x" adds 9, and the total across all headers may not pass 10485760.
                headerBytes += line.Length + 2;
                if (headerBytes > 10485760) {
                    throw new InvalidDataException("Request headers exceed the allowed size.");
                }
                // A line without a colon throws, and HandleRequest turns that into bad request.
                int separator = line.IndexOf(':');
                if (separator == -1) {
                    throw new Exception(InH5.AnHh.KnQX(1982361036 ^ 1595355726 ^ BnLs.inLf.pn4Q.Tn48) + line);
                }
                string name = line[..separator];
                int valueStart = separator + 1;
                // Only spaces after the colon are skipped. Trailing spaces and tabs stay in the
                // value.
                while (valueStart < line.Length && line[valueStart] == ' ') {
                    valueStart++;
                }
                string value = line[valueStart..];
                this.Headers[name.ToLowerInvariant()] = value;
            }
        }

        /// <summary>
        /// When MethodGet is unset it throws, and HandleRequest sends server error.
        /// </summary>
        private void HandleGet() {
            bool failed = false;
            try {
                if (this.server.MethodGet == null) {
                    throw new Exception(InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -549553692 ^ BnLs.inLf.pn4Q.fn4x));
                }
                this.server.MethodGet?.Invoke(this);
            } catch {
                failed = true;
                throw;
            } finally {
                // If the handler returns without writing a reply, not-found is sent. A failure is
                // left to HandleRequest, which answers it with server error alone.
                if (!failed && !this.responseWritten) {
                    this.WriteNotFound();
                }
            }
        }

        /// <summary>
        /// Reads the body named by a length header into memory, then calls MethodPost. For form
        /// bodies it passes parsed values and a null reader; for other bodies it passes a reader
        /// over the raw bytes.
        /// </summary>
        private void HandlePost() {
            bool failed = false;
            try {
                if (this.server.MethodPost == null) {
                    throw new Exception(InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 903426146 ^ BnLs.inLf.pn4Q.bn42));
                }
                using MemoryStream body = new MemoryStream();
                string lengthText = G9H.L9r.ToString(this.GetHeader(InH5.AnHh.KnQX(725043382 << 2 ^ -184808347 ^ BnLs.inLf.pn4Q.Xn4b), "")).Trim();
                // A missing or blank length header is answered with length-required before any
                // body is read.
                if (lengthText.Length <= 0) {
                    this.WriteLengthRequired();
                    return;
                }
                // A value that does not parse as int skips reading, leaving the body empty, and
                // the handler is still called. A negative value also reads nothing.
                if (int.TryParse(lengthText, out int contentLength)) {
                    // Oversized bodies are refused before any bytes are read, keeping the
                    // in-memory body at 10485760 bytes or less.
                    if (contentLength > 10485760) {
                        this.WritePayloadTooLarge();
                        return;
                    }
                    if (this.inputStream == null) {
                        throw new Exception(InH5.AnHh.KnQX(-1064210425 ^ -1231875637 ^ BnLs.inLf.pn4Q.KnWT));
                    }
                    byte[] buffer = new byte[4096];
                    int remaining = contentLength;
                    // Reads in chunks of at most 4096 bytes. For example, a length of 10000 reads
                    // 4096, 4096, then 1808.
                    while (remaining > 0) {
                        int read = this.inputStream.Read(buffer, 0, Math.Min(4096, remaining));
                        // If the stream ends before the declared length, the handler is never
                        // called. The finally block then sends not-found because nothing was
                        // written.
                        if (read == 0) {
                            return;
                        }
                        remaining -= read;
                        body.Write(buffer, 0, read);
                    }
                    // Rewinds so the reader created below starts at the first body byte.
                    body.Seek(0L, System.IO.SeekOrigin.Begin);
                }
                string contentType = this.GetHeader(InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -700008191 ^ BnLs.inLf.pn4Q.tnLM), "");
                // Content types containing this substring are read as text and parsed with
                // queryOnly false, so a body without '?' is parsed whole.
                if (contentType != null && contentType.Contains(InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1347455383 ^ BnLs.inLf.pn4Q.Rn47))) {
                    using StreamReader reader = new StreamReader(body);
                    string form = reader.ReadToEnd();
                    this.PostValues = ParseParameters(form, false, true);
                    this.FormValues = ParseParameters(form, false, true);
                    // The null reader tells the handler to use PostValues or FormValues instead of
                    // the body.
                    this.server.MethodPost(this, (StreamReader?)null);
                } else {
                    this.server.MethodPost(this, new StreamReader(body));
                }
            } catch {
                failed = true;
                throw;
            } finally {
                if (!failed && !this.responseWritten) {
                    this.WriteNotFound();
                }
            }
        }
        /// <summary>
        /// Both output objects must still exist, which holds only while HandleRequest is running.
        /// The flag is set before writing, so a failed write still stops the not-found fallback.
        /// </summary>
        public void WriteSuccess(string contentType = "text/html; charset=UTF-8", string body = "", string status = "200 OK", NameValueCollection? headers = null) {
            if (this.OutputWriter == null) {
                throw new ArgumentNullException(InH5.AnHh.KnQX(-655652143 << 5 ^ 858849056 ^ BnLs.inLf.pn4Q.bn42));
            }
            if (this.OutputStream == null) {
                throw new ArgumentNullException(InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -415162722 ^ BnLs.inLf.pn4Q.jn4w));
            }
            this.responseWritten = true;
            if (headers == null) {
                headers = new NameValueCollection();
            }
            this.OutputWriter.WriteLine(InH5.AnHh.KnQX(2072922194 ^ 890605780 ^ BnLs.inLf.pn4Q.Qn4F) + status);
            if (!string.IsNullOrEmpty(contentType)) {
                K3x.Q38.yiE(headers, HttpHeaderEnum.Content_Type, contentType);
            }
            // Content-Length is set from the body's byte count in the writer's encoding. Any value
            // the caller passed under that name is handled by this call.
            K3x.Q38.yiE(headers, HttpHeaderEnum.Content_Length, o5T.t5X.e52(this.OutputWriter.Encoding.GetByteCount(body), null));
            // Headers are written as name, separator and value, one per line, in the collection's
            // key order.
            foreach (string? key in headers.Keys) {
                this.OutputWriter.WriteLine(key + InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1520129720 ^ BnLs.inLf.pn4Q.UnWX) + headers[key]);
            }
            // The empty line ends the header block. The body and two trailing lines follow it.
            this.OutputWriter.WriteLine("");
            this.OutputWriter.WriteLine(body);
            this.OutputWriter.WriteLine(InH5.AnHh.KnQX(-696440947 >> 6 ^ -1977312334 ^ BnLs.inLf.pn4Q.cn4i));
            this.OutputWriter.WriteLine("");
        }

        /// <summary>
        /// Each of these public replies passes only its status text to WriteFailureWorker.
        /// </summary>
        public void WriteBadRequest() => this.WriteFailureWorker(InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 649508061 ^ BnLs.inLf.pn4Q.YnLz));

        public void WriteUnauthorized() => this.WriteFailureWorker(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -576048650 ^ BnLs.inLf.pn4Q.HnLV));

        public void WriteForbidden() => this.WriteFailureWorker(InH5.AnHh.KnQX(-1093591618 ^ -173462849 ^ BnLs.inLf.pn4Q.Bn4X));

        public void WriteNotFound() => this.WriteFailureWorker(InH5.AnHh.KnQX(1717301895 >> 3 ^ 1022542962 ^ BnLs.inLf.pn4Q.Un4d));

        public void WriteLengthRequired() => this.WriteFailureWorker(InH5.AnHh.KnQX(~-966571984 ^ 519106356 ^ BnLs.inLf.pn4Q.wn4j));

        public void WritePayloadTooLarge() => this.WriteFailureWorker(InH5.AnHh.KnQX(-1038437996 ^ -1187292265 ^ BnLs.inLf.pn4Q.WnLy));

        public void WriteNotImplemented() => this.WriteFailureWorker(InH5.AnHh.KnQX(-696440947 >> 6 ^ -401491259 ^ BnLs.inLf.pn4Q.fn4x));

        public void WriteServerError() => this.WriteFailureWorker(InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1165752047 ^ BnLs.inLf.pn4Q.hnWd));

        /// <summary>
        /// Logs the code, marks the reply as written, then writes a status line, one fixed header
        /// line, an empty line and the code again as the body. Every exception is caught and
        /// logged, so callers inside catch blocks can use it without a second failure.
        /// </summary>
        private void WriteFailureWorker(string code) {
            try {
                if (this.OutputWriter == null) {
                    throw new ArgumentNullException(InH5.AnHh.KnQX(1641767670 ^ 1293188263 ^ BnLs.inLf.pn4Q.knWf));
                }
                dITI.wITl.VITc(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -244254895 ^ BnLs.inLf.pn4Q.cnWU) + ehG.zho.Ghz(this.ConnectionId) + InH5.AnHh.KnQX(-1425942415 ^ -803196272 ^ BnLs.inLf.pn4Q.WnLy) + code, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1134755802 ^ BnLs.inLf.pn4Q.xnW0), InH5.AnHh.KnQX(1212185706 - 2020493549 ^ -510422235 ^ BnLs.inLf.pn4Q.bn42), 402);
                this.responseWritten = true;
                this.OutputWriter.WriteLine(InH5.AnHh.KnQX(1747777553 ^ 1839898520 ^ BnLs.inLf.pn4Q.LnL5) + code);
                this.OutputWriter.WriteLine(InH5.AnHh.KnQX(27544828 ^ 1501914555 ^ BnLs.inLf.pn4Q.Xn4b));
                this.OutputWriter.WriteLine("");
                this.OutputWriter.WriteLine(code);
            } catch (Exception ex) {
                dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1311071669 ^ BnLs.inLf.pn4Q.UnLk) + ehG.zho.Ghz(this.ConnectionId), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1697624745 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(~-2047566632 ^ 1414185855 ^ BnLs.inLf.pn4Q.bn42), 412);
            }
        }

        /// <summary>
        /// Unlike the failure replies, this throws when the writer is gone instead of logging.
        /// </summary>
        public void WriteRedirect(string location) {
            if (this.OutputWriter != null) {
                this.responseWritten = true;
                this.OutputWriter.WriteLine(InH5.AnHh.KnQX(-962612217 ^ -774375106 ^ BnLs.inLf.pn4Q.fn4x));
                this.OutputWriter.WriteLine(InH5.AnHh.KnQX(-189008690 ^ -663426873 ^ BnLs.inLf.pn4Q.knWf) + location);
                this.OutputWriter.WriteLine(InH5.AnHh.KnQX(213156674 ^ 1581843195 ^ BnLs.inLf.pn4Q.Wn4R));
                this.OutputWriter.WriteLine("");
                return;
            }
            throw new ArgumentNullException(InH5.AnHh.KnQX(-1382551077 ^ -1476745089 ^ BnLs.inLf.pn4Q.RnLG));
        }

        /// <summary>
        /// Name matching ignores case because header keys are stored lower-cased. A stored null
        /// value also gives the default.
        /// </summary>
        public string GetHeader(string name, string defaultValue) {
            string fallback = defaultValue;
            return this.Headers.TryGetValue(name.ToLowerInvariant(), out string? value) && value != null ? value : fallback;
        }

        /// <summary>
        /// A null name, missing key or null value gives an empty string. Found values are trimmed.
        /// </summary>
        public string GetQueryValue(string name) {
            if (name != null) {
                return this.QueryValues.TryGetValue(name.ToLowerInvariant(), out string? value) && value != null ? value.Trim() : "";
            } else {
                return "";
            }
        }

        /// <summary>
        /// A missing parameter reaches G9H.L9r.A9B as an empty string. GetQueryGuid does the same
        /// with M9R.
        /// </summary>
        public int GetQueryInt(string name) {
            return G9H.L9r.A9B(this.GetQueryValue(name));
        }

        public Guid GetQueryGuid(string name) {
            return G9H.L9r.M9R(this.GetQueryValue(name));
        }

        /// <summary>
        /// Reads one byte at a time and maps each byte to one char, so a multi-byte character
        /// becomes several chars. Reading byte by byte leaves the body bytes after the headers
        /// unread for HandlePost.
        /// </summary>
        private static string ReadLine(Stream stream) {
            StringBuilder line = new StringBuilder();
            while (true) {
                int value = stream.ReadByte();
                switch (value) {
                    // A line feed or end of stream ends the line. At end of stream an empty line
                    // comes back, which ReadHeaders treats as the end of the headers.
                    case 10:
                    case -1:
                        return line.ToString();
                    // Carriage returns are dropped anywhere in the line, not only before the line
                    // feed.
                    case 13:
                        continue;
                    default:
                        // Limits one line to 10485760 characters so a stream with no line feed
                        // cannot grow the builder without bound.
                        if (line.Length >= 10485760) {
                            throw new InvalidDataException("Request line exceeds the allowed size.");
                        }
                        line.Append((char)value);
                        continue;
                }
            }
        }

        /// <summary>
        /// Parses key=value pairs joined by '&amp;' after the first '?', or the whole text when
        /// there is no '?' and queryOnly is false. The part after the last '#' is stored under a
        /// separate key.
        /// </summary>
        private static SortedList<string, string> ParseParameters(string text, bool queryOnly, bool useOriginalCaseKeys) {
            SortedList<string, string> result = new SortedList<string, string>();
            int index = text.IndexOf('?');
            if (index > -1) {
                text = text.Substring(index + 1);
            } else if (queryOnly) {
                return result;
            }
            index = text.LastIndexOf('#');
            string? fragment = null;
            if (index > -1) {
                fragment = text.Substring(index + 1);
                text = text.Remove(index);
            }
            // Keys and values are both passed through uIt5.WIth.tItP. With useOriginalCaseKeys
            // false, keys are lower-cased after that call.
            foreach (string? pair in text.Split('&')) {
                string[] parts = pair.Split('=');
                // Pairs that do not split into exactly two parts are dropped. For example, "flag"
                // and "a=1=2" add nothing.
                if (parts.Length == 2) {
                    string key = uIt5.WIth.tItP(parts[0]);
                    if (!useOriginalCaseKeys) {
                        key = key.ToLowerInvariant();
                    }
                    // A repeated key keeps every value joined by a separator. For example,
                    // "a=1&a=3" stores "1", the separator, then "3" under "a".
                    if (result.TryGetValue(key, out string? existing)) {
                        result[key] = existing + InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 1367086577 ^ BnLs.inLf.pn4Q.Wn4R) + uIt5.WIth.tItP(parts[1]);
                    } else {
                        result[key] = uIt5.WIth.tItP(parts[1]);
                    }
                }
            }
            // This is written last, so it replaces a pair that used the same key.
            if (fragment != null) {
                result[InH5.AnHh.KnQX(-1425942415 ^ -1783050923 ^ BnLs.inLf.pn4Q.Gn4D)] = fragment;
            }
            return result;
        }

        /// <summary>
        /// Returns true only for an IOException whose inner SocketException message contains one of
        /// three texts. Every other exception counts as a real failure and is logged.
        /// </summary>
        private static bool IsConnectionClosed(Exception ex) {
            if (ex is IOException) {
                if(ex.InnerException != null &&
                    ex.InnerException is SocketException) {
                    if (ex.InnerException.Message.Contains(InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -1290608319 ^ BnLs.inLf.pn4Q.LnL5))) {
                        return true;
                    } else if (ex.InnerException.Message.Contains(InH5.AnHh.KnQX(-1107516937 ^ -2094785338 ^ BnLs.inLf.pn4Q.Sn4H))) {
                        return true;
                    } else if (ex.InnerException.Message.Contains(InH5.AnHh.KnQX(921100232 ^ 763725131 ^ BnLs.inLf.pn4Q.qnWE))){
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
