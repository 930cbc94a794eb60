namespace HBo7
{
    /// <summary>
    /// The hidden texts of the taskbar reader (AIkK.CIkB): window class names, exception texts and
    /// the method names its log lines carry (read through nameof). The texts are not part of this
    /// source: each member returns a placeholder that carries its name.
    /// </summary>
    public static class _
    {
        public static string ADxR => InH5.AnHh.KnQX("HBo7._.ADxR");
        public static string ADxZ => InH5.AnHh.KnQX("HBo7._.ADxZ");
        public static string ADxk => InH5.AnHh.KnQX("HBo7._.ADxk");
        public static string ADxl => InH5.AnHh.KnQX("HBo7._.ADxl");
        public static string ADyA => InH5.AnHh.KnQX("HBo7._.ADyA");
        public static string ADyC => InH5.AnHh.KnQX("HBo7._.ADyC");
        public static string ADyG => InH5.AnHh.KnQX("HBo7._.ADyG");
        public static string ADyN => InH5.AnHh.KnQX("HBo7._.ADyN");
        public static string ADyR => InH5.AnHh.KnQX("HBo7._.ADyR");
        public static string ADyh => InH5.AnHh.KnQX("HBo7._.ADyh");
        public static string ADyk => InH5.AnHh.KnQX("HBo7._.ADyk");
        public static string ADyr => InH5.AnHh.KnQX("HBo7._.ADyr");
    }

    /// <summary>
    /// Names the taskbar reader's source file in its log lines (nameof(ADxp).KnQX()); it holds
    /// nothing.
    /// </summary>
    public static class ADxp
    {
    }
}
