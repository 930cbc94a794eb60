namespace AIdU
{
	public abstract partial class zId2
	{
		/// <summary>Fills the text's placeholders with the arguments (FormatLangStr); sMsg tells what did not fit.</summary>
		public static string DIdg(string text, out string sMsg, params object[] args) => FormatLangStr(text, out sMsg, args);
	}
}
