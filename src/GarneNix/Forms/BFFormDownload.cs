/*
 * Shows a small modal dialog that tracks one web request and turns its outcome into an immutable
 * kEmT result. DoFileDownload picks a form to run on and gets onto that form's UI thread.
 * DoFileDownloadPRIVATE shows the dialog and maps its DialogResult and the stored result to a
 * status. While the dialog is open, progress and completion events from webClient update the
 * progress bar, the taskbar and the status label, and completion stores the result and closes the
 * dialog. The downloadActive flag gates those handlers, and FormClosing clears it before
 * cancelling and disposing the client, so events that arrive after closing are ignored.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using Topten.RichTextKit;
using ElvoRio;
using System.Runtime.Versioning;
using System.Net;
using System.Drawing;

namespace GarneNix.Forms
{
	public partial class BFFormDownload : GpV.opq
	{
		protected override bool ShowWithoutActivation { get { return true; } } //Prevents Form for having focus when shown [No focus-stealing under Windows*]
		
		/// <summary>
		/// Immutable outcome of one request: raw bytes, detected file type, status, response
		/// headers, the encoding used to decode text, and the final URL. Error and cancel results
		/// carry null data, empty headers and UTF-8.
		/// </summary>
		public class kEmT
		{
			public readonly byte[] LEmS;
			public readonly ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum FileType;
			public readonly ElvoRio.BFPublicEnums.BFFormDownloadStatusEnum lEmF;
			public readonly System.Collections.Specialized.NameValueCollection gEmv = new System.Collections.Specialized.NameValueCollection();
			public readonly System.Text.Encoding ContentEncoding = System.Text.Encoding.UTF8;
#nullable enable
			public readonly string ResponseUrl = "";
			/// <summary>
			/// False for both null and zero-length data, so callers need not check each case
			/// separately.
			/// </summary>
			public bool HasData { get { return LEmS != null && LEmS.Length != 0; } }
			public kEmT(byte[]? downloadedData, ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum fileType, ElvoRio.BFPublicEnums.BFFormDownloadStatusEnum status, System.Collections.Specialized.NameValueCollection responseHeaders, System.Text.Encoding contentEncoding, string responseUrl) {
				LEmS = downloadedData;
				FileType = fileType; lEmF = status;
				gEmv = responseHeaders;
				ContentEncoding = contentEncoding;
				ResponseUrl = responseUrl;
			}
			/// <summary>
			/// Decodes LEmS with ContentEncoding. Null data and any decoding failure are logged and
			/// turn into a null return instead of an exception.
			/// </summary>
			public string? GetDownloadedStringFromData() {
				try { if (LEmS == null) { throw new System.Exception("Null passed!"); } return G9H.L9r.ToString(ContentEncoding.GetString(LEmS)); } catch (Exception ex) { dITI.wITl.VITc("", ex); return null; }
			}
		}
		internal delegate BFFormDownload.kEmT DownloadResultCallback();
		
		/// <summary>
		/// Only a non-null value here counts as a usable download; DoFileDownloadPRIVATE returns it
		/// only together with DialogResult.OK.
		/// </summary>
		private BFFormDownload.kEmT? downloadResult; //null-until-finished; non-null = finished
		private FI8f.KI8N? webClient;
		
		private readonly string downloadUrl; //URL
		private readonly bool showMessageBoxes;
		
		private bool downloadFailed = false; //Failed with error

		/// <summary>
		/// While false, ProcessRequestProgress and ProcessRequestCompleted return without touching
		/// the UI. FormClosing sets it false before cancelling, so the completion event that
		/// cancellation raises is ignored.
		/// </summary>
		private bool downloadActive = false;
		private bool userCancelled = false;
		
		/// <summary>
		/// Last total reported by a progress event. ProcessRequestCompleted reuses it to fill the
		/// bar to 100%.
		/// </summary>
		private long totalBytes = 0;
		
		private readonly bool showStatusLabel; //Show byte-count and total; hide else

		private System.ComponentModel.IContainer? components;
		private Hj9d.Nj96 titleLabel;
		private ujYt.djYV btnCancel;
		private Hj9d.Nj96 statusLabel;
		private Qjsg.jjsS progressBar;
		private ejwR.Ijw9 loadingPictureBox;
		
		private void BFFormDownload_Load(object sender, System.EventArgs e) {
			AIkK.CIkB.SetTaskbarProgressMarquee(HandleCACHETHREADSAFE);
		}
		private void DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e) { try { ProcessRequestProgress((long)e.BytesReceived, (long)e.TotalBytesToReceive); } catch (Exception ex) { dITI.wITl.VITc("", ex); } }
		/// <summary>
		/// Result is read only when Error is null, because reading Result on a failed WebClient
		/// operation throws. The same pattern holds in the other completion handlers.
		/// </summary>
		private void DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e) { try { byte[]? result = null; if (e.Error == null) { result = e.Result; } ProcessRequestCompleted(result, e.Cancelled, e.Error); } catch (Exception ex) { dITI.wITl.VITc("", ex); } }
		
		private void UploadProgressChanged(object sender, System.Net.UploadProgressChangedEventArgs e) { try { ProcessRequestProgress((long)e.BytesReceived, (long)e.TotalBytesToReceive); } catch (Exception ex) { dITI.wITl.VITc("", ex); } }
		private void UploadValuesCompleted(object sender, System.Net.UploadValuesCompletedEventArgs e) { try { byte[]? result = null; if (e.Error == null) { result = e.Result; } ProcessRequestCompleted(result, e.Cancelled, e.Error); } catch (Exception ex) { dITI.wITl.VITc("", ex); } }
		/// <summary>
		/// The string result is turned back into bytes with the client's content encoding, so
		/// callers always receive bytes. If webClient or its encoding is null, the result stays
		/// null.
		/// </summary>
		private void UploadStringCompleted(object sender, System.Net.UploadStringCompletedEventArgs e) {
			try {
				byte[]? result = null;
				if (e.Error == null) {
					System.Text.Encoding? encoding = webClient?.GetContentEncoding();
					result = encoding?.GetBytes(e.Result);
				}
				ProcessRequestCompleted(result, e.Cancelled, e.Error);
			} catch (Exception ex) { dITI.wITl.VITc("", ex); }
		}
		private void UploadDataCompleted(object sender, System.Net.UploadDataCompletedEventArgs e) { try { byte[]? result = null; if (e.Error == null) { result = e.Result; } ProcessRequestCompleted(result, e.Cancelled, e.Error); } catch (Exception ex) { dITI.wITl.VITc("", ex); } }
		
		/// <summary>
		/// Received 51200 of 204800 bytes gives 25% on the taskbar, a remaining count of
		/// (204800-51200)/1024 = 150 and a total of 200, both in KiB. The division is integer, so
		/// 1023 bytes shows as 0.
		/// </summary>
		private void ProcessRequestProgress(long bytesReceived, long bytesTotal) {
			try {
				if (!downloadActive) {
					return;
				}
				totalBytes = bytesTotal;

				string bytesReceivedK;
				string bytesTotalK;
				// A total smaller than the received count is treated like an unknown size. The
				// taskbar falls back to marquee and only the received KiB are shown, e.g. 51200
				// bytes gives "50".
				if (bytesTotal == 0 || bytesTotal < bytesReceived) { //BytesTotal==0 means Server didn't give "content-length" header value!
					AIkK.CIkB.SetTaskbarProgressMarquee(HandleCACHETHREADSAFE);
					if (showStatusLabel) {
						bytesReceivedK = (bytesReceived / 1024).ToString();
						statusLabel.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormDownload_Strings_ProgressUnknownSize, new object[] { bytesReceivedK });
					} else {
						statusLabel.Visible = false; //If BFShowSizeLabel not set hide!
					}
				} else {
					// Once the size is known, the animated loading image is hidden so the real
					// progress bar is visible.
					progressBar.UpdateProgress(bytesReceived, bytesTotal);
					((Control)loadingPictureBox).Visible = false;
					// The percentage is computed in decimal to avoid integer truncation before
					// scaling, then sent as a value out of 100.
					AIkK.CIkB.bIki(HandleCACHETHREADSAFE, (ulong)YgZ.qgM.KgV((decimal)bytesReceived / (decimal)bytesTotal * 100.0m), 100ul, ElvoRio.BFNativeEnums.TaskbarProgressStateEnum.TBPF_NORMAL);
					string bytesRemainingK = ((bytesTotal - bytesReceived) / 1024).ToString();
					bytesTotalK = (bytesTotal / 1024).ToString();
					if (showStatusLabel) {
						statusLabel.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormDownload_Strings_Progress, new object[] { bytesRemainingK, bytesTotalK });
					} else {
						statusLabel.Visible = false;
					}
				}
			} catch (Exception ex) { dITI.wITl.VITc("", ex); }
		}
		private void ProcessRequestCompleted(byte[]? result, bool cancelled, System.Exception? error) {
			try {
				dITI.wITl.VITc($"Download ended; cancelled = {cancelled.ToString()}; active = {downloadActive.ToString()}; error = {Melvorix.ExceptionHelper.Es9(error, true, true, true, 0)}");
				// When this returns early, the finally block still sets DialogResult.OK and calls
				// Close.
				if (!downloadActive) {
					return;
				}
				((Control)loadingPictureBox).Visible = false;
				AIkK.CIkB.bIki(HandleCACHETHREADSAFE, 100, 100, ElvoRio.BFNativeEnums.TaskbarProgressStateEnum.TBPF_NORMAL);
				// Fills the bar completely even if the last progress event stopped short of the
				// total.
				progressBar.UpdateProgress(totalBytes, totalBytes);
				Invalidate();
				// On error, downloadResult stays null. The finally block later overwrites
				// DialogResult with OK, but DoFileDownloadPRIVATE maps OK without a result to
				// Error status.
				if (error != null) {
					downloadFailed = true;
					base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					if (showMessageBoxes) {
						PISU.TIS2.ShowError(vpT, this, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormDownload_Strings_Error), downloadUrl, ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, error, true, false, default(System.Guid?), true);
					}
					Close();
					return;
				}
				// Neither cancel path stores a result, so downloadResult stays null.
				if (cancelled) {
					//Do nothing now!
				} else if (userCancelled) {
					//Do nothing now!
				} else {
					string urlWithoutParams; //URL without parameters! String final URL to download
					// Uses the client's URL after redirects. It falls back to the requested URL
					// when the client is gone or reports nothing.
					if (webClient == null) { urlWithoutParams = ""; } else { urlWithoutParams = webClient.UrlFinalAfterRedirects ?? ""; } if (urlWithoutParams == null) { urlWithoutParams = ""; }
					if (urlWithoutParams.Length == 0) { urlWithoutParams = downloadUrl; }
					var bffiletype = ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.NULL;
					// For each extension, the final URL and then the requested URL are checked, in
					// the order exe, msi, zip, jpg, and the first match wins. A final URL ending
					// ".zip" whose requested URL ends ".EXE" is classed as EXE, because the
					// comparison ignores case and exe is checked first. Anything else stays NULL.
					if (qMW.QM4.EndsWithOrdinalIgnoreCase(urlWithoutParams, new string[] { ".exe" })) { bffiletype = ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.EXE; }
					else if (qMW.QM4.EndsWithOrdinalIgnoreCase(downloadUrl, new string[] { ".exe" })) { bffiletype = ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.EXE; }
					else if (qMW.QM4.EndsWithOrdinalIgnoreCase(urlWithoutParams, new string[] { ".msi" })) { bffiletype = ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.MSI; }
					else if (qMW.QM4.EndsWithOrdinalIgnoreCase(downloadUrl, new string[] { ".msi" })) { bffiletype = ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.MSI; }
					else if (qMW.QM4.EndsWithOrdinalIgnoreCase(urlWithoutParams, new string[] { ".zip" })) { bffiletype = ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.ZIP; }
					else if (qMW.QM4.EndsWithOrdinalIgnoreCase(downloadUrl, new string[] { ".zip" })) { bffiletype = ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.ZIP; }
					else if (qMW.QM4.EndsWithOrdinalIgnoreCase(urlWithoutParams, new string[] { ".jpg" })) { bffiletype = ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.JPG; }
					else if (qMW.QM4.EndsWithOrdinalIgnoreCase(downloadUrl, new string[] { ".jpg" })) { bffiletype = ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.JPG; }
					// Headers fall back to an empty collection and the encoding falls back to
					// UTF-8, so the result never holds null for either.
					downloadResult = new kEmT(result, bffiletype, ElvoRio.BFPublicEnums.BFFormDownloadStatusEnum.Success, webClient?.ResponseHeaders ?? new System.Net.WebHeaderCollection(), webClient?.GetContentEncoding() ?? System.Text.Encoding.UTF8, urlWithoutParams); //responseheaders only not null if succesful!
					dITI.wITl.VITc("Download completed. URL = " + urlWithoutParams + "; filetype = " + bffiletype.ToString());
				}
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex);
			} finally {
				try {
					// Runs on every path, including the early returns. Setting downloadResult
					// before this Close lets FormClosing skip the confirmation prompt.
					base.DialogResult = System.Windows.Forms.DialogResult.OK;
					Close(); //Do not use _IfOpen
				} catch (Exception ex) { dITI.wITl.VITc("", ex); }
			}
		}
		
		private void BFFormDownload_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			try {
				// Closes with no prompt once a result or failure is recorded, or when the owner,
				// Task Manager or Windows shutdown closes the form.
				if (downloadResult != null || downloadFailed) { //Done
					//Ok!
				} else if (e.CloseReason == System.Windows.Forms.CloseReason.FormOwnerClosing) { //Parent ME is closed!
					//Ok!
				} else if (e.CloseReason == System.Windows.Forms.CloseReason.TaskManagerClosing) {
					//Ok!
				} else if (e.CloseReason == System.Windows.Forms.CloseReason.WindowsShutDown) { //Windows is quitting!
					//Ok!
				} else { //X was pressed OR ALT+F4 was pressed OR Something like that...
					// Any other close, such as the window's X button, Alt+F4 or Cancel, asks the
					// user to confirm. Declining sets e.Cancel and keeps the download running.
					if (xISJ.MIS7.Show(vpT, this, ElvoRio.BFPublicEnums.LinkTagID.NULL, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormDownload_Strings_ConfirmCancel), ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, default, ElvoRio.BFPublicEnums.BFMessageModeEnum.Question)) { //"Do you want to cancel this download?",
						userCancelled = true;
						downloadResult = null;
						base.DialogResult = DialogResult.Cancel;
					} else {
						e.Cancel = true;
						return;
					}
				}
				//
				downloadActive = false;
				// Cancel and Dispose each have their own try block, so the client is still
				// disposed and cleared when CancelAsync throws.
				if (webClient != null) {
					try {
						webClient.CancelAsync(); //Cancel
					} catch {/*Ok!*/}
					try {
						webClient.Dispose(); webClient = null;
					} catch {/*Ok!*/}
				}
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex);
			}
		}
		
		/// <summary>
		/// Goes through Close so that FormClosing's confirmation prompt also applies to the Cancel
		/// button.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			try {
				base.DialogResult = DialogResult.Cancel;
				Close(); //Do NOT use _IfOpen here!
			} catch (Exception ex) { dITI.wITl.VITc("", ex); }
		}
		
		#region ThemeOrLanguageOrDpiChangedUITHREADONLY
		public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale) {
			return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
		}
		#endregion
		
		
		#region Disposed
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		
		#region InitializeComponent
		/// <summary>
		/// Client area is 481x194. The progress bar spans x=8 to 472, and the 96x96 loading image
		/// sits over its right end until progress with a known size hides it. CancelButton maps
		/// Escape to btnCancel.
		/// </summary>
		private void InitializeComponent() {
			titleLabel = new Hj9d.Nj96();
			btnCancel = new ujYt.djYV();
			statusLabel = new Hj9d.Nj96();
			progressBar = new Qjsg.jjsS(); //Has to be 464 (+0) wide [8 px padding offset on each side]
			loadingPictureBox = new ejwR.Ijw9();
			((System.ComponentModel.ISupportInitialize)loadingPictureBox).BeginInit();
			SuspendLayout();
			//(Hj9d.Nj96)[Statuslabel]
			//titleLabel
			titleLabel.Location = new Point(8, 8);
			titleLabel.Name = "titleLabel";
			titleLabel.Size = new Size(464, 24);
			titleLabel.TabIndex = 0;
			titleLabel.Text = "titleLabel";
			titleLabel.uj9v = System.Drawing.ContentAlignment.MiddleLeft;
			//(ujYt.djYV)[Button]
			//btnCancel
			btnCancel.BFDontUseNiceFont = false;
			btnCancel.BFUseMonospacedFont = false;
			btnCancel.Location = new Point(392, 160);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(80, 24);
			btnCancel.TabIndex = 100;
			btnCancel.Text = "btnCancel";
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Click += btnCancel_Click;
			//(Hj9d.Nj96)[Statuslabel]
			//statusLabel
			statusLabel.Location = new Point(8, 160);
			statusLabel.Name = "statusLabel";
			statusLabel.Size = new Size(376, 24);
			statusLabel.TabIndex = 2;
			statusLabel.uj9v = System.Drawing.ContentAlignment.MiddleLeft;
			//(Qjsg.jjsS)[AdvancedProgressBarImplementationWindow|PictureBox]
			//progressBar
			progressBar.Location = new Point(8, 40);
			progressBar.Name = "progressBar";
			progressBar.Size = new Size(464, 104);
			progressBar.TabIndex = 1;
			//(ejwR.Ijw9)[Imagebox]
			//loadingPictureBox
			loadingPictureBox.BackColorOVERRIDE = System.Drawing.Color.Transparent;
			loadingPictureBox.Image = BFResources.BFResources.BFPictureBoxAnimated_Loading_96x96;
			loadingPictureBox.Location = new Point(376, 40);
			loadingPictureBox.Name = "loadingPictureBox";
			loadingPictureBox.Size = new Size(96, 96);
			loadingPictureBox.TabIndex = 101;
			loadingPictureBox.TabStop = false;
			loadingPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			//(Dialog)
			CancelButton = btnCancel;
			ClientSize = new Size(481, 194);
			Controls.Add(loadingPictureBox);
			Controls.Add(progressBar);
			Controls.Add(statusLabel);
			Controls.Add(btnCancel);
			Controls.Add(titleLabel);
			DoubleBuffered = true;
			Location = new Point(0, 0);
			MinimizeBox = false;
			Name = "BFFormDownload";
			Text = "Download file";
			FormClosing += BFFormDownload_FormClosing;
			Load += BFFormDownload_Load;
			((System.ComponentModel.ISupportInitialize)loadingPictureBox).EndInit();
			ResumeLayout(false);
		}
		#endregion
		
		
		#region Downloadfile
		
		/// <summary>
		/// Logs any exception and returns an Error result instead, so callers only need to check
		/// the status. The first form used is owner, falling back to bfData.FormInvokeGUIThread,
		/// and it must already have a window handle.
		/// </summary>
		[zcq.Gca]
		public static kEmT DoFileDownload(zIfU.BFData bfData, ValtaRel.ThemedForm? owner, tImq.FIma imageSvg, bool showMessageBoxes, string title, string url, bool needTopMost, Encoding encoding, ElvoRio.BFPublicEnums.BFProductID productID_ForReferrer, ElvoRio.BFPublicEnums.BFHTTPMethodEnum method, NameValueCollection? headers = null, byte[]? postData = null, NameValueCollection? postValues = null, string? postString = null, uint minimumSizeBytes = 0, bool retryWithNoRefererForMinSizeFail = false, FS5.cSh timeout = default, bool showStatusLabel = true) {
			try {
				ValtaRel.ThemedForm? invokeForm = owner ?? bfData.FormInvokeGUIThread;
				if (invokeForm == null) { throw new Exception("Can only skip GIfTHREADSAFE in ShowObjFormModal overload if owner not null!"); }
				if (((Control)invokeForm).IsHandleCreated == false) { throw new Exception("Can only skip GIfTHREADSAFE in ShowObjFormModal overload if owner IsHandleCreated == true!"); }
				kEmT? c;
				// Already on the form's UI thread, the dialog is shown directly. Otherwise the
				// whole call is marshalled through InvokeCustomWithReturnValue and waits for its
				// result.
				if (invokeForm.IsOnWindowThread) {
					dITI.wITl.VITc("Caller is on windowsthread! Downloading directly...");
					c = DoFileDownloadPRIVATE(bfData, owner, imageSvg, showMessageBoxes, title, url, needTopMost, encoding, productID_ForReferrer, timeout, method, postValues, postString, postData, headers, showStatusLabel);
				} else {
					dITI.wITl.VITc("Caller is not on windowsthread! Invoking via ...InvokeCustom...");
					c = invokeForm.InvokeCustomWithReturnValue<kEmT>(
						nameof(DoFileDownload), nameof(BFFormDownload), FS5.cSh.rSa(), true,
						() => DoFileDownloadPRIVATE(bfData, owner, imageSvg, showMessageBoxes, title, url, needTopMost, encoding, productID_ForReferrer, timeout, method, postValues, postString, postData, headers, showStatusLabel));
				}
				if (c == null) { throw new Exception("Null returned!"); }
				// A minimumSizeBytes of 0 turns off the size check. A result without data is
				// returned unchanged.
				if (minimumSizeBytes <= 0) { return c; }
				if (c.LEmS == null) { return c; }
				if (c.LEmS.Length < minimumSizeBytes) {
					// Retries only when a referrer product was set. The retry passes
					// BFProductID.NULL and disables further retries, so at most one extra request
					// is made.
					if (retryWithNoRefererForMinSizeFail && productID_ForReferrer != ElvoRio.BFPublicEnums.BFProductID.NULL) {
						dITI.wITl.VITc("Probably packet upload problem => Unexpected low file size! Probably uploading (and uploaded freshly?)! Retrying with identical params with no Referer! " + url, null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail);

						return DoFileDownload(bfData, owner, imageSvg, showMessageBoxes, title, url, needTopMost, encoding, ElvoRio.BFPublicEnums.BFProductID.NULL, method, headers, postData, postValues, postString, minimumSizeBytes, false, timeout, showStatusLabel);

					}
					// Thrown here and caught below, so a response that is too small becomes an
					// Error result.
					throw new Exception("Download failed; Download size = " + o5T.t5X.e52(c.LEmS.Length, null) + " bytes [too small to be correct!]. Expected min " + vyB.xys.hyK(minimumSizeBytes, null) + " bytes. URL: " + url);
				}
				return c;
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex);
				return new kEmT(null, ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.NULL, ElvoRio.BFPublicEnums.BFFormDownloadStatusEnum.Error, new System.Collections.Specialized.NameValueCollection(), System.Text.Encoding.UTF8, "");
			}
		}
		
		/// <summary>
		/// Must run on the owner's UI thread, because it creates and shows the dialog modally.
		/// </summary>
		[zcq.Gca]
		private static kEmT DoFileDownloadPRIVATE(zIfU.BFData bfData, ValtaRel.ThemedForm? owner, tImq.FIma imageSvg, bool showMessageBoxes, string title, string url, bool needTopMost, Encoding encoding, ElvoRio.BFPublicEnums.BFProductID productID_ForReferrer, FS5.cSh timeout, ElvoRio.BFPublicEnums.BFHTTPMethodEnum method, NameValueCollection? postValues, string? postString, byte[]? postData, NameValueCollection? headers, bool showStatusLabel) {
			try {
				// The using block disposes the form once ShowDialog returns, after the result has
				// been read.
				using (BFFormDownload cd = new BFFormDownload(bfData, owner, imageSvg, showMessageBoxes, title, url, needTopMost, encoding, productID_ForReferrer, timeout, method, postValues, postString, postData, headers, showStatusLabel)) {
					System.Windows.Forms.DialogResult dlg;

					// ShowDialog is given the owner only when ValtaRel.ThemedForm.CkZ accepts it.
					if (ValtaRel.ThemedForm.CkZ(owner)) {
						dlg = cd.ShowDialog(owner);
					} else {
						dlg = cd.ShowDialog();
					}


					// OK with a stored result is success. Cancel maps to Cancelled. Any other
					// combination, including OK without a result, maps to Error.
					if (dlg == System.Windows.Forms.DialogResult.OK) {
						if (cd.downloadResult != null) {
							return cd.downloadResult;
						}
					} else if (dlg == System.Windows.Forms.DialogResult.Cancel) {
						return new kEmT(null, ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.NULL, ElvoRio.BFPublicEnums.BFFormDownloadStatusEnum.Cancelled, new System.Collections.Specialized.NameValueCollection(), System.Text.Encoding.UTF8, "");
					}
					return new kEmT(null, ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.NULL, ElvoRio.BFPublicEnums.BFFormDownloadStatusEnum.Error, new System.Collections.Specialized.NameValueCollection(), System.Text.Encoding.UTF8, "");
				}
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex);
				return new kEmT(null, ElvoRio.BFPublicEnums.BFDownloadFileTypeEnum.NULL, ElvoRio.BFPublicEnums.BFFormDownloadStatusEnum.Error, new System.Collections.Specialized.NameValueCollection(), System.Text.Encoding.UTF8, "");
			}
		}
		#endregion
	}
}
