/*
 * A help button that shows a drop-down menu of help links: online help, discussions, an optional
 * support request and up to five extra links taken from a zIfU.BFData object. Each public and
 * internal Setup method forwards to SetupWorker. SetupWorker stores the data object, delegate,
 * fallback tag and message in fields, then builds the menu and attaches it through fjH1.
 * LinkOnlineHelp, LinkDiscussions and the click handlers read those stored fields later, so a
 * Setup method must run before the menu is used. The Menu* properties at the end pass styling
 * values through to fields of the base control.
 */
using ElvoRio;
using System;
using System.ComponentModel;

namespace Common
{
	public partial class BFHelpButton_Controls : XjHZ.TjHM
	{
		/// <summary>
		/// Menu built by SetupWorker and disposed last in Dispose, after the items it holds.
		/// </summary>
		private mjvt.yjvV BFHelpButton_Controls_menuHelp;

		/// <summary>
		/// Created in every SetupWorker run that gets past the registry check; clicking it calls
		/// LaunchOnlineHelpWebPage and ignores the bool result.
		/// </summary>
		private MEvS.kEvU BFHelpButton_Controls_mniOnlineHelp;

		private MEvS.kEvU BFHelpButton_Controls_mniDiscussions;

		private MEvS.kEvU BFHelpButton_Controls_mniSupportRequest;

		private MEvS.kEvU BFHelpButton_Controls_mniExtraLink1;

		private MEvS.kEvU BFHelpButton_Controls_mniExtraLink2;

		private MEvS.kEvU BFHelpButton_Controls_mniExtraLink3;

		private MEvS.kEvU BFHelpButton_Controls_mniExtraLink4;

		private MEvS.kEvU BFHelpButton_Controls_mniExtraLink5;

		/// <summary>
		/// Null until SetupWorker runs. LinkDiscussions, the support request and every URL launch
		/// dereference or pass it.
		/// </summary>
		private zIfU.BFData BFHelpButton_Controls_BFInterop;

		/// <summary>
		/// Set to an empty string by the constructor, so a click before setup never passes null to
		/// ShowSupportRequest_SupportMode.
		/// </summary>
		private string BFHelpButton_Controls_SupportRequestMessage;

		/// <summary>
		/// Optional delegate consulted first by LinkOnlineHelp; null means only the fallback and
		/// the string lookups are used.
		/// </summary>
		private BFHelpButton_Controls.HelpLinkTagMethod BFHelpButton_Controls_LinkOnlineHelpMethod;

		/// <summary>
		/// Used as the starting value and as the catch-path result of LinkOnlineHelp when it is
		/// nonzero.
		/// </summary>
		private BFPublicEnums.LinkTagID BFHelpButton_Controls_linkOnlineHelpFallback;

