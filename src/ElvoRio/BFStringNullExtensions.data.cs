namespace ElvoRio
{
    public static partial class BFStringNullExtensions
    {
        /// <summary>A value read from the registry (or any object) as text: its ToString(), "" for null (G9H.L9r.t9D).</summary>
        public static string Wash(this object value) => G9H.L9r.t9D(value);
    }
}
