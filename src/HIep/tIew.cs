using System;

namespace HIep
{
    /// <summary>
    /// A file extension as the file dialogs, the file filters and the path helpers use it.
    /// CIeo is the extension with its dot, lower case (".sfv"); pIez the dialog pattern ("*.sfv");
    /// bIeP its name (".SFV" without the dot, upper case: "SFV"). A default value is not set (MIe8
    /// false). Comparison and equality go by CIeo.
    /// </summary>
    public partial struct tIew : IComparable<tIew>, IEquatable<tIew>
    {
        private readonly string extension;

        /// <summary>
        /// Takes ".sfv", "sfv", "*.sfv" or "SFV" alike. With normalise false the text is kept as
        /// given after the leading "*" is cut.
        /// </summary>
        public tIew(string extension, bool normalise)
        {
            string e = (extension ?? "").Trim();
            if (e.StartsWith("*", StringComparison.Ordinal))
            {
                e = e.Substring(1);
            }
            if (normalise)
            {
                e = e.Trim().ToLowerInvariant();
                if (e.Length > 0 && !e.StartsWith(".", StringComparison.Ordinal))
                {
                    e = "." + e;
                }
            }
            this.extension = e == "." ? "" : e;
        }

        /// <summary>True when the value holds an extension.</summary>
        public bool MIe8 => !string.IsNullOrEmpty(extension);

        /// <summary>The extension with its dot, e.g. ".sfv"; empty when not set.</summary>
        public string CIeo => extension ?? "";

        /// <summary>The dialog pattern, e.g. "*.sfv".</summary>
        public string pIez => "*" + CIeo;

        /// <summary>The display name, e.g. "SFV".</summary>
        public string bIeP => CIeo.TrimStart('.').ToUpperInvariant();

        /// <summary>Same extension, ignoring case.</summary>
        public bool bIeq(tIew other) => string.Equals(CIeo, other.CIeo, StringComparison.OrdinalIgnoreCase);

        public bool Equals(tIew other) => bIeq(other);

        public override bool Equals(object obj) => obj is tIew other && bIeq(other);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(CIeo);

        public int CompareTo(tIew other) => string.Compare(CIeo, other.CIeo, StringComparison.OrdinalIgnoreCase);

        public override string ToString() => CIeo;
    }
}
