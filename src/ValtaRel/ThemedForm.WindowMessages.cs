/*
 * Routes the form's window messages. WndProc first offers each message to the hook in lpn. It then
 * handles window creation, a registered shutdown message, DPI scaling, setting changes, hotkeys,
 * size/move tracking and system commands, and passes the rest to Form.WndProc. The shutdown branch
 * only matches after SetupAutoCloseMessageHandler has set Npr. Gps and IsInSizeMove are updated
 * here for the rest of the class, and any exception inside WndProc is logged and not rethrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElvoRio;
using BFLogLevelEnum = ElvoRio.BFPublicEnums.BFLogLevelEnum;
using BFLogModeEnum = ElvoRio.BFPublicEnums.BFLogModeEnum;
using RECT = ElvoRio.BFNativeStructs.RECT;
using SIZE = ElvoRio.BFNativeStructs.SIZE;
using Melvorix;
using Telemetry = dITI.wITl;
using Logger = SYTETOR.WFj;
using StringComparisons = qMW.QM4;
using NativeFunctions = HIo5.gIoh;
using dITI;
using G9H;
using gILf;
using HIo5;
using mINw;
using o5T;
using oIRR;
using qMW;
using SYTETOR;
using sIbB;
using uiF;
using Wma;
using wOB;
using zIfU;

namespace ValtaRel;

public partial class ThemedForm : Form, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
{
	// A handler of DpiChanged (which Form.OnDpiChanged raises before it scales), not an override:
	// Mono's WinForms has no DpiChangedEventArgs, and an override of it stops ThemedForm loading there.
	private void SubscribeDpiChanged() => DpiChanged += OnDpiChanged;

	/// <summary>
	/// Cancelling stops Form's own rescaling, so scaling happens only through WndProc's DPI-change
	/// branch.
	/// </summary>
	private void OnDpiChanged(object sender, DpiChangedEventArgs e)
	{
		try
		{
			e.Cancel = true;
		}
		catch (Exception ex)
		{
			Telemetry.VITc("Unable to handle OnDpiChanged() for window '" + Name + "'", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(OnDpiChanged), 1537);
		}
	}

	protected override void WndProc(ref Message m)
	{
		try
		{
			Logger.Add("Executing: " + Name + ".WndProc()");
			// The hook is copied to a local before the null check and call. When it returns true,
			// the message counts as handled and nothing else sees it, not even the base handler.
			var hook = lpn;
			if (hook != null && hook.Invoke(ref m))
			{
				return;
			}
			if (m.Msg == 129)
			{
				// The first arrival stores the handle in Gps. A later arrival, with Gps already
				// set, is logged as a recreated window, and the new handle replaces the old one.
				if (Gps == IntPtr.Zero)
				{
					Gps = m.HWnd;
					Telemetry.VITc("Created window '" + Name + "' with handle ", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1332);
				}
				else
				{
					Gps = m.HWnd;
					Telemetry.VITc("Recreated window '" + Name + "' with handle " + Wma.tme.Skl(Gps), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1337);
				}
				// Non-client DPI scaling is only requested on Win32NT at version 10.0.14393 or
				// later. A false return is logged as a failure, and creation still continues
				// through the base handler.
				if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(10, 0, 14393))
				{
					BFNativeMethods.SetThreadDpiAwarenessContext_WIN10_6017_OrHIGHER(new IntPtr(-3));
					if (!BFNativeMethods.EnableNonClientDpiScaling_WIN10_6017_OrHIGHER(HandleCACHETHREADSAFE))
					{
						Telemetry.VITc("Unable to enable non-client DPI scaling for window '" + Name + "'", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1347);
					}
				}
				base.WndProc(ref m);
				return;
			}
			// The Npr > 0 guard keeps an unset ID from matching any message. A match exits the
			// application through vpT and skips the base handler.
			if (Npr > 0u && m.Msg == Npr)
			{
				Telemetry.VITc("Received shutdown message for window '" + Name + "'", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1358);
				vpT.ExitApplicationSAFE("Shutdown requested through window '" + Name + "'", zIfU.BFData.OEpT.None, "", false, true);
				return;
			}
			if (m.Msg == 740)
			{
				// Unless both flags are set, the message is dropped without reaching the base
				// handler.
				if (!HandleDpiChanges || !ScaleOnDpiChange)
				{
					return;
				}
				IntPtr wParam = m.WParam;
				// The whole WParam is divided by 96, so a WParam of 144 gives 1.5. This branch
				// only logs the scale and the LPARAM size; it does not change the size.
				decimal scale = (decimal)wParam.ToInt64() / 96m;
				object sizeValue = m.GetLParam(typeof(SIZE));
				if (sizeValue == null)
				{
					throw new Exception("[WM_GETDPISCALEDSIZE] LPARAM SIZE is missing");
				}
				SIZE size = (SIZE)sizeValue;
				Telemetry.VITc($"[WM_GETDPISCALEDSIZE] parsed DPI of window '{Name}' as '{scale.ToString(System.Globalization.CultureInfo.InvariantCulture)}', LPARAM SIZE was {size.ToString()}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1383);
				return;
			}
			if (m.Msg == 736)
			{
				if (!HandleDpiChanges || !ScaleOnDpiChange)
				{
					return;
				}
				decimal scale = default(decimal);
				// Only the low 16 bits are read, so 0x00900090 gives 144 and a scale of 1.5. Below
				// 96, scale stays 0 and is passed on as 0.
				decimal dpi = (decimal)(m.WParam.ToInt64() & 0xFFFF);
				if (dpi >= 96m)
				{
					scale = dpi / 96m;
				}
				object rectValue = m.GetLParam(typeof(RECT));
				if (rectValue == null)
				{
					throw new Exception("[WM_DPICHANGED] LPARAM RECT is missing");
				}
				// The suggested RECT from LPARAM goes to the scaler together with the scale, and
				// the base handler is not called afterwards.
				ScaleAllControlsIfNeededUITHREADONLY(false, scale, (RECT)rectValue, "[WM_DPICHANGED->Form.Resizing]", (Control)null);
				return;
			}
			if (m.Msg == 26)
			{
				// While the UI thread is marked as blocking, the message is answered with zero
				// without processing, and ypS is included in the warning.
				if (IsThreadCurrentlyBlockingUITHREADONLY)
				{
					Telemetry.VITc($"Thread blocking in '{Name}' with {m.Msg} (WPARAM {Wma.tme.Skl(m.WParam)}, LPARAM {Wma.tme.Skl(m.LParam)}) in {ypS}", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1416);
					m.Result = IntPtr.Zero;
					return;
				}
				try
				{
					// LParam may be zero here. Only a string equal, ignoring case, to the listed
					// name triggers the theme/language/DPI refresh. A failure is caught locally so
					// the base handler still runs.
					if (m.LParam != IntPtr.Zero && StringComparisons.EqualsOrdinalIgnoreCase(Marshal.PtrToStringUni(m.LParam) ?? "", new string[] { "<setting-name>" }))
					{
						Telemetry.VITc("Theme setting changed for window '" + Name + "'", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1426);
						ThemeOrLanguageOrDpiChangedBASE();
					}
				}
				catch (Exception ex)
				{
					Telemetry.VITc("Unable to handle setting change for window '" + Name + "'", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1432);
				}
				base.WndProc(ref m);
				return;
			}
			// Only messages that reach this point are checked, and only at L2_Detailed or higher.
			if (BFLogger.GetLogLevel() >= BFLogLevelEnum.L2_Detailed && IsThreadCurrentlyBlockingUITHREADONLY)
			{
				Telemetry.VITc($"Thread blocking in '{Name}' with {m.Msg} (WPARAM {Wma.tme.Skl(m.WParam)}, LPARAM {Wma.tme.Skl(m.LParam)}) in {ypS}", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1441);
			}
			if (m.Msg == 786)
			{
				if (vpT.AreHotkeysPaused())
				{
					Telemetry.VITc("Ignoring hotkey while hotkeys are paused for window '" + Name + "'", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1448);
					return;
				}
				// WParam carries the hotkey ID. The first entry in vpT.NIO8 with that ID runs its
				// primary handler, then its secondary one, each only if set. No match throws into
				// the outer catch. In every case the base handler is skipped.
				int hotkeyId = (int)m.WParam;
				foreach (var hotkey in vpT.NIO8)
				{
					if (hotkeyId != hotkey.HotKeyId)
					{
						continue;
					}
					Telemetry.VITc($"Hotkey pressed in '{Name}': {hotkey.Name} ({hotkey.KeyCombination}) with ID {o5T.t5X.e52(hotkeyId, null)}.", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1458);
					hotkey.PrimaryHandler?.Invoke(hotkey.Tag);
					if (hotkey.SecondaryHandler != null)
					{
						hotkey.SecondaryHandler(hotkey.Tag);
					}
					return;
				}
				throw new Exception("No hotkey registered with ID " + o5T.t5X.e52(hotkeyId, null));
			}
			if (m.Msg == 561)
			{
				// The flag is set here and cleared by message 562 and also by messages 6 and 533.
				IsInSizeMove = true;
				base.WndProc(ref m);
				return;
			}
			if (m.Msg == 562)
			{
				IsInSizeMove = false;
				base.WndProc(ref m);
				return;
			}
			if (m.Msg == 6)
			{
				IsInSizeMove = false;
				base.WndProc(ref m);
				return;
			}
			if (m.Msg == 533)
			{
				IsInSizeMove = false;
				base.WndProc(ref m);
				return;
			}
			if (m.Msg == 274)
			{
				// The base handler runs first, so Fpl, LpI and Epj fire after the command is
				// processed. The low four bits of WParam are masked off before comparing, e.g.
				// 0xF122 & 0xFFF0 = 0xF120 (61728).
				base.WndProc(ref m);
				if ((m.WParam.ToInt64() & 0xFFF0L) == 61728L)
				{
					Fpl?.Invoke();
				}
				if ((m.WParam.ToInt64() & 0xFFF0L) == 61472L)
				{
					LpI?.Invoke();
				}
				if ((m.WParam.ToInt64() & 0xFFF0L) == 61488L)
				{
					Epj?.Invoke();
				}
				return;
			}
			base.WndProc(ref m);
		}
		catch (Exception ex)
		{
			Telemetry.VITc("Unable to handle WndProc() so calling default handler for Window '" + Name + "'", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(WndProc), 1523);
		}
	}

	/// <summary>
	/// True only for a non-null form with a cached handle whose window is visible and not reported
	/// hung. The checks run in that order, so a zero handle never reaches the native calls.
	/// </summary>
	public static bool CkZ(ThemedForm form)
	{
		if (form == null || form.HandleCACHETHREADSAFE == IntPtr.Zero)
		{
			return false;
		}
		if (!NativeFunctions.IsWindowVisible(form.HandleCACHETHREADSAFE, "", out string _, false))
		{
			return false;
		}
		return !NativeFunctions.IsWindowHung(form.vpT, form.HandleCACHETHREADSAFE, out _);
	}

	protected override bool ProcessDialogChar(char charCode)
	{
		try
		{
			// Mnemonics are processed only while Alt is held. Otherwise the character is reported
			// as not handled.
			if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
			{
				return base.ProcessDialogChar(charCode);
			}
			return false;
		}
		catch (Exception ex)
		{
			Telemetry.VITc("Unable to handle ProcessDialogChar() for window '" + Name + "'", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(ProcessDialogChar), 1557);
			return false;
		}
	}

	protected void SetupAutoCloseMessageHandler()
	{
		try
		{
			// The name is a fixed prefix plus vpT.ProductID in upper case, so windows of the same
			// product get the same ID, which WndProc compares with Npr. If the call throws, Npr
			// keeps its previous value.
			Npr = BFNativeMethods.RegisterWindowMessage("DEA7A609-7E16-47F2-96A6-D38D2CCE1058_SHUTDOWN_" + vpT.ProductID.ToString().ToUpperInvariant() + "/{15FCF26DA620}");
			Telemetry.VITc("Successfully setup messageID (for auto-closing) for Window '" + Name + "'", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(SetupAutoCloseMessageHandler), 1568);
		}
		catch (Exception ex)
		{
			Telemetry.VITc("Failed to setup messageID (for auto-closing) for Window '" + Name + "'", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, nameof(ThemedForm), nameof(SetupAutoCloseMessageHandler), 1572);
		}
	}
}
