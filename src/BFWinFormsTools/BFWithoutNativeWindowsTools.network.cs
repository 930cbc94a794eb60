namespace BFWinFormsTools
{
	public abstract partial class BFWithoutNativeWindowsTools
	{
		// The pieces of text the download helpers build their log lines and errors from.
		private const string urlLabel = "Url: ";
		private const string minimumSizeBytesLabel_l = ", minimum size in bytes: ";
		private const string EmptyValue_l = "A required value is empty: ";
		private const string DataNull_l = "No data was received.";
		private const string DataSizeIncorrect_l = "The data received is too small: ";
		private const string ConnectInvalidHttpResponseCode_l = "The server answered with the HTTP status ";

		/// <summary>
		/// The index of the first char at or after startPos that HtmlEncode writes as an entity:
		/// &lt; &gt; " &amp; and the chars from 160 to 255; -1 when there is none.
		/// </summary>
		private static int IndexOfHtmlEncodingChars(string s, int startPos)
		{
			for (int i = startPos; i < s.Length; i++)
			{
				char ch = s[i];
				if (ch <= '>')
				{
					switch (ch)
					{
						case '<':
						case '>':
						case '"':
						case '&':
							return i;
					}
				}
				else if (ch >= 160 && ch < 256)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
