namespace hIql
{
    public static partial class KeyboardAndMouseTools
    {
        /// <summary>
        /// Imported statically by global.cs; the members come in with the files that call them.
        /// </summary>
        public static partial class InputMacroProcessor
        {
        }
    }
}
