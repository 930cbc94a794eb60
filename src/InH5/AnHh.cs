namespace InH5
{
    /// <summary>
    /// Accessor for the program's hidden strings. The text itself is not part of this source, so
    /// each call returns a placeholder that carries the id it was asked for.
    /// </summary>
    public static class AnHh
    {
        public static string KnQX(int id)
        {
            return "#" + id;
        }

        /// <summary>
        /// The same for the strings whose id is written as a long literal.
        /// </summary>
        public static string KnQX(long id)
        {
            return "#" + id;
        }

        /// <summary>
        /// The same for the strings whose id is itself a text (also callable on the id: nameof(X).KnQX()).
        /// </summary>
        public static string KnQX(this string id)
        {
            return "#" + id;
        }
    }
}
