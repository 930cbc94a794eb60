/*
 * Shows a modal dialog that downloads a list of API items of one type from the server, lists them
 * in a sortable, searchable list view, and hands the chosen items back through a callback the
 * caller supplies. ShowAPIFunctionDownloader fetches the list through GetAPIFunctions first and
 * opens the form only when that list is non-empty. On load, and whenever the culture combo or a
 * column header changes, ListMacros re-sorts the shared functions list and rebuilds every row,
 * colouring rows whose names match the caller's local macros. Install or double-click downloads
 * each selected item in full and passes the items to the callback. The dialog closes with OK only
 * when the callback returns true, and that is the only way ShowAPIFunctionDownloader returns true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using Melvorix;
using ValtaRel;
using gEh;
using tImq;
using VInJ;
using Yn7;
using zIfU;

namespace VVj
{
	public partial class IVI : GpV.opq, wIn7
	{
		/// <summary>
		/// Callback that receives the fully downloaded items chosen in the dialog; returning true
		/// closes the dialog with OK, and returning false leaves it open.
		/// </summary>
		public delegate Task<bool> tEmd(List<TEJ> functions);

		/// <summary>
		/// Items fetched once before the dialog opened; ListMacros sorts this list in place on
		/// every relist, and it is never fetched again.
		/// </summary>
		private readonly List<TEJ> functions;
		private readonly string textLoading;
		private readonly string textFilterLanguage;
		/// <summary>
		/// The caller's local macros, matched against rows by trimmed name to colour them; may be
		/// null, in which case no row is coloured.
		/// </summary>
		private readonly List<DEmc> userMacros;
		private readonly tEmd methodEditCodeAsync;
		private readonly BFAPIItemTypeIDEnum itemTypeID;
		/// <summary>
		/// Re-entry guard for ListMacros; its finally block clears it.
		/// </summary>
		private bool isListing;
		/// <summary>
		/// Active sort column and direction, toggled by lvOnlineMacros_ColumnClick and shown as a
		/// marker on that column's header text.
		/// </summary>
		private mEmX sortMode;

		/// <summary>
		/// Will download API functions from the server and display them. Returns true if a download took place, false if download canceled.
		/// </summary>
		public static bool ShowAPIFunctionDownloader(BFData bfData, ThemedForm owner, List<DEmc> userMacros, bool allowMultipleMacrosToBeLoaded, LinkTagID linkHelp, tEmd methodEditCodeAsync, BFAPIItemTypeIDEnum itemTypeID,
			string textTitle, string textLoading, string textbtnInstall, string textbtnClose,
			string textcolName, string textcolCreatedBy, string textcolContributors, string textcolLanguage, string textcolDownloads, string textcolLastModified, string textFilterLanguageVBONLY)
		{
			try
			{
				// Both argument checks throw into the catch below, so a missing callback or owner
				// is logged, shown as an error and returns false instead of propagating.
				if (methodEditCodeAsync == null)
				{ throw new Exception("ksNOTLSD1BtSDDDNR4PFEWGQHVPDNXVE3NWN8Q6VB/cgULxzbcQYFFDHdBbce6Jd9WBwtB8HCaJ7KFFj59EKVM0LsGmS3sh1uWl9g|OTRDKkAoCxYKGyEOCjcSGx8nNhcIKgcTBQAOCxY=\u000D\u000A"); }
				if (owner == null) throw new Exception("mpT2Tt3wD7WHD6A8IFWnSMJ8NQgPNl01RTwOBi4gJy4MIFU9T0IH5pr8HEhIWjWTOTihdVoz3nXpstW5lwmqpSdVLwoqfmyjGb|NSAlPyQhKB8rMCIoFgsYKyEKHy0wMCMICS0qNyIQPS0sBQ==\u000D\u000A");
				// The list is fetched before the form exists, so a failed fetch (null) or an empty
				// result returns false without ever showing an empty dialog.
				List<TEJ> functions = GetAPIFunctions(bfData, owner, textLoading, itemTypeID);
				if (functions == null || functions.Count == 0) return false;

				using (IVI f = new IVI(bfData, owner, functions, userMacros, allowMultipleMacrosToBeLoaded, linkHelp, methodEditCodeAsync, itemTypeID, textTitle, textLoading, textbtnInstall, textbtnClose,
					textcolName, textcolCreatedBy, textcolContributors, textcolLanguage, textcolDownloads, textcolLastModified, textFilterLanguageVBONLY))
				{
					// Only btnInstall_Click sets OK, after the callback accepts the items; the
					// Close button or Escape gives Cancel, so this returns false.
					return (f.ShowDialog(owner) == DialogResult.OK);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				PISU.TIS2.ShowError(bfData, owner, BFMessageBlockModeEnum.Block, "QhYCKy8VfjEGAQVmPDd3ABsjBAAOXH0GMB98HQ5qehEKCxJAITMjDzR9FBUASQQ3BB14CEMpfxUnSjABKhorfUEyAA12NTI=|MCUnPit6VFIpHBQ4KSggP1M7NBQrQAMkIj9GMl4bAC42PD5QLE5be15cIQ==\u000D\u000A" + ExceptionHelper.Es9(ex, true, true, true, 0), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
				return false;
			}
		}

		/// <summary>
		/// Load handler that builds the first listing, moves focus to helpButton, then calls the
		/// list view's enable/disable toggle for its dependent controls.
		/// </summary>
		private void AVE(object sender, EventArgs e)
		{
			ListMacros();
			helpButton.Focus();
			lvOnlineMacros.ToggleControlsToEnableDisableIfNeededUITHREADONLY();
		}

		/// <summary>
		/// This is an async void event handler, so it catches and reports every failure itself,
		/// including those after the await, because no caller can catch them.
		/// </summary>
		private async void btnInstall_Click(object sender, EventArgs e)
		{
			try
			{
				if (lvOnlineMacros.PjhI == 0) return;
				List<TEJ> selectedFunctions = new List<TEJ>();
				// Each row in djJz carries its listed item in SnTk, and that item's tEm is used to
				// download it again; the downloaded copy, not the listed one, is what goes to the
				// callback.
				foreach (Gj7P.ej7o<TEJ>.AnT0 row in lvOnlineMacros.djJz)
				{
					TEJ function = row.SnTk;
					if (function == null) throw new Exception("yrbY1Uvrl-yoUlSlY7Tvro");
					TEJ downloaded = new UnO(vpT, vpT.ProductID, EES.yEU.GEF(vpT.ProductID)).GetFunctionWithWindowBLOCKS(this, textLoading, function.tEm, null);
					// A single failed download logs a failure and abandons the whole install: the
					// callback is not called and the dialog stays open.
					if (downloaded == null)
					{
						dITI.wITl.VITc("udYJkrvbMrJlp-SlrjSFMmKFEjvrlm", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
						return;
					}
					selectedFunctions.Add(downloaded);
				}
				// If the callback declines, the dialog stays open so the user can choose again.
				if (!(await methodEditCodeAsync(selectedFunctions))) return;
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				PISU.TIS2.ShowError(vpT, this, BFMessageBlockModeEnum.Block, "+sfhDCvuBtfa2Mn7+dsAk/fxrczGBeUfoublxyQFpuOw3/P1BzgX/8hhFtrPFeNgF/XHnwfst85PXIyF/FYRZlzJzHyINHaHqP4cuDJtkABuEFKu54DXv8HEsrOrxs7IXusUlRcvRPJzLg|6pKLkMGI7oFR0Nen+ciJ++63vIULjJsGmLc7FlwyL+pZobZNvgWeVc7FLzfTFVMgF2NsnwbmssUnQ8GJ853xLpvHOe2VN3WIHZPesbg==\u000D\u000A" + ExceptionHelper.Es9(ex, true, true, true, 0), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
			}
		}

		/// <summary>
		/// Rebuilds the whole list from functions: it re-sorts, rewrites the column headers,
		/// refills the culture combo, then re-adds every item that passes the search-text and
		/// culture filters.
		/// </summary>
		private void ListMacros()
		{
			try
			{
				// The cmbFilter changes below may raise SelectedIndexChanged, which is wired to
				// ddlFilter_SelectedIndexChanged and calls back here; the flag makes any such
				// nested call return at once instead of rebuilding in the middle of a build.
				if (isListing) return;
				isListing = true;
				functions.Sort(CVn);

				// Each header is reset to its base text from Tag, and only the active sort column
				// gets a direction marker appended, so the marker moves when sortMode changes.
				txbFilterName.Text = G9H.L9r.ToString(txbFilterName.Tag);
				if (sortMode == mEmX.NameAscending) txbFilterName.Text += "ozwpH8fhm9rXOgE+lCGWBVdsE3PzpcaA/lGrrZh1EPR93G#0S99Ki3Mr5m6lUPboiuWnTBwTq8tyBFIF0FveygK6QXbB";
				else if (sortMode == mEmX.NameDescending) txbFilterName.Text += "VF3Z#I4CrPMkvetzBL0ili388Wq-iOklbxLsjVqrKxVacMdF";

				txbFilterCreatedBy.Text = G9H.L9r.ToString(txbFilterCreatedBy.Tag);
				if (sortMode == mEmX.CreatedByAscending) txbFilterCreatedBy.Text += "yttsbJXZW37-lSlooy4bkeAy7b0CvSbFejN3wGBTC76dWsh9";
				else if (sortMode == mEmX.CreatedByDescending) txbFilterCreatedBy.Text += "Tem16tGayoQXgfydtzBO2Le0-9aureAGj9MJqaaqdeeB8MSi";

				txbFilterContributors.Text = G9H.L9r.ToString(txbFilterContributors.Tag);
				if (sortMode == mEmX.ContributorsAscending) txbFilterContributors.Text += "iIDS0wIJDXSk8i2abVqHWipmR4rpu-6Wfc/-XaAcrBgWF5km1yLR/TQe2Fm7";
				else if (sortMode == mEmX.ContributorsDescending) txbFilterContributors.Text += "L3P0y2kOnILapgSI6KEQY+VjMCH2tsS7L761XxiidFtnKfAa";

				txbFilterLanguage.Text = G9H.L9r.ToString(txbFilterLanguage.Tag);
				if (sortMode == mEmX.LanguageAscending) txbFilterLanguage.Text += "E58lDaVWWuK4gYlxIEFvoFHHE8EsNII#C9oO5VJHYjwK4sB2";
				else if (sortMode == mEmX.LanguageDescending) txbFilterLanguage.Text += "NL2QAmqhsvkLWcBiXRuI6sbSuBg8XpFJKeU7inMPDaFXYDXI";

				txbFilterDownloadCount.Text = G9H.L9r.ToString(txbFilterDownloadCount.Tag);
				if (sortMode == mEmX.DownloadsAscending) txbFilterDownloadCount.Text += "3Ker37UY98pxGXyTxTyz38huFourKUkLqhkc/LbWf7zlVTUx";
				else if (sortMode == mEmX.DownloadsDescending) txbFilterDownloadCount.Text += "2-wBsWJST3p9VIIO278SABTzfV9rrkp1gdOLgpYdzQ9bP3Pb";

				txbFilterLastModified.Text = G9H.L9r.ToString(txbFilterLastModified.Tag);
				if (sortMode == mEmX.LastModifiedAscending) txbFilterLastModified.Text += "whxinASoRo2vzx16QKERQnciEWMQtPDSC3w/yNDwVsJo1D9B";
				else if (sortMode == mEmX.LastModifiedDescending) txbFilterLastModified.Text += "8mCdPHtEWGL1d5b9J+jmXqagzxUqjK-6SURluFF#EWSaV2PV";

				// The current culture choice is read before the combo is cleared so that it can be
				// reselected at the end; an empty value means no culture filter.
				string selectedCulture = G9H.L9r.ToString(cmbFilter.SelectedValue).Trim();
				cmbFilter.ClearItems();
				// Culture filtering applies only to voice-bot profile lists; for other types the
				// combo is hidden and holds just the empty entry.
				cmbFilter.Visible = (itemTypeID == BFAPIItemTypeIDEnum.VoiceBot_Profile);
				cmbFilter.AddItem("", string.Concat("46xlwSin4SUbLSu1qv1W++6fpgmNFSqflEUaGQ9P", textFilterLanguage, "qPA42JL+7SDC47CTxumolPgAl7eP23CoDIjjuVqxnO0b+f2g"));

				using (Gj7P.ej7o<TEJ>.Hn2k update = lvOnlineMacros.xjJ2(BFListViewClearModeEnum.ClearItemsAndGroups, BFListViewResizeColumnsModeEnum.FirstTimeOnly))
				{
					foreach (TEJ i in functions)
					{
						BFAPIItemVBProfileBASE vbMacro = null;
						string itemName;
						// A null search value means no text filter is applied to any row.
						var search = helpButton.jE6N;

						if (i.lEe == BFAPIItemTypeIDEnum.VoiceBot_Profile)
						{
							vbMacro = i.tE5(vpT, BFAPIAppIDEnum.NULL);
							if (vbMacro != null)
							{
								itemName = vbMacro.NameWithCultureCodeNativeName;
								// The culture is added to the combo before the search and culture
								// checks, so the combo offers every culture in the list, not only
								// those of rows still shown.
								if (cmbFilter.GetItemByValue(vbMacro.CultureCode, true) == null) cmbFilter.AddItem(vbMacro.CultureCode, vbMacro.CultureCodeNativeName);
								// The searched text covers the name plus the culture's English and
								// native names, so a profile can be found by typing its language.
								if (search != null && !search.tI1I(string.Concat(new string[] { i.rE1, "DktZGw9bPzUNHys2V3IyKg|WaJHI/AOMsQ7VlSfqaB-Ug==\u000D\u000A", vbMacro.CultureCodeEnglishName, "0Oavs1BJcXPXr0FrJMjezA|pPEqe/W6S7o78i/Gkfs2pQ==\u000D\u000A", vbMacro.CultureCodeNativeName }))) continue;
								// The culture code comparison ignores case, so a selected value
								// that differs from a profile's code only in letter case still
								// shows the row.
								if (selectedCulture.Length > 0 && !selectedCulture.Equals(vbMacro.CultureCode, StringComparison.OrdinalIgnoreCase)) continue;
							}
							else
							{
								// If no profile can be read from the item, the row falls back to
								// the plain name with a name-only search, and no culture filter
								// applies to it.
								itemName = i.rE1;
								if (search != null && !search.tI1I(i.rE1)) continue;
							}
						}
						else
						{
							itemName = i.rE1;
							// The searched text appends one of two fixed strings depending on
							// whether cEo is default; the same test picks the extra sub-item these
							// rows get below.
							if (search != null && !search.tI1I(string.Concat(i.rE1, i.cEo == default ? "jFbEYRdczIAzcfVHy#pemA" : "EEYpUK2#BdkpYFi+#CaRgA"))) continue;
						}

						Gj7P.ej7o<TEJ>.AnT0 group = new Gj7P.ej7o<TEJ>.AnT0(itemName, (FIma)null, i);
						// Voice-bot rows try to use the profile's own icon; if that step fails or
						// is skipped, the next line gives the row the default image.
						if (itemTypeID == BFAPIItemTypeIDEnum.VoiceBot_Profile && i.jE8.Length > 0 && vbMacro != null) ListMacrosVoiceBot(vbMacro, group);
						if (!group.HasImage) group.hnTh(vpT);

						// A local macro with the same name (trimmed and case-insensitive, using
						// the culture-qualified name for profiles) colours the row. The row gets
						// kWK when mO0 is true for the macro's lastModified or when that time is
						// earlier than the server's tEt, and rWs otherwise. Only the first
						// matching macro counts.
						if (userMacros != null)
						{
							foreach (DEmc userMacro in userMacros)
							{
								string functionName = i.rE1.Trim();
								if (vbMacro != null) functionName = vbMacro.NameWithCultureCodeNativeName;
								if (!userMacro.name.Trim().Equals(functionName, StringComparison.OrdinalIgnoreCase)) continue;
								if (jOF.UOg.mO0(userMacro.lastModified) || !(userMacro.lastModified >= i.tEt)) group.BackColor = kW4.DWL.kWK(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
								else group.BackColor = kW4.DWL.rWs(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
								break;
							}
						}

						// An empty gEa or cEq is replaced by fixed placeholder text, so those
						// sub-items are always added.
						if (i.gEa.Length != 0) group.AddSubItem(i.gEa, (FIma)null, "", "", (TEJ)null);
						else group.AddSubItem("XY2IgzS+aX1ZHJKL8wi0Qrfi3i-1rTTFHkwJD4j7gVJ4yCE", (FIma)null, "", "", (TEJ)null);

						if (i.cEq.Length != 0) group.AddSubItem(i.cEq, (FIma)null, "", "", (TEJ)null);
						else group.AddSubItem("Ns7dVfQq+q#U8ITiDJw1i+5lsaLrAWBkWHEb9MLoMoAg2#I", (FIma)null, "", "", (TEJ)null);

						// Only non-voice-bot rows get this sub-item, and whether cEo is default
						// decides which of the two fixed strings it shows.
						if (itemTypeID != BFAPIItemTypeIDEnum.VoiceBot_Profile) group.AddSubItem(i.cEo == default ? "wUlT0kayLSoPb5iw3x71W6ya1f70lQaFx1peKU32" : "-NW9-sPBp5hImzwqUva8xUL9AkH#Rw6mPyBR1Kx76xDJi1V3rac+DtquG0Q81YA#", (FIma)null, "", "", (TEJ)null);

						group.AddSubItem(i.AEP.ToString("8eOVNQ4R18jHnwO1Vo2rw4jDiHN+Ow8+Y-Krg2e2lC8uMd-oCW6vyfmQdWKwtKMY"), (FIma)null, "", "", (TEJ)null);
						// The server timestamp tEt is converted to local time before it is
						// formatted as a date.
						group.AddSubItem(jOF.UOg.xOL(i.tEt.ToLocalTime(), null, DateFormattingFormatEnum.MonthDayYearWords, DateFormattingModeEnum.Day, DayOfWeekOptionEnum.None, false, true), (FIma)null, "", "", (TEJ)null);
						group.ToolTipText = i.eEw.Replace("mEGpI38Fb4XFS0uwbqh1oQ|BB6xq1Uoz3MRwUIqK3jPVg==\u000D\u000A", "KJzTjkA83ioQFKM5fMBpqg|FbsxrA+YwgQOuFFjfCOdyg==\u000D\u000A");
						update.Add(group);
					}
				}

				// Restores the culture chosen before the rebuild; isListing is still set here, so
				// any change event this raises does not start another rebuild.
				cmbFilter.SelectItemByValue(selectedCulture, true);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}
			finally
			{
				// Reset even after an exception, so later sort or filter changes can still relist.
				isListing = false;
			}
		}
		/// <summary>
		/// Sets the row's image to the profile's IconString16 decoded from Base64; a null profile
		/// or an undecodable icon is logged, and the row stays without an image so ListMacros gives
		/// it the default.
		/// </summary>
		private void ListMacrosVoiceBot(BFAPIItemVBProfileBASE vbProfile, Gj7P.ej7o<TEJ>.AnT0 item)
		{
			try
			{
				if (vbProfile == null) throw new Exception("IrBQw1yKLWrxbmB1zroE1QZMfmgSumDUt-SLqU9cZbGat8SI");
				Bitmap img = G9H.L9r.Base64ToImage(vbProfile.IconString16);
				if (img == null) throw new Exception("Et45bXjfcUPn7AFsuDG51kxzWAx6PvabYSsD66ytFHT5nRGO");
				item.vnTM(new mIj5.gIjh(img, true), new mIj5.gIjh(), new mIj5.gIjh());
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}
		}

		/// <summary>
		/// Returns the server's items of the given type, or null after logging and showing an
		/// error; ShowAPIFunctionDownloader treats null the same as an empty list.
		/// </summary>
		private static List<TEJ> GetAPIFunctions(BFData bfData, ThemedForm owner, string textLoading, BFAPIItemTypeIDEnum itemTypeID)
		{
			try
			{
				return new UnO(bfData, bfData.ProductID, EES.yEU.GEF(bfData.ProductID)).GetFunctionsWithWindowBLOCKS(owner, textLoading, itemTypeID, null);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				PISU.TIS2.ShowError(bfData, owner, BFMessageBlockModeEnum.Block, "SJn8DFptkWiALu6yzNDEFzhhDYgLInYjUI+vs+weML09W3RS2ORRaCA8V57zhBomkW4E8xFSUcRoUp65LvGkBmB|mCAWN44/H7iEzD3y82hGnF71fwoUnFMYaCQB0/MFvPGEC+9Dmx7wi7gDIFHK6g==\u000D\u000A" + ExceptionHelper.Es9(ex, true, true, true, 0), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
				return null;
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}
		}

		private void lvOnlineMacros_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				// btnInstall_Click is async void and returns to this caller at its first await, so
				// this catch only sees failures before that point; later failures are handled
				// inside btnInstall_Click.
				btnInstall_Click(null, null);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}
		}

		private void ddlFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				ListMacros();
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}

		}

		private void lvOnlineMacros_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			try
			{
				// Columns are matched by header object, not by index. Clicking the active column
				// flips its direction. Clicking another column starts Name, Created By,
				// Contributors and Language ascending, but Downloads and Last Modified descending:
				// for example, a first click on Downloads gives DownloadsDescending and a second
				// click gives DownloadsAscending.
				if (lvOnlineMacros.Columns[e.Column] == txbFilterName) sortMode = (sortMode == mEmX.NameAscending) ? mEmX.NameDescending : mEmX.NameAscending;
				else if (lvOnlineMacros.Columns[e.Column] == txbFilterCreatedBy) sortMode = (sortMode == mEmX.CreatedByAscending) ? mEmX.CreatedByDescending : mEmX.CreatedByAscending;
				else if (lvOnlineMacros.Columns[e.Column] == txbFilterContributors) sortMode = (sortMode == mEmX.ContributorsAscending) ? mEmX.ContributorsDescending : mEmX.ContributorsAscending;
				else if (lvOnlineMacros.Columns[e.Column] == txbFilterLanguage) sortMode = (sortMode == mEmX.LanguageAscending) ? mEmX.LanguageDescending : mEmX.LanguageAscending;
				else if (lvOnlineMacros.Columns[e.Column] == txbFilterDownloadCount) sortMode = (sortMode == mEmX.DownloadsDescending) ? mEmX.DownloadsAscending : mEmX.DownloadsDescending;
				else if (lvOnlineMacros.Columns[e.Column] == txbFilterLastModified) sortMode = (sortMode == mEmX.LastModifiedDescending) ? mEmX.LastModifiedAscending : mEmX.LastModifiedDescending;
				ListMacros();
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}
		}

		/// <summary>
		/// A local macro's trimmed name and last-modified time, which ListMacros compares with
		/// server items; name must not be null because the constructor trims it.
		/// </summary>
		public class DEmc { internal readonly string name; internal readonly DateTime lastModified;
			public DEmc(string name, DateTime lastModified)
			{
				this.name = "";
				this.lastModified = DateTime.MinValue;
				this.name = name.Trim(); this.lastModified = lastModified;
			}
		}
	}
}
