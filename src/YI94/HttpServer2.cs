/*
 * Runs a TCP listener for HTTP on one port, on a named listener thread, and passes each accepted
 * client to a new xI9K running on its own request thread. The GET and POST delegates are stored
 * here for those handlers. StartIfNeeded and StopIfNeeded control the loop only through the
 * volatile _isRunning flag, and they use the thread name to check whether the loop is alive. Two
 * counters make sure that only one asynchronous accept is pending at any time.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using dITI;
using o5T;
using pI31;
using XI11;
using xI9K = BFServer.HttpRequestHandler;
using zIfU;

namespace YI94;

using wITl = dITI.wITl;

public class HttpServer2
{
	public delegate void MethodGetHandler(xI9K request);

	public delegate void MethodPostHandler(xI9K request, StreamReader inputData);

	private readonly BFData _host;

	private readonly int _port;

	internal readonly MethodGetHandler MethodGet;

	internal readonly MethodPostHandler MethodPost;

	private TcpListener _listener;

	/// <summary>
	/// Written by Start and Stop, and read by the listener loop and by accept callbacks on other
	/// threads.
	/// </summary>
	private volatile bool _isRunning;

	/// <summary>
	/// A new accept begins only when completed &gt;= requested. For example, with requested 3 and
	/// completed 2 the loop waits; the callback raises completed to 3, and the next pass begins
	/// accept number 4.
	/// </summary>
	private ulong _acceptsRequested;

	private ulong _acceptsCompleted;

	internal static HttpServer2 Instance;

	/// <summary>
	/// This name is the key for both IsThreadRunning and AddThreadSta, so the start check and the
	/// stop check find the same thread only for the same port.
	/// </summary>
	public string GetListenerThreadName()
	{
		return "004-004-01 part:" + t5X.e52(_port);
	}

	public string GetRequestThreadName()
	{
		return "004-004-04" + t5X.e52(_port);
	}

	/// <summary>
	/// Failures are logged, not thrown. With autoStart false, the caller must call StartIfNeeded.
	/// </summary>
	public HttpServer2(BFData host, int port, bool autoStart, MethodGetHandler methodGET, MethodPostHandler methodPOST)
	{
		try
		{
			_host = host;
			_port = port;
			MethodGet = methodGET;
			MethodPost = methodPOST;
			if (autoStart)
			{
				StartIfNeeded();
			}
		}
		catch (Exception e)
		{
			wITl.VITc(string.Empty, e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
		}
	}

	public void StartIfNeeded()
	{
		try
		{
			// A nonzero result means the listener thread already exists, so a repeated call does
			// nothing.
			if (_host.EIsh().IsThreadRunning(abIgnoreFrozen_: true, GetListenerThreadName()) != 0)
			{
				return;
			}
			// Set before the thread starts, so a StopIfNeeded that comes before the thread runs is
			// not overwritten.
			_isRunning = true;
			_host.EIsh().AddThreadSta(StartTHREAD, GetListenerThreadName());
		}
		catch (Exception e)
		{
			wITl.VITc(string.Empty, e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
		}
	}

	private void StartTHREAD()
	{
		try
		{
			wITl.VITc("started", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			// The listener is bound to all interfaces and is created on the listener thread, not
			// in the constructor.
			_listener = new TcpListener(IPAddress.Any, _port);
			_listener.Start();
			while (_isRunning)
			{
				if (_acceptsCompleted >= _acceptsRequested)
				{
					wITl.VITc("CloseTcpClient(false)", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
					_listener.BeginAcceptTcpClient(HandleConnection, null);
					_acceptsRequested++;
				}
				// Stopping takes effect on the next pass after this sleep.
				nI1k.Sleep(50u);
			}
			wITl.VITc("stopped", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
		}
		catch (Exception e)
		{
			wITl.VITc(string.Empty, e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
		}
		finally
		{
			try
			{
				if (_listener != null)
				{
					// When the listener stops, any pending accept callback then fails. Because
					// _isRunning is false by then, HandleConnection does not log that failure.
					_listener.Stop();
					_listener = null;
				}
			}
			catch (Exception e2)
			{
				wITl.VITc(string.Empty, e2, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}
	}

	public void StopIfNeeded()
	{
		try
		{
			_isRunning = false;
			if (_host.EIsh().IsThreadRunning(abIgnoreFrozen_: true, GetListenerThreadName()) == 0)
			{
				return;
			}
			wITl.VITc("StopIfNeeded", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			// If kI3a(5L) returns true before the thread has ended, the "timer" exception is
			// thrown. It is caught below and logged, so callers never see it.
			fI3k timer = new fI3k(abStartTimerNow: true);
			while (true)
			{
				nI1k.Sleep(100u);
				// Pumps Windows Forms messages while the caller waits for the listener thread to
				// exit.
				System.Windows.Forms.Application.DoEvents();
				if (_host.EIsh().IsThreadRunning(abIgnoreFrozen_: true, GetListenerThreadName()) == 0)
				{
					break;
				}
				if (timer.kI3a(5L))
				{
					throw new Exception("timer");
				}
			}
			wITl.VITc("StopIfNeeded done", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
		}
		catch (Exception e)
		{
			wITl.VITc(string.Empty, e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
		}
	}

	private void HandleConnection(IAsyncResult ar)
	{
		try
		{
			// Counted before any check, so even a failed accept lets the loop begin the next one.
			_acceptsCompleted++;
			if (_listener == null)
			{
				throw new Exception("(_connection==null)");
			}
			wITl.VITc("HandleConnection", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			TcpClient c = _listener.EndAcceptTcpClient(ar);
			// A client accepted after stop was requested is not given a handler thread.
			if (_isRunning)
			{
				_host.EIsh().AddThreadSta(new xI9K(this, c).HandleRequest, GetRequestThreadName());
			}
		}
		catch (Exception e)
		{
			if (_isRunning)
			{
				wITl.VITc(string.Empty, e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}
	}

	/// <summary>
	/// Both methods read the static Instance as it stands; IsInstanceMissing is true while it is
	/// null.
	/// </summary>
	internal static bool IsInstanceMissing()
	{
		return Instance == null;
	}

	internal static HttpServer2 GetInstance()
	{
		return Instance;
	}
}
