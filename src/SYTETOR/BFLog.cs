using System;
using System.Collections.Generic;
using System.Threading;
using BFSocket;
using ElvoRio;
using STD;

using static ElvoRio.BFPublicEnums;
using static SYTETOR.BFParser;
using static ElvoRio.BFSocketHandler.MessageReceivedEventArgs;
using static ElvoRio.BFSocketHandler;
using static ElvoRio.BFAsyncTimedLockLevel;
using static BFSocket.BFSocketHeader;
using static STD.Methods;
using static ElvoRio.BFClient;

namespace SYTETOR
{
	/// <summary>
	/// Static-only tally of log keys, flushed by a one-second timer; counts are kept only while the
	/// timer flag is set.
	/// </summary>
	public abstract class BFLog
	{
		public static bool TimerEnabled
		{
			set
			{
				try
				{
					using (var lock6 = mutex.Lock())
					{
						if (value)
						{
							if (LogTimerFlushLog != null)
							{
								Misc.Log("Turning timer off - it was already on?", null, InfoUnlessExceptionThenFail);

								TimerFlushLogIsActive = true;
								return;

							}

							Misc.Log("Turning timer on", null, InfoUnlessExceptionThenFail);
							// First tick comes one second after enabling, then every second until
							// disposed.
							LogTimerFlushLog = new Timer(TimerFlushLogCallback, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
							TimerFlushLogIsActive = true;
						}
						else
						{
							if (LogTimerFlushLog == null)
							{
								Misc.Log("Timer is already off?", null, InfoUnlessExceptionThenFail);
								TimerFlushLogIsActive = false;
								return;
							}
							Misc.Log("Turning timer off", null, InfoUnlessExceptionThenFail);
							// Dispose takes the field by ref, so it can be reset here and a later
							// enable creates a fresh timer.
							Methods.Dispose(ref LogTimerFlushLog);
							TimerFlushLogIsActive = false;

						}
					}
				}
				catch (Exception e)
				{
					Log("", e);
				}
			}
		}

		static BFLog()
		{
			BFClient.DefaultConstructorAndStatic();
			TimerFlushLogIsActive = false;
			logFlurryKeys = new Dictionary<string, int>();
			mutex = new BFAsyncTimedLock(thisClassNameShort, null);
			LogTimerFlushLog = null;

		}
		private static readonly Dictionary<string, int> logFlurryKeys;
		private static readonly BFAsyncTimedLock mutex;
		private static Timer LogTimerFlushLog;

		public static bool TimerFlushLogIsActive; //By setting this to public, I can get away with putting actions on specific events - like end of session rather than constantly polling

		private static void TimerFlushLogCallback(object state)
		{
			try
			{
				// Read without the lock, so a key added just now may wait for the next tick; an
				// empty tally writes nothing.
				if (!TimerFlushLogIsActive || logFlurryKeys.Keys.Count == 0) return;

				SetCurrentThreadName(thisClassNameShort);

				using var lock6 = mutex.Lock();
				Log(m3To5);
				foreach (var key in logFlurryKeys.Keys)
				{
					unchecked
					{
						Log(logFlurryKeys[key] + m1NumberAndThenOpeningBracket + key);
					}
				}
				// Cleared under the same lock as Add, so no count added during the flush is lost
				// between writing and clearing.
				logFlurryKeys.Clear();
			}
			catch (Exception e)
			{
				Log("", e);
			}
		}

		public static void Add(string key)
		{
			// Checked before taking the lock; when the timer is off, keys are dropped rather than
			// counted.
			if (!TimerFlushLogIsActive) return;
			try
			{
				using var lock6 = mutex.Lock();
				if (!logFlurryKeys.ContainsKey(key))
				{
					logFlurryKeys.Add(key, 1);
				}
				else
				{
					logFlurryKeys[key] = logFlurryKeys[key] + 1;
				}
			}
			catch (Exception e)
			{
				Log("", e);
			}
		}
	}
}
