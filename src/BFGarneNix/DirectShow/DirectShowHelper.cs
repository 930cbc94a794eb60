/*
 * Helps DirectShow graph code find renderer filters that have no connected input pin and remove
 * them. RemoveUnconnectedRenderer calls FindConnectedPin, which walks a filter's pins through
 * IEnumPins and applies IsPinConnected and IsPinDirection to each. The walk stops at the first
 * connected pin of the requested direction. Each method catches its own exceptions, logs them and
 * reports failure through its bool result. To the caller, a failed check therefore looks the same
 * as a missing pin.
 */
using ElvoRio;
using BFClientTools.BFNativeInterfaces;
using BFClientTools.BFPublicEnums;
using System;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeInterfaces;
namespace BFGarneNix.DirectShow
{
    /// <summary>
    ///    Helper class for DirectX C# wrapper logic
    /// </summary>
    internal abstract class DirectShowHelper
    {
        /// <summary>
        ///    Drops the passed reference to a COM object, handling the case when it's null.
        /// </summary>
        internal static void SafeRelease(Object com)
        {
            try
            {
                if (null != com)
                {
                    com = null;
                }
            }
            catch (Exception ex)
            {
                BFSingleton.Logger.BFLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            }
        }
        /// <summary>
        /// Returns true when the check ran without an exception, whether or not the renderer was
        /// removed; wasRemoved says which. A false from FindConnectedPin, whether caused by an
        /// error or by the absence of a connected input pin, leads to removal.
        /// </summary>
        internal static bool RemoveUnconnectedRenderer(IGraphBuilder graph, IBaseFilter renderer, out bool wasRemoved)
        {
            try
            {
                wasRemoved = false;
                // A null graph throws into the catch, which returns false with wasRemoved false.
                if (graph == null)
                {
                    throw new Exception(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1780359318 ^ BnLs.inLf.pn4Q.Wn4R));
                }
                if (!FindConnectedPin(renderer, PIN_DIRECTION.PINDIR_INPUT, out IPin pin))
                {
                    graph.RemoveFilter(renderer);
                    wasRemoved = true;
                }
                // pin is null when nothing was found, and SafeRelease checks for null.
                SafeRelease(pin);
                return true;
            }
            catch (Exception ex)
            {
                BFSingleton.Logger.BFLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
                wasRemoved = false;
                return false;
            }
        }
        internal static bool IsPinConnected(IPin pin, out bool isConnected)
        {
            try
            {
                HResultCodesEnum hResult = pin.ConnectedTo(out IPin pinTo);
                isConnected = false;
                // S_OK from ConnectedTo means a peer pin exists. 0x80040209 is
                // VFW_E_NOT_CONNECTED, the normal answer for a free pin, so it is turned into
                // SUCCESS with isConnected left false before RsC receives the code. Any other
                // failure code reaches RsC unchanged.
                if ((uint)hResult == 0)
                {
                    isConnected = true;
                }
                else if (BFNativeEnums.AsUInt(hResult) == 0x80040209)
                {
                    hResult = HResultCodesEnum.SUCCESS;
                }
                SafeRelease(pinTo);
                Melvorix.ExceptionHelper.RsC(hResult, InH5.AnHh.KnQX(~2087252623 ^ -1944736973 ^ BnLs.inLf.pn4Q.Fn4V), "");
                return true;
            }
            catch (Exception e)
            {
                BFSingleton.Logger.BFLog(Melvorix.ExceptionHelper.Es9(e, false, true, true, 0), null, BFLogModeEnum.Fail, BFLogLevelEnum.L2_Detailed);
                isConnected = false;
                return false;
            }
        }
        internal static bool FindConnectedPin(
                IBaseFilter filter,
                PIN_DIRECTION pinDirection,
                out IPin pin
            )
        {
            IEnumPins enumerator = null;
            try
            {
                pin = null;
                Melvorix.ExceptionHelper.esD(filter.EnumPins(out enumerator), InH5.AnHh.KnQX(1988732321 << 6 ^ -1839741292 ^ BnLs.inLf.pn4Q.Un4d), "");
                bool pinIsDirection = false;
                // Next(1, ...) fetches one pin per call. The loop continues only while Next
                // returns S_OK (0), so both S_FALSE at the end of the list and an error end it.
                while ((uint)enumerator.Next(1, out IPin tmpPin, IntPtr.Zero) == 0)
                {
                    bool success = IsPinConnected(tmpPin, out bool pinConnected);
                    // Direction is checked only for connected pins. For an unconnected pin,
                    // pinIsDirection keeps its previous value, which is false because a true value
                    // would already have ended the loop.
                    if (success && pinConnected)
                    {
                        success = IsPinDirection(tmpPin, pinDirection, out pinIsDirection);
                    }
                    // A failed check stops the search with pinIsDirection false, so the method
                    // fails below.
                    if (!success)
                    {
                        SafeRelease(tmpPin);
                        break;
                    }
                    if (pinIsDirection)
                    {
                        // The matching pin is kept and handed to the caller, which then owns it.
                        pin = tmpPin;
                        break;
                    }
                    SafeRelease(tmpPin);
                }

                // Example: searching for an input pin on a filter whose only connected pin is an
                // output pin ends the loop with pinIsDirection false. The exception here then
                // sends the method to its catch, and it returns false with pin null.
                if (!pinIsDirection)
                {
                    throw new Exception(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1346602919 ^ BnLs.inLf.pn4Q.qnWE));
                }
                SafeRelease(enumerator);
                return true;
            }
            catch (Exception e)
            {
                BFSingleton.Logger.BFLog(Melvorix.ExceptionHelper.Es9(e, false, true, true, 0), null, BFLogModeEnum.Fail, BFLogLevelEnum.L2_Detailed);
                pin = null;
                SafeRelease(enumerator);
                return false;
            }
        } // End FindConnectedPin()
        internal static bool IsPinDirection(IPin pin, PIN_DIRECTION pinDirection, out bool found)
        {
            try
            {
                Melvorix.ExceptionHelper.esD(pin.QueryDirection(out PIN_DIRECTION pinDir), InH5.AnHh.KnQX(2134716651 << 6 ^ -1060203695 ^ BnLs.inLf.pn4Q.Fn4V), "");
                // found is meaningful only when the method returns true; if the query fails, both
                // are false.
                found = (pinDir == pinDirection);
                return true;
            }
            catch (Exception e)
            {
                BFSingleton.Logger.BFLog(Melvorix.ExceptionHelper.Es9(e, false, true, true, 0), null, BFLogModeEnum.Fail, BFLogLevelEnum.L2_Detailed);
                found = false;
                return false;
            }
        }
        private static DirectShowHelper instance;
        internal static bool IsInstanceNull()
        {
            return instance == null;
        }
        internal static DirectShowHelper GetInstance()
        {
            return instance;
        }
    }
}
