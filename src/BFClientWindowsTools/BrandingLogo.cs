/*
 * Loads a branding file, checks its values against this product and a stored hash, and places the
 * branding logo on forms. BrandingLoadWorker parses the XML file and reads each value through
 * BrandingLoadString or BrandingLoadImage. Both strip the marker strings, append the remaining
 * ciphertext to a shared tamperProofValues string, and decrypt it with the product's key and
 * nonce. The SHA-1 of that concatenation must then match the stored hash. Each check that fails is
 * logged and clears LicenceGuid. BrandingAddLogoControl later builds a clickable PictureBox from
 * the loaded image, and the events use lock-free compare-exchange accessors.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using BFBrandingLogoHandler = UTv.xTF.KEiY;
using LogoLoadedHandler = zIfU.BFData.rEpF;

namespace zIfU
{
    public partial class BFData : IDisposable
    {
        // Delegates and events
        public event BFBrandingLogoHandler ShowLicenceWindow
        {
            add
            {
                // Lock-free subscribe: read the current delegate, build the combined list, and
                // publish it only if wIK1 still holds the value that was read. If another thread
                // changed it in between, the loop retries with that newer value, so no concurrent
                // subscription is lost.
                BFBrandingLogoHandler current = wIK1;
                BFBrandingLogoHandler previous;
                do
                {
                    previous = current;
                    BFBrandingLogoHandler combined = (BFBrandingLogoHandler)Delegate.Combine(previous, value);
                    // CompareExchange returns the value the field held before the call, so
                    // equality with previous means the swap took place and the loop ends.
                    current = Interlocked.CompareExchange(ref wIK1, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // Removal mirrors add. Delegate.Remove returns the list unchanged when value is
                // not in it, so unsubscribing an unknown handler exits after one pass with no
                // effect.
                BFBrandingLogoHandler current = wIK1;
                BFBrandingLogoHandler previous;
                do
                {
                    previous = current;
                    BFBrandingLogoHandler removed = (BFBrandingLogoHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref wIK1, removed, previous);
                }
                while (current != previous);
            }
        }

        public event BFBrandingLogoHandler ShowDetailsWindow
        {
            add
            {
                // Same compare-exchange pattern as ShowLicenceWindow, applied to CIKw.
                BFBrandingLogoHandler current = CIKw;
                BFBrandingLogoHandler previous;
                do
                {
                    previous = current;
                    BFBrandingLogoHandler combined = (BFBrandingLogoHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref CIKw, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                BFBrandingLogoHandler current = CIKw;
                BFBrandingLogoHandler previous;
                do
                {
                    previous = current;
                    BFBrandingLogoHandler removed = (BFBrandingLogoHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref CIKw, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>Raised when the theme, the language or the DPI changed (RaiseThemeOrLanguageOrDpiChangedEventUITHREADONLY); each form and native window rescales and redraws.</summary>
        public event BFBrandingLogoHandler fIKC
        {
            add
            {
                // Same compare-exchange pattern, applied to WIKp.
                BFBrandingLogoHandler current = WIKp;
                BFBrandingLogoHandler previous;
                do
                {
                    previous = current;
                    BFBrandingLogoHandler combined = (BFBrandingLogoHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref WIKp, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                BFBrandingLogoHandler current = WIKp;
                BFBrandingLogoHandler previous;
                do
                {
                    previous = current;
                    BFBrandingLogoHandler removed = (BFBrandingLogoHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref WIKp, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>Raised when the monitors changed (RaiseMonitorsChangedEventUITHREADONLY); each form re-themes and rescales as for fIKC.</summary>
        public event BFBrandingLogoHandler WIK9
        {
            add
            {
                // Same compare-exchange pattern, applied to OIKe.
                BFBrandingLogoHandler current = OIKe;
                BFBrandingLogoHandler previous;
                do
                {
                    previous = current;
                    BFBrandingLogoHandler combined = (BFBrandingLogoHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref OIKe, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                BFBrandingLogoHandler current = OIKe;
                BFBrandingLogoHandler previous;
                do
                {
                    previous = current;
                    BFBrandingLogoHandler removed = (BFBrandingLogoHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref OIKe, removed, previous);
                }
                while (current != previous);
            }
        }

        public event LogoLoadedHandler LogoLoaded
        {
            add
            {
                // Same compare-exchange pattern, applied to LIKa with the LogoLoadedHandler type.
                LogoLoadedHandler current = LIKa;
                LogoLoadedHandler previous;
                do
                {
                    previous = current;
                    LogoLoadedHandler combined = (LogoLoadedHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref LIKa, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                LogoLoadedHandler current = LIKa;
                LogoLoadedHandler previous;
                do
                {
                    previous = current;
                    LogoLoadedHandler removed = (LogoLoadedHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref LIKa, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Fills the branding fields from the file. It returns without work when IsBrandingLoaded
        /// reports true or the file does not exist. The reads below must stay in this order and
        /// none may be skipped, because each one appends to tamperProofValues and the final hash is
        /// taken over that exact sequence.
        /// </summary>
        void BrandingLoadWorker(string filename)
        {
            try
            {
                if (IsBrandingLoaded())
                {
                    return;
                }

                if (!BFFileTools.FileExists(filename, false))
                {
                    return;
                }

                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(filename)))
                {
                    XPathNavigator nav = new XPathDocument(stream).CreateNavigator();
                    // Collects every marker-stripped ciphertext read below, in call order; it is
                    // the only input of the final hash check.
                    string tamperProofValues = "";

                    // BrandingLoadString returns "" when a value is missing or fails to decrypt.
                    // The ID must be nonzero and must equal this instance's ProductIDNumber, so a
                    // file made for another product is rejected here.
                    int productIDValue = BrandingLoadString(nav, BFAppConstants.TAMPER_PROOF_DATA_XYZ12_KEY, ref tamperProofValues).ParseInteger();
                    if (productIDValue == 0)
                    {
                        throw new Exception(BFHashSha1.HashValue(Bravad.AddData1(), null));
                    }

                    if (productIDValue != ProductIDNumber)
                    {
                        throw new Exception(BFHashSha1.HashValue(Bravad.AddData1(), null));
                    }

                    // The licence GUID must parse to something other than Guid.Empty.
                    this.LicenceGuid = BrandingLoadString(nav, BFAppConstants.TAMPER_PROOF_UPDATE_DATE_KEY, ref tamperProofValues).ParseGuid();
                    if (this.LicenceGuid == Guid.Empty)
                    {
                        throw new Exception(BFHashSha1.HashValue(Bravad.AddData2(), null));
                    }

                    // Only a parsed value of exactly 1 enables the option, and nothing here
                    // throws. A missing or different value therefore leaves the option off without
                    // failing the load.
                    this.BrandingOptionEnabled = BrandingLoadString(nav, BFAppConstants.TAMPER_PROOF_DATA_XYZ8_KEY, ref tamperProofValues).ParseInteger() == 1;

                    // The splash text and both URLs must decrypt to non-empty strings. Each of
                    // them throws on empty.
                    this.SplashText = BrandingLoadString(nav, BFAppConstants.TAMPER_PROOF_DATA_XYZ5_KEY, ref tamperProofValues);
                    if (this.SplashText.Length == 0)
                    {
                        throw new Exception(BFHashSha1.HashValue(Bravad.AddData3(), null));
                    }

                    this.BrandingLogoOrgURL = BrandingLoadString(nav, BFAppConstants.TAMPER_PROOF_DATA_XYZ3_KEY, ref tamperProofValues);
                    if (this.BrandingLogoOrgURL.Length == 0)
                    {
                        throw new Exception(BFHashSha1.HashValue(Bravad.AddData3(), null));
                    }

                    this.BrandingLogoAboutURL = BrandingLoadString(nav, BFAppConstants.TAMPER_PROOF_DATA_XYZ1_KEY, ref tamperProofValues);
                    if (this.BrandingLogoAboutURL.Length == 0)
                    {
                        throw new Exception(BFHashSha1.HashValue(Bravad.AddData3(), null));
                    }

                    // Two images are required: the default logo, and the variant that
                    // BrandingAddLogoControl uses for Size200px mode. BrandingLoadImage returns
                    // null on any failure.
                    this.BrandingLogoImage = BrandingLoadImage(nav, BFAppConstants.TAMPER_PROOF_DATA_XYZ2_KEY, ref tamperProofValues);
                    if (this.BrandingLogoImage is null)
                    {
                        throw new Exception(BFHashSha1.HashValue(Bravad.AddData4(), null));
                    }

                    this.BrandingLogoImageSize200 = BrandingLoadImage(nav, BFAppConstants.TAMPER_PROOF_DATA_XYZ11_KEY, ref tamperProofValues);
                    if (this.BrandingLogoImageSize200 is null)
                    {
                        throw new Exception(BFHashSha1.HashValue(Bravad.AddData4(), null));
                    }

                    // The stored hash is read with its own accumulator, hashValues, so its text
                    // does not feed into tamperProofValues. Changing any earlier ciphertext in the
                    // file changes the computed SHA-1, and the mismatch throws.
                    string hashValues = "";
                    if (new BFHashSha1(BrandingLoadString(nav, BFAppConstants.TAMPER_PROOF_DATA_HASH_KEY, ref hashValues)) != BFHashSha1.HashValue(tamperProofValues, null))
                    {
                        throw new Exception(BFHashSha1.HashValue(Bravad.AddData2(), null));
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception above, including the deliberate ones, lands here. It is logged
                // and LicenceGuid is reset to Guid.Empty. Fields assigned before the failure keep
                // their values.
                BFCore.DebugException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                this.LicenceGuid = Guid.Empty;
            }
        }

        /// <summary>
        /// Adds the logo to parentControl and returns the new PictureBox. It returns null when
        /// branding is not loaded, when the logo is hidden, or when anything throws.
        /// parentControlClientSize is passed in rather than read from the parent, and only its
        /// width and height are used for placement.
        /// </summary>
        public Control BrandingAddLogoControl(Control parentControl, Size parentControlClientSize, BFBrandingLogoModeEnum mode, BFBrandingLogoCornerEnum corner, int paddingX, int paddingY, Color colourBG, Color colourBorder)
        {
            try
            {
                if (!IsBrandingLoaded())
                {
                    return null;
                }

                if (IsLogoHidden())
                {
                    return null;
                }

                Bitmap sourceBitmap = BrandingLogoImage;
                if (mode == BFBrandingLogoModeEnum.Size200px)
                {
                    sourceBitmap = BrandingLogoImageSize200;
                }

                // The trimmed copy is owned here and disposed in the finally block. The PictureBox
                // gets a separate bitmap drawn from it, so disposing it does not affect what is
                // shown.
                Bitmap imageTrimTransparentTHROWS = sourceBitmap.GetImageTrimTransparentTHROWS(out Padding outPadding);
                try
                {
                    PictureBox pictureBox = new PictureBox();
                    pictureBox.Size = new Size(imageTrimTransparentTHROWS.Width, imageTrimTransparentTHROWS.Height);

                    if (corner == BFBrandingLogoCornerEnum.TopLeft)
                    {
                        pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        pictureBox.Location = new Point(paddingX, paddingY);
                    }
                    else if (corner == BFBrandingLogoCornerEnum.TopRight)
                    {
                        pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        // Right-corner placement example: a client width of 800, a trimmed width
                        // of 150 and a paddingX of 10 give X = 800 - 150 - 10 = 640. The Right
                        // anchor then keeps that 10-pixel gap when the parent resizes.
                        pictureBox.Location = new Point(parentControlClientSize.Width - pictureBox.Width - paddingX, paddingY);
                    }
                    else if (corner == BFBrandingLogoCornerEnum.BottomLeft)
                    {
                        pictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                        pictureBox.Location = new Point(paddingX, parentControlClientSize.Height - pictureBox.Height - paddingY);
                    }
                    else if (corner == BFBrandingLogoCornerEnum.BottomRight)
                    {
                        pictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                        pictureBox.Location = new Point(parentControlClientSize.Width - pictureBox.Width - paddingX, parentControlClientSize.Height - pictureBox.Height - paddingY);
                    }
                    else
                    {
                        // An unsupported corner throws and is caught below, so the call returns
                        // null and the PictureBox created above is never added to the parent.
                        throw new Exception("Logo - AddLogoControl - BFBrandingLogoCornerEnum unsupported: " + corner.ToString());
                    }

                    // A fresh 32-bit ARGB bitmap is filled with colourBG, and the logo is drawn
                    // over it. A one-pixel border is drawn inside the edges only when the
                    // background is not Transparent.
                    Bitmap bitmap = new Bitmap(imageTrimTransparentTHROWS.Width, imageTrimTransparentTHROWS.Height, PixelFormat.Format32bppArgb);
                    using (GIle.oIlp graphics = Rendering.BitmapGraphics.FromBitmap(bitmap, colourBG))
                    {
                        graphics.DrawImage(imageTrimTransparentTHROWS, new Rectangle(0, 0, imageTrimTransparentTHROWS.Width, imageTrimTransparentTHROWS.Height));
                        if (colourBG != Color.Transparent)
                        {
                            graphics.DrawBorderInside(new Rectangle(0, 0, bitmap.Width, bitmap.Height), 1, colourBorder);
                        }
                    }

                    pictureBox.Image = bitmap;
                    pictureBox.BackColor = Color.Transparent;
                    // Zoom keeps the logo's aspect ratio if the box is later resized.
                    pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                    pictureBox.Cursor = Cursors.Hand;
                    // The handler is bound to this instance, so a click opens this instance's
                    // BrandingLogoAboutURL.
                    pictureBox.Click += BrandingLogoClick;
                    parentControl.Controls.Add(pictureBox);
                    // Keeps the logo above sibling controls that were added to the parent earlier.
                    pictureBox.BringToFront();
                    return pictureBox;
                }
                finally
                {
                    if (imageTrimTransparentTHROWS is not null)
                    {
                        ((IDisposable)imageTrimTransparentTHROWS).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                BFCore.DebugException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }

        void BrandingLogoClick(object sender, EventArgs e)
        {
            // Opens the about URL from the branding file, using the sleep-after-opening mode.
            this.SafeOpenUrlString(BrandingLogoAboutURL, BFWebOpenUrlSleepModeEnum.SleepAfterOpeningUrl);
        }

        /// <summary>
        /// Reads the value at the prefix plus key and strips the markers. It appends the value to
        /// the accumulator before decoding, so the hash covers the stored text and not the
        /// decrypted bytes. It then Base64-decodes the value, rejects empty data, decrypts with the
        /// ProductID key and nonce, and loads a bitmap. Returns a trimmed bitmap, or null after
        /// logging any failure.
        /// </summary>
        Bitmap BrandingLoadImage(XPathNavigator nav, string key, ref string tamperProofValues)
        {
            try
            {
                string input = StripTamperProofMarkers(nav.GetXPathString(BFAppConstants.TAMPER_PROOF_DATA_XPATH_PREFIX + key, ""));
                tamperProofValues += input;
                byte[] array = input.ConvertFromBase64StringToByteArrayTHROWS();
                if (array.Length == 0)
                {
                    throw new Exception(BFHashSha1.HashValue(Bravad.AddData5(), null));
                }
                if (!BFBlowfishCTR.Decrypt(array, BFProductKeys.GetKey(ProductID), BFProductKeys.GetNonce(ProductID), out byte[] lpDest))
                {
                    throw new Exception(BFHashSha1.HashValue(Bravad.AddData6(), null));
                }
                Bitmap loadedBitmap = lpDest.LoadBitmapFromDataTHROWS(isIcon: false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData);
                try
                {
                    // The returned bitmap must be distinct from loadedBitmap, because the finally
                    // block disposes loadedBitmap before the caller receives the result.
                    return loadedBitmap.TrimTransparent();
                }
                finally
                {
                    if (loadedBitmap != null)
                    {
                        ((IDisposable)loadedBitmap).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                BFCore.DebugException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            return null;
        }

        /// <summary>
        /// Decrypts directly to a string and returns "" on any failure. Callers detect failure
        /// through their empty-string or zero checks, not through an exception.
        /// </summary>
        string BrandingLoadString(XPathNavigator nav, string key, ref string tamperProofValues)
        {
            try
            {
                string text = StripTamperProofMarkers(nav.GetXPathString(BFAppConstants.TAMPER_PROOF_DATA_XPATH_PREFIX + key, ""));
                // The ciphertext is appended before decryption is attempted, so a value that fails
                // to decrypt still contributes to the hash input.
                tamperProofValues += text;
                if (!BFBlowfishCTR.Decrypt(text, BFProductKeys.GetKey(ProductID), BFProductKeys.GetNonce(ProductID), out string outString))
                {
                    throw new Exception(BFHashSha1.HashValue(Bravad.AddData8(), null));
                }
                return outString;
            }
            catch (Exception ex)
            {
                BFCore.DebugException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }

        /// <summary>
        /// Each marker is removed wherever it occurs, not only at the ends, and then surrounding
        /// whitespace is trimmed. For example, text wrapped in the begin and end markers, padded
        /// with spaces, reduces to the bare encoded value.
        /// </summary>
        string StripTamperProofMarkers(string s)
        {
            s = s.Replace(BFAppConstants.TAMPER_PROOF_DATA_BEGIN, "");
            s = s.Replace(BFAppConstants.TAMPER_PROOF_DATA_END, "");
            s = s.Replace(BFAppConstants.TAMPER_PROOF_DATA_ID_PREFIX, "");
            s = s.Replace(BFAppConstants.TAMPER_PROOF_DATA_XYZ_PREFIX, "");
            s = s.Replace(BFAppConstants.TAMPER_PROOF_DATA_ID_POSTFIX, "");
            s = s.Trim();
            return s;
        }

        // Static properties

        public static Guid LicenceStateGuidCurrent
        {
            get
            {
                return xIKV;
            }
            private set
            {
                xIKV = value;
            }
        }

        /// <summary>
        /// Lazily caches the product ID in EIKt. If the licence read yields the default value,
        /// nothing is cached and the next call reads the licence again.
        /// </summary>
        public static BFProductID pIsl()
        {
            if (EIKt == default(BFProductID))
            {
                EIKt = BFLicenceTools.ReadProductIDFromLicence(out _, out Guid licenceStateGuid);
                // Side effect: LicenceStateGuidCurrent is set only here. Reading it before
                // pIsl returns whatever was stored before.
                LicenceStateGuidCurrent = licenceStateGuid;
            }
            return EIKt;
        }

        public static BFData StaticInstance
        {
            get
            {
                return SIKx;
            }
            private set
            {
                SIKx = value;
            }
        }

        public static BFData CurrentInstance
        {
            get
            {
                // During shutdown this returns null instead of throwing, so callers must handle
                // null in that phase.
                if (BFAppState.IsShuttingDown.Value)
                {
                    return null;
                }
                // Outside shutdown, a missing StaticInstance is an error and throws.
                return StaticInstance ?? throw new Exception("BrandingLogo : _sj5_CurrentInstance not set.");
            }
        }

        // Instance properties

        public BFProductID ProductID
        {
            get
            {
                return MIK8;
            }
        }

        public int ProductIDNumber
        {
            get
            {
                // This numeric form is what BrandingLoadWorker compares against the product ID
                // stored in the branding file.
                return ProductID.ToIntegerValue();
            }
        }

        public string ProductIDText
        {
            get
            {
                return ProductID.ToStringValue();
            }
        }

        public bool DisposedValue
        {
            get
            {
                return YIO6;
            }
            set
            {
                YIO6 = value;
            }
        }
    }
}
