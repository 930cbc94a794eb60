/*
 * Maximizes a window, optionally on a given monitor, and reports success as a bool instead of
 * throwing. A registered fake-maximize handler gets the first chance, and if it accepts, nothing
 * else runs. With a target monitor, a window already maximized at that monitor's bounds returns
 * early; any other maximized window is restored, and the window is then pulled inside the monitor
 * before it is maximized. The maximize request is sent for up to three rounds, each polling the
 * maximized state for about one second.
 */
using ElvoRio;
using System;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.WebSockets;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFPublicEnums;
using static ElvoRio.WindowObjects.BFWindow;
using GarneNix.Extensions;
using StopwatchEx = pI31.fI3k;
using ThreadHelper = XI11.nI1k;

namespace HIo5 {
	public unsafe abstract partial class gIoh {
		public static bool MaximizeWindow(
			BFData bfData,
			IntPtr windowHandle,
			bool waitForMaximizeToFinish,
			BFMonitor targetMonitor,
			string reason,
			bool allowFakeMaximizeToSplitsIfNeeded = true
		) {
			try {
				// A zero handle throws into the catch below, so the caller gets false after the
				// failure is logged.
				if (windowHandle == IntPtr.Zero) throw new Exception("");

				if (allowFakeMaximizeToSplitsIfNeeded) {
					// Reading the handler into a local once means the null check and the call use
					// the same delegate.
					var fakeMaximizeHandler = FakeMaximizeToSplitsHandler;
					if (
						fakeMaximizeHandler != null &&
						fakeMaximizeHandler.Invoke(windowHandle, true)
					) {
						BFLog.Write(
							"MaximizeWindow (fake maximize to splits): " +
								(GetWindowDebugString(
									windowHandle
								)),
							null,
							BFLogModeEnum.InfoUnlessExceptionThenFail
						);
						return true;
					}
				}

				if (targetMonitor != null) {
					if (IsWindowMaximized(windowHandle)) {
						BFRectangle position;
						bool isInSeperateThreadProcess;
						// The DWM rectangle is compared with the monitor bounds, using the
						// tolerance from GetMaximizedMonitorSize, so a window maximized elsewhere
						// does not count as done.
						if (
							GetWindowRectDWM(
								windowHandle,
								out position,
								out isInSeperateThreadProcess
							) &&
							position.IsEqualWithDelta(
								targetMonitor.Bounds.ToBFRectangle(),
								BFData.GetOrCreateInstance().GetMaximizedMonitorSize(
									targetMonitor,
									10,
									true
								)
							)
						) {
							BFLog.Write(
								"MaximizeWindow: already maximized at " +
									position.ToString() +
									" on monitor " +
									targetMonitor.ToString(),
								null,
								BFLogModeEnum.InfoUnlessExceptionThenFail
							);
							return true;
						}

						RestoreWindow(
							windowHandle,
							true,
							"MaximizeWindow before WindowPosOutside: " + reason,
							false
						);
					}

					if (TryGetWindowRect(windowHandle, out Rectangle rect)) {
						Rectangle temp = rect;

						// Example: monitor bounds 0 to 1920 and X of 1900 give X of 1820, so at
						// least 100 pixels of the window start on the monitor.
						if (rect.X < targetMonitor.Bounds.Left) rect.X = targetMonitor.Bounds.Left;
						if (rect.X > targetMonitor.Bounds.Right - 100) rect.X = targetMonitor.Bounds.Right - 100;

						if (rect.Y < targetMonitor.Bounds.Top) rect.Y = targetMonitor.Bounds.Top;
						if (rect.Y > (targetMonitor.Bounds.Bottom - 100)) rect.Y = targetMonitor.Bounds.Bottom - 100;

						// After X is clamped, the width shrinks until the right edge is inside the
						// monitor; with X 1820 and width 400 it becomes 100.
						if (rect.Right > targetMonitor.Bounds.Right) rect.Width -= rect.Right - targetMonitor.Bounds.Right;
						if (rect.Bottom > targetMonitor.Bounds.Bottom) rect.Height -= rect.Bottom - targetMonitor.Bounds.Bottom;

						// The window is moved only if clamping changed the rectangle.
						if (rect != temp) {
							BFLog.Write(
								"MaximizeWindow: moving window from " +
									temp.ToStringBF() +
									" to " +
									rect.ToStringBF(),
								null,
								BFLogModeEnum.Warn
							);

							WindowPosOutside(
								windowHandle,
								rect.X,
								rect.Y,
								rect.Width,
								rect.Height,
								BFNativeEnums.SetWindowPosFlags.NULL,
								"MaximizeWindow",
								out _,
								BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders,
								BFSetWindowPosForceNonContextCallEnum.UseContextSwitching,
								false
							);
						}
					}
				}

				int counter = 0;
				while (true) {
					// Three rounds that never see the maximized state throw, and the catch turns
					// that into false.
					if (counter >= 3) {
						throw new Exception(
							"Failed to wait for maximize state: " +
								(GetWindowDebugString(
									windowHandle
								))
						);
					}

					BFLog.Write(
						reason +
							" - MaximizeWindow: " +
							(GetWindowDebugString(
								windowHandle
							)),
						null,
						BFLogModeEnum.InfoUnlessExceptionThenFail
					);

					if (
						ShowWindow(
							windowHandle,
							BFNativeEnums.ShowWindowEnum.SW_SHOWMAXIMIZED
						) == false
					) {
						throw new Exception("Failed MaximizeWindow");
					}

					// Without waiting, success only means ShowWindow did not report failure.
					if (!waitForMaximizeToFinish) return true;

					// A hung window gives false at once, with no polling.
					if (IsWindowHung(bfData, windowHandle, out _)) {
						BFLog.Write(
							reason +
								" - MaximizeWindow: Window is hung after maximize - " +
								(GetWindowDebugString(
									windowHandle
								)),
							null,
							BFLogModeEnum.Warn
						);
						return false;
					}

					StopwatchEx sw = new StopwatchEx(true, "");
					// The state is checked about every 50 ms for up to 1000 ms, then the request
					// is sent again.
					while (sw.IsElapsedBelow(1000L)) {
						if (IsWindowMaximized(windowHandle)) return true;

						ThreadHelper.Sleep(50u, false);
					}

					counter++;
				}
			}
			catch (Exception ex) {
				BFLog.Write(
					"Failed to maximize: " + reason,
					ex,
					BFLogModeEnum.InfoUnlessExceptionThenFail
				);

				return false;
			}
		}
	}
}
