/*
 * Converts the runtime's processor architecture value into the program's own architecture enum,
 * one case per known value.
 */
using RuntimeArchitecture = System.Runtime.InteropServices.Architecture;

namespace wOB
{
    public static partial class SOs
    {
        /// <summary>The framework's architecture value as the program's own (Unknown for one it doesn't know).</summary>
        public static ElvoRio.BFPublicEnums.ArchitectureEnum uO5(RuntimeArchitecture architecture)
        {
            switch (architecture)
            {
                case RuntimeArchitecture.X86: return ElvoRio.BFPublicEnums.ArchitectureEnum.x86;
                case RuntimeArchitecture.X64: return ElvoRio.BFPublicEnums.ArchitectureEnum.x64;
                case RuntimeArchitecture.Arm: return ElvoRio.BFPublicEnums.ArchitectureEnum.ARM;
                case RuntimeArchitecture.Arm64: return ElvoRio.BFPublicEnums.ArchitectureEnum.ARM64;
                // Any other value the framework defines falls here and gives Unknown instead of
                // throwing, so a caller always gets an answer.
                default: return ElvoRio.BFPublicEnums.ArchitectureEnum.Unknown;
            }
        }
    }
}
