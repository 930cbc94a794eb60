namespace vI6q
{
    /// <summary>
    /// The language file under the names its callers (the language manager, the tray menu and the
    /// settings window) use, and the menu items each menu type attaches to it.
    /// </summary>
    public partial class LanguageFile
    {
        /// <summary>The language's English name (shown first in the language menus).</summary>
        public string AI6P => LanguageName;

        /// <summary>The language's own name for itself (shown in brackets when it differs).</summary>
        public string SI6b => LanguageNameNative;

        /// <summary>The language code, the file name without extension.</summary>
        public string wI6z => LanguageCode;

        public ElvoRio.BFPublicEnums.BFLanguageStatusEnum fI6o => Status;

        /// <summary>The language file's path, named in load errors.</summary>
        public string NI6G => FilePath;

        /// <summary>The errors of the last load; empty when it loaded cleanly.</summary>
        public string LIdT => Errors;

        public bool sIdl => IsRightToLeft;

        /// <summary>The flag picture from the file's image section, or null.</summary>
        public csvgFile? GIdc => FlagSvg;

        public System.Version DIdj => FileVersion;

        public string UIdI => Translator;

        public string FI6t() => ProgressText;

        /// <summary>This language's item in a language menu built by the language manager.</summary>
        public MenuControls.BFMenuItem? CId6;

        /// <summary>This language's item in the tray menu's language menu.</summary>
        public MenuControls.BFMenuItem? MIdY;

        /// <summary>This language's item in a standard (tool strip) language menu.</summary>
        public MEvS.kEvU? OIdd;
    }
}
