/*
 * Per-monitor callbacks that edit a shared array of Windows display-config paths to match a wished
 * monitor layout. They attach or detach paths, copy clone group and status from a clone source,
 * number clone groups, set mode indexes and virtual-mode support, and move the layout origin. Each
 * holder class keeps the arrays, flags and results as public fields that its callback reads and
 * writes. Paths are found by the index from TIFE and changed only when ayJ accepts that index for
 * the array.
 */
using BDO;
using BFClientManagedCode;
using BFClientManagedCodePInvoke;
using ElvoRio;
using static ElvoRio.BFNativeEnums;
using BFClientTools.BFPublicEnums;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Speech.Synthesis;
using DISPLAYCONFIG_MODE_INFO = ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO;
using DISPLAYCONFIG_PATH_INFO = ElvoRio.BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO;

namespace SIQ3
{
	public abstract partial class uIQ5
	{
		private sealed partial class gx
		{
			/// <summary>
			/// Brings one path's active flag in line with the wished attach state. Nothing changes
			/// when the wished IsAttached already equals QIFt from the enumeration. Returns true in
			/// every case.
			/// </summary>
			internal bool afw(uIQ5.kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
			{
				bool result;
				if (monitorToSet.IsAttached != monitorFromEnum.QIFt)
				{
					if (!monitorToSet.IsAttached)
					{
						uIQ5.SetNeedsApplyReasonAlwaysApply(ref this.needsApply, ref this.needsApplyReason, "Wish to detach", "Already detached", monitorToSet, "Monitor", "Attached", "Detached");
						if (vyB.xys.ayJ(monitorFromEnum.TIFE(), this.displayConfigPaths))
						{
							// Detaching replaces the whole flag set with NULL, which drops
							// DISPLAYCONFIG_PATH_ACTIVE along with any other flag on the path.
							this.displayConfigPaths[(int)monitorFromEnum.TIFE()].flags = DISPLAYCONFIG_PATH_INFO_FlagsEnum.NULL;
						}
						else
						{
							dITI.wITl.VITc("Already detached " + monitorFromEnum.ToString() + " via " + monitorFromEnum.ToStringBF(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "Monitor is already detached", "From ", 147);
						}
					}
					else
					{
						uIQ5.SetNeedsApplyReasonAlwaysApply(ref this.needsApply, ref this.needsApplyReason, "Wish to attach", "Already attached", monitorToSet, "Monitor", "Detached", "Attached");
						if (vyB.xys.ayJ(monitorFromEnum.TIFE(), this.displayConfigPaths))
						{
							// Attaching ORs in the active flag and keeps the flags already on the
							// path.
							this.displayConfigPaths[(int)monitorFromEnum.TIFE()].flags |= DISPLAYCONFIG_PATH_INFO_FlagsEnum.DISPLAYCONFIG_PATH_ACTIVE;
						}
						else
						{
							dITI.wITl.VITc("Didn't find DISPLAYCONFIG_MODE_INFO for " + monitorFromEnum.ToString() + " via " + monitorFromEnum.ToStringBF(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "DISPLAYCONFIG_MODE_INFO not found for display", "From ", 138);
						}
					}
				}
				result = true;
				return result;
			}

			/// <summary>
			/// True while the static hciD holds no instance; Kci0 returns that same instance.
			/// </summary>
			internal static bool jciC()
			{
				return uIQ5.gx.hciD == null;
			}

			internal static uIQ5.gx Kci0()
			{
				return uIQ5.gx.hciD;
			}
		}

		[CompilerGenerated]
		private sealed class gy
		{
			/// <summary>
			/// Joins monitors for which PE1B holds and that share the rectangle from vE19. The
			/// first such monitor seen for a rectangle is stored as the source. Each later one
			/// copies the source path's clone group id and status flags, passing current and source
			/// values through the SetNeedsApplyReason helpers along with needsApply and
			/// needsApplyReason by ref. Call order therefore decides which monitor is the source.
			/// </summary>
			internal bool afx(uIQ5.kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
			{
				if (monitorToSet.PE1B())
				{
					hIgO.fIgK cloneSource;
					if (this.cloneSources.TryGetValue(monitorToSet.vE19(), out cloneSource))
					{
						if (vyB.xys.ayJ(monitorFromEnum.TIFE(), this.displayConfigPaths) && vyB.xys.ayJ(cloneSource.TIFE(), this.displayConfigPaths))
						{
							this.displayConfigPaths[(int)monitorFromEnum.TIFE()].sourceInfo.sourceModeInfo.Union2_CloneGroupId = uIQ5.SetNeedsApplyReasonNEW<ushort>(true, ref this.needsApply, ref this.needsApplyReason, "Wish cloned", "Already cloned", monitorToSet, "Monitor", this.displayConfigPaths[(int)monitorFromEnum.TIFE()].sourceInfo.sourceModeInfo.Union2_CloneGroupId, this.displayConfigPaths[(int)cloneSource.TIFE()].sourceInfo.sourceModeInfo.Union2_CloneGroupId);
							this.displayConfigPaths[(int)monitorFromEnum.TIFE()].sourceInfo.statusFlags = uIQ5.SetNeedsApplyReasonEnum<DISPLAYCONFIG_PATH_SOURCE_INFO_StatusFlagsEnum>(true, ref this.needsApply, ref this.needsApplyReason, "Wish cloned", "Already cloned", monitorToSet, "Monitor", this.displayConfigPaths[(int)monitorFromEnum.TIFE()].sourceInfo.statusFlags, this.displayConfigPaths[(int)cloneSource.TIFE()].sourceInfo.statusFlags);
						}
						else
						{
							// Both paths must pass ayJ. If either fails, nothing is copied and a
							// failure is logged.
							dITI.wITl.VITc("Didn't find DISPLAYCONFIG_MODE_INFO for " + monitorFromEnum.ToString() + " to " + cloneSource.ToString(), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "DISPLAYCONFIG_MODE_INFO not found for clone", "Target ", 200);
						}
					}
					else
					{
						// Reached only after TryGetValue missed, so Add never meets a duplicate
						// key.
						this.cloneSources.Add(monitorToSet.vE19(), monitorFromEnum);
					}
				}
				return true;
			}

			internal static bool Lci9()
			{
				return uIQ5.gy.FciA == null;
			}

			internal static uIQ5.gy mciR()
			{
				return uIQ5.gy.FciA;
			}

			/// <summary>
			/// Keyed by the rectangle from vE19; each value is the first monitor seen at that
			/// rectangle.
			/// </summary>
			public Dictionary<Rectangle, hIgO.fIgK> cloneSources;

			public DISPLAYCONFIG_PATH_INFO[] displayConfigPaths;

			public bool needsApply;

			public string needsApplyReason;

			internal static uIQ5.gy FciA;
		}

		[CompilerGenerated]
		private sealed class gz
		{
			/// <summary>
			/// Gives each attached path its own clone group and sets the mode index of other paths
			/// to 0. useMonitorToSetForIsAttached chooses whether attachment is judged by the
			/// wished IsAttached or by QIFt from the enumeration.
			/// </summary>
			internal bool afy(uIQ5.kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
			{
				if (vyB.xys.ayJ(monitorFromEnum.TIFE(), this.displayConfigPaths))
				{
					if (this.useMonitorToSetForIsAttached)
					{
						if (monitorToSet.IsAttached)
						{
							// Post-increment: with cloneGroupIdx starting at 0, the first attached
							// path gets 0 and the next gets 1, so attached paths handled by one
							// instance get distinct groups.
							this.displayConfigPaths[(int)monitorFromEnum.TIFE()].sourceInfo.sourceModeInfo.Union2_CloneGroupId = this.cloneGroupIdx++;
						}
						else
						{
							this.displayConfigPaths[(int)monitorFromEnum.TIFE()].sourceInfo.sourceModeInfo.Union1_ModeInfoIdx = 0U;
						}
					}
					else if (monitorFromEnum.QIFt)
					{
						this.displayConfigPaths[(int)monitorFromEnum.TIFE()].sourceInfo.sourceModeInfo.Union2_CloneGroupId = this.cloneGroupIdx++;
					}
					else
					{
						this.displayConfigPaths[(int)monitorFromEnum.TIFE()].sourceInfo.sourceModeInfo.Union1_ModeInfoIdx = 0U;
					}
				}
				return true;
			}

			internal static bool gcif()
			{
				return uIQ5.gz.WciN == null;
			}

			internal static uIQ5.gz vcis()
			{
				return uIQ5.gz.WciN;
			}

			public DISPLAYCONFIG_PATH_INFO[] displayConfigPaths;

			public bool useMonitorToSetForIsAttached;

			/// <summary>
			/// Next clone group id to hand out; afy raises it after each attached path.
			/// </summary>
			public ushort cloneGroupIdx;

			private static uIQ5.gz WciN;
		}

		[CompilerGenerated]
		private sealed class ha
		{
			internal bool afz(uIQ5.kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
			{
				if (vyB.xys.ayJ(monitorFromEnum.TIFE(), this.displayConfigPaths))
				{
					// Writes all-ones into the source and target mode indexes, the values the
					// Windows display-config API reserves as invalid mode indexes.
					this.displayConfigPaths[(int)monitorFromEnum.TIFE()].sourceInfo.sourceModeInfo.Union2_SourceModeInfoIdx = ushort.MaxValue;
					this.displayConfigPaths[(int)monitorFromEnum.TIFE()].targetInfo.targetModeInfo.Union1_ModeInfoIdx = uint.MaxValue;
					// Active paths keep their flags and gain virtual-mode support, while inactive
					// paths have every flag cleared.
					if (this.displayConfigPaths[(int)monitorFromEnum.TIFE()].flags.HasFlag(DISPLAYCONFIG_PATH_INFO_FlagsEnum.DISPLAYCONFIG_PATH_ACTIVE))
					{
						this.displayConfigPaths[(int)monitorFromEnum.TIFE()].flags |= DISPLAYCONFIG_PATH_INFO_FlagsEnum.DISPLAYCONFIG_PATH_SUPPORT_VIRTUAL_MODE;
					}
					else
					{
						this.displayConfigPaths[(int)monitorFromEnum.TIFE()].flags = DISPLAYCONFIG_PATH_INFO_FlagsEnum.NULL;
					}
				}
				return true;
			}

			internal static bool JciK()
			{
				return uIQ5.ha.YciB == null;
			}

			internal static uIQ5.ha TciO()
			{
				return uIQ5.ha.YciB;
			}

			public DISPLAYCONFIG_PATH_INFO[] displayConfigPaths;

			internal static uIQ5.ha YciB;
		}

		[CompilerGenerated]
		private sealed class hb
		{
			/// <summary>
			/// Re-bases the layout on another attached monitor when the enumerated monitor has fIFV
			/// set. Returns the inverse of found: true until an origin has been moved, false after.
			/// </summary>
			internal bool aga(uIQ5.kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
			{
				if (!monitorFromEnum.fIFV)
				{
					return true;
				}
				foreach (uIQ5.kE1U newOrigin in this.monitorsToSet)
				{
					// Skips the monitor being handled, any with bE1f set, and detached ones. Only
					// the first remaining monitor becomes the new origin.
					if (monitorToSet == newOrigin || newOrigin.bE1f() || !newOrigin.IsAttached)
					{
						continue;
					}
					Point location = newOrigin.Bounds.Location;
					dITI.wITl.VITc($"Still didn't find all attached monitors in with new below/right coord. Reason for original search: {this.reason}\r\n{ViU.ii2.ToStringBF(location)}\r\n{newOrigin.ToString()}", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, "Missing attached monitors", "Seems nothing is attached to the new below/right Coordinate", 91);
					foreach (uIQ5.kE1U monitor in this.monitorsToSet)
					{
						if (monitor.IsAttached)
						{
							// Shifts each attached monitor by the new origin's location. With the
							// origin at (1920, 0), a monitor at (0, 0) moves to (-1920, 0) and the
							// origin itself lands on (0, 0). Detached monitors keep their bounds.
							monitor.Bounds = new Rectangle(monitor.Bounds.X - location.X, monitor.Bounds.Y - location.Y, monitor.Bounds.Width, monitor.Bounds.Height);
						}
					}
					this.found = true;
					newOrigin.Bounds = new Rectangle(0, 0, newOrigin.Bounds.Width, newOrigin.Bounds.Height);
					break;
				}
				// found is a field, so once set by an earlier call it stays true, and later calls
				// with fIFV set return false even when no candidate exists.
				return !this.found;
			}

			internal static bool sciJ()
			{
				return uIQ5.hb.Fci7 == null;
			}

			internal static uIQ5.hb Wcih()
			{
				return uIQ5.hb.Fci7;
			}

			public List<uIQ5.kE1U> monitorsToSet;

			public string reason;

			public bool found;

			internal static uIQ5.hb Fci7;
		}

		[CompilerGenerated]
		private sealed partial class hc
		{
			/// <summary>
			/// Holds the mode and path arrays, needsApply with its reason, and the
			/// allowRefreshRateDeltaCheck switch as shared public state.
			/// </summary>
			public bool allowRefreshRateDeltaCheck;

			public DISPLAYCONFIG_MODE_INFO[] displayConfigModes;

			public bool needsApply;

			public string needsApplyReason;

			public DISPLAYCONFIG_PATH_INFO[] displayConfigPaths;

			internal static uIQ5.hc qci5;
		}
	}
}
