namespace s5L
{
    public static partial class D5Q
    {
        /// <summary>The structure a message's pointer (an lParam) points at, read out of native memory.</summary>
        public static T o5W<T>(IntPtr pointer) where T : struct
        {
            return BFNativeStructs.ReadStructureExtensions.ReadStructure<T>(pointer);
        }
    }
}
