using System;
using Newtonsoft.Json;
using BFClientUtils.Structs;
using BFClientUtils.Extensions;
using System.Threading;
using BFClientUtils.Structs.Engines;
using System.Web;
using System.Collections.Concurrent;
using BFUtils;
using BFUtils.Loggers.Routing;
using BFClientUtils;
using BFClientTools.BFPublicEnums;
using System.Windows.Forms;
using Topten.RichTextKit;
using BFClientTools.Loggers;

namespace GarneNix.Classes
{
    public sealed class NamedLock<TValue> where TValue : class, new()
    {
        private readonly string _name;
        private readonly FS5.cSh _timeout;
        private readonly bool _doLogging;
        private object _lockObject; //need to be able to change it
        private string _previousThread;
        private string _currentReason;
        private int _failedAttempts;
        private readonly TValue _value;

        public NamedLock(string reason, FS5.cSh timeout = null, bool doLogging = false)
        {
            _name = "";
            _timeout = UIiP.GIiG.LIiz;
            _doLogging = true;
            _lockObject = new object();
            _previousThread = "";
            _currentReason = "";
            _name = reason;
            _timeout = timeout ?? UIiP.GIiG.LIiz;
            _value = new TValue();
            _doLogging = doLogging;
        }

        [zcq.Gca]
        public LockHandle Lock(string reason)
        {
            try
            {
                if (!Monitor.TryEnter(_lockObject, _timeout.lgl()))
                {
                    if (++_failedAttempts >= 10)
                    {
                        dITI.wITl.VITc($"{"Warning! Lock has been locked more than 10 times so we're unlocking it to prevent App Lockup! It might be being used at the same time it's being unlocked we just can't tell. Refer to Previous To attempt to troubleshoot previous issue: "}{DescribeLock(reason)}", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                        _lockObject = new object();
                    }
                    throw new Exception("Exception Locking has not been released for too long and we cannot continue");
                }
                _failedAttempts = 0;
                try
                {
                    if (dITI.wITl.eITD())
                    {
                        _previousThread = XI11.nI1k.GetCurrentThreadName();
                    }
                    _currentReason = reason;
                    if (_doLogging && NIix.WIi8.eIio)
                    {
                        dITI.wITl.VITc($"{"Locking: "}{DescribeLock(reason)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    }
                }
                catch
                {

                }

                return new LockHandle(this);
            }
            catch (Exception ex)
            {
                if (_doLogging) dITI.wITl.VITc($"{"Error Occurred while Locking: "}{DescribeLock(reason)}", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                throw new Exception($"{"Error Occurred while Locking: "}{DescribeLock(reason)}", ex);
            }
        }
        private void Unlock()
        {
            try
            {
                Monitor.Exit(_lockObject);
                try
                {
                    if (dITI.wITl.eITD())
                    {
                        _previousThread = $"{"Released By: "}{XI11.nI1k.GetCurrentThreadName()}";
                        _currentReason = $"{"Unlocking: "}{XI11.nI1k.GetCurrentThreadName()}";
                    }
                    else
                    {
                        _previousThread = "";
                        _currentReason = "";
                    }
                    if (_doLogging && NIix.WIi8.eIio)
                    {
                        dITI.wITl.VITc($"Unlocking: {DescribeLock(reason: "")}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    }
                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                if (_doLogging) dITI.wITl.VITc($"Error Occurred while unlocking: {DescribeLock(reason: "")}", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                throw new Exception($"{"Error Occurred while unlocking: "}{DescribeLock(reason: "")}", ex);

            }
        }
        [zcq.Gca]
        private string DescribeLock(string reason)
        {
            if (!dITI.wITl.eITD())
                return _name;
            return $"{_name} Locked/Stored On {XI11.nI1k.GetCurrentThreadName()} incoming w. reason {reason} and prev? {_previousThread} Current Call {_currentReason}.";
        }

        public class LockHandle : IDisposable
        {
            private NamedLock<TValue> _owner;

            internal LockHandle(NamedLock<TValue> owner)
            {
                _owner = owner;
            }

            public TValue Value
            {
                get
                {
                    TValue value = _owner?._value;
                    if (value == null)
                        throw new Exception("Lock value is not available");
                    return value;
                }
            }

            public void Dispose()
            {
                if (_owner == null)
                    return;
                _owner.Unlock();
                _owner = null;
            }
        }

    }
}
