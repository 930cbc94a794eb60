/*
 * Keeps a locked snapshot of top-level window handles and returns copies of it. Refresh builds a
 * new WindowEnumerator outside the lock, then swaps the array and restarts the timer while holding
 * the lock. Unforced refreshes are skipped while the timer check reports true. AccessWindowHandles
 * refreshes first and then copies under the same lock. Errors are logged, and the caller gets an
 * empty array, not null.
 */
using System;
using System.Runtime.InteropServices;

using ElvoRio;
using BFClientTools.BFPublicEnums;

namespace WindowHelper
{
    public class WindowHandleCache
    {
        #region CLASS VARIABLES

        private readonly UIiP.GIiG handleLock; //field is stable after first refresh, not dynamically locked
        /// <summary>
        /// Starts empty and is replaced only by a non-empty enumeration, so it holds the last
        /// non-empty snapshot.
        /// </summary>
        private IntPtr[] windowHandles; //may be reallocated any time the lock is held
        private readonly pI31.fI3k refreshTimer; //private to control refresh rate

        #endregion

        #region CONSTRUCTION/DESTRUCTION

        internal WindowHandleCache()
        {

            handleLock = new UIiP.GIiG("HIPnonFLock", null, false, true); //we don't lock application-wide on GIP s

            windowHandles = new IntPtr[0];

            refreshTimer = new pI31.fI3k(true, ""); //private to control refresh rate

            //must fully initialize before refresh
            Refresh(true, "WindowHelper.HIPnonF.Construction");
        }

        #endregion


        #region REFRESHLOGIC

        public void Refresh(Boolean forceUpdate, string reason)
        {
           
            try
            {
                // Unforced calls are skipped while refreshTimer.nI3t(1000L) returns true; forced
                // calls always enumerate.
                if (!forceUpdate && refreshTimer.nI3t(1000L))
                {
                    SYTETOR.WFj.Add("--- WindowHelper.HIPnonF.Refresh Skipped From " + reason);
                    return;
                }

                if (forceUpdate)
                {
                    SYTETOR.WFj.Add("!!! WindowHelper.HIPnonF.Refresh Force Update From " + reason);
                }
                else
                {
                    SYTETOR.WFj.Add("??? WindowHelper.HIPnonF.Refresh Timed Out From " + reason);
                }

                // Enumerating before the lock is taken keeps the lock held only for the swap and
                // the timer reset.
                WindowEnumeration.WindowEnumerator enumerator = new WindowEnumeration.WindowEnumerator();//internal update
                using (UIiP.GIiG.IEeE scope = handleLock.Lock("HIPnonF.Refresh", null))
                {
                    if (enumerator.Handles != null)
                    {
                        // An empty enumeration leaves the previous handles in place.
                        if (enumerator.Handles.Count > 0)
                        {
                            windowHandles = enumerator.Handles.ToArray();//convert internal to external
                        }
                    }

                    //after every reload, reset timer
                    refreshTimer.StartWithReset();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, so the previous snapshot stays in use.
                dITI.wITl.VITc("WindowHelper.HIPnonF.Refresh From " + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }


        #endregion

        #region INTERFACE TO GET WINDOW HANDLES 

        public IntPtr[] AccessWindowHandles(Boolean forceUpdate, string reason)
        {

            try
            {
                // Refresh handles its own errors, so the copy below still runs on the existing
                // snapshot.
                Refresh(forceUpdate, reason);

                using (UIiP.GIiG.IEeE scope = handleLock.Lock("HIPnonF.AccessWindowHandles", null)) //crash on windowHandles.Length being repeatedly accessed
                {
                    IntPtr[] copy;

                    if (windowHandles.Length == 0) // can be zero length, public api is never null
                    {
                        return new IntPtr[0];
                    }

                    // Returning a separate array means changes made by a caller never reach the
                    // cached one.
                    copy = new IntPtr[windowHandles.Length];

                    Array.Copy(windowHandles, copy, windowHandles.Length);

                    return copy;
                }
            }
            catch (Exception ex)
            {
                // Any failure while locking or copying yields an empty array.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return new IntPtr[0];
            }
        }

        #endregion
    }
}
