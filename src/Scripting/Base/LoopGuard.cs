/*
 * Counts calls to Check and throws once the count passes maxCount, stopping a loop that calls
 * Check on each pass; the exception text carries the limit and the guard's name.
 */
using System;
using System.Security.Cryptography;

namespace Scripting.Base
{
	public class LoopGuard {
		private readonly string name;
		private readonly int maxCount;
		private int count = 0;
		private static LoopGuard instance = null;
		public LoopGuard(string name, int maxCount = 5) {
			FnLg.znLS.zY7Q();
			this.name = "";
			this.name = name;
			this.maxCount = maxCount;
		}
		public void Check() {
			int current;
			LoopGuard self = this;
			// The count only grows, so with maxCount 5 calls one to five return and the sixth and
			// later calls throw.
			current = ++self.count;
			if (current <= maxCount) {
				return;
			}
			throw new Exception(InH5.AnHh.KnQX(1585541603 ^ 706447855 ^ BnLs.inLf.pn4Q.tnLM) + o5T.t5X.e52(maxCount, null) + InH5.AnHh.KnQX(2047571219 ^ 1232733197 ^ BnLs.inLf.pn4Q.VnWg) + name);
		}
		internal static bool IsInstanceNull() {
			return instance == null;
		}
		internal static LoopGuard GetInstance() {
			return instance;
		}
	}
}
