using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace wIca
{
    /// <summary>
    /// Single-instance guard. The first copy holds a loopback port (derived from the guard's name
    /// and the user) and listens on it; a later copy finds the port taken, sends its command line
    /// there and learns that another instance runs. Binding a port is exclusive across processes
    /// on Windows and under Mono alike, and the port is freed when the process ends.
    /// </summary>
    public partial class xIce : IDisposable
    {
        private readonly TcpListener listener;
        private Func<string, Task<bool>> handler;
        private SynchronizationContext handlerContext;
        /// <summary>Command lines that came before a handler was set; the handler gets them first.</summary>
        private readonly List<string> pending = new List<string>();

        /// <param name="bfData">Startup object of this copy.</param>
        /// <param name="name">Name of the guard; copies with the same name exclude each other.</param>
        /// <param name="sendCommandLine">A second copy hands its command line to the first.</param>
        /// <param name="otherInstanceRunning">True when another copy already holds the guard.</param>
        public xIce(zIfU.BFData bfData, string name, bool sendCommandLine, out bool otherInstanceRunning)
        {
            otherInstanceRunning = false;
            int port = GetPort(name);
            try
            {
                listener = new TcpListener(IPAddress.Loopback, port);
                listener.ExclusiveAddressUse = true;
                listener.Start();
            }
            catch (SocketException)
            {
                listener = null;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                listener = null;
            }

            if (listener != null)
            {
                Thread thread = new Thread(Listen) { IsBackground = true, Name = "xIce " + name };
                thread.Start();
                return;
            }

            // The port is taken: either the first copy holds it, or an unrelated program does. Only
            // a copy that answers counts as the first; otherwise this one runs unguarded.
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    client.ReceiveTimeout = 30000;
                    NetworkStream stream = client.GetStream();
                    // The whole line of this process, as GetCommandLineW gives it on Windows.
                    byte[] data = Encoding.UTF8.GetBytes(sendCommandLine ? Environment.CommandLine : "");
                    stream.Write(data, 0, data.Length);
                    client.Client.Shutdown(SocketShutdown.Send);
                    // The first copy answers once its handler has run.
                    otherInstanceRunning = stream.ReadByte() == 1;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Called with the raw command line of each later copy. It runs on the synchronization
        /// context of the thread that sets it (the main window's thread), so it may touch the form.
        /// </summary>
        public Func<string, Task<bool>> Handler
        {
            get { return handler; }
            set
            {
                string[] early;
                lock (pending)
                {
                    handlerContext = SynchronizationContext.Current;
                    handler = value;
                    early = pending.ToArray();
                    pending.Clear();
                }
                foreach (string commandLine in early)
                {
                    Deliver(commandLine);
                }
            }
        }

        private static int GetPort(string name)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(name + "\n" + Environment.UserName));
                // Below the ephemeral ranges of Windows (49152+) and Linux (32768+).
                return 20000 + (int)(BitConverter.ToUInt32(hash, 0) % 10000);
            }
        }

        private void Listen()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // Stop() in Dispose ends the wait.
                    return;
                }

                try
                {
                    using (client)
                    {
                        NetworkStream stream = client.GetStream();
                        string commandLine;
                        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, false, 4096, true))
                        {
                            commandLine = reader.ReadToEnd();
                        }
                        try
                        {
                            // A copy that sends no command line only learns that this one runs.
                            if (commandLine.Length > 0)
                            {
                                Deliver(commandLine).Wait();
                            }
                        }
                        catch (Exception ex)
                        {
                            dITI.wITl.VITc("COMMANDLINE=" + commandLine, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                        }
                        // This copy runs whatever its handler did, so the later one must exit.
                        stream.WriteByte(1);
                        // The later copy closes first, so no closed connection keeps this port
                        // busy for the next copy that must hold it.
                        client.ReceiveTimeout = 30000;
                        stream.ReadByte();
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
            }
        }

        private Task<bool> Deliver(string commandLine)
        {
            Func<string, Task<bool>> call;
            SynchronizationContext context;
            lock (pending)
            {
                call = handler;
                context = handlerContext;
                // The main window may not be there yet: the line waits for its handler.
                if (call == null)
                {
                    pending.Add(commandLine);
                    return Task.FromResult(true);
                }
            }
            if (context == null)
            {
                return call(commandLine);
            }
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
            context.Post(async _ =>
            {
                try
                {
                    done.SetResult(await call(commandLine));
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            }, null);
            return done.Task;
        }

        public void Dispose()
        {
            listener?.Stop();
        }
    }
}