		/// <summary>
		/// Resolves the online help tag in order: delegate result, else the stored fallback, then
		/// up to three string lookups while the value is still zero. For example, with no delegate,
		/// fallback 0 and all three lookups returning 0, the thrown exception is logged and
		/// calrorel_home_bfs is returned.
		/// </summary>
		public BFPublicEnums.LinkTagID LinkOnlineHelp
		{
			get
			{
				BFPublicEnums.LinkTagID linkTagID;
				try
				{
					linkTagID = this.BFHelpButton_Controls_linkOnlineHelpFallback;
					// A delegate result replaces the fallback even when it is zero; a zero result
					// then goes on to the lookups below.
					if (this.BFHelpButton_Controls_LinkOnlineHelpMethod != null)
					{
						linkTagID = this.BFHelpButton_Controls_LinkOnlineHelpMethod();
					}
					// The lookups run only when a data object is stored, so before setup a zero
					// tag goes straight to the throw.
					if (this.BFHelpButton_Controls_BFInterop != null && linkTagID == 0)
					{
						linkTagID = uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(this.BFHelpButton_Controls_BFInterop.ProductID, InH5.AnHh.KnQX(-962612217 ^ -1805370758 ^ BnLs.inLf.pn4Q.Wn4R));
						if (linkTagID == 0)
						{
							linkTagID = uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(this.BFHelpButton_Controls_BFInterop.ProductID, InH5.AnHh.KnQX(1481407671 ^ 51210342 ^ BnLs.inLf.pn4Q.Yn4z));
						}
						if (linkTagID == 0)
						{
							linkTagID = uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(this.BFHelpButton_Controls_BFInterop.ProductID, InH5.AnHh.KnQX(1253894659 ^ 1018993362 ^ BnLs.inLf.pn4Q.Rn47));
						}
					}
					// Forcing the catch path means a zero tag is never returned from the try
					// block.
					if (linkTagID == 0)
					{
						throw new System.Exception(InH5.AnHh.KnQX(1178697754 ^ 1787604583 ^ BnLs.inLf.pn4Q.knWf));
					}
				}
				catch (System.Exception exception)
				{
					dITI.wITl.VITc(string.Empty, exception, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(921100232 ^ 922321534 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(-70070245 ^ -873899337 ^ BnLs.inLf.pn4Q.Un4d), 58);
					if (this.BFHelpButton_Controls_linkOnlineHelpFallback != 0)
					{
						linkTagID = this.BFHelpButton_Controls_linkOnlineHelpFallback;
					}
					else
					{
						linkTagID = BFPublicEnums.LinkTagID.calrorel_home_bfs;
					}
				}
				return linkTagID;
			}
		}

		/// <summary>
		/// Looks up the discussions tag from the stored data's ProductID. On a zero result, or on a
		/// null data object (the dereference throws), it logs and returns LinkOnlineHelp instead,
		/// so a discussions click opens the help page.
		/// </summary>
		public BFPublicEnums.LinkTagID LinkDiscussions
		{
			get
			{
				BFPublicEnums.LinkTagID linkTagID;
				try
				{
					BFPublicEnums.LinkTagID linkTagID1 = uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(this.BFHelpButton_Controls_BFInterop.ProductID, InH5.AnHh.KnQX(1249952090 ^ 595754254 ^ BnLs.inLf.pn4Q.lnWs));
					if (linkTagID1 == 0)
					{
						throw new System.Exception(InH5.AnHh.KnQX(1129887134 ^ 895222321 ^ BnLs.inLf.pn4Q.Rn47));
					}
					linkTagID = linkTagID1;
				}
				catch (System.Exception exception)
				{
					dITI.wITl.VITc(string.Empty, exception, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 374136755 ^ BnLs.inLf.pn4Q.Fn4V), InH5.AnHh.KnQX(~-2047566632 ^ 1686919860 ^ BnLs.inLf.pn4Q.xnW0), 82);
					linkTagID = this.LinkOnlineHelp;
				}
				return linkTagID;
			}
		}

		/// <summary>
		/// The static call runs before any field is set. The image passed to ij6l is the same one
		/// used for the online help item.
		/// </summary>
		public BFHelpButton_Controls()
		{
			FnLg.znLS.zY7Q();
			this.BFHelpButton_Controls_SupportRequestMessage = "";
			// Clears the two padding override fields that MenuMarginOVERRIDE and
			// MenuPaddingOVERRIDE write.
			this.ResetPaddings();
			this.ij6l(EIkN.lIkR.VEGN.gEGf());
		}

