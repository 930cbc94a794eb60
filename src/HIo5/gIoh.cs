/*
 * Answers questions about a Win32 window handle: a descriptive text for log lines, its owner
 * chain, its class names, its caption, whether it looks hung, and its parent or root ancestor.
 * Most methods wrap their work in try/catch and turn any failure into a neutral value (an empty
 * string, false or IntPtr.Zero), some after logging through dITI.wITl.VITc. GetWindowDebugWorker
 * combines several of the others, such as DIoZ and yIo1, into one text. Caption reading chooses
 * between a WM_GETTEXT message sent with a timeout and a direct call, by the window's process file
 * name. Besides the handle itself, the only shared state read is zIfU.BFData.TIsX and the logger.
 */
#pragma warning disable CA1416 // Platform compatibility validation
using ElvoRio;

using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Text;
using System.Windows.Forms;

using static ElvoRio.BFNativeEnums;

using static ElvoRio.BFNativeMethods;

using static FIb3.VIb5;

using static Melvorix.ExceptionHelper;
using static Melvorix.dITI;

using static ElvoRio.BFWindowHandleHelper;
using static ElvoRio.BFWindowHandleHelper.PIIB;

namespace HIo5
{
    using GarneNix.Interop.Windows;
    using Topten.RichTextKit;

    using static B7fH.KdRd;
    using static FIb3.zAUa;
    using static GD38.mIR9;
    using static InH5.AnHh;
    using static MgE.USQ;
    using static nZO.yZH;
    using static OJs.LJ3N;
    using static p8U.Z6up;
    using static RzxW.ETeH;
    using static SQ1.HtHp;
    using static SQ1.mgH7;
    using static tK3tCode.tIspCore;
    using static VtH3.wt0j;
    using static WKM3.WIWoCore;
    using static wOD.LwMI;
    using static xYpu.PsJA;
    using static yUh.yvHa;
    using static GarneNix.Booleans.BoolExtensions;
    using static zS2.ALHJ;
    using static zcq.GcaAttribute;
    using static GI48.oWIv;

    using static GJsE.RJCA;

    using static aRKz.RHRE;
    using static oF34.jgs1;
    using static A6c.lcP2;
    using static EZSs.kaIJ;
    using static NyYX.BNap;
    using static RbX2.jdnW;
    using static p8U.mcvH;
    using static jyNd.zBzf;
    using static EKZV.XePT;
    using static st4s.HimD;
    using static jIjo.YjzJ;
    using static FS5.cSh;
    using static HI46.iI4Y;
    using static h6oF.NM04;
    using static Aoa8.DKkx;
    using static EVDADOR.StringBuilderExtensions;
    using static Ab8v.LbHm;
    using static CRj.KR3;
    using static mpz6.iFzg;
    using static aIRq.lIRa;
    using static x4Uj.Ixfg;

    public abstract partial class gIoh
    {
        #region GetWindowDebugWorker, GetWindowOwner, SetWindowOwner,

