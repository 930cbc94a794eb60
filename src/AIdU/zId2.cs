using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using dITI;
using EVDADOR;
using G9H;
using o5T;
using qMW;
using UKR;
using Melvorix;
using zcq;
using StringUtilities;

namespace AIdU
{
	public abstract partial class zId2
	{
        [Gca]
        public static string GetLanguageMuiTwoLetterCode()
		{
			try
			{
				// An empty result from GetLanguageMui gives an empty code here as well.
				return GetLanguageMui().SafeSubstring(0, 2);  // e.g., "EN" from "EN-US".
			}
			catch(Exception ex)
			{
				Logging.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		/// <summary>
		/// Gets language mui for currently logged on user.
		/// E.g., EN-US, ES-MX, JA-JP, etc.
		/// Uses Windows API and requires Vista or greater.
		/// </summary>
		[Gca]
		public static string GetLanguageMui()
        {
	        try
	        {
		        uint languageCount = 0;
		        StringBuilder languageNameBuffer = new StringBuilder(1000);
		        uint bufferLength = (uint)languageNameBuffer.Capacity;
		        // Flag 8 asks for language names such as "en-US" rather than numeric IDs. The call
		        // fails if the text does not fit in the 1000-character buffer.
		        if (!BFNativeMethods.GetUserPreferredUILanguages(8u /* MUI_LANGUAGE_NAME */, ref languageCount, languageNameBuffer, ref bufferLength))
			        throw new Exception("GetUserPreferredUILanguages() failed");

		        string s = Buffers.FromBuffer(languageNameBuffer);

		        if (s.Length == 0)
			        throw new Exception("languageNameBuffer empty");

		        // Upper-casing makes callers always see "EN-US" style, whatever case Windows
		        // returns.
		        string currentCultureName = s.ToUpperInvariant();

		        return currentCultureName;
	        }
	        catch(Exception ex)
	        {
		        Logging.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
		        return "";
	        }
		}

		/// <summary>
		/// Returns true if valid cultureCode, false if not.
		/// Also returns englishName and nativeName if found.
		/// </summary>
		/// <param name="cultureCode">The locale culture code. Examples: "en-US", "es-MX", and "ja-JP".</param>
		/// <param name="englishName">Name of the language in English. Examples: "English", "Spanish (Mexico)", and "Japanese".</param>
		/// <param name="nativeName">Name of the language in native script. Examples: "English", "español (México)", "日本語".</param>
		/// <param name="isRightToLeft">True if the language is written right to left, else false.</param>
		public static bool GetLanguageInfo(string cultureCode, out string englishName, out string nativeName, out bool isRightToLeft)
		{
			try
			{
				// Leading and trailing spaces are removed before the code is checked, so " en-US "
				// is accepted.
				cultureCode = Conversions.ToString(cultureCode).Trim();

				if (cultureCode.Length == 0)
					throw new Exception("cultureCode empty");

				// These codes return fixed names and never reach CultureInfo, so they always count
				// as valid.
				if (cultureCode.EqualsOrdinalIgnoreCase("ZH-CN"))
				{
					// https://en.wikipedia.org/wiki/Simplified_Chinese_language_code
					// In some cases, [2015-09-17] Win7 gets now confused with zh-CN and gets old simplified chinese phrases from some
					// not-simplified-chinese guy's computer.
					// These codes seem to fix that sometimes:
					englishName = "Chinese, Simplified";
					nativeName = "中文(简体)";
					isRightToLeft = false;
					return true;
				}
				else if (cultureCode.EqualsOrdinalIgnoreCase("ZH-TW"))
				{
					englishName = "Chinese, Traditional";
					nativeName = "中文(繁体)";
					isRightToLeft = false;
					return true;
				}
				else if (cultureCode.EqualsOrdinalIgnoreCase("IT-IT"))
				{
					englishName = "Italian (Italy)";
					nativeName = "italiano";
					isRightToLeft = false;
					return true;
				}

				// An unknown culture name makes this constructor throw CultureNotFoundException,
				// which the catch turns into a false return.
				var currentCultureInfo = new CultureInfo(cultureCode);

				if (0 == currentCultureInfo.NativeName.Trim().Length)
					throw new Exception("currentCultureInfo.NativeName blank");

				if (0 == currentCultureInfo.EnglishName.Trim().Length)
					throw new Exception("currentCultureInfo.EnglishName blank");

				englishName = ResolveLanguageName(currentCultureInfo.EnglishName);
				nativeName = ResolveLanguageName(currentCultureInfo.NativeName);
				isRightToLeft = currentCultureInfo.TextInfo.IsRightToLeft;
				return true;
			}
			catch(Exception ex)
			{
				Logging.Write("cultureCode=[" + cultureCode, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				englishName = "";
				nativeName = "";
				isRightToLeft = false;
				return false;
			}
		}

		/// <summary>
		/// Resolves a language name.
		/// </summary>
		[Gca]
		private static string ResolveLanguageName(string name)
		{
			name = Conversions.ToString(name).Trim();

			int idxStartOfCountryParentheses = name.IndexOfOrdinalIgnoreCase("(", 0);
			// A result of 0 or less covers both a missing "(" and a name that starts with "(", and
			// both return the name unchanged.
			if (0 >= idxStartOfCountryParentheses)
				return name; // Just return what we were originally sent.

			// The search starts at the "(" so only a ")" after it is found.
			int idxEndOfCountryParentheses = name.IndexOfOrdinalIgnoreCase(")", idxStartOfCountryParentheses);
			if(idxEndOfCountryParentheses <= idxStartOfCountryParentheses)
				return name; // Just return what we were originally sent.

			string country = name.Substring(
				idxStartOfCountryParentheses + 1,
				(idxEndOfCountryParentheses - idxStartOfCountryParentheses) - 1)
			.Trim();

			return name.Substring(0, idxStartOfCountryParentheses).Trim() + " (" + country + ")";
		}

		/// <summary>
		/// Returns englishName if found, else an empty string.
		/// </summary>
		/// <param name="cultureCode">The locale culture code. Examples: "en-US", "es-MX", and "ja-JP".</param>
		[Gca]
		public static string GetLanguageInfoEnglishName(string cultureCode)
		{
			try
			{
				if (!GetLanguageInfo(cultureCode, out string englishName, out _, out _))
					throw new Exception("GetLanguageInfo()");

				return englishName;
			}
			catch(Exception ex)
			{
				Logging.Write("cultureCode=[" + cultureCode, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		/// <summary>
		/// Returns native name if found, else an empty string.
		/// </summary>
		/// <param name="cultureCode">The locale culture code. Examples: "en-US", "es-MX", and "ja-JP".</param>
		[Gca]
		public static string GetLanguageInfoNativeName(string cultureCode)
		{
			try
			{
				if (!GetLanguageInfo(cultureCode, out _, out string nativeName, out _))
					throw new Exception("GetLanguageInfo()");

				return nativeName;
			}
			catch (Exception ex)
			{
				Logging.Write("cultureCode=[" + cultureCode, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		[Gca]
		public static bool GetLanguageInfoIsRightToLeft(string cultureCode)
		{
			try
			{
				if (!GetLanguageInfo(cultureCode, out _, out _, out bool isRightToLeft))
					throw new Exception("GetLanguageInfo()");

				return isRightToLeft;
			}
			catch (Exception ex)
			{
				Logging.Write("cultureCode=[" + cultureCode, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return false;
			}
		}

		/// <summary>
		/// Simply returns true if cultureCode is valid and can load, false otherwise.
		/// For more specific information, such as englishName, use GetLanguageInfo().
		/// </summary>
		/// <param name="cultureCode">The culture code. Must be like "en-US", "es-MX", etc.</param>
		/// <returns>true if valid, false if not.</returns>
		[Gca]
		public static bool IsValidCultureCode(string cultureCode)
		{
			try
			{
				if (!GetLanguageInfo(cultureCode, out string englishName, out string nativeName, out bool _))
					throw new Exception("GetLanguageInfo()");

				// This also rejects a lookup that succeeded but gave an empty name.
				return englishName.Length > 0 && nativeName.Length > 0;
			}
			catch (Exception ex)
			{
				Logging.Write("cultureCode=[" + cultureCode, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return false;
			}
		}

		[Gca]
		public static string FormatLangStr(string text, out string sMsg, params object[] args)
		{
			return FormatLangStr(text, false, out sMsg, args);
		}

		/// <summary>
		/// Low-level method for handling language-based string formatting.
		/// </summary>
		[Gca]
		public static string FormatLangStr(string text, bool suppressMessages, out string sMsg, params object[] args)
		{
			// "<br>" is replaced before Trim, so breaks at either end are trimmed away too.
			text = text.Replace("<br>", Environment.NewLine).Trim();

			if (text.Length == 0)
			{
				sMsg = "fileData blank";
				return "";
			}

			// With no args, string.Format is never called, so any braces stay literal in the
			// result.
			if (args == null || args.Length == 0)
			{
				sMsg = "";
				if (!suppressMessages && text.Contains(". %"))
					sMsg = "has .CRE but contains old ^CRE format";
				return ReplaceTokens(text);
			}

			else if (!text.Contains("{0}"))
			{
				if (!suppressMessages)
					sMsg = "fileData no {0}";
				else
					sMsg = "";
				return ReplaceTokens(text);
			}

			try
			{
				// The placeholder count check runs only when error troubleshooting is on;
				// otherwise the text goes straight to string.Format.
				if (Logging.IsErrorTroubleshootingEnabled())
				{
					List<int> placeholderNumbers = new List<int>();

					int idxFind = 0;

					// The loop caps at 99999 passes so a malformed string cannot spin forever;
					// reaching the cap throws and is reported through sMsg by the catch below.
					for (int loopCount = 1; loopCount <= 99999; loopCount++)
					{
						if (loopCount >= 99999)
							throw new Exception("Too many placeholders; count=" + loopCount.ToStringInvInt32(null));

						idxFind = text.IndexOfOrdinalIgnoreCase("%", idxFind);
						if (idxFind < 0)
							break;

						// A "%" in the last two characters is ignored, since no digit plus
						// following character fits after it.
						if (idxFind >= (text.Length - 2))
							break;

						// Only single digits count, so "%12" is recorded as placeholder 1. Repeats
						// count once: "%1 of %2, %1" gives two numbers.
						if (text[idxFind + 1] >= '0' && text[idxFind + 1] <= '9')
						{
							int number = Conversions.ToInt32(Integers.FromString(text[idxFind + 1]));
							if (!placeholderNumbers.Contains(number))
								placeholderNumbers.Add(number);
						}
						// Skipping two characters means a "%" directly after another "%" is never
						// examined.
						idxFind += 2;
					}

					// A count that does not match the number of args returns the text unformatted
					// rather than calling string.Format. For example, two distinct "%n" markers
					// with three args reports "#args=3 vs %placehold=2".
					if (placeholderNumbers.Count != args.Length)
					{
						if (!suppressMessages)
							sMsg = $" - Error testing #args={args.Length.ToStringInvInt32(null)} vs %placehold={placeholderNumbers.Count.ToStringInvInt32(null)}";
						else
							sMsg = "";
						return ReplaceTokens(text);
					}
				}
				sMsg = "";
				// string.Format throws FormatException when a "{n}" index has no matching arg; the
				// catch returns the raw text with the error in sMsg.
				return ReplaceTokens(string.Format(CultureInfo.InvariantCulture, text, args)).Trim();
			}
			catch(Exception ex)
			{
				sMsg = $" - Error with StringFormat: {ExceptionText.Describe(ex, false, true, true, 0)}";
				return ReplaceTokens(text);
			}
		}

		/// <summary>
		/// Replaces placeholder tokens used in language strings.
		/// </summary>
		[Gca]
		private static string ReplaceTokens(string text)
		{
			// "#>" is rewritten first, then "%qxAPOSqx%" becomes two apostrophes. Every return
			// path of FormatLangStr, including the error paths, goes through this.
			return text
				.ReplaceText("#>", "§>", false)
				.ReplaceText("%qxAPOSqx%", "''", false);  // Fix up this other hackish non-standard item we have in the strings.
		}
	}
}
