/*
 * Requests a new DPI scaling percentage for one monitor through DisplayConfigSetDeviceInfo.
 * ApplyDpiScaling skips detached monitors and values that already match. It clamps the request to
 * the bounds from GetDpiScalingInfo and turns it into a step count: the request's index in
 * DpiValues minus the index of oIvN. That count goes into a DISPLAYCONFIG_SOURCE_DPI_SCALE_SET
 * request, and the request's result code is passed to ExceptionHelper.RsC.
 */
using static ElvoRio.BFNativeEnums;
using BFClientTools.BFPublicEnums;

using System;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using static ElvoRio.BFNativeDisplayConfig;

namespace SIQ3
{
    public abstract partial class uIQ5
    {
        private sealed partial class hd
        {
            /// <summary>
            /// Every return yields true; failures either throw or are only logged.
            /// </summary>
            internal bool ApplyDpiScaling(kE1U monitorToSet, hIgO.fIgK monitorFromEnum)
            {
                if (!monitorToSet.IsAttached)
                {
                    return true;
                }

                // This is an exact decimal comparison: 125 matches only when BIgo() returns
                // exactly 1.25.
                if ((decimal)monitorToSet.DpiScalingPercent == monitorFromEnum.BIgo() * 100m)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(~1022739090 ^ -35668822 ^ BnLs.inLf.pn4Q.Sn4H) + monitorToSet.ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2134716651 << 6 ^ -1186303523 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(1178697754 ^ 1966425638 ^ BnLs.inLf.pn4Q.VnWg), 38);
                    return true;
                }

                // The flag is set before the later early returns, so it stays true even when no
                // native call follows.
                dpiValueWasChangedLoop = true;

                vIv0.JIvC dpiInfo = monitorFromEnum.GetDpiScalingInfo();
                if (dpiInfo == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(556414773 ^ 1415210729 ^ BnLs.inLf.pn4Q.cn4i));
                }

                uint targetDpi = monitorToSet.DpiScalingPercent;
                if (targetDpi == dpiInfo.XIvR)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-364667116 >> 3 ^ -1221927612 ^ BnLs.inLf.pn4Q.An4g) + monitorToSet.ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1781784353 ^ 848276827 ^ BnLs.inLf.pn4Q.XnLw), InH5.AnHh.KnQX(282449369 ^ 1245491441 ^ BnLs.inLf.pn4Q.enWF), 51);
                    return true;
                }

                // Clamps into the range JIvA to iIv9: with bounds 100 and 200, a request of 250
                // becomes 200 and 90 becomes 100. The XIvR check above used the unclamped value.
                if (targetDpi < dpiInfo.JIvA)
                {
                    targetDpi = dpiInfo.JIvA;
                }
                else if (targetDpi > dpiInfo.iIv9)
                {
                    targetDpi = dpiInfo.iIv9;
                }

                // The loop has no break, so a value listed twice in DpiValues resolves to its last
                // index; -1 means not found.
                int targetIndex = -1;
                int recommendedIndex = -1;
                uint[] dpiValues = DpiValues;
                for (int index = 0; index < dpiValues.Length; index++)
                {
                    uint dpiValue = dpiValues[index];
                    if (dpiValue == targetDpi)
                    {
                        targetIndex = index;
                    }
                    if (dpiValue == dpiInfo.oIvN)
                    {
                        recommendedIndex = index;
                    }
                }

                // This is logged in Fail mode, yet the method still returns true without making
                // the native call.
                if (targetIndex == -1 || recommendedIndex == -1)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-185926398 ^ -672057802 ^ BnLs.inLf.pn4Q.Pn46) + targetIndex.ToString() + InH5.AnHh.KnQX(~-830590478 ^ 1791046514 ^ BnLs.inLf.pn4Q.Yn4z) + recommendedIndex.ToString() + InH5.AnHh.KnQX(-910786162 ^ -287329837 ^ BnLs.inLf.pn4Q.wn4j) + monitorToSet.ToString(), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2031472895 ^ 1165590551 ^ BnLs.inLf.pn4Q.SnW4), InH5.AnHh.KnQX(~1619615880 ^ -1695533960 ^ BnLs.inLf.pn4Q.LnL5), 75);
                    return true;
                }

                // If DpiValues began 100, 125, 150 and oIvN were 100, a target of 150 gives 2 - 0
                // = 2. A negative difference such as -1 becomes 4294967295 in the unchecked uint
                // cast.
                int scaleRel = targetIndex - recommendedIndex;

                DISPLAYCONFIG_SOURCE_DPI_SCALE_SET dpiScaleSet = default(DISPLAYCONFIG_SOURCE_DPI_SCALE_SET);
                dpiScaleSet.header.adapterId = monitorFromEnum.vIF3;
                dpiScaleSet.header.id = monitorFromEnum.NIF5;
                dpiScaleSet.header.size = (uint)Marshal.SizeOf(dpiScaleSet);
                dpiScaleSet.header.type = DisplayConfigGetDeviceInfoFlagsEnum.DISPLAYCONFIG_DEVICE_INFO_SET_DPI_SCALE;
                dpiScaleSet.scaleRel = (uint)scaleRel;

                // The header and scaleRel must marshal to 24 bytes, the size the native call reads
                // through header.size; any other layout throws before the call.
                if (dpiScaleSet.header.size != 24u)
                {
                    throw new Exception(InH5.AnHh.KnQX(1208456493 ^ 354816021 ^ BnLs.inLf.pn4Q.Vn44));
                }

                dITI.wITl.VITc(InH5.AnHh.KnQX(-1903482288 ^ -1177021070 ^ BnLs.inLf.pn4Q.InWD) + (monitorFromEnum.BIgo() * 100m).ToString() + InH5.AnHh.KnQX(-1141904921 ^ -258773936 ^ BnLs.inLf.pn4Q.Bn4X) + monitorToSet.DpiScalingPercent.ToString() + InH5.AnHh.KnQX(-653108458 ^ -946717873 ^ BnLs.inLf.pn4Q.xnW0) + monitorToSet.ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-189008690 ^ -1747013536 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(693565282 ^ 1647185003 ^ BnLs.inLf.pn4Q.Bn4X), 91);

                // The result code is wrapped as a nullable HResultCodesEnum for RsC.
                Melvorix.ExceptionHelper.RsC(new HResultCodesEnum?(DisplayConfigSetDeviceInfo(ref dpiScaleSet)), InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1685421957 ^ BnLs.inLf.pn4Q.znWL), "");
                return true;
            }

            /// <summary>
            /// GetInstance returns VciM unchanged, so this reports whether it would yield null.
            /// </summary>
            internal static bool IsInstanceMissing()
            {
                return VciM == null;
            }

            internal static hd GetInstance()
            {
                return VciM;
            }
        }

        public enum iE1T
        {
            ApplyAndSaveSettings,
            TestSettings,
        }

        /// <summary>
        /// ApplyDpiScaling's signature matches, so it can be bound to this delegate.
        /// </summary>
        private delegate bool QE12(kE1U monitorToSet, hIgO.fIgK monitorFromEnum);
    }
}
