using System.Runtime.CompilerServices;

namespace GarneNix.Runtime
{
    /// <summary>
    /// The start-up that the value types call from their constructors.
    /// </summary>
    public static class Startup
    {
        private static int initialized;

        /// <summary>
        /// Runs this module's initializer, once for the whole process; later calls return at once.
        /// </summary>
        public static void Initialize()
        {
            if (Interlocked.Exchange(ref initialized, 1) == 0)
            {
                RuntimeHelpers.RunModuleConstructor(typeof(Startup).Module.ModuleHandle);
            }
        }
    }
}