        #region GetWindowDebugWorker
        /// <summary>
        /// Builds the text in steps ordered from cheapest to costliest: missing TIsX, then a zero
        /// handle, then two early exits that give only the formatted handle, and only then the
        /// native lookups. Any exception becomes an error text through the catch, so callers always
        /// get a string back.
        /// </summary>
        [zcq.Gca]
        private static string GetWindowDebugWorker(IntPtr windowHandle, BFPublicEnums.BFLogLevelEnum logLineLogLevel, Boolean ignoreLogModeAndReturnData, BFPublicEnums.BFWindowDebugModeEnum windowDebugMode)
        {
            String returnText = "";
            try
            {
                if (zIfU.BFData.TIsX != null)
                {
                    if (windowHandle != IntPtr.Zero)
                    {
                        // Unless ignoreLogModeAndReturnData is set, a default IITF() value skips
                        // every lookup and returns a fixed prefix plus the handle; the
                        // WindowInspector product is exempt from this exit.
                        if (!ignoreLogModeAndReturnData && dITI.wITl.IITF() == default && zIfU.BFData.TIsX.ProductID != BFPublicEnums.BFProductID.WindowInspector)
                        {
                            returnText = KnQX(-680101930 << 1 ^ -529207466 ^ BnLs.inLf.pn4Q.Qn4F) + s5L.D5Q.ToStringBF(windowHandle);
                        }
                        else if (!ignoreLogModeAndReturnData && (Int32)logLineLogLevel > (Int32)dITI.wITl.IITF())
                        {
                            // Lookups are also skipped when the line's level is numerically above
                            // IITF(); for example, level 3 against a current level of 2 takes this
                            // branch and returns only the prefixed handle.
                            returnText = KnQX(-1176472409 ^ -862010419 ^ BnLs.inLf.pn4Q.cn4i) + s5L.D5Q.ToStringBF(windowHandle);
                        }
                        else if (ElvoRio.BFNativeMethods.IsWindow(windowHandle))
                        {
                            // Throwing here sends control to the catch, which logs the problem and
                            // returns error text, so wIsi() is never dereferenced while null.
                            if (zIfU.BFData.TIsX.wIsi() == null)
                            {
                                throw new Exception(KnQX(unchecked(1137618425 + 1594448452) ^ -844699127 ^ BnLs.inLf.pn4Q.anLK));
                            }

                            // The process file name is read once and used by both the default and
                            // the detailed formats.
                            String processFileName = zIfU.BFData.TIsX.wIsi().GetProcessMainFileName(windowHandle, default(aIRq.lIRa.tEwG));

                            // The default mode gives a short text of handle plus process file
                            // name; every other mode builds the longer text below.
                            if (windowDebugMode == default)
                            {
                                returnText = s5L.D5Q.ToStringBF(windowHandle) + KnQX(unchecked(1212185706 - 2020493549) ^ -782856156 ^ BnLs.inLf.pn4Q.xnW0) + processFileName + KnQX(-276942087 ^ -520165544 ^ BnLs.inLf.pn4Q.Fn4V);
                            }
                            else
                            {
                                String windowDebugText = s5L.D5Q.ToStringBF(windowHandle);
                                windowDebugText += KnQX(unchecked(-1062859103 - 1971209275) ^ 1049248233 ^ BnLs.inLf.pn4Q.RnLJ) + DIoZ(windowHandle) + KnQX(-70070245 ^ -591666774 ^ BnLs.inLf.pn4Q.wn4j);
                                IIot(windowHandle, out Rectangle windowBounds);
                                windowDebugText += KnQX(-1364189781 ^ -1255632961 ^ 1098115068 ^ BnLs.inLf.pn4Q.enWF) + wiC.RiD.ToStringBF(windowBounds);
                                // Only Full mode adds the DWM rectangle with its hasDWM flag and
                                // the caption. The caption comes from yIo1 with useGetWindowText
                                // false, so it may send WM_GETTEXT to the target window, bounded
                                // by that method's timeout.
                                if (windowDebugMode == BFPublicEnums.BFWindowDebugModeEnum.Full)
                                {
                                    GetWindowRectDWM(windowHandle, out Rectangle rectangle, out Boolean hasDWM);
                                    windowDebugText += KnQX(1178697754 ^ 1630471621 ^ BnLs.inLf.pn4Q.wn4j) + wiC.RiD.ToStringBF(rectangle) + KnQX(-307839273 ^ -521480641 ^ BnLs.inLf.pn4Q.Nn4J) + GarneNix.Booleans.BoolExtensions.eKQ(hasDWM) + KnQX(-185926398 ^ -902354513 ^ BnLs.inLf.pn4Q.Sn4H);
                                    windowDebugText += KnQX(1640334930 ^ 603712520 ^ BnLs.inLf.pn4Q.hnWd) + yIo1(zIfU.BFData.TIsX, windowHandle, false) + KnQX(1129887134 ^ 1830582488 ^ BnLs.inLf.pn4Q.bn42);
                                }
                                windowDebugText += KnQX(unchecked(-(1914406132)) ^ -1285619086 ^ BnLs.inLf.pn4Q.Gn4D) + FIb3.VIb5.gIbi(windowHandle).ToString();
                                windowDebugText += KnQX(1208456493 ^ 1031416695 ^ BnLs.inLf.pn4Q.cn4i) + FIb3.VIb5.TIbm(windowHandle).ToString();
                                windowDebugText += KnQX(-1364189781 ^ -1255632961 ^ 751062682 ^ BnLs.inLf.pn4Q.InWD) + GarneNix.Booleans.BoolExtensions.eKQ(eIob(windowHandle));
                                windowDebugText += KnQX(-1909027890 >> 1 ^ -194145435 ^ BnLs.inLf.pn4Q.VnWg) + GarneNix.Booleans.BoolExtensions.eKQ(kIoz(windowHandle));
                                windowDebugText += KnQX(~1619615880 ^ -719596641 ^ BnLs.inLf.pn4Q.An4g) + GarneNix.Booleans.BoolExtensions.eKQ(IsWindowVisibleSimple(windowHandle));
                                // The process id comes from GetProcessIdByWindowHandle with an
                                // empty string and true; its UInt32 out value is discarded, and
                                // the result is formatted through vyB.xys.hyK.
                                windowDebugText += KnQX(-1969844227 ^ -1233633279 ^ 1691171405 ^ BnLs.inLf.pn4Q.Xn4b) + vyB.xys.hyK(aIRq.lIRa.GetProcessIdByWindowHandle(zIfU.BFData.TIsX, windowHandle, "", out UInt32 _, true, default(aIRq.lIRa.tEwG)), null);
                                windowDebugText += KnQX(-655652143 << 5 ^ 1117736849 ^ BnLs.inLf.pn4Q.FnLq) + processFileName + KnQX(unchecked(459886330 + -286999969) ^ 1968415588 ^ BnLs.inLf.pn4Q.xn4y);
                                returnText = windowDebugText;
                            }
                        }
                        else
                        {
                            // The handle is non-zero but IsWindow rejects it, so only the prefixed
                            // handle is returned.
                            returnText = KnQX(-1160861851 << 1 ^ 990139832 ^ BnLs.inLf.pn4Q.Qn4F) + s5L.D5Q.ToStringBF(windowHandle);
                        }
                    }
                    else
                    {
                        returnText = KnQX(1982361036 ^ 2894293 ^ BnLs.inLf.pn4Q.Rn47);
                    }
                }
                else
                {
                    returnText = KnQX(unchecked(1212185706 - 2020493549) ^ -322566997 ^ BnLs.inLf.pn4Q.Pn46);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged at L1_Important, and the returned text then carries the
                // handle and the exception detail from Es9.
                dITI.wITl.VITc(KnQX(725043382 << 2 ^ -671359561 ^ BnLs.inLf.pn4Q.rnWv) + s5L.D5Q.ToStringBF(windowHandle), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, KnQX(-1903482288 ^ -410420242 ^ BnLs.inLf.pn4Q.lnWs), KnQX(-364667116 >> 3 ^ -663145455 ^ BnLs.inLf.pn4Q.YnLz), 148);
                returnText = KnQX(unchecked(-(961298302)) ^ -1446167076 ^ BnLs.inLf.pn4Q.anLK) + s5L.D5Q.ToStringBF(windowHandle) + KnQX(-1064210425 ^ -1242899893 ^ BnLs.inLf.pn4Q.cn4i) + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
            }
            return returnText;
        }
        #endregion

        #region GetWindowOwner
        [zcq.Gca]
        public static IntPtr GetWindowOwner(IntPtr windowHandle)
        {
            IntPtr returnOwnerHandle;
            try
            {
                // GW_OWNER yields the owner window, or zero for an unowned window; the catch only
                // covers exceptions raised on the managed side.
                returnOwnerHandle = BFNativeMethods.GetWindow(windowHandle, GetWindowEnum.GW_OWNER);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(KnQX(-1064210425 ^ -1145944170 ^ BnLs.inLf.pn4Q.WnLy) + s5L.D5Q.ToStringBF(windowHandle), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, KnQX(-848854757 ^ -1536831343 ^ BnLs.inLf.pn4Q.lnWs), KnQX(unchecked(1386257124 - -533833881) ^ 718028641 ^ BnLs.inLf.pn4Q.XnLw), 165);
                returnOwnerHandle = IntPtr.Zero;
            }
            return returnOwnerHandle;
        }
        #endregion

        #region GetWindowOwnerVisible
        /// <summary>
        /// Walks up the owner chain until tIGE accepts an owner, and returns that owner. For
        /// example, if A is owned by B, which tIGE rejects, and B is owned by C, which it accepts,
        /// two passes return C. A chain that ends without a match returns IntPtr.Zero.
        /// </summary>
        [zcq.Gca]
        public static IntPtr GetWindowOwnerVisible(IntPtr windowHandle)
        {
            IntPtr returnOwnerHandle;
            try
            {
                IntPtr ownerHandle;
                Int32 whileIterationCount = 0;
                while (true)
                {
                    // The walk stops after 100 steps and returns zero, which bounds the loop even
                    // if the owner links form a cycle.
                    if (whileIterationCount < 100)
                    {
                        whileIterationCount += 1;
                        ownerHandle = BFNativeMethods.GetWindow(windowHandle, GetWindowEnum.GW_OWNER);
                        if (ownerHandle != IntPtr.Zero)
                        {
                            if (tIGE(ownerHandle, true, out String _, true))
                            {
                                returnOwnerHandle = ownerHandle;
                                break;
                            }
                            else
                            {
                                // Reusing windowHandle makes the next GetWindow query the owner's
                                // owner; a failure logged by the catch therefore shows the latest
                                // handle reached, not the one passed in.
                                windowHandle = ownerHandle; ;
                                continue;
                            }
                        }
                        else
                        {
                            returnOwnerHandle = IntPtr.Zero;
                            break;
                        }
                    }
                    else
                    {
                        returnOwnerHandle = IntPtr.Zero;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(KnQX(-1387356864 ^ -40088965 ^ BnLs.inLf.pn4Q.UnWX) + s5L.D5Q.ToStringBF(windowHandle), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, KnQX(-364667116 >> 3 ^ -368909861 ^ BnLs.inLf.pn4Q.fn4x), KnQX(unchecked(-(931778163)) ^ -940487022 ^ BnLs.inLf.pn4Q.Fn4V), 194);
                returnOwnerHandle = IntPtr.Zero;
            }
            return returnOwnerHandle;
        }
        #endregion

        #region SetWindowOwner
        public static Boolean SetWindowOwner(IntPtr windowHandle, IntPtr windowHandleOwner)
        {
            Boolean returnDidWork;
            try
            {
                // Writing GWLP_HWNDPARENT changes the owner of a top-level window. True here means
                // only that the wrapper did not throw, because its return value is not examined.
                ElvoRio.BFNativeMethods.SetWindowLongWrapperSIGNED(windowHandle, (Int32)BFNativeEnums.GetWindowLongIndexEnum.GWLP_HWNDPARENT, windowHandleOwner);
                returnDidWork = true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(KnQX(-1491047622 ^ -1435761868 ^ BnLs.inLf.pn4Q.Nn4J) + s5L.D5Q.ToStringBF(windowHandle), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, KnQX(-696440947 >> 6 ^ -1182542021 ^ BnLs.inLf.pn4Q.Yn4U), KnQX(-1491047622 ^ -1171403157 ^ BnLs.inLf.pn4Q.HnLV), 208);
                returnDidWork = false;
            }
            return returnDidWork;
        }
        #endregion

        #endregion

        #region GetWindowClassName

        /// <summary>
        /// Gives the class name, or an empty string for a zero handle, a failed call or an
        /// exception; these cases cannot be told apart from the result.
        /// </summary>
        [zcq.Gca]
        public static String DIoZ(IntPtr windowHandle)
        {
            try
            {
                return PIoy(windowHandle, out String classNameString) ? classNameString : "";
            }
            catch
            {
                return "";
            }
        }

        [zcq.Gca]
        public static Boolean PIoy(IntPtr windowHandle, out String classNameString)
        {
            Boolean returnDidWork;
            try
            {
                if (windowHandle != IntPtr.Zero)
                {
                    // The buffer's capacity is also passed as the maximum count, so the API cannot
                    // write past the 255 characters reserved.
                    StringBuilder classNameStringBuilder = new StringBuilder(255);
                    // GetClassNameW returns the number of characters copied, and zero marks
                    // failure, so zero gives an empty name and false.
                    if (ElvoRio.BFNativeMethods.GetClassNameW(windowHandle, classNameStringBuilder, classNameStringBuilder.Capacity) != 0)
                    {
                        classNameString = EVDADOR.StringBuilderExtensions.MZe(classNameStringBuilder);
                        returnDidWork = true;
                    }
                    else
                    {
                        classNameString = "";
                        returnDidWork = false;
                    }
                }
                else
                {
                    classNameString = "";
                    returnDidWork = false;
                }
            }
            catch
            {
                classNameString = "";
                returnDidWork = false;
            }
            return returnDidWork;
        }
        #endregion

        #region GetWindowRealClassName
        /// <summary>
        /// Same contract as DIoZ, but based on RealGetWindowClassW.
        /// </summary>
        [zcq.Gca]
        public static String GetWindowRealClassName(IntPtr windowHandle)
        {
            try
            {
                return GetWindowRealClassName(windowHandle, out String classNameString) ? classNameString : "";
            }
            catch
            {
                return "";
            }
        }

        [zcq.Gca]
        public static Boolean GetWindowRealClassName(IntPtr windowHandle, out String classNameString)
        {
            try
            {
                if (windowHandle != IntPtr.Zero)
                {
                    StringBuilder classNameStringBuilder = new StringBuilder(255);
                    // RealGetWindowClassW reports the base class of a superclassed control, such
                    // as a standard button class under a custom registration, where GetClassNameW
                    // reports the registered name.
                    if (ElvoRio.BFNativeMethods.RealGetWindowClassW(windowHandle, classNameStringBuilder, (UInt32)classNameStringBuilder.Capacity) != 0)
                    {
                        classNameString = EVDADOR.StringBuilderExtensions.MZe(classNameStringBuilder);
                        return true;
                    }
                    else
                    {
                        classNameString = "";
                        return false;
                    }
                }
                else
                {
                    classNameString = "";
                    return false;
                }
            }
            catch
            {
                classNameString = "";
                return false;
            }
        }
        #endregion

        #region GetWindowTextAuto

        /// <summary>
        /// Gives the caption chosen by GetWindowTextAuto, or an empty string whenever that method
        /// returns false or throws.
        /// </summary>
        [zcq.Gca]
        public static String yIo1(zIfU.BFData bfData, IntPtr windowHandle, Boolean useGetWindowText)
        {
            try
            {
                return GetWindowTextAuto(bfData, windowHandle, useGetWindowText, out String windowText) ? windowText : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// With useGetWindowText true, the direct call is always used. Otherwise the choice depends
        /// on the suffix of the window's process file name. The first listed suffix tries the
        /// message first and falls back to the direct call. Two other suffixes go straight to the
        /// direct call, and every other process uses the message only. A handle that fails IsWindow
        /// returns false with an empty text.
        /// </summary>
        public static Boolean GetWindowTextAuto(zIfU.BFData bfData, IntPtr windowHandle, Boolean useGetWindowText, out String windowText)
        {
            Boolean returnDidWork;
            try
            {
                if (ElvoRio.BFNativeMethods.IsWindow(windowHandle))
                {
                    if (!useGetWindowText)
                    {
                        String windowProcessMainFileName = bfData.wIsi().GetProcessMainFileName(windowHandle, default(aIRq.lIRa.tEwG));
                        // The message is sent only when the first suffix matches, because &&
                        // short-circuits. The direct call is then used if the message fails or
                        // returns an empty caption.
                        if (qMW.QM4.EndsWithOrdinalIgnoreCase(windowProcessMainFileName, KnQX(~-1914128872 ^ 708099498 ^ BnLs.inLf.pn4Q.Xn4b)) && (!GetWindowTextByMessage(windowHandle, out windowText) || windowText.Length == 0))
                        {
                            returnDidWork = GetWindowTextByApi(windowHandle, out windowText);
                        }
                        else if (qMW.QM4.EndsWithOrdinalIgnoreCase(windowProcessMainFileName, KnQX(27544828 ^ 153256029 ^ BnLs.inLf.pn4Q.NnL8)))
                        {
                            returnDidWork = GetWindowTextByApi(windowHandle, out windowText);
                        }
                        else if (qMW.QM4.EndsWithOrdinalIgnoreCase(windowProcessMainFileName, KnQX(2134716651 << 6 ^ -1329146566 ^ BnLs.inLf.pn4Q.UnLk)))
                        {
                            returnDidWork = GetWindowTextByApi(windowHandle, out windowText);
                        }
                        else
                        {
                            returnDidWork = GetWindowTextByMessage(windowHandle, out windowText);
                        }
                    }
                    else
                    {
                        returnDidWork = GetWindowTextByApi(windowHandle, out windowText);
                    }
                }
                else
                {
                    windowText = "";
                    returnDidWork = false;
                }
            }
            catch
            {
                windowText = "";
                returnDidWork = false;
            }
            return returnDidWork;
        }
        #endregion

        #region GetWindowTextByMessage
        [zcq.Gca]
        private static Boolean GetWindowTextByMessage(IntPtr windowHandle, out String windowText)
        {
            Boolean returnDidWork;
            try
            {
                if (windowHandle != IntPtr.Zero)
                {
                    StringBuilder processMainFileNameStringBuilder = new StringBuilder(1000);
                    // For WM_GETTEXT, wParam is the buffer size in characters (1000 here). The
                    // send uses a timeout, so a window whose thread does not respond makes this
                    // return false instead of blocking the caller.
                    if (HI46.iI4Y.SendMessageWithTimeout(false, windowHandle, BFWindowsMessagesEnum.WM_GETTEXT, new UIntPtr(Convert.ToUInt32(processMainFileNameStringBuilder.Capacity)), processMainFileNameStringBuilder, FS5.cSh.OSi(250M), out IntPtr messageReturn))
                    {
                        // The message result is the number of characters copied. Zero means an
                        // empty caption, which still counts as success, so an empty but readable
                        // title differs from a failed send.
                        if (messageReturn != IntPtr.Zero)
                        {
                            windowText = EVDADOR.StringBuilderExtensions.MZe(processMainFileNameStringBuilder);
                            returnDidWork = true;
                        }
                        else
                        {
                            windowText = "";
                            returnDidWork = true;
                        }
                    }
                    else
                    {
                        windowText = "";
                        returnDidWork = false;
                    }
                }
                else
                {
                    windowText = "";
                    returnDidWork = false;
                }
            }
            catch
            {
                windowText = "";
                returnDidWork = false;
            }
            return returnDidWork;
        }
        #endregion

        #region GetWindowTextByApi
        [zcq.Gca]
        internal static Boolean GetWindowTextByApi(IntPtr windowHandle, out String windowText)
        {
            Boolean returnDidWork;
            try
            {
                if (windowHandle != IntPtr.Zero)
                {
                    StringBuilder processMainFileNameStringBuilder = new StringBuilder(500);
                    // MIGH fills at most 500 characters. A zero result is still treated as success
                    // when GILB reports ERROR_SUCCESS, which separates an empty caption from a
                    // failed call.
                    if (MIGH(windowHandle, processMainFileNameStringBuilder, 500) != 0)
                    {
                        windowText = EVDADOR.StringBuilderExtensions.MZe(processMainFileNameStringBuilder);
                        returnDidWork = true;
                    }
                    else if (gILf.rILN.GILB() == ElvoRio.BFNativeEnums.HResultCodesEnum.ERROR_SUCCESS)
                    {
                        windowText = EVDADOR.StringBuilderExtensions.MZe(processMainFileNameStringBuilder);
                        returnDidWork = true;
                    }
                    else
                    {
                        windowText = "";
                        returnDidWork = false;
                    }
                }
                else
                {
                    windowText = "";
                    returnDidWork = false;
                }
            }
            catch
            {
                windowText = "";
                returnDidWork = false;
            }
            return returnDidWork;
        }
        #endregion

        #region SetWindowText
        public static Boolean SetWindowText(IntPtr windowHandle, String windowText)
        {
            Boolean returnDidWork;
            try
            {
                if (windowHandle != IntPtr.Zero)
                {
                    // WM_SETTEXT needs a pointer to a null-terminated UTF-16 string, so the text
                    // is copied to unmanaged memory for the send and released right after it.
                    IntPtr intPtrunmanagedWindowText = Marshal.StringToHGlobalUni(windowText);
                    // This send is given a longer timeout than the reads. Its result is ignored,
                    // so true below means only that the handle was non-zero and nothing threw.
                    HI46.iI4Y.SendMessageWithTimeout(false, windowHandle, BFWindowsMessagesEnum.WM_SETTEXT, UIntPtr.Zero, intPtrunmanagedWindowText, FS5.cSh.OSi(5000M), out _);
                    Marshal.FreeHGlobal(intPtrunmanagedWindowText);
                    returnDidWork = true;
                }
                else
                {
                    returnDidWork = false;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, KnQX(520396443 >> 3 ^ 1977752523 ^ BnLs.inLf.pn4Q.KnWT), KnQX(1249952090 ^ 703040402 ^ BnLs.inLf.pn4Q.LnLm), 444);
                returnDidWork = false;
            }
            return returnDidWork;
        }
        #endregion

        #region IsWindowHung
        /// <summary>
        /// Reports hung only on positive evidence: a timed-out probe, or IsHungAppWindow. An
        /// invalid window, the PnDx() case and exceptions all report not hung, each with its own
        /// reason text.
        /// </summary>
        [zcq.Gca]
        public static Boolean IsWindowHung(zIfU.BFData bfData, IntPtr windowHandle, out String reason)
        {
            Boolean returnIsHung;
            try
            {
                // When PnDx() returns true, no message is sent and the window is reported as not
                // hung.
                if (bfData.jIOi.PnDx())
                {
                    reason = KnQX(-962612217 ^ -388182789 ^ BnLs.inLf.pn4Q.bn42);
                    returnIsHung = false;
                }
                else
                {
                    if (ElvoRio.BFNativeMethods.IsWindow(windowHandle))
                    {
                        // WM_GETTEXTLENGTH is a cheap message used as a liveness probe with a
                        // short timeout. Even when it is answered in time, IsHungAppWindow is
                        // still consulted, because Windows may already have flagged the window.
                        if (HI46.iI4Y.SendMessageWithTimeout(true, windowHandle, BFWindowsMessagesEnum.WM_GETTEXTLENGTH, UIntPtr.Zero, IntPtr.Zero, FS5.cSh.OSi(150M), out _))
                        {
                            if (ElvoRio.BFNativeMethods.IsHungAppWindow(windowHandle))
                            {
                                reason = KnQX(-1160861851 << 1 ^ 770149048 ^ BnLs.inLf.pn4Q.An4B);
                                returnIsHung = true;
                            }
                            else
                            {
                                reason = "";
                                returnIsHung = false;
                            }
                        }
                        else
                        {
                            // A failed send is classed as hung only when GILB reports
                            // ERROR_TIMEOUT. Other failures fall back to IsHungAppWindow, so a
                            // send error alone does not mark the window hung.
                            if (gILf.rILN.GILB() == ElvoRio.BFNativeEnums.HResultCodesEnum.ERROR_TIMEOUT)
                            {
                                reason = KnQX(-645596526 ^ -275787618 ^ BnLs.inLf.pn4Q.znWL);
                                returnIsHung = true;
                            }
                            else if (ElvoRio.BFNativeMethods.IsHungAppWindow(windowHandle))
                            {
                                reason = KnQX(-1160861851 << 1 ^ 770149048 ^ BnLs.inLf.pn4Q.An4B);
                                returnIsHung = true;
                            }
                            else
                            {
                                reason = "";
                                returnIsHung = false;
                            }
                        }
                    }
                    else
                    {
                        // A handle that IsWindow rejects cannot be hung, so the result is false
                        // with an explanatory reason.
                        reason = KnQX(545061979 ^ 687485780 ^ BnLs.inLf.pn4Q.NnL8);
                        returnIsHung = false;
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(KnQX(181262066 >> 3 ^ 1588977143 ^ BnLs.inLf.pn4Q.FnLq) + s5L.D5Q.ToStringBF(windowHandle), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, KnQX(-2009593143 ^ 29971554 ^ -1191924882 ^ BnLs.inLf.pn4Q.TnW9), KnQX(873860987 ^ 178863843 ^ BnLs.inLf.pn4Q.Gn4D), 491);
                // An exception also reports not hung, so callers never treat a window as hung on
                // an error alone.
                reason = KnQX(1163787770 << 6 ^ 128594809 ^ BnLs.inLf.pn4Q.UnWX);
                returnIsHung = false;
            }
            return returnIsHung;
        }
        #endregion

        #region GetAncestorParent, GetAncestorRoot
        /// <summary>
        /// Flag 1 is GA_PARENT. For a top-level window that yields the desktop window, which is
        /// mapped to IntPtr.Zero, so callers see zero for "no real parent". The loop body runs at
        /// most once: it either breaks or returns.
        /// </summary>
        [zcq.Gca]
        public static IntPtr GetAncestorParent(IntPtr windowHandle)
        {
            IntPtr parentHandle = ElvoRio.BFNativeMethods.GetAncestor(windowHandle, 1u);
            while (true)
            {
                if (parentHandle != ElvoRio.BFNativeMethods.GetDesktopWindow())
                {
                    break;
                }
                return IntPtr.Zero;
            }

            return parentHandle;
        }

        /// <summary>
        /// Flag 2 is GA_ROOT. A top-level window is its own root, so its own handle comes back.
        /// When the root is the desktop window or zero, fallbackHandle is returned instead, so the
        /// caller chooses the value for those cases.
        /// </summary>
        [zcq.Gca]
        public static IntPtr UIoq(IntPtr windowHandle, IntPtr fallbackHandle)
        {
            IntPtr rootHandle = ElvoRio.BFNativeMethods.GetAncestor(windowHandle, 2u);
            if (rootHandle == ElvoRio.BFNativeMethods.GetDesktopWindow())
            {
                return fallbackHandle;
            }
            if (rootHandle == IntPtr.Zero)
            {
                return fallbackHandle;
            }

            return rootHandle;
        }
        #endregion
    }
}
