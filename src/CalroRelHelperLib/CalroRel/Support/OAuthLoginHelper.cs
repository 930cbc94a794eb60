/*
 * Runs a browser-based sign-in and turns its result into an access token that is handed to a
 * caller-supplied handler. Both public login methods build a login URL, show it in a browser
 * window owned by the host form, and attach a per-call context object whose page-load callback
 * watches for the redirect back to the redirect URI. On a matching load, the code variant
 * exchanges a code for tokens by posting to the token URL, and the other variant reads the token
 * directly from the redirect URL. HandleTokenResponse is the shared step that reads a token
 * response and updates the access token, refresh token and expiry handlers. GetValidAccessToken
 * reuses stored settings to return the current token or refresh it without a browser.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Text;
using Jd3;
using ElvoRio;
using uIt5;
using QI6Z;
using GarneNix.Forms;
using TIeT;
using FS5;
using UTv;
using LIVV;
using ValtaRel;
using G9H;
using InH5;
using hIql;
using qMW;
using G3e;

namespace CalroRelHelperLib.CalroRel.Support
{
	public class OAuthLoginHelper
	{
		/// <summary>
		/// Starts the code-exchange login. The token-URL details are carried by a context object
		/// because the exchange happens later, inside the page-load callback, not in this method.
		/// </summary>
		public System.Windows.Forms.DialogResult RetrieveAccessToken_AuthCode(hIql.gIaz.bncM engine, string accessTokenUrl, string clientSecret, OAuthLoginHelper.TokenHandler refreshTokenHandler, OAuthLoginHelper.TokenHandler expiryTimeHandler)
		{
			// One context per call, so concurrent or repeated logins do not share handlers or
			// secrets.
			OAuthLoginHelper.AuthCodeLoginContext context = new OAuthLoginHelper.AuthCodeLoginContext();
			context.parent = this;
			context.accessTokenUrl = accessTokenUrl;
			context.clientSecret = clientSecret;
			context.refreshTokenHandler = refreshTokenHandler;
			context.expiryTimeHandler = expiryTimeHandler;

			System.Windows.Forms.DialogResult dialogResult2;
			try
			{
				// Blocks until the browser window closes; the token, if any, has already been
				// delivered to accessTokenHandler by then.
				dialogResult2 = this.ShowLoginBrowser(this.host, engine, this.BuildLoginUrl(InH5.AnHh.KnQX(-1064210425 ^ -1064402343 ^ BnLs.inLf.pn4Q.VnWS)), this.title, new LIVV.KIVq.nncy(context.OnLoginPageLoaded));
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2128409294 ^ 1740506373 ^ BnLs.inLf.pn4Q.cnWU), InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 434099479 ^ BnLs.inLf.pn4Q.YnLz), 67);
				// Any exception while building or showing the browser is logged, and the caller
				// sees Abort instead of an exception.
				dialogResult2 = DialogResult.Abort;
			}
			return dialogResult2;
		}

		/// <summary>
		/// Parses a token response and returns the access token, or "" when the response has no
		/// token or reading it throws. Callers that ignore the return value still get the token
		/// through accessTokenHandler.
		/// </summary>
		private string HandleTokenResponse(ElvoRio.BFJsonNode response, OAuthLoginHelper.TokenHandler refreshTokenHandler, OAuthLoginHelper.TokenHandler expiryTimeHandler)
		{
			DateTime date = default(DateTime);
			string result;
			try
			{
				string text = null;
				text = response.ReadValueString(InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1650415761 ^ BnLs.inLf.pn4Q.cnWU), "", true);
				string text2 = response.ReadValueString(InH5.AnHh.KnQX(181262066 >> 3 ^ 1495480366 ^ BnLs.inLf.pn4Q.An4B), "", true);
				long num = response.ReadValueLong(InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 344424274 ^ BnLs.inLf.pn4Q.Nn4J), 0L);
				// The refresh token is forwarded only when the response contains one, so an
				// earlier stored refresh token stays in place otherwise.
				if (text2.Length > 0 && refreshTokenHandler != null)
				{
					refreshTokenHandler(text2);
				}
				// Turns a lifetime in seconds into absolute UTC ticks. For example, 3600 becomes
				// the tick count one hour after now. A missing or zero lifetime yields
				// DateTime.MaxValue ticks, which GetValidAccessToken treats as never expiring.
				if (num > 0L)
				{
					date = DateTime.UtcNow;
					date = date.AddSeconds((double)num);
					num = date.Ticks;
				}
				else
				{
					num = DateTime.MaxValue.Ticks;
				}
				// The expiry is written only when an access token is present, so a failed response
				// leaves the stored expiry unchanged. A refresh token in that response is still
				// forwarded.
				if (text.Length > 0)
				{
					this.accessTokenHandler(text);
					if (expiryTimeHandler != null)
					{
						expiryTimeHandler(G3e.r3p.c3a(num, null));
					}
					result = text;
				}
				else
				{
					dITI.wITl.VITc(InH5.AnHh.KnQX(263086578 ^ 263296264 ^ BnLs.inLf.pn4Q.VnWS), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-476038363 ^ -721640771 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(1982361036 ^ 1361100328 ^ BnLs.inLf.pn4Q.bnLO), 96);
					result = "";
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1857822558 ^ -1047432577 ^ BnLs.inLf.pn4Q.UnWX), InH5.AnHh.KnQX(-848854757 ^ -1780899809 ^ BnLs.inLf.pn4Q.XnLw), 101);
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Returns currentToken while the stored expiry lies in the future. Otherwise it posts the
		/// stored refresh token with appId and clientSecret to accessTokenUrl, and the settings'
		/// own setters receive the new refresh token and expiry. Errors are logged and yield "".
		/// </summary>
		public string GetValidAccessToken(string accessTokenUrl, string clientSecret, string currentToken, DIml.FIyz settingRefreshToken, DIml.FIyz settingExpiryTime)
		{
			string result;
			try
			{
				long num = G9H.L9r.n95(settingExpiryTime.PnDx());
				// An expiry that parses to zero or less, or lies in the past, forces a refresh.
				if (num > 0L && num >= DateTime.UtcNow.Ticks)
				{
					result = currentToken;
				}
				else
				{
					NameValueCollection nameValueCollection = new NameValueCollection();
					nameValueCollection.Add(InH5.AnHh.KnQX(724685064 << 1 ^ 2138461765 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(282449369 ^ 1224107052 ^ BnLs.inLf.pn4Q.Xn4b));
					nameValueCollection.Add(InH5.AnHh.KnQX(994190425 << 6 ^ -2002082073 ^ BnLs.inLf.pn4Q.Xn4b), this.appId);
					nameValueCollection.Add(InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1623074933 ^ BnLs.inLf.pn4Q.rnWv), clientSecret);
					nameValueCollection.Add(InH5.AnHh.KnQX(-1373617747 ^ -744775858 ^ BnLs.inLf.pn4Q.Wn4G), settingRefreshToken.PnDx());
					string text = WIth.DownloadStringPostTHROWS(accessTokenUrl, System.Text.Encoding.UTF8, System.Text.Encoding.UTF8, ElvoRio.BFPublicEnums.BFProductID.CalroRel, null, nameValueCollection, ElvoRio.BFPublicEnums.BFWebClientCertificateModeEnum.Secure);
					// Binding each setting's aIZf as the handler persists the new values. The new
					// access token goes to the constructor's accessTokenHandler as well as being
					// returned.
					result = this.HandleTokenResponse(QI6Z.mI6M.eI6k(text), new OAuthLoginHelper.TokenHandler(settingRefreshToken.aIZf), new OAuthLoginHelper.TokenHandler(settingExpiryTime.aIZf));
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2031472895 ^ 1070577628 ^ BnLs.inLf.pn4Q.Yn4U), InH5.AnHh.KnQX(994190425 << 6 ^ -142490204 ^ BnLs.inLf.pn4Q.bnLO), 126);
				result = "";
			}
			return result;
		}

		/// <summary>
		/// The constructor throws for a login URL without the required prefix, a null host form, or
		/// a null access-token handler. Nothing else is checked.
		/// </summary>
		public OAuthLoginHelper(ValtaRel.ThemedForm engine, string appId, string loginUrl, string additionalParameters, OAuthLoginHelper.TokenHandler accessTokenHandler, string title, string redirectUri)
		{
			this.appId = "";
			this.loginUrl = "";
			this.title = "";
			this.redirectUri = "";
			this.additionalParameters = "";

			if (!qMW.QM4.StartsWithOrdinalIgnoreCase(loginUrl, new string[]{InH5.AnHh.KnQX(746894496 ^ 1784599465 ^ BnLs.inLf.pn4Q.Yn4U)}))
			{
				throw new Exception(InH5.AnHh.KnQX(-1231605120 ^ -639006070 ^ BnLs.inLf.pn4Q.anLK));
			}
			this.host = (engine ?? throw new Exception(InH5.AnHh.KnQX(1781784353 ^ 473251799 ^ BnLs.inLf.pn4Q.KnWT)));
			this.appId = appId;
			this.loginUrl = loginUrl;
			this.title = title;
			this.accessTokenHandler = (accessTokenHandler ?? throw new Exception(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -134624235 ^ BnLs.inLf.pn4Q.InWD)));
			this.additionalParameters = additionalParameters;
			// An empty or null redirect URI is replaced by a fixed default. Both login contexts
			// compare browser URLs against this value.
			this.redirectUri = (string.IsNullOrEmpty(redirectUri) ? InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -730170672 ^ BnLs.inLf.pn4Q.SnW4) : redirectUri);
		}

		/// <summary>
		/// Converts the login target with gIqY and shows a browser owned by the host form.
		/// loginLoadCompleteHandler is invoked on page loads.
		/// </summary>
		private System.Windows.Forms.DialogResult ShowLoginBrowser(ValtaRel.ThemedForm engine, hIql.gIaz.bncM siteLoginTarget, string currentUrl, string title, LIVV.KIVq.nncy loginLoadCompleteHandler)
		{
			var browserTarget = hIql.gIaz.gIqY(siteLoginTarget);
			return LIVV.KIVq.ShowWebBrowser(engine.vpT, engine, title, browserTarget, currentUrl, true, true, AppConstants.Rde, loginLoadCompleteHandler);
		}

		/// <summary>
		/// Appends appId, the response type and the redirect URI, passed through AItx, to loginUrl
		/// using a fixed format. The response type is the only part that differs between the two
		/// login methods.
		/// </summary>
		private string BuildLoginUrl(string responseType)
		{
			string text = this.loginUrl + string.Format(InH5.AnHh.KnQX(-93504250 ^ -1128834803 ^ BnLs.inLf.pn4Q.Yn4U), this.appId, responseType, WIth.AItx(this.redirectUri));
			// Extra parameters are joined with a fixed separator and are added only when
			// non-empty.
			if (!string.IsNullOrEmpty(this.additionalParameters))
			{
				text = text + InH5.AnHh.KnQX(-603801112 ^ -490876450 ^ BnLs.inLf.pn4Q.Gn4D) + this.additionalParameters;
			}
			return text;
		}

		/// <summary>
		/// Starts the login variant that reads the token from the redirect URL itself. onError
		/// receives the two values the provider puts in an error redirect.
		/// </summary>
		public System.Windows.Forms.DialogResult RetrieveAccessToken_ImplicitGrant(hIql.gIaz.bncM engine, OAuthLoginHelper.ErrorHandler onError)
		{
			OAuthLoginHelper.ImplicitGrantLoginContext context = new OAuthLoginHelper.ImplicitGrantLoginContext();
			context.parent = this;
			context.onError = onError;

			System.Windows.Forms.DialogResult dialogResult2;
			try
			{
				dialogResult2 = this.ShowLoginBrowser(this.host, engine, this.BuildLoginUrl(InH5.AnHh.KnQX(-70070245 ^ -27906908 ^ BnLs.inLf.pn4Q.LnL5)), this.title, new LIVV.KIVq.nncy(context.OnLoginPageLoaded));
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1771785018 ^ 314438551 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(-1107516937 ^ -1215077377 ^ BnLs.inLf.pn4Q.RnLG), 117);
				dialogResult2 = DialogResult.Abort;
			}
			return dialogResult2;
		}

		/// <summary>
		/// Owner for the browser and download windows. Its vpT member is passed to every call that
		/// shows UI or schedules a close.
		/// </summary>
		private readonly ValtaRel.ThemedForm host;

		private readonly string appId;

		private readonly string loginUrl;

		private readonly string title;

		/// <summary>
		/// Receives every new access token, from either login variant and from refreshes. The
		/// constructor ensures it is never null.
		/// </summary>
		private readonly OAuthLoginHelper.TokenHandler accessTokenHandler;

		private readonly string redirectUri;

		private readonly string additionalParameters;

		/// <summary>
		/// Carries the token-exchange settings from RetrieveAccessToken_AuthCode into the page-load
		/// callback.
		/// </summary>
		private sealed class AuthCodeLoginContext
		{
			internal void OnLoginPageLoaded(LIVV.KIVq browser, Uri uri, string documentTitle, string documentHTML)
			{
				// Loads whose host does not occur in the redirect URI are ignored, so intermediate
				// login pages pass through untouched.
				if (!this.parent.redirectUri.Contains(uri.Host))
				{
					return;
				}
				NameValueCollection query = WIth.uIte(uri.Query);
				string code = null;
				if (query != null)
				{
					code = query[InH5.AnHh.KnQX(1781784353 ^ 987843334 ^ BnLs.inLf.pn4Q.UnWX)];
				}
				if (code == null)
				{
					code = "";
				}
				// When the query has no code, the document title is checked for a marker. If the
				// marker is absent the load is ignored. Otherwise the code is everything after the
				// first '='. For a title like "x=abc", the code is "abc".
				if (string.IsNullOrEmpty(code))
				{
					if (qMW.QM4.IndexOfOrdinalIgnoreCase(documentTitle, InH5.AnHh.KnQX(50030686 ^ 1008814127 ^ BnLs.inLf.pn4Q.Sn4H), 0) == -1)
					{
						return;
					}
					int startingIndex = documentTitle.IndexOf('=');
					// A title with the marker but no '=' throws out of the callback.
					if (startingIndex == -1)
					{
						throw new Exception(InH5.AnHh.KnQX(-910786162 ^ -1493543473 ^ BnLs.inLf.pn4Q.sn4E));
					}
					code = documentTitle.Substring(startingIndex + 1);
				}
				// The exchange request sends five form fields: the redirect URI, a fixed value,
				// appId, the client secret and the code.
				NameValueCollection postValues = new NameValueCollection();
				postValues.Add(InH5.AnHh.KnQX(~1698837438 ^ -1080163990 ^ BnLs.inLf.pn4Q.YnLz), this.parent.redirectUri);
				postValues.Add(InH5.AnHh.KnQX(679816319 << 6 ^ 1668377036 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(~1698837438 ^ -1030968002 ^ BnLs.inLf.pn4Q.Xn4b));
				postValues.Add(InH5.AnHh.KnQX(-1425942415 ^ -1780744644 ^ BnLs.inLf.pn4Q.Sn4H), this.parent.appId);
				postValues.Add(InH5.AnHh.KnQX(1585541603 ^ 482019129 ^ BnLs.inLf.pn4Q.hnWd), this.clientSecret);
				postValues.Add(InH5.AnHh.KnQX(-1136824777 ^ -1925653810 ^ BnLs.inLf.pn4Q.TnW9), code);
				GarneNix.Forms.BFFormDownload.kEmT downloadedFileData = GarneNix.Forms.BFFormDownload.DoFileDownload(this.parent.host.vpT, this.parent.host, null, true, this.parent.title, this.accessTokenUrl, this.parent.host.IsWindowTopMost, System.Text.Encoding.UTF8, ElvoRio.BFPublicEnums.BFProductID.CalroRel, ElvoRio.BFPublicEnums.BFHTTPMethodEnum.POSTValues, null, null, postValues, null, 0U, false, null, true);
				// A nonzero lEmF from the download is logged as a failure, and no token is read.
				if (downloadedFileData.lEmF != 0)
				{
					dITI.wITl.VITc(InH5.AnHh.KnQX(724685064 << 1 ^ 588154256 ^ BnLs.inLf.pn4Q.cn4i), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1160861851 << 1 ^ 451145860 ^ BnLs.inLf.pn4Q.anLK), InH5.AnHh.KnQX(746894496 ^ 1084838511 ^ BnLs.inLf.pn4Q.Pn4q), 59);
				}
				else
				{
					string s = downloadedFileData.GetDownloadedStringFromData();
					if (string.IsNullOrEmpty(s))
					{
						dITI.wITl.VITc(InH5.AnHh.KnQX(-962612217 ^ -2001416555 ^ BnLs.inLf.pn4Q.TnWW), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1064210425 ^ -572600188 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(~-966571984 ^ 1143434762 ^ BnLs.inLf.pn4Q.Wn4G), 53);
					}
					else
					{
						// The returned token is discarded here. Delivery happens through
						// accessTokenHandler inside HandleTokenResponse.
						this.parent.HandleTokenResponse(QI6Z.mI6M.eI6k(s), this.refreshTokenHandler, this.expiryTimeHandler);
					}
				}
				// Reached on success and on both failure paths, so every handled redirect closes
				// the browser through a scheduled browser.Close.
				TIeT.AIeX.Start(this.parent.host.vpT, FS5.cSh.OSi(750m), InH5.AnHh.KnQX(2072922194 ^ 1559386291 ^ BnLs.inLf.pn4Q.wn4j), new UTv.xTF.KEiY(browser.Close));
			}

			public OAuthLoginHelper parent;

			public string clientSecret;

			public string accessTokenUrl;

			public OAuthLoginHelper.TokenHandler refreshTokenHandler;

			public OAuthLoginHelper.TokenHandler expiryTimeHandler;
		}

		/// <summary>
		/// The bool result is ignored by every caller in this class.
		/// </summary>
		public delegate bool TokenHandler(string token);

		/// <summary>
		/// Carries onError into the page-load callback for RetrieveAccessToken_ImplicitGrant.
		/// </summary>
		private sealed class ImplicitGrantLoginContext
		{
			internal void OnLoginPageLoaded(LIVV.KIVq form, Uri uri, string documentTitle, string documentHtml)
			{
				NameValueCollection nameValueCollection = null;
				try
				{
					// Loads whose scheme, host and path differ from the redirect URI are skipped.
					if (Uri.Compare(uri, new Uri(this.parent.redirectUri), UriComponents.SchemeAndServer | UriComponents.Path, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) != 0)
					{
						return;
					}
					nameValueCollection = WIth.uIte(uri.Query);
					// When the query lacks the error key, the load counts as success; otherwise
					// both error values go to onError.
					if (nameValueCollection[InH5.AnHh.KnQX(2047571219 ^ 1245165199 ^ BnLs.inLf.pn4Q.Un4d)] == null)
					{
						string text = G9H.L9r.ToString(nameValueCollection[InH5.AnHh.KnQX(-499308115 ^ -1398511169 ^ BnLs.inLf.pn4Q.Qn4F)]);
						// If the query has no token, the fragment is read instead. Its leading '#'
						// is trimmed and a fixed prefix is added so that uIte can parse it like a
						// query. An empty token is still passed to accessTokenHandler.
						if (text.Length == 0)
						{
							text = G9H.L9r.ToString(WIth.uIte(string.Concat(InH5.AnHh.KnQX(-476038363 ^ -478502213 ^ BnLs.inLf.pn4Q.FnWl), uri.Fragment.TrimStart(new char[]{'#'})))[InH5.AnHh.KnQX(-603801112 ^ -1551363300 ^ BnLs.inLf.pn4Q.UnLk)]);
						}
						this.parent.accessTokenHandler(text);
					}
					else
					{
						this.onError(G9H.L9r.ToString(nameValueCollection[InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 276178095 ^ BnLs.inLf.pn4Q.hnWd)]), G9H.L9r.ToString(nameValueCollection[InH5.AnHh.KnQX(1249952090 ^ 440435527 ^ BnLs.inLf.pn4Q.UnWX)]));
					}
					// The browser is closed after both success and error redirects, but not when
					// an exception is thrown above.
					TIeT.AIeX.Start(this.parent.host.vpT, FS5.cSh.OSi(750m), InH5.AnHh.KnQX(-185926398 ^ -946946466 ^ BnLs.inLf.pn4Q.VnWg), new UTv.xTF.KEiY(form.Close));
				}
				catch (Exception ex)
				{
					// Exceptions are logged and swallowed, so the browser stays open and the login
					// call returns whatever the window yields.
					dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-539085880 ^ -1051090611 ^ BnLs.inLf.pn4Q.xnW0), InH5.AnHh.KnQX(-1141904921 ^ -103441109 ^ BnLs.inLf.pn4Q.hnWd), 111);
				}
			}

			public OAuthLoginHelper parent;

			public OAuthLoginHelper.ErrorHandler onError;
		}

		/// <summary>
		/// Gets the two error values read from an error redirect in the implicit login variant.
		/// </summary>
		public delegate void ErrorHandler(string errorReason, string errorDescription);
	}
}
