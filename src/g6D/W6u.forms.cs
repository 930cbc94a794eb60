namespace g6D
{
    public partial class W6u
    {
        /// <summary>
        /// A menu caption as it is drawn and measured: the mnemonic marks taken out (a single
        /// ampersand dropped, a doubled one kept as one).
        /// </summary>
        public static string d69(string caption)
        {
            if (string.IsNullOrEmpty(caption))
            {
                return "";
            }
            System.Text.StringBuilder text = new System.Text.StringBuilder(caption.Length);
            for (int i = 0; i < caption.Length; i++)
            {
                if (caption[i] == '&')
                {
                    if (i + 1 < caption.Length && caption[i + 1] == '&')
                    {
                        text.Append('&');
                        i++;
                    }
                    continue;
                }
                text.Append(caption[i]);
            }
            return text.ToString();
        }
    }
}
