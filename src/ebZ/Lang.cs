namespace ebZ
{
    /// <summary>
    /// The about page's tooltip texts (DbM). The built-in texts are not part of this source, so each
    /// text is its own name, a placeholder as the language keys' texts are (ijx.Vj8).
    /// </summary>
    internal static class Lang
    {
        internal static readonly string lBk_g = nameof(lBk_g);
        internal static readonly string lBk_D = nameof(lBk_D);
    }
}
