/*
 * Turns files, shortcuts and windows into icon bitmaps through the shell and Win32 icon APIs.
 * GetIconFromFileAsBitmapNullable tries a fixed chain of sources and returns the first that yields
 * a bitmap: a generic icon for certain suffixes, a universal app icon found by app id, direct
 * extraction from executable-type files, a universal app icon found by path, and finally the
 * shell's associated icon. Exceptions in each public method and in the extraction helper are
 * caught and logged, and the method returns an empty IconBitmap or null. The window wrapper only
 * adds a warning for oversized results.
 */
using ElvoRio;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Core;
using Windows.Foundation;
using Windows.Management.Core;
using Windows.Management.Deployment;
using Windows.Storage;
using Windows.System;
using Melvorix;
using AppLog = dITI.BFLog;
using IntPtrRef = PInvokeHelper.Windows.UnmanagedHandle;
using LoadedLibrary = ElvoRio.BFNativeTools.LanguageLibrary;

namespace QIES
{
	public static partial class RIEU
	{
		/// <summary>
		/// The order of the attempts matters: later, more general sources are reached only when
		/// earlier ones return nothing or are skipped. debugInfo is always assigned, and is
		/// overwritten or extended by whichever source is used.
		/// </summary>
		public static IconBitmap? GetIconFromFileAsBitmapNullable(ClientData bfData, string path, int targetSize, string universalAppId, ElvoRio.BFPublicEnums.WindowsColourThemeEnum forceThemeOverride, bool logExceptions, string reason, out string debugInfo)
		{
			IconBitmap? bgIconNullable;

			try
			{
				debugInfo = "";
				// The path is cleaned before validation so that the suffix checks below see the
				// normalised form; validation throws, which lands in the catch and yields an empty
				// IconBitmap.
				path = bIcc.lIcn.CleanPath(path, false, true, "FileIcon for: " + reason);
				PathChecks.PathExtensions.ValidatePathTHROWS(path, true);

				// Any of these six suffixes short-circuits straight to the shared generic file
				// icon, so no native extraction is attempted for them.
				if (path.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(~-1914128872 ^ 947825641 ^ BnLs.inLf.pn4Q.An4g))
					|| path.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(1208456493 ^ 2016959871 ^ BnLs.inLf.pn4Q.Un4d))
					|| path.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -693863534 ^ BnLs.inLf.pn4Q.Vn44))
					|| path.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-1136824777 ^ -1794882501 ^ BnLs.inLf.pn4Q.Tn48))
					|| path.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-1231605120 ^ -843750423 ^ BnLs.inLf.pn4Q.rnWv))
					|| path.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(-645596526 ^ -1499837881 ^ BnLs.inLf.pn4Q.xn4y)))
				{
					return EIkN.lIkR.GenericFileIcon.Get().oImV(targetSize, out Size imageSize, false, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL);
				}

				// The app-id route is taken only when client data is present, the path has one
				// particular suffix, the id is non-empty and not "-1", and an install location is
				// found; if the resulting icon has no bitmap, control falls through to the later
				// attempts.
				if (bfData != null
					&& path.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(~-966571984 ^ 445524163 ^ BnLs.inLf.pn4Q.Pn46))
					&& !string.IsNullOrEmpty(universalAppId)
					&& !universalAppId.EqualsOrdinal("-1")
					&& global::GarneNix.UniversalAppHelper.FindUWPInstallLocation(universalAppId, out var result))
				{
					debugInfo = InH5.AnHh.KnQX(681608544 >> 1 ^ 949562939 ^ BnLs.inLf.pn4Q.knWf) + result + InH5.AnHh.KnQX(~1022739090 ^ -1204895774 ^ BnLs.inLf.pn4Q.WnLy) + universalAppId;
					bgIconNullable = GetIconFromUniversalAppFile(bfData, result, universalAppId, targetSize, InH5.AnHh.KnQX(-93504250 ^ -1793626594 ^ BnLs.inLf.pn4Q.anLK), out var debugInfo2, true, forceThemeOverride);
					if (bgIconNullable.HasBitmap())
					{
						debugInfo = debugInfo + InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1011656009 ^ BnLs.inLf.pn4Q.TnWW) + debugInfo2;
						return bgIconNullable;
					}
				}

				// Executable-type files are read directly by icon resource; an empty result here
				// is not final and the later fallbacks still run.
				if (bIcc.lIcn.IsExeFile(path) || path.EndsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(1163787770 << 6 ^ 1796671806 ^ BnLs.inLf.pn4Q.SnW4)))
				{
					bgIconNullable = GetIconFromFileAsBitmap_PrivateExtractIcons(path, targetSize, logExceptions, reason);
					if (bgIconNullable.HasBitmap())
					{
						return bgIconNullable;
					}
				}

				// This second universal app lookup works from the path alone, so it can find
				// packages when no usable app id was given.
				if (bfData != null && global::GarneNix.UniversalAppHelper.FindUWPInstallLocation2(path, out var filePath))
				{
					debugInfo = InH5.AnHh.KnQX(-1373617747 ^ -157643753 ^ BnLs.inLf.pn4Q.XnLw) + filePath + InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 670132168 ^ BnLs.inLf.pn4Q.SnW4) + universalAppId;
					IconBitmap? icon = GetIconFromUniversalAppFile(bfData, filePath, universalAppId, targetSize, InH5.AnHh.KnQX(693565282 ^ 238869607 ^ BnLs.inLf.pn4Q.wn4j), out var debugInfo3, true, forceThemeOverride);
					if (icon.HasBitmap())
					{
						debugInfo = debugInfo + InH5.AnHh.KnQX(1781784353 ^ 525034683 ^ BnLs.inLf.pn4Q.cn4i) + debugInfo3;
						return icon;
					}
				}

				using (IntPtrRef intPtrRef = new IntPtrRef())
				{
					ushort iconIndex = 0;
					// Capacity 260 matches the Win32 MAX_PATH buffer that ExtractAssociatedIcon
					// expects, because the API may write the path of the file it actually took the
					// icon from back into this buffer.
					StringBuilder iconPath = new StringBuilder(path, 260);
					intPtrRef.HandleAsIntPtr = BFNativeMethods.ExtractAssociatedIcon(BFNativeMethods.GetModuleHandle(null), iconPath, ref iconIndex);
					if (!IsValidHandle(intPtrRef.HandleAsIntPtr))
					{
						throw new Exception(InH5.AnHh.KnQX(888436872 << 4 ^ 1254595641 ^ BnLs.inLf.pn4Q.LnL5));
					}

					debugInfo = InH5.AnHh.KnQX(-230338834 ^ -603809726 ^ BnLs.inLf.pn4Q.bn42) + iconPath.ToString() + InH5.AnHh.KnQX(213156674 ^ 53761763 ^ BnLs.inLf.pn4Q.Fn4V);

					using (IconRef iconRef = new IconRef(Icon.FromHandle(intPtrRef.HandleAsIntPtr)))
					{
						if (iconRef.Value == null)
						{
							throw new Exception(InH5.AnHh.KnQX(50030686 ^ 48264792 ^ BnLs.inLf.pn4Q.VnWS));
						}

						// Asks for the image closest to the target size; if the result is not
						// exactly square at targetSize, it is resized by the bitmap helper rather
						// than returned as is.
						using (Icon sizedIcon = new Icon(iconRef.Value, targetSize, targetSize))
						{
							if (sizedIcon.Width != targetSize || sizedIcon.Height != targetSize)
							{
								return GetBitmapFromIconNullable(sizedIcon, targetSize, reason);
							}

							return new IconBitmap(sizedIcon.ToBitmap(), true);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// On any failure the debug text is replaced by the exception details, while
				// logging happens only when the caller asked for it.
				debugInfo = InH5.AnHh.KnQX(1747777553 ^ 19516219 ^ BnLs.inLf.pn4Q.lnWs) + ex.Es9(false, true, true, 0);
				if (logExceptions)
				{
					AppLog.Write(InH5.AnHh.KnQX(-1187095866 ^ -212500326 ^ BnLs.inLf.pn4Q.An4g) + global::GarneNix.ProcessToolsStringExtensions.QuoteString(path) + InH5.AnHh.KnQX(-1160861851 << 1 ^ 767102085 ^ BnLs.inLf.pn4Q.Xn4b) + reason + InH5.AnHh.KnQX(-1844291292 ^ -917330299 ^ BnLs.inLf.pn4Q.Yn4z), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				}

				bgIconNullable = new IconBitmap();
			}

			return bgIconNullable;
		}

		/// <summary>
		/// Extracts the first icon of an executable-type file as a bitmap of at least the requested
		/// size, returning an empty IconBitmap on failure.
		/// </summary>
		private static IconBitmap? GetIconFromFileAsBitmap_PrivateExtractIcons(string path, int targetSize, bool logExceptions, string reason)
		{
			try
			{
				// Sizes are capped at 2048, which is also the loop bound below, so an oversized
				// request makes a single attempt.
				if (targetSize > 2048)
				{
					targetSize = 2048;
				}

				// Files ending in ".cpl" (checked case-sensitively here) get an empty result
				// rather than extraction.
				if (path.EndsWith(".cpl"))
				{
					return new IconBitmap();
				}

				// The file is loaded as a data file only, so its code is never run; the handle is
				// needed to read the icon resource by id below.
				using (LoadedLibrary safeLibraryHandle = new LoadedLibrary(InH5.AnHh.KnQX(-603801112 ^ -1490610547 ^ BnLs.inLf.pn4Q.rnWv), path, ElvoRio.BFNativeEnums.LoadLibraryExFlagsEnum.LOAD_LIBRARY_AS_DATAFILE, true))
				{
					// When the extracted image is smaller than asked for, the request doubles and
					// is retried; for example 48 gives 96, 192, 384, 768 and 1536, then 3072
					// exceeds 2048 and the loop ends with an exception.
					while (targetSize <= 2048)
					{
						using IntPtrRef intPtrRef = new IntPtrRef();
						// Exactly one icon is requested from index 0; any count other than 1 is
						// treated as failure, and the returned resource id is used to reload the
						// image at full quality.
						uint num = BFNativeMethods.PrivateExtractIconsW(path, 0, targetSize, targetSize, out intPtrRef.HandleAsIntPtr, out var item, 1u, ElvoRio.BFNativeEnums.LoadImageFlagsEnum.LR_DEFAULTSIZE);
						if (num != 1)
						{
							throw new Exception(InH5.AnHh.KnQX(~1698837438 ^ -1536885120 ^ BnLs.inLf.pn4Q.Sn4H) + num.Melvorix_GetWin32ErrorTextInfoString(null) + InH5.AnHh.KnQX(2039977383 ^ 1217664276 ^ BnLs.inLf.pn4Q.TnW9) + path);
						}

						if (!IsValidHandle(intPtrRef.HandleAsIntPtr))
						{
							throw new Exception(InH5.AnHh.KnQX(-499308115 ^ -1054191575 ^ BnLs.inLf.pn4Q.Pn46));
						}

						using Bitmap? image = ResourceBitmaps.LoadBitmapFromResourceFile(safeLibraryHandle.Handle, item, ElvoRio.BFPublicEnums.BFBitmapFixBitmapAlphaModeEnum.None, ElvoRio.BFPublicEnums.BFBitmapResourceTypeEnum.RT_ICON, "");
						if (image == null)
						{
							throw new Exception(InH5.AnHh.KnQX(1647785640 << 5 ^ 1269427416 ^ BnLs.inLf.pn4Q.Nn4J));
						}

						// An image at least as large as the current request is accepted: an exact
						// match is only converted to 32-bit ARGB, a larger one is scaled down.
						// After doubling, the result has the doubled size, so a request of 48 that
						// first finds a 32-pixel image can return 96×96.
						if (image.Width >= targetSize && image.Height >= targetSize)
						{
							if (image.Width == targetSize && image.Height == targetSize)
							{
								return new IconBitmap(GetBitmapFromBitmapARGB32Nullable(false, image), true);
							}

							return new IconBitmap(GetBitmapFromBitmapNullable(false, image, targetSize, targetSize, 0, 0, 0, 0, Color.Transparent, true, reason), true);
						}

						targetSize *= 2;
					}

					throw new Exception(InH5.AnHh.KnQX(~-966571984 ^ 445370057 ^ BnLs.inLf.pn4Q.Pn46));
				}
			}
			catch (Exception ex)
			{
				if (logExceptions)
				{
					AppLog.Write(InH5.AnHh.KnQX(-185926398 ^ -309403839 ^ BnLs.inLf.pn4Q.cnWU) + path + InH5.AnHh.KnQX(-1909027890 >> 1 ^ -264229295 ^ BnLs.inLf.pn4Q.InWD) + reason + InH5.AnHh.KnQX(~914771354 ^ -1686021924 ^ BnLs.inLf.pn4Q.Wn4R), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				}

				return new IconBitmap();
			}
		}

		/// <summary>
		/// Reads the window class's large icon through GetClassLong with index -14 (GCL_HICON); a
		/// zero window handle or an invalid icon handle returns null without an exception.
		/// </summary>
		public static Bitmap? GetIconFromWindow_GCLIcon(IntPtr windowHandle)
		{
			try
			{
				IntPtr classLong;
				return (!(windowHandle == IntPtr.Zero) && IsValidHandle(classLong = new IntPtr(BFNativeMethods.GetClassLong(windowHandle, -14)))) ? zIEK(classLong, true) : null;
			}
			catch (Exception innerException)
			{
				AppLog.Write("", innerException, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				return null;
			}
		}

		/// <summary>
		/// 从快捷方式(.lnk)文件中获取指定的图标.
		/// </summary>
		/// <param name="processPath">快捷方式文件的路径.</param>
		/// <returns>System.Drawing.Bitmap.</returns>
		public static Bitmap? GetIconFromLNK(string processPath)
		{
			try
			{
				// Any other extension throws, so the caller gets null and a log entry rather than
				// an attempt to read a non-shortcut.
				if (!processPath.EndsWithOrdinalIgnoreCase(".lnk"))
				{
					throw new Exception(InH5.AnHh.KnQX(1208456493 ^ 323194832 ^ BnLs.inLf.pn4Q.Yn4z));
				}

				PathChecks.PathExtensions.ValidatePathTHROWS(processPath, true);
				// A shortcut with no icon location yields null without logging, unlike the
				// failures below.
				if (!bIcc.lIcn.GetShellLinkIconLocation(processPath, out string? retFilePath, out var retIconIndex))
				{
					return null;
				}

				// The stored icon file path goes through MIcL and is then validated again before
				// use.
				string? processPath2 = bIcc.lIcn.MIcL(retFilePath);
				PathChecks.PathExtensions.ValidatePathTHROWS(processPath2, true);

				using IntPtrRef intPtrRef = new IntPtrRef();
				// Only one large icon is extracted at the shortcut's index; the small-icon output
				// is not requested.
				if (BFNativeMethods.ExtractIconEx(processPath2, retIconIndex, out intPtrRef.HandleAsIntPtr, IntPtr.Zero, 1u) != 1)
				{
					throw new Exception(InH5.AnHh.KnQX(-385063868 ^ -261258661 ^ BnLs.inLf.pn4Q.cnWU));
				}

				if (intPtrRef.HandleAsIntPtr == IntPtr.Zero)
				{
					throw new Exception(InH5.AnHh.KnQX(-70070245 ^ -863150481 ^ BnLs.inLf.pn4Q.InWD));
				}

				using (Bitmap icon = zIEK(intPtrRef.HandleAsIntPtr, true))
				{
					// The bitmap built from the handle is disposed after copying, so the caller
					// owns only the 32-bit ARGB copy that is returned.
					return GetBitmapFromBitmapARGB32Nullable(false, icon);
				}
			}
			catch (Exception ex)
			{
				AppLog.Write(InH5.AnHh.KnQX(681608544 >> 1 ^ 152636811 ^ BnLs.inLf.pn4Q.Ln4p) + processPath, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
				return null;
			}
		}

		/// <param name="windowHandle">窗口句柄.</param>
		/// <param name="processPath">可执行程序的路径.</param>
		/// <param name="targetImageSize">目标宽高.</param>
		/// <param name="buttonImageType">最终选择的图标类型.</param>
		/// <returns>System.Drawing.Bitmap.</returns>
		public static Bitmap? GetIconFromWindowNullable(ClientData bfData, IntPtr windowHandle, string processPath, string universalAppID, int targetImageSize, ElvoRio.BFPublicEnums.WindowsColourThemeEnum themeWindowsUI, out ElvoRio.BFPublicEnums.BFIconImageTypeEnum buttonImageType, out string debugInfo, out string imageFilename)
		{
			// All icon selection is done by the worker; this wrapper only checks the result's
			// size.
			Bitmap? fromWindowNullableWorker = GetIconFromWindowNullableWorker(bfData, windowHandle, processPath, universalAppID, targetImageSize, themeWindowsUI, out buttonImageType, out debugInfo, out imageFilename);
			if (fromWindowNullableWorker == null)
			{
				return null;
			}

			// Bitmaps wider than 512 pixels are still returned; they only produce a warning that
			// records the path, the actual and target sizes, the chosen icon type and the worker's
			// debug text.
			if (fromWindowNullableWorker.Width > 512)
			{
				AppLog.Write(InH5.AnHh.KnQX(681608544 >> 1 ^ 927414516 ^ BnLs.inLf.pn4Q.Pn46) + processPath + InH5.AnHh.KnQX(1114268477 << 6 ^ -1706606884 ^ BnLs.inLf.pn4Q.FnWl) + Wma.tme.EkS(fromWindowNullableWorker) + InH5.AnHh.KnQX(181262066 >> 3 ^ 1647870092 ^ BnLs.inLf.pn4Q.LnLm) + o5T.t5X.e52(targetImageSize, null) + InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1292324428 ^ BnLs.inLf.pn4Q.enWF) + buttonImageType.ToString() + InH5.AnHh.KnQX(855390465 ^ 1569026369 ^ BnLs.inLf.pn4Q.anLK) + debugInfo, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
			}

			return fromWindowNullableWorker;
		}
	}
}
