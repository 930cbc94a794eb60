/*
 * Checks whether a fixed named mutex already exists by only opening it, never creating it; when
 * the YHN flag is set the answer is always false.
 */
using MUK;
using System.Threading;
using InH5;

namespace UH9
{
    public abstract class rHA
    {
        public static bool YHN = false;

        public static bool xHR()
        {
            if (YHN) return false;
            Mutex mutex = null;
            bool instanceAlreadyExist = Mutex.TryOpenExisting(AnHh.KnQX("1177449649"), out mutex);
            mutex?.Dispose();
            return instanceAlreadyExist;
        }
    }
}