		/// <summary>
		/// Items are disposed before the menu that holds them. A failure is logged, and
		/// base.Dispose still runs from the finally block.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				STD.DTu.Dispose(ref this.BFHelpButton_Controls_mniOnlineHelp);
				STD.DTu.Dispose(ref this.BFHelpButton_Controls_mniDiscussions);
				STD.DTu.Dispose(ref this.BFHelpButton_Controls_mniSupportRequest);
				STD.DTu.Dispose(ref this.BFHelpButton_Controls_mniExtraLink1);
				STD.DTu.Dispose(ref this.BFHelpButton_Controls_mniExtraLink2);
				STD.DTu.Dispose(ref this.BFHelpButton_Controls_mniExtraLink3);
				STD.DTu.Dispose(ref this.BFHelpButton_Controls_mniExtraLink4);
				STD.DTu.Dispose(ref this.BFHelpButton_Controls_mniExtraLink5);
				STD.DTu.Dispose(ref this.BFHelpButton_Controls_menuHelp);
			}
			catch (System.Exception exception)
			{
				dITI.wITl.VITc(string.Empty, exception, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-499308115 ^ -1807780532 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1466749095 ^ BnLs.inLf.pn4Q.Vn44), 112);
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Public entry that keeps the support request item; the delegate is null, so the fallback
		/// tag drives LinkOnlineHelp.
		/// </summary>
		public void Setup_OnlineHelpLink_AndReportaBug_OR_SupportRequest_MenuItems(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkHelpTagFallback, string supportRequestMessage)
		{
			this.SetupWorker(bfData, true, null, linkHelpTagFallback, supportRequestMessage);
		}

		/// <summary>
		/// Same as the public variant but without the support request item.
		/// </summary>
		internal void Setup_OnlineHelpLink_MenuItems_NoSupportRequest(zIfU.BFData bfData, BFPublicEnums.LinkTagID linkHelpTagFallback, string supportRequestMessage)
		{
			this.SetupWorker(bfData, false, null, linkHelpTagFallback, supportRequestMessage);
		}

		/// <summary>
		/// Supplies a delegate that LinkOnlineHelp calls on every read, so the help tag can change
		/// after setup.
		/// </summary>
		public void Setup_OnlineHelpLink_AndReportaBug_OR_SupportRequest_MenuItems_MethodGetHelpLinkTag(zIfU.BFData bfData, BFHelpButton_Controls.HelpLinkTagMethod methodGetHelpLinkTag, BFPublicEnums.LinkTagID linkHelpTagFallback, string supportRequestMessage)
		{
			this.SetupWorker(bfData, true, methodGetHelpLinkTag, linkHelpTagFallback, supportRequestMessage);
		}

		internal void Setup_OnlineHelpLink_MenuItems_NoSupportRequest_MethodGetHelpLinkTag(zIfU.BFData bfData, BFHelpButton_Controls.HelpLinkTagMethod methodGetHelpLinkTag, BFPublicEnums.LinkTagID linkHelpTagFallback, string supportRequestMessage)
		{
			this.SetupWorker(bfData, false, methodGetHelpLinkTag, linkHelpTagFallback, supportRequestMessage);
		}

