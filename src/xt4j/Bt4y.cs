namespace xt4j
{
    /// <summary>
    /// Log comment texts of the fading image control's error handler (I00E.ErrorHandeler). Their
    /// text is hidden: each value is a placeholder carrying its name, as InH5.AnHh.KnQX's carries
    /// the id.
    /// </summary>
    public static class Bt4y
    {
        public const string _Fail_ = nameof(_Fail_);
    }
}
