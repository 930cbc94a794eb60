/*
 * Counts how often each key is reported and, while a timer is on, writes those counts to the log
 * every second and then clears them. Add increments a shared dictionary under a named lock. The
 * timer callback takes the same lock, logs a head line and one line per key, then empties the
 * dictionary. Setting TimerEnabled to true creates the repeating timer and raises the active flag.
 * Setting it to false disposes the timer and lowers the flag. Add ignores keys while the flag is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ElvoRio;

using static ElvoRio.BFPublicEnums;

namespace SYTETOR
{
	public abstract class WFj
	{
		public static bool TimerEnabled
		{
			set
			{
				try
				{
					// The setter takes the same lock as Add and the callback, so the timer and the
					// flag change together.
					using (var lock6 = mutex.Lock(nameof(TimerEnabled)))
					{
						if (value)
						{
							if (LogTimerFlushLog != null)
							{
								Log("Turning timer off - it was already on?", null, InfoUnlessExceptionThenFail);

								// If a timer already exists, only the flag is set and no second
								// timer is made.
								TimerFlushLogIsActive = true;
								return;

							}

							Log("Turning timer on", null, InfoUnlessExceptionThenFail);
							// The first tick comes after one second, then one every second.
							LogTimerFlushLog = new System.Threading.Timer(TimerFlushLogCallback, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
							TimerFlushLogIsActive = true;
						}
						else
						{
							if (LogTimerFlushLog == null)
							{
								Log("Timer is already off?", null, InfoUnlessExceptionThenFail);
								TimerFlushLogIsActive = false;
								return;
							}
							Log("Turning timer off", null, InfoUnlessExceptionThenFail);
							STD.DTu.Dispose(ref LogTimerFlushLog);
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

		static WFj()
		{
			TimerFlushLogIsActive = false;
			logFlurryKeys = new Dictionary<string, int>();
			mutex = new UIiP.GIiG(thisClassNameShort, null, false, true);
			LogTimerFlushLog = null;

		}
		private const string thisClassNameShort = nameof(WFj);
		// The head line of a flush, and the text between a key's count and the key.
		private const string m3To5 = "Log keys counted since the last flush:";
		private const string m1NumberAndThenOpeningBracket = " (";

		private static void Log(string message, Exception e = null, BFLogModeEnum logMode = InfoUnlessExceptionThenFail)
		{
			dITI.wITl.VITc(message, e, logMode, L1_Important);
		}

		private static readonly Dictionary<string, int> logFlurryKeys;
		private static readonly UIiP.GIiG mutex;
		private static System.Threading.Timer LogTimerFlushLog;

		public static bool TimerFlushLogIsActive; //By setting this to public, I can get away with putting actions on specific events - like end of session rather than constantly polling

		private static void TimerFlushLogCallback(object state)
		{
			try
			{
				// An idle tick returns before taking the lock.
				if (!TimerFlushLogIsActive || logFlurryKeys.Keys.Count == 0) return;

				if (Thread.CurrentThread.Name == null) Thread.CurrentThread.Name = thisClassNameShort;

				using var lock6 = mutex.Lock(nameof(TimerFlushLogCallback));
				Log(m3To5);
				foreach (var key in logFlurryKeys.Keys)
				{
					unchecked
					{
						// A key "save" added three times gives the line "3 (save)".
						Log(logFlurryKeys[key] + m1NumberAndThenOpeningBracket + key);
					}
				}
				// Clearing under the lock means keys added after a flush count again from 1.
				logFlurryKeys.Clear();
			}
			catch (Exception e)
			{
				Log("", e);
			}
		}

		public static void Add(string key)
		{
			// Keys reported while the flag is false are dropped, not queued.
			if (!TimerFlushLogIsActive) return;
			try
			{
				using var lock6 = mutex.Lock(nameof(Add));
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