		/// <summary>
		/// Stores all inputs before building anything, so the link getters work even if a later
		/// step throws or returns early. A null bfData throws at the Text assignment; the exception
		/// is logged and no menu is built.
		/// </summary>
		private void SetupWorker(zIfU.BFData bfData, bool allowSupportRequests, BFHelpButton_Controls.HelpLinkTagMethod methodGetHelpLinkTag, BFPublicEnums.LinkTagID linkHelpTagFallback, string supportRequestMessage)
		{
			try
			{
				this.BFHelpButton_Controls_BFInterop = bfData;
				this.BFHelpButton_Controls_LinkOnlineHelpMethod = methodGetHelpLinkTag;
				this.BFHelpButton_Controls_linkOnlineHelpFallback = linkHelpTagFallback;
				this.BFHelpButton_Controls_SupportRequestMessage = supportRequestMessage;
				QUARERA.WindowsFormsExtensions.FindFormAsBFFormBase(this);
				this.Text = this.BFHelpButton_Controls_BFInterop.bIs1().OIdD(ijx.Vj8.Key.Words_Help, Array.Empty<object>());
				// When this registry setting, read with no caching, reports true, the method
				// returns before building or replacing any menu. Any menu from an earlier call
				// stays attached.
				if (new YIyE.jIyj(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, string.Empty, InH5.AnHh.KnQX(-276942087 ^ -1448805000 ^ BnLs.inLf.pn4Q.Yn4U), false, false, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching, BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue).PnDx())
				{
					return;
				}
				// Re-running setup disposes the previous menu before creating a new one.
				mjvt.yjvV menuOld = this.BFHelpButton_Controls_menuHelp;
				if (menuOld != null)
				{
					menuOld.Dispose();
				}
				this.BFHelpButton_Controls_menuHelp = new mjvt.yjvV();

				this.BFHelpButton_Controls_mniOnlineHelp = new MEvS.kEvU(this.BFHelpButton_Controls_BFInterop.bIs1().OIdD(ijx.Vj8.Key.BFHelpButton_Controls_mniOnlineHelp, Array.Empty<object>()), (tImq.FIma)EIkN.lIkR.VEGN.gEGf(), new System.EventHandler((sender, args) => this.LaunchOnlineHelpWebPage()));
				this.BFHelpButton_Controls_menuHelp.Items.Add(this.BFHelpButton_Controls_mniOnlineHelp);

				// The discussions item is added only when wIf7() differs from the jdy constant;
				// the extra links below use the same check.
				if (bfData.wIf7() != Jd3.AppConstants.jdy)
				{
					this.BFHelpButton_Controls_mniDiscussions = new MEvS.kEvU(this.BFHelpButton_Controls_BFInterop.bIs1().OIdD(ijx.Vj8.Key.BFHelpButton_Controls_mniDiscussions, Array.Empty<object>()), (tImq.FIma)EIkN.lIkR.JEoR.wEoN(), new System.EventHandler((sender, args) => this.LaunchDiscussionsWebPage()));
					this.BFHelpButton_Controls_menuHelp.Items.Add(this.BFHelpButton_Controls_mniDiscussions);
				}

				if (allowSupportRequests)
				{
					this.BFHelpButton_Controls_mniSupportRequest = new MEvS.kEvU(this.BFHelpButton_Controls_BFInterop.bIs1().OIdD(ijx.Vj8.Key.BFHelpButton_Controls_mniSupportRequest, Array.Empty<object>()), (tImq.FIma)EIkN.lIkR.unlK.LnlO(), new System.EventHandler(this.mniSupportRequest_Click));
					this.BFHelpButton_Controls_menuHelp.Items.Add(this.BFHelpButton_Controls_mniSupportRequest);
				}

				string settingValue;
				// Extra links need both a successful H6p lookup for this setting and the same
				// wIf7() check; the out value is not used.
				if (s6w.q61.H6p(bfData, InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1875845028 ^ BnLs.inLf.pn4Q.KnWT), string.Empty, out settingValue) && bfData.wIf7() != Jd3.AppConstants.jdy)
				{
					// Each extra link is added only when its tag accessor is nonzero. The label
					// joins MIBA() with a per-link string. The handler calls the accessor again on
					// the captured bfData at click time and passes the current stored data object.
					if (bfData.pIKc() != 0)
					{
						this.BFHelpButton_Controls_mniExtraLink1 = new MEvS.kEvU(string.Concat(bfData.MIBA(), InH5.AnHh.KnQX(1771785018 ^ 1462012368 ^ BnLs.inLf.pn4Q.Gn4D)), (tImq.FIma)EIkN.lIkR.NEa2.bEaU(), new System.EventHandler((sender, args) => uIt5.WIth.SafeOpenUrl(this.BFHelpButton_Controls_BFInterop, bfData.pIKc())));
						this.BFHelpButton_Controls_menuHelp.Items.Add(this.BFHelpButton_Controls_mniExtraLink1);
					}
					if (bfData.WIK6() != 0)
					{
						this.BFHelpButton_Controls_mniExtraLink2 = new MEvS.kEvU(string.Concat(bfData.MIBA(), InH5.AnHh.KnQX(-1286345664 >> 1 ^ -2116821598 ^ BnLs.inLf.pn4Q.An4B)), (tImq.FIma)EIkN.lIkR.sEaO.oEa7(), new System.EventHandler((sender, args) => uIt5.WIth.SafeOpenUrl(this.BFHelpButton_Controls_BFInterop, bfData.WIK6())));
						this.BFHelpButton_Controls_menuHelp.Items.Add(this.BFHelpButton_Controls_mniExtraLink2);
					}
					if (bfData.JIKX() != 0)
					{
						this.BFHelpButton_Controls_mniExtraLink3 = new MEvS.kEvU(string.Concat(bfData.MIBA(), InH5.AnHh.KnQX(~914771354 ^ -1805948373 ^ BnLs.inLf.pn4Q.Vn44)), (tImq.FIma)EIkN.lIkR.wEaj.HEaE(), new System.EventHandler((sender, args) => uIt5.WIth.SafeOpenUrl(this.BFHelpButton_Controls_BFInterop, bfData.JIKX())));
						this.BFHelpButton_Controls_menuHelp.Items.Add(this.BFHelpButton_Controls_mniExtraLink3);
					}
					// The fourth link switches to a different image when ThemeMode resolves to
					// Dark.
					if (bfData.MIK2() != 0)
					{
						TIkc.AIkn themedImage = EIkN.lIkR.rEqH.hEqQ();
						if (kW4.DWL.ThemeMode(BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection) == BFPublicEnums.BFColourControlsThemeEnum.Dark)
						{
							themedImage = EIkN.lIkR.JEqF.vEqv();
						}
						this.BFHelpButton_Controls_mniExtraLink4 = new MEvS.kEvU(string.Concat(bfData.MIBA(), InH5.AnHh.KnQX(-655652143 << 5 ^ 4084991 ^ BnLs.inLf.pn4Q.Ln4p)), (tImq.FIma)themedImage, new System.EventHandler((sender, args) => uIt5.WIth.SafeOpenUrl(this.BFHelpButton_Controls_BFInterop, bfData.MIK2())));
						this.BFHelpButton_Controls_menuHelp.Items.Add(this.BFHelpButton_Controls_mniExtraLink4);
					}
					if (bfData.lIKS() != 0)
					{
						this.BFHelpButton_Controls_mniExtraLink5 = new MEvS.kEvU(string.Concat(bfData.MIBA(), InH5.AnHh.KnQX(-1182085536 ^ -508963161 ^ BnLs.inLf.pn4Q.Xn4b)), (tImq.FIma)EIkN.lIkR.MEah.EEa5(), new System.EventHandler((sender, args) => uIt5.WIth.SafeOpenUrl(this.BFHelpButton_Controls_BFInterop, bfData.lIKS())));
						this.BFHelpButton_Controls_menuHelp.Items.Add(this.BFHelpButton_Controls_mniExtraLink5);
					}
				}

				// Attached only when every step above succeeds; an exception while adding items
				// leaves the new menu unattached.
				this.fjH1 = this.BFHelpButton_Controls_menuHelp;
			}
			catch (System.Exception exception)
			{
				dITI.wITl.VITc(string.Empty, exception, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-185926398 ^ -930851990 ^ BnLs.inLf.pn4Q.SnW4), InH5.AnHh.KnQX(1901625209 >> 3 ^ 1644578464 ^ BnLs.inLf.pn4Q.Pn4q), 225);
			}
		}

		/// <summary>
		/// Each time the control becomes visible, the registry setting is read again without
		/// caching and hides the control when true. Setting Visible to false re-enters this method,
		/// but the Visible check then stops it.
		/// </summary>
		protected override void OnVisibleChanged(System.EventArgs e)
		{
			try
			{
				base.OnVisibleChanged(e);
				if (base.Visible)
				{
					base.Visible = !new YIyE.jIyj(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, string.Empty, InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1479110322 ^ BnLs.inLf.pn4Q.Pn46), false, false, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching, BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue).PnDx();
				}
			}
			catch (System.Exception exception)
			{
				dITI.wITl.VITc(string.Empty, exception, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1717301895 >> 3 ^ 25384098 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(-252404653 ^ -2031080528 ^ BnLs.inLf.pn4Q.Rn47), 240);
			}
		}

		/// <summary>
		/// Returns false for a zero tag without opening anything. The getter is evaluated a second
		/// time for the call, so the delegate and lookups run twice.
		/// </summary>
		public bool LaunchOnlineHelpWebPage()
		{
			if (this.LinkOnlineHelp != 0)
			{
				return uIt5.WIth.SafeOpenUrl(this.BFHelpButton_Controls_BFInterop, this.LinkOnlineHelp);
			}
			return false;
		}

		/// <summary>
		/// Goes through LinkDiscussions, which already falls back to the online help tag, so zero
		/// is rare here.
		/// </summary>
		public bool LaunchDiscussionsWebPage()
		{
			if (this.LinkDiscussions != 0)
			{
				return uIt5.WIth.SafeOpenUrl(this.BFHelpButton_Controls_BFInterop, this.LinkDiscussions);
			}
			return false;
		}

		/// <summary>
		/// Requires the hosting form to be a ValtaRel.ThemedForm; otherwise the thrown exception is
		/// logged and nothing is shown. The form's top-most state is passed along with the message
		/// stored at setup.
		/// </summary>
		private void mniSupportRequest_Click(object sender, System.EventArgs e)
		{
			try
			{
				ValtaRel.ThemedForm fForm = base.FindForm() as ValtaRel.ThemedForm;
				if (fForm == null)
				{
					throw new System.Exception(InH5.AnHh.KnQX(-1387356864 ^ -2005259267 ^ BnLs.inLf.pn4Q.YnLz));
				}
				won.GoE.ShowSupportRequest_SupportMode(this.BFHelpButton_Controls_BFInterop, fForm, string.Empty, this.BFHelpButton_Controls_SupportRequestMessage, null, string.Empty, fForm.IsWindowTopMost);
			}
			catch (System.Exception exception)
			{
				dITI.wITl.VITc(string.Empty, exception, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1717301895 >> 3 ^ 298199977 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(1647785640 << 5 ^ 717986895 ^ BnLs.inLf.pn4Q.Pn4q), 271);
			}
		}

		private void ResetPaddings()
		{
			this.ejHP = System.Windows.Forms.Padding.Empty;
			this.DjQj = System.Windows.Forms.Padding.Empty;
		}

		/// <summary>
		/// Menu style properties are hidden from the designer, binding and serialization. Getters
		/// read one base field while the OVERRIDE setters write another, so a value that was set is
		/// not read straight back.
		/// </summary>
		[BrowsableAttribute(false), BindableAttribute(false), ReadOnlyAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Never), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Font MenuFont
		{
			get
			{
				return this.OjHq;
			}
		}

		/// <summary>
		/// Write-only: stores the font in ljHt, while MenuFont reads OjHq.
		/// </summary>
		[ReadOnlyAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Never), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), BindableAttribute(false), BrowsableAttribute(false)]
		public System.Drawing.Font MenuFontOVERRIDE
		{
			set
			{
				this.ljHt = value;
			}
		}

		[BrowsableAttribute(false), ReadOnlyAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Never), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), BindableAttribute(false)]
		public System.Windows.Forms.Padding MenuMargin
		{
			get
			{
				return this.vjHx;
			}
		}

		/// <summary>
		/// The setter writes ejHP, which ResetPaddings clears; the getter returns vjHx.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), EditorBrowsableAttribute(EditorBrowsableState.Never), ReadOnlyAttribute(true), BindableAttribute(false)]
		public System.Windows.Forms.Padding MenuMarginOVERRIDE
		{
			get
			{
				return this.vjHx;
			}
			set
			{
				this.ejHP = value;
			}
		}

		[BrowsableAttribute(false), ReadOnlyAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Never), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), BindableAttribute(false)]
		public System.Windows.Forms.Padding MenuPadding
		{
			get
			{
				return this.MjHz;
			}
		}

		/// <summary>
		/// The setter writes DjQj, which ResetPaddings clears; the getter returns MjHz.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never), BindableAttribute(false), BrowsableAttribute(false), ReadOnlyAttribute(true), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.Padding MenuPaddingOVERRIDE
		{
			get
			{
				return this.MjHz;
			}
			set
			{
				this.DjQj = value;
			}
		}

		[ReadOnlyAttribute(true), BindableAttribute(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), BrowsableAttribute(false), EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public System.Drawing.Color MenuBackColor
		{
			get
			{
				return this.AjQn;
			}
		}

		[ReadOnlyAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Never), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), BrowsableAttribute(false), BindableAttribute(false)]
		public System.Drawing.Color MenuForeColor
		{
			get
			{
				return this.VjQY;
			}
		}

		/// <summary>
		/// Sets the base override and pjd2, then invalidates so the new colour is painted at once.
		/// </summary>
		[BrowsableAttribute(false), BindableAttribute(false), ReadOnlyAttribute(true), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public System.Drawing.Color MenuBackColorOVERRIDE
		{
			get
			{
				return this.AjQn;
			}
			set
			{
				base.BackColorOVERRIDE = value;
				this.pjd2 = value;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Hides the base property; writes the same two targets as MenuBackColorOVERRIDE but does
		/// not invalidate.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never), ReadOnlyAttribute(true), BindableAttribute(false), BrowsableAttribute(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public new System.Drawing.Color BackColorOVERRIDE
		{
			get
			{
				return this.AjQn;
			}
			set
			{
				base.BackColorOVERRIDE = value;
				this.pjd2 = value;
			}
		}

		/// <summary>
		/// Fore colour counterpart of MenuBackColorOVERRIDE, including the repaint.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never), ReadOnlyAttribute(true), BindableAttribute(false), BrowsableAttribute(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color MenuForeColorOVERRIDE
		{
			get
			{
				return this.VjQY;
			}
			set
			{
				base.ForeColorOVERRIDE = value;
				this.yjdU = value;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Hides the base property; writes the same targets as MenuForeColorOVERRIDE without
		/// invalidating.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), ReadOnlyAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Never), BrowsableAttribute(false), BindableAttribute(false)]
		public new System.Drawing.Color ForeColorOVERRIDE
		{
			get
			{
				return this.VjQY;
			}
			set
			{
				base.ForeColorOVERRIDE = value;
				this.yjdU = value;
			}
		}

		[ReadOnlyAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Never), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), BindableAttribute(false), BrowsableAttribute(false)]
		public System.Drawing.Image MenuBackgroundImage
		{
			get
			{
				return this.tjQH;
			}
		}

		[ReadOnlyAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Never), BindableAttribute(false), BrowsableAttribute(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ImageLayout MenuBackgroundImageLayout
		{
			get
			{
				return this.rjQL;
			}
		}

		/// <summary>
		/// The setter writes hjQu while the getter reads tjQH.
		/// </summary>
		[ReadOnlyAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Never), BindableAttribute(false), BrowsableAttribute(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Image MenuBackgroundImageOVERRIDE
		{
			get
			{
				return this.tjQH;
			}
			set
			{
				this.hjQu = value;
			}
		}

		/// <summary>
		/// The setter writes ajQ0 while the getter reads rjQL.
		/// </summary>
		[BrowsableAttribute(false), BindableAttribute(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), EditorBrowsableAttribute(EditorBrowsableState.Never), ReadOnlyAttribute(true)]
		public System.Windows.Forms.ImageLayout MenuBackgroundImageLayoutOVERRIDE
		{
			get
			{
				return this.rjQL;
			}
			set
			{
				this.ajQ0 = value;
			}
		}

		/// <summary>
		/// Called by LinkOnlineHelp on each read. Returning zero lets the string lookups run, and
		/// throwing sends the getter to its catch fallback.
		/// </summary>
		public delegate BFPublicEnums.LinkTagID HelpLinkTagMethod();
	}
}
