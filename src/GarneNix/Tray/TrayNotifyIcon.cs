/*
 * Shows an application icon in the Windows notification area through Shell_NotifyIcon and turns
 * the shell's callbacks into .NET events. The Icon, Text and Visible setters store their value and
 * call UpdateIcon, which adds, modifies or deletes the shell icon depending on Visible, Icon and
 * IsAdded. A hidden NotifyIconNativeWindow receives the callback message and hands every message
 * to WndProc, which raises click, double-click, activation, selection and balloon-closed
 * notifications. The shell identifies the icon by the Guid Id, and Dispose removes the icon before
 * destroying the window.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;

namespace GarneNix.Tray {
	public sealed partial class TrayNotifyIcon : IDisposable {
		/// <summary>
		/// The point is built from the callback's WParam for clicks and is null for IconSelected.
		/// </summary>
		public delegate void FnU3(TrayNotifyIcon notifyIcon, MouseButtons mouseButtons, System.Drawing.Point? point);

		public delegate void NotifyIconHandler(TrayNotifyIcon notifyIcon);

		/// <summary>
		/// Registered once per process; WndProc compares incoming messages with it so the icon can
		/// be re-added after the taskbar is recreated.
		/// </summary>
		private static readonly uint taskbarCreatedMessage = BFNativeMethods.RegisterWindowMessage("TaskbarCreated");
		/// <summary>
		/// Its handle is passed to the shell as hWnd, and every message it receives goes to the
		/// owner's WndProc.
		/// </summary>
		internal class NotifyIconNativeWindow : NativeWindow {
			private readonly TrayNotifyIcon owner;
			private GCHandle gcHandle;
			internal NotifyIconNativeWindow(TrayNotifyIcon owner) {
				this.owner = owner;
			}
			/// <summary>
			/// A Normal GCHandle keeps the owner reachable while it is visible and may get
			/// callbacks. Repeated calls with the same value do nothing, so UpdateIcon can call
			/// this on every update.
			/// </summary>
			public void SetPinned(bool pinned) {
				if (!pinned) {
					if (gcHandle.IsAllocated) {
						gcHandle.Free();
						return;
					}
					return;
				}
				if (gcHandle.IsAllocated) {
					return;
				}
				gcHandle = GCHandle.Alloc(owner, GCHandleType.Normal);
			}

			protected override void OnThreadException(Exception e) {
				Application.OnThreadException(e);
			}

			protected override void WndProc(ref Message m) {
				owner.WndProc(ref m);
			}
		}

		public event FnU3 MouseClick;

		public event FnU3 MouseDoubleClick;

		public event FnU3 IconSelected;

		public event NotifyIconHandler Activated;

		private yC6.kCY contextMenu;

		private object tag;

		private bool doubleClickEnabled = true;

		private bool showContextMenuOnRightClick = true;

		/// <summary>
		/// Set only after a successful NIM_ADD and cleared by a successful NIM_DELETE or by
		/// TaskbarCreated; UpdateIcon chooses between NIM_MODIFY and NIM_ADD from it.
		/// </summary>
		private bool isAdded;

		private System.Drawing.Icon icon;

		private string text = "";

		private bool visible;

		/// <summary>
		/// UpdateIcon does all of its work inside the scope returned by Lock on this object.
		/// </summary>
		private readonly UIiP.GIiG updateLock = new UIiP.GIiG(nameof(TrayNotifyIcon), null, false, true);
		public readonly Guid Id = Guid.Empty;
		internal NotifyIconNativeWindow nativeWindow;
		/// <summary>
		/// Running only while a first left or middle click waits for a possible second one; a new
		/// timer replaces it on each first click.
		/// </summary>
		private TIeT.AIeX doubleClickTimer;

		public yC6.kCY ContextMenu {
			get {
				return contextMenu;
			}
			set {
				contextMenu = value;
			}
		}
		public object Tag {
			get {
				return tag;
			}
			set {
				tag = value;
			}
		}
		public bool DoubleClickEnabled {
			get {
				return doubleClickEnabled;
			}
			set {
				doubleClickEnabled = value;
			}
		}
		public bool ShowContextMenuOnRightClick {
			get {
				return showContextMenuOnRightClick;
			}
			set {
				showContextMenuOnRightClick = value;
			}
		}
		public bool IsAdded {
			get {
				return isAdded;
			}
			private set {
				isAdded = value;
			}
		}
		public System.Drawing.Icon Icon {
			get {
				return icon;
			}
			set {
				// This is a reference comparison: assigning the same Icon object does nothing, but
				// a new object with the same image still triggers an update.
				if (icon != value) {
					icon = value;
					UpdateIcon("Icon");
				}
			}
		}
		public string Text {
			get {
				return text;
			}
			set {
				if (value == null) {
					value = "";
				}
				// A limit of 127 leaves room for the terminator in szTip's 128-character buffer.
				// The ordinal check comes after truncation, so a value that truncates to the
				// current text makes no shell call.
				value = qMW.QM4.TruncateLongEnd(value, 127L);
				if (value.Equals(text, StringComparison.Ordinal)) {
					return;
				}
				text = value;
				UpdateIcon("Text");
			}
		}
		public bool Visible {
			get {
				return visible;
			}
			set {
				if (visible == value) {
					return;
				}
				visible = value;
				UpdateIcon("ExplorerVisible");
			}
		}
		public TrayNotifyIcon(zIfU.BFData appInfo, Guid id, bool doubleClickEnabled, bool showContextMenuOnRightClick, bool useIdAsIs = false) {
			Id = id;
			if (Id == Guid.Empty) {
				dITI.wITl.VITc($"{nameof(TrayNotifyIcon)} Id was empty", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", ".ctor", 104);
				Id = oIjj.IIjI.sIjE(default(DateTime?));
			}
			if (!useIdAsIs) {
				// The 16-byte MD5 hash of the Id string, "_" and FIcY() fits exactly into a Guid,
				// so identical inputs give the same Id each time.
				Id = new Guid(rIjc.XIjn.GetHashMD5(ehG.zho.Ghz(Id) + "_" + bIcc.lIcn.FIcY(), Encoding.Unicode));
			}
			dITI.wITl.VITc($"{nameof(TrayNotifyIcon)} Id Set=" + ehG.zho.Ghz(Id), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", ".ctor", 112);
			DoubleClickEnabled = doubleClickEnabled;
			ShowContextMenuOnRightClick = showContextMenuOnRightClick;
			// Assigned to the field, not through Text, so neither truncation nor an update happens
			// here.
			text = appInfo.SIBf();
			nativeWindow = new NotifyIconNativeWindow(this);
			// Here visible and IsAdded are both false, so UpdateIcon makes no shell call and only
			// logs; the icon appears once Visible is true and an Icon is set.
			UpdateIcon($"{nameof(TrayNotifyIcon)} constructor");
		}

		public void Dispose() {
			try {
				TIeT.AIeX timer = doubleClickTimer;
				if (timer != null) {
					timer.Stop();
				}
				// Fields are cleared directly rather than through the setters, so a single
				// UpdateIcon call sees Visible false, deletes the icon if added and frees the pin
				// before the handle is destroyed.
				visible = false;
				icon = null;
				text = "";
				ContextMenu = null;
				UpdateIcon(nameof(Dispose));
				if (nativeWindow != null) {
					nativeWindow.DestroyHandle();
					nativeWindow = null;
				}
			} catch (Exception ex) {
				// Failures are logged and not rethrown, so Dispose does not throw.
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(Dispose), 142);
			}
		}

		private void OnMouseClick(MouseButtons mouseButtons, System.Drawing.Point? point) {
			MouseClick?.Invoke(this, mouseButtons, point);
		}

		private void OnMouseDoubleClick(MouseButtons mouseButtons, System.Drawing.Point? point) {
			MouseDoubleClick?.Invoke(this, mouseButtons, point);
		}

		private void OnIconSelected(MouseButtons mouseButtons, System.Drawing.Point? point) {
			IconSelected?.Invoke(this, mouseButtons, point);
		}

		private void OnActivated() {
			NotifyIconHandler handler = Activated;
			if (handler == null) {
				return;
			}
			handler(this);
		}
		public void ShowBalloonTip(string tipTitle, string tipText, ToolTipIcon tipIcon) {
			try {
				// Every failed check throws into the catch below, so callers never receive an
				// exception; failures only reach the log.
				if (string.IsNullOrWhiteSpace(tipText)) {
					throw new Exception("Null or empty contents in 'tipText'");
				}
				// The balloon is attached with NIM_MODIFY to the existing icon, which needs a
				// successful add first.
				if (!IsAdded) {
					throw new Exception("Can not show balloon tip because the icon is not visible");
				}
				BFNativeStructs.NOTIFYICONDATAW data = CreateNotifyIconData();
				data.uFlags |= BFNativeEnums.NotifyIconDataFlagsUINT.NIF_INFO;
				// 63 and 255 keep the title and text within the 64 and 256 character buffers,
				// including the terminator.
				data.szInfoTitle = qMW.QM4.TruncateLongEnd(tipTitle, 63L);
				data.szInfo = qMW.QM4.TruncateLongEnd(tipText, 255L);
				switch (tipIcon) {
				case ToolTipIcon.Error:
					data.dwInfoFlags = BFNativeEnums.NotifyIconDataInfoFlags.NIIF_ERROR;
					break;
				case ToolTipIcon.None:
					data.dwInfoFlags = BFNativeEnums.NotifyIconDataInfoFlags.NIIF_NONE;
					break;
				case ToolTipIcon.Info:
					data.dwInfoFlags = BFNativeEnums.NotifyIconDataInfoFlags.NIIF_INFO;
					break;
				case ToolTipIcon.Warning:
					data.dwInfoFlags = BFNativeEnums.NotifyIconDataInfoFlags.NIIF_WARNING;
					break;
				}
				if (!BFNativeMethods.Shell_NotifyIcon(BFNativeEnums.ShellNotifyIconMessage.NIM_MODIFY, ref data)) {
					throw new Exception("Something went wrong displaying the balloon tip");
				}
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(ShowBalloonTip), 208);
			}
		}

		public void ShowContextMenuUITHREADONLY(BFPoint? pointOverride = null) {
			try {
				if (nativeWindow == null) {
					throw new Exception("Native Window not initialized");
				}
				if (ContextMenu == null) {
					throw new Exception("The context menu was null");
				}
				// The menu opens at the current cursor unless a point is supplied; a right click
				// supplies the point taken from WParam.
				BFPoint cursorPoint = WFT.nFX.vFH(true);
				if (pointOverride.HasValue) {
					cursorPoint = pointOverride.Value;
				}
				dITI.wITl.VITc("GetCursorPos: " + cursorPoint, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(ShowContextMenuUITHREADONLY), 225);
				// Bringing the hidden window to the foreground first is the usual requirement for
				// a tray menu to close when the user clicks elsewhere.
				_ = BFNativeMethods.SetForegroundWindow(nativeWindow.Handle);
				ContextMenu?.ShowContextMenuUITHREADONLY(false, new BFRectangle(cursorPoint.X, cursorPoint.Y, 1, 1), null, default, default, true);
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(ShowContextMenuUITHREADONLY), 232);
			}
		}
		/// <summary>
		/// Cases: Visible with an Icon and already added leads to NIM_MODIFY; Visible with an Icon
		/// but not added leads to delete and then add; otherwise an added icon is deleted;
		/// otherwise nothing is sent.
		/// </summary>
		private void UpdateIcon(string reason) {
			BFNativeStructs.NOTIFYICONDATAW d = default;
			try {
				using (updateLock.Lock($"{nameof(UpdateIcon)}={reason}", null)) {
					// The pin follows Visible alone, whatever the shell later returns.
					nativeWindow?.SetPinned(Visible);
					d = CreateNotifyIconData();
					if (Icon != null) {
						d.uFlags |= BFNativeEnums.NotifyIconDataFlagsUINT.NIF_ICON;
						d.hIcon = Icon.Handle;
					}
					if (Visible && Icon != null) {
						if (IsAdded) {
							// When the call fails, IsAdded stays true, so the next update retries
							// NIM_MODIFY.
							if (!BFNativeMethods.Shell_NotifyIcon(BFNativeEnums.ShellNotifyIconMessage.NIM_MODIFY, ref d)) {
								dITI.wITl.VITc($"UpdateIcon NIM_MODIFY Fail Reason={reason} IconText={Text}", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(UpdateIcon), 281);
								return;
							}
							dITI.wITl.VITc($"{nameof(TrayNotifyIcon)}.{nameof(UpdateIcon)} called NIM_MODIFY Reason={reason} IconText={Text}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true, "GarneNix", nameof(UpdateIcon), 277);
							return;
						}
						// The result is ignored; this removes any entry left over under the same
						// guid before NIM_ADD.
						_ = BFNativeMethods.Shell_NotifyIcon(BFNativeEnums.ShellNotifyIconMessage.NIM_DELETE, ref d);
						if (!BFNativeMethods.Shell_NotifyIcon(BFNativeEnums.ShellNotifyIconMessage.NIM_ADD, ref d)) {
							dITI.wITl.VITc($"UpdateIcon NIM_ADD Fail Reason={reason} IconText={Text}", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(UpdateIcon), 270);
							return;
						}
						// Applies the uVersion set by CreateNotifyIconData, which fixes the
						// callback layout that WndProc reads; the result is ignored.
						BFNativeMethods.Shell_NotifyIcon(BFNativeEnums.ShellNotifyIconMessage.NIM_SETVERSION, ref d);
						IsAdded = true;
						dITI.wITl.VITc($"{nameof(TrayNotifyIcon)}.{nameof(UpdateIcon)} called ADD Reason={reason} IconText={Text}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true, "GarneNix", nameof(UpdateIcon), 266);
						return;
					}
					// This branch also covers Visible with Icon cleared to null, so removing the
					// icon while visible hides it.
					if (IsAdded) {
						if (!BFNativeMethods.Shell_NotifyIcon(BFNativeEnums.ShellNotifyIconMessage.NIM_DELETE, ref d)) {
							dITI.wITl.VITc($"UpdateIcon NIM_DELETE Fail Reason={reason} IconText={Text}", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(UpdateIcon), 295);
							return;
						}
						dITI.wITl.VITc($"{nameof(TrayNotifyIcon)}.{nameof(UpdateIcon)} called HIDE. Reason={reason} IconText={Text}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true, "GarneNix", nameof(UpdateIcon), 290);
						IsAdded = false;
						return;
					}
				}
				// Reached only when the icon is neither to be shown nor currently added.
				dITI.wITl.VITc($"UpdateIcon Was ok Reason={reason} IconText={Text}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true, "GarneNix", nameof(UpdateIcon), 300);
			} catch (Exception ex) {
				dITI.wITl.VITc($"NotifyIcon Reason: {reason}", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(UpdateIcon), 304);
			}
		}
		private void WndProc(ref Message msg) {
			try {
				// 2048 matches uCallbackMessage in CreateNotifyIconData; 2 is handled as
				// WM_DESTROY.
				if (msg.Msg != 2048) {
					if (msg.Msg != 2) {
						if (msg.Msg == taskbarCreatedMessage) {
							// The recreated taskbar no longer holds the icon, so clearing IsAdded
							// sends UpdateIcon down the delete-and-add path.
							IsAdded = false;
							UpdateIcon("TaskbarCreated");
						} else {
							nativeWindow?.DefWndProc(ref msg);
						}
					} else {
						// The field is cleared directly so that UpdateIcon removes the icon and
						// frees the pin while the window goes away.
						visible = false;
						UpdateIcon("WM_DESTROY");
					}
				} else {
					// The checks below are independent ifs on the same value, and each callback
					// still reaches DefWndProc afterwards.
					sIbB.CIbs.WindowsMessage message = (sIbB.CIbs.WindowsMessage)(uint)msg.LParam.ToInt64();
					if (message == sIbB.CIbs.WindowsMessage.WM_LBUTTONUP) {
						WndProc_MouseUp(MouseButtons.Left, msg.WParam);
					}
					if (message == sIbB.CIbs.WindowsMessage.WM_RBUTTONUP) {
						WndProc_MouseUp(MouseButtons.Right, msg.WParam);
					}
					if (message == sIbB.CIbs.WindowsMessage.WM_MBUTTONUP) {
						WndProc_MouseUp(MouseButtons.Middle, msg.WParam);
					}
					if (message == sIbB.CIbs.WindowsMessage.BL_GETCARETINDEX || message == sIbB.CIbs.WindowsMessage.BL_GETCOUNT) {
						OnActivated();
					}
					if (message == sIbB.CIbs.WindowsMessage.BL_GETCURSEL) {
						OnIconSelected(MouseButtons.Left, null);
					}
					// NIN_BALLOONHIDE (0x403) and NIN_BALLOONTIMEOUT (0x404): the balloon tip has closed.
					if ((uint)msg.LParam.ToInt64() is 0x403u or 0x404u) {
						OnBalloonTipClosed();
					}
					nativeWindow?.DefWndProc(ref msg);
				}
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(WndProc), 385);
			}
		}

		private void WndProc_MouseUp(MouseButtons mouseButtons, nint paramLoHiXY) {
			try {
				// The point comes from the two values that BILe and YIL8 extract from WParam.
				System.Drawing.Point point = new System.Drawing.Point((int)gILf.rILN.BILe(paramLoHiXY), (int)gILf.rILN.YIL8(paramLoHiXY));
				uint num;
				// The right button never uses the double-click timer; it either opens the menu or
				// raises a single click.
				if (uiF.Kig.DiQ(mouseButtons, MouseButtons.Right)) {
					if (ShowContextMenuOnRightClick) {
						ShowContextMenuUITHREADONLY(ViU.ii2.xiS(point));
					} else {
						OnMouseClick(mouseButtons, point);
					}
					return;
				}
				if (!DoubleClickEnabled) {
					OnMouseClick(mouseButtons, point);
					return;
				}
				// A second click within the timer's period stops it and raises only the double
				// click, so the pending single click is dropped.
				if (doubleClickTimer != null) {
					if (doubleClickTimer.IsRunning) {
						doubleClickTimer.Stop();
						OnMouseDoubleClick(mouseButtons, point);
						return;
					}
				}
				// The system double-click time is clamped to the range 50 to 5000 ms: 500 stays
				// 500, 20 becomes 50 and 10000 becomes 5000.
				num = BFNativeMethods.GetDoubleClickTime();
				if (num < 50) {
					num = 50u;
				}
				if (num > 5000) {
					num = 5000u;
				}
				dITI.wITl.VITc("_doubleclickTimeHOOK=" + vyB.xys.hyK(num, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(WndProc_MouseUp), 431);
				// If no second click arrives before the timer ends, it raises the single click
				// with the captured button and point.
				doubleClickTimer = TIeT.AIeX.Start(zIfU.BFData.xIsT(), FS5.cSh.OSi(num), $"{nameof(TrayNotifyIcon)}.{nameof(WndProc_MouseUp)}", new UTv.xTF.KEiY(() => OnMouseClick(mouseButtons, point)));
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "GarneNix", nameof(WndProc_MouseUp), 436);
			}
		}
		private BFNativeStructs.NOTIFYICONDATAW CreateNotifyIconData() {
			BFNativeStructs.NOTIFYICONDATAW result = default(BFNativeStructs.NOTIFYICONDATAW);
			result.cbSize = (uint)Marshal.SizeOf(result);
			// NIF_GUID makes guidItem identify the icon to the shell; NIF_SHOWTIP is needed under
			// version 4 for the standard tooltip to appear.
			result.uFlags = (BFNativeEnums.NotifyIconDataFlagsUINT.NIF_MESSAGE | BFNativeEnums.NotifyIconDataFlagsUINT.NIF_TIP | BFNativeEnums.NotifyIconDataFlagsUINT.NIF_GUID | BFNativeEnums.NotifyIconDataFlagsUINT.NIF_SHOWTIP);
			result.uCallbackMessage = 2048u;
			result.szTip = Text;
			result.uVersion = BFNativeEnums.NotifyIconDataVersionUINT.NOTIFYICON_VERSION_4;
			if (nativeWindow == null) {
				result.hWnd = IntPtr.Zero;
			} else {
				// The window handle is created only when Visible is true, so a hidden icon whose
				// window was never created is described with a zero hWnd.
				if (Visible && nativeWindow.Handle == IntPtr.Zero) {
					nativeWindow.CreateHandle(new CreateParams());
				}
				result.hWnd = nativeWindow.Handle;
			}
			result.guidItem = new BFNativeStructs.GUID(Id);
			return result;
		}
	}
}
