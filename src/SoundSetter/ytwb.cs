namespace SoundSetter
{
    public static class ytwb
    {
        /// <summary>
        /// The method names the fading image control logs its errors under. Their text is hidden:
        /// each value is a placeholder carrying its name, as InH5.AnHh.KnQX's carries the id.
        /// </summary>
        public static class qt4C
        {
            public const string _ControlDispose71 = nameof(_ControlDispose71);
            public const string _PAINTERROR = nameof(_PAINTERROR);
            public const string _FLASH_ERROR = nameof(_FLASH_ERROR);
            public const string _SetImageError = nameof(_SetImageError);
        }
    }
}
