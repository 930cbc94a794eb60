/*
 * Builds a sorted list of display modes for one monitor by asking DXGI for every adapter output
 * and keeping the output whose desktop rectangle equals the monitor's zIvn bounds. Each mode of
 * that output is queried per DXGI format and turned into a dIvg with a GIHB.FIHs refresh rate, and
 * duplicates are dropped as they are found. If the monitor's current resolution and frequency are
 * not in the result, they are added as an extra entry. Any failure, including finding no modes, is
 * logged and turns into a null result. PopulateGridViewWithResolutionSupport then writes that
 * list, or a fallback status, into a grid row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DirectN;
using hIgO;
using iv8;
using mIvF;
using o5T;
using PT1;
using zcq;
using static ElvoRio.BFNativeDisplayConfig;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFPublicEnums;

namespace Dfk {
    public static class DisplayModeExtensions {
        [zcq.Gca]
        public static List<dIvg> GetDisplayModesDirectX(this fIgK monitor) {
            // Every exception below, including the deliberate NO_DIRECTX_DISPLAY_MODES_FOUND, is
            // caught by the handler at the end, so callers only ever see a list or null.
            try {
                // When QIFt is false, nothing is enumerated and null is returned straight away.
                if (!monitor.QIFt)
                    return null;

                var DisplayModes = new List<dIvg>();
                // get a list of unique display modes from DirectX.

                using (var factory = DXGIFunctions.CreateDXGIFactory1<IDXGIFactory1>())
                    foreach (var adapter in factory.Object.EnumAdapters1<IDXGIAdapter1>()) {
                        foreach (var output in adapter.Object.EnumOutputs<IDXGIOutput>()) {
                            var outputDisc = output.Object.GetDesc();
                            // this refers to the desktop coordinates - does NOT refer to width and height.
                            // so this can be 1080p for a rotated monitor resolution setup of 1440x2560.
                            if (outputDisc.DesktopCoordinates.left == monitor.zIvn.Left &&
                                outputDisc.DesktopCoordinates.right == monitor.zIvn.Right &&
                                outputDisc.DesktopCoordinates.top == monitor.zIvn.Top &&
                                outputDisc.DesktopCoordinates.bottom == monitor.zIvn.Bottom) {
                                // Modes are queried once for each value RTp yields, so the same
                                // width, height and rate can come back under several formats; the
                                // duplicate check further down collapses them.
                                foreach (var fmt in ETm<DXGI_FORMAT>.RTp()) {
                                    // Including interlaced and scaling modes means entries can
                                    // differ only in scanline ordering or scaling.
                                    foreach (var mode in output.GetDisplayModeList(fmt, DXGI_ENUM_MODES.DXGI_ENUM_MODES_INTERLACED | DXGI_ENUM_MODES.DXGI_ENUM_MODES_SCALING)) {
                                        var modeDesc = mode;
                                        var RefreshRateNum = modeDesc.RefreshRate.Numerator;
                                        var RefreshRateDen = modeDesc.RefreshRate.Denominator;

                                        var interlaced = modeDesc.ScanlineOrdering != DXGI_MODE_SCANLINE_ORDER.DXGI_MODE_SCANLINE_ORDER_PROGRESSIVE;
                                        if (interlaced) {
                                            // Any scanline ordering other than progressive halves
                                            // the numerator, e.g. an interlaced 60/1 mode becomes
                                            // 30/1 with the interlaced flag set.
                                            RefreshRateNum /= 2;
                                        }

                                        var newRefreshRate =
                                            new GIHB.FIHs(
                                                (int)RefreshRateNum,
                                                (int)RefreshRateDen,
                                                interlaced
                                            );
                                        var displayDetail = new dIvg(
                                            (int)modeDesc.Width,
                                            (int)modeDesc.Height,
                                            newRefreshRate,
                                            false,
                                            null,
                                            null,
                                            fmt,
                                            modeDesc
                                        );

                                        // Linear scan on GIvr, TIvH and hIvQ: a later mode equal
                                        // to an earlier one on these three is dropped, whatever
                                        // its format or raw description.
                                        var alreadyAdded = false;
                                        foreach (var dm in DisplayModes) {
                                            if (dm.GIvr == displayDetail.GIvr &&
                                                dm.TIvH == displayDetail.TIvH &&
                                                dm.hIvQ.Equals(displayDetail.hIvQ)) {
                                                alreadyAdded = true;
                                                break;
                                            }
                                        }

                                        if (!alreadyAdded)
                                            DisplayModes.Add(displayDetail);
                                    }
                                }
                            }

                            output.Dispose();
                        }

                        adapter.Dispose();
                    }

                // we expect at least 1 display mode...
                if (DisplayModes.Count == 0) {
                    throw new Exception(@"NO_DIRECTX_DISPLAY_MODES_FOUND");
                }

                // skip this check in a no monitor state.
                if (monitor.zIvn.Width > 0 && monitor.zIvn.Height > 0 && monitor.IIFU().tIHy() > 0) {
                    var isValidResolution = false;
                    foreach (var dm2 in DisplayModes) {
                        // The current mode counts as present only when both rate parts, tIHy() and
                        // fIHO(), match as well as width and height.
                        if (dm2.GIvr == monitor.zIvn.Width &&
                            dm2.TIvH == monitor.zIvn.Height &&
                            dm2.hIvQ.tIHy() == monitor.IIFU().tIHy() &&
                            dm2.hIvQ.fIHO() == monitor.IIFU().fIHO()
                        ) {
                            isValidResolution = true;
                            break;
                        }
                    }

                    if (!isValidResolution) {
                        dITI.wITl.VITc(
                            $@"The resolution {t5X.e52(monitor.zIvn.Width, null)}x{t5X.e52(monitor.zIvn.Height, null)} with frequency {monitor.IIFU().ToString()} could not be found in the list of native display modes. We shall add this resolution.",
                            null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                        // The added entry carries no format or DXGI description, only the size and
                        // the monitor's own IIFU() rate.
                        var newItem = new dIvg(monitor.zIvn.Width, monitor.zIvn.Height, monitor.IIFU(), false, null,
                            null, null, null);
                        DisplayModes.Add(newItem);
                    }
                }

                // Ordering comes from dIvg's own comparison, since List.Sort uses the default
                // comparer.
                DisplayModes.Sort();

                return DisplayModes;
            } catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }

        public static void PopulateGridViewWithResolutionSupport(this fIgK monitor, dRk.NRm gridMonitorResolutions) {
            var displayModes = monitor.GetDisplayModesDirectX();
            // Null covers both a monitor with QIFt false and any failure during enumeration,
            // including no modes found.
            if (displayModes == null) {
                gridMonitorResolutions.SNX(@"ACTIVE_RESOLUTION", @"UNKNOWN", 0);
                return;
            }

            if (displayModes.Count == 0) {
                gridMonitorResolutions.SNX(@"DISPLAY_MODE", @"NO_PROFILE", 0);
                return;
            }

            var itemx = "";
            foreach (var currentDisplayMode in displayModes) {
                // Each mode's ToString text is folded into itemx by uvt.LvP along with the
                // "<ORIGIN_RES>" token, and the whole string fills one DISPLAY_MODE row.
                uvt.LvP(ref itemx, @"<ORIGIN_RES>", currentDisplayMode.ToString());
            }

            gridMonitorResolutions.SNX(@"DISPLAY_MODE", itemx, 0);
        }
    }
}
