/*
 * Holds one HTTP request's settings for a download window and starts that request once the window
 * is shown. The constructor stores the request and sets the title, the status label, the cancel
 * text and the icon, then hooks Shown. BFFormDownload_Shown builds a FI8f.KI8N client with the
 * product, URL, encoding and timeout, adds the headers, and subscribes every progress and
 * completion event. It then picks a data download, a POST of form values or a string, or a POST of
 * raw bytes, based on requestMethod. A start that throws is handed to ProcessRequestCompleted with
 * no result and false.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;

namespace GarneNix.Forms
{
	public partial class BFFormDownload
	{
		private readonly ElvoRio.BFPublicEnums.BFProductID requestProductID;
		private readonly Encoding requestEncoding;
		private readonly FS5.cSh? requestTimeout;
		private readonly ElvoRio.BFPublicEnums.BFHTTPMethodEnum requestMethod;
		private readonly NameValueCollection? requestPostValues;
		private readonly string? requestPostString;
		private readonly byte[]? requestPostData;
		private readonly NameValueCollection? requestHeaders;

		[Obsolete("Only for the designer; the download window is built with its request.")]
		public BFFormDownload() {
			// Only the URL and the encoding get values here, so the designer's form has no null
			// text or encoding; the other request fields keep their defaults.
			downloadUrl = "";
			requestEncoding = Encoding.UTF8;
			InitializeComponent();
		}

		public BFFormDownload(zIfU.BFData bfData, ValtaRel.ThemedForm? owner, tImq.FIma imageSvg, bool showMessageBoxes, string title, string url, bool needTopMost, Encoding encoding, ElvoRio.BFPublicEnums.BFProductID productID_ForReferrer, FS5.cSh? timeout, ElvoRio.BFPublicEnums.BFHTTPMethodEnum method, NameValueCollection? postValues, string? postString, byte[]? postData, NameValueCollection? headers, bool showStatusLabel)
			: base(bfData, owner!, needTopMost) {
			InitializeComponent();
			// A null URL becomes "", which makes new Uri throw in BFFormDownload_Shown, so the
			// request then ends through the failure path.
			downloadUrl = url ?? "";
			this.showMessageBoxes = showMessageBoxes;
			this.showStatusLabel = showStatusLabel;
			requestProductID = productID_ForReferrer;
			// A null encoding falls back to UTF-8, the same as the designer constructor uses.
			requestEncoding = encoding ?? Encoding.UTF8;
			requestTimeout = timeout;
			requestMethod = method;
			requestPostValues = postValues;
			requestPostString = postString;
			requestPostData = postData;
			requestHeaders = headers;

			titleLabel.Text = title ?? "";
			statusLabel.Text = "";
			statusLabel.Visible = showStatusLabel;
			btnCancel.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.Words_Cancel);
			// With no image, null is passed to SetWindowIconTitle as the icon.
			SetWindowIconTitle(imageSvg?.ConvertToIconWithMultipleSizes(ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL), title ?? "");
			Shown += BFFormDownload_Shown;
		}

		/// <summary>
		/// Starts the request once the window is up, so its completion (which closes the window) is
		/// raised on this window's thread after ShowDialog has begun.
		/// </summary>
		private void BFFormDownload_Shown(object sender, EventArgs e) {
			try {
				dITI.wITl.VITc("Download starting; method = " + requestMethod.ToString() + "; URL = " + downloadUrl);
				webClient = new FI8f.KI8N(requestProductID, downloadUrl, requestEncoding, requestTimeout);
				if (requestHeaders != null) {
					webClient.Headers.Add(requestHeaders);
				}
				webClient.DownloadProgressChanged += DownloadProgressChanged;
				webClient.DownloadDataCompleted += DownloadDataCompleted;
				webClient.UploadProgressChanged += UploadProgressChanged;
				webClient.UploadValuesCompleted += UploadValuesCompleted;
				webClient.UploadStringCompleted += UploadStringCompleted;
				webClient.UploadDataCompleted += UploadDataCompleted;
				downloadActive = true;
				Uri uri = new Uri(downloadUrl);
				switch (requestMethod) {
					case ElvoRio.BFPublicEnums.BFHTTPMethodEnum.POSTValues:
						// Form values when given, else the string body.
						if (requestPostValues != null) {
							webClient.UploadValuesAsync(uri, "POST", requestPostValues);
						} else {
							webClient.UploadStringAsync(uri, "POST", requestPostString ?? "");
						}
						break;
					case ElvoRio.BFPublicEnums.BFHTTPMethodEnum.POSTData:
						// A POSTData request with no bytes still posts, with an empty body.
						webClient.UploadDataAsync(uri, "POST", requestPostData ?? new byte[0]);
						break;
					default:
						// Every method other than the two POST kinds, including any unknown value,
						// downloads the URL's data.
						webClient.DownloadDataAsync(uri);
						break;
				}
			} catch (Exception ex) {
				dITI.wITl.VITc("", ex);
				// A request that cannot start ends like one that failed.
				downloadActive = true;
				ProcessRequestCompleted(null, false, ex);
			}
		}
	}
}
