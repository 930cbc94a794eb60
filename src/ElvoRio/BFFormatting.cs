namespace ElvoRio
{
    /// <summary>The text forms the native wrappers write values in.</summary>
    public static class BFFormatting
    {
        public static class BFBoolFormatter
        {
            /// <summary>The value as text ("True" or "False"), as ExposeValueString gives it.</summary>
            public static string Format(bool value) => GarneNix.Lib.LibExtensions.ExposeValueString(value);

            /// <summary>The value as text (Format).</summary>
            public static string AsText(bool value) => Format(value);
        }
    }
}
