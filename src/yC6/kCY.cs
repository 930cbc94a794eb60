/*
 * Provides a context menu as a layered window whose child windows are BFMenuItem rows; an item can
 * own a sub menu (its EAT()), which links back to its parent through lCf() and that item's F0h.
 * Callers fill a menu with AddItem, AddOrUpdateItem, the separator helpers or
 * SetupCommonTrayMenuItems, then call ShowContextMenuUITHREADONLY, which can wait on a delay
 * timer, lays out the items in SizeAndScaleItems and places the window against a rectangle
 * confined to the monitor. Hiding walks down through child sub menus, or first climbs to the root
 * for a full-hierarchy hide. CheckIfNeedToHide closes the tree when focus moves to an unrelated
 * window. The WndProc overrides turn keys, mouse moves and wheel turns into selection changes, sub
 * menu opening, scrolling and cancelled hides, and base window methods that would bypass this flow
 * are hidden by members that throw.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using ElvoRio;
using static ElvoRio.BFPublicEnums;
#endregion

namespace yC6
{
	public partial class kCY : jI0Q.LayeredWindowBase
	{
		#region Static and Private Variables
		/// <summary>
		/// Wait used before a delayed show runs. The static constructor builds it from 200m, and it
		/// is handed to TIeT.AIeX.Start when ShowContextMenuUITHREADONLY is called with delayShow
		/// true.
		/// </summary>
		private static readonly FS5.cSh delayShowInterval;

		/// <summary>
		/// Wait used before a delayed hide runs. It is built from 600m in the static constructor,
		/// and a mouse move over the menu within that wait cancels the hide.
		/// </summary>
		private static readonly FS5.cSh delayHideInterval;

		/// <summary>
		/// Invoked inside ShowNow before the window is sized. An exception from a handler is logged
		/// and the show goes on.
		/// </summary>
		public UTv.xTF.KEiY D06; //This is the event for before show.
		/// <summary>
		/// Invoked as the last step of HideNow, and only when the menu was visible at that moment.
		/// </summary>
		public UTv.xTF.KEiY F0d; //This is the event for after hide.

		/// <summary>
		/// Item in the parent menu that opens this menu as its sub menu. It is null for a root
		/// menu, and that null is how the hiding, placement and key code tell a root from a sub
		/// menu.
		/// </summary>
		private MenuControls.BFMenuItem parentItem;
		/// <summary>
		/// Unscaled cap on the text column width. SizeAndScaleItems scales it with qIuI, limits the
		/// widest measured text to it, and flags each longer item through cAv(true).
		/// </summary>
		private int maxTextWidth;
		/// <summary>
		/// Restarted with StartWithReset each time HideNow really hides the menu, so it measures
		/// time since the last hide.
		/// </summary>
		private readonly pI31.fI3k lastHiddenTimer;
		/// <summary>
		/// Created on demand by ShowToolTipForItemIfNeededUITHREADONLY, replaced when NIuB()
		/// reports true, and disposed and cleared in DisposeWorker.
		/// </summary>
		private IIeC.ToolTipWindow toolTip;
		/// <summary>
		/// Non-null while a delayed show is pending. While it is set, further delayed show requests
		/// do not start another timer.
		/// </summary>
		private TIeT.AIeX delayShowTimer;
		/// <summary>
		/// Non-null while a delayed hide is pending. WndProcMouseMove stops it and sets it to null,
		/// which cancels that hide.
		/// </summary>
		private TIeT.AIeX delayHideTimer;
		/// <summary>
		/// Side chosen by PlaceNextToRectangle when this menu was last placed. Child menus read it
		/// so that a chain of sub menus keeps opening in the same direction.
		/// </summary>
		private kCY.TEZv drawnSide;
		/// <summary>
		/// Child sub menu currently shown from this menu. A child's ShowNow sets it and hides any
		/// other child held here, and a child's HideNow clears it only while it still points to
		/// that child.
		/// </summary>
		private kCY visibleSubMenu;
		private bool showToolTips;
		/// <summary>
		/// Restarted after every show request and every layout. TimerCheckCloseCallback stops it
		/// once the menu is no longer visible.
		/// </summary>
		private TIpU.wIp2 closeCheckTimer;
		/// <summary>
		/// Regular font. SizeAndScaleItems disposes and rebuilds it on every layout so that it
		/// matches the current monitor scale.
		/// </summary>
		public TmU.Am2 I0Q;
		/// <summary>
		/// Bold font, rebuilt together with I0Q. It is the font used to measure every item's text,
		/// so widths suit the bold rendering.
		/// </summary>
		public TmU.Am2 K0L;
		/// <summary>
		/// Child window created on the first draw and kept sized to cover the whole menu on every
		/// draw.
		/// </summary>
		private b0C.SelectionBorderWindow dropShadow;
		/// <summary>
		/// Shown only while the first shown item sits below the top border, which means the list
		/// has been scrolled.
		/// </summary>
		private RAo.rAx topScrollIndicator; //the top
		/// <summary>
		/// Shown only while the last shown item's bottom does not meet the bottom border.
		/// </summary>
		private RAo.rAx bottomScrollIndicator; //the bottom
		#endregion

		#region Classes
		/// <summary>
		/// Callback types that receive the item involved. AddItem uses EEZQ for clicks and
		/// hover-button clicks, hEZL for mouse enter and DEZ4 for mouse leave.
		/// </summary>
		public delegate void EEZQ(MenuControls.BFMenuItem menuItem);
		public delegate void hEZL(MenuControls.BFMenuItem menuItem);
		public delegate void DEZ4(MenuControls.BFMenuItem menuItem);

		/// <summary>
		/// Working state for side placement, passed by ref to PlaceOnLeftSide and PlaceOnRightSide.
		/// Because this is a struct, the ref is what lets their changes to rectBoundsNew reach
		/// PlaceNextToRectangle. Each attempt moves X and Y even when it fails, so later steps set
		/// both again before using them.
		/// </summary>
		private struct PlacementContext
		{
			public BFRectangle rectBoundsNew;
			public BFRectangle rectToOpenAround;
			public BFRectangle rectConfine;
			public int gapScaled;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Convenience overload that fills in all nine menu texts from InH5.AnHh.KnQX lookups, with
		/// bfData.MIBA() appended to the restart text, and forwards everything to the full
		/// overload.
		/// </summary>
		public void SetupCommonTrayMenuItems(zIfU.BFData bfData, tImq.FIma? productLogoIconOverrideCANBENULL, BFPublicEnums.LinkTagID linkCompare, BFPublicEnums.LinkTagID linkPurchase, BFPublicEnums.LinkTagID linkHelp, UTv.xTF.KEiY methodEnterLicenseKey, UTv.xTF.KEiY methodSettings, UTv.xTF.KEiY methodAbout, wIdH.VIdr.LanguageSelectedHandler methodLanguageChangedExtra, out MenuControls.BFMenuItem mniSettings)
		{
			SetupCommonTrayMenuItems(bfData, productLogoIconOverrideCANBENULL, linkCompare, linkPurchase, linkHelp, methodEnterLicenseKey, methodSettings, methodAbout, methodLanguageChangedExtra, InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -86520700 ^ BnLs.inLf.pn4Q.Vn44), InH5.AnHh.KnQX(~1022739090 ^ -214514955 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(1585541603 ^ 724271056 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -1898279159 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -1537457862 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(855390465 ^ 1157227405 ^ BnLs.inLf.pn4Q.KnWT) + bfData.MIBA(), InH5.AnHh.KnQX(1988732321 << 6 ^ -2122654306 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(181262066 >> 3 ^ 1368172643 ^ BnLs.inLf.pn4Q.UnWX), InH5.AnHh.KnQX(181262066 >> 3 ^ 2055203897 ^ BnLs.inLf.pn4Q.WnLy), out mniSettings);
		}

		/// <summary>
		/// Rebuilds the standard tray entries around whatever the caller has added. It removes the
		/// items flagged by l0M(), puts a non-selectable title at index 0, and then appends the
		/// license, settings, language, restart, help, about and exit entries in that order. Each
		/// entry depends on s6w.q61.IsAllowed, product checks and non-null callbacks. mniSettings
		/// returns the created Settings item, or null when Settings is not allowed, methodSettings
		/// is null or an exception happens.
		/// </summary>
		public void SetupCommonTrayMenuItems(zIfU.BFData bfData, tImq.FIma? productLogoIconOverrideCANBENULL, BFPublicEnums.LinkTagID linkCompare, BFPublicEnums.LinkTagID linkPurchase, BFPublicEnums.LinkTagID linkHelp, UTv.xTF.KEiY methodEnterLicenseKey, UTv.xTF.KEiY methodSettings, UTv.xTF.KEiY methodAbout, wIdH.VIdr.LanguageSelectedHandler methodLanguageChangedExtra, string textFreeVsPro, string textBuyLicenseKey, string textEnterLicenseKey, string textSettings, string textLanguage, string textRestartApp, string textHelp, string textAbout, string textExit, out MenuControls.BFMenuItem mniSettings)
		{
			try
			{
				// Items are collected first and removed in a second loop, so the child collection
				// is not changed while BI0D is being enumerated.
				List<MenuControls.BFMenuItem> itemsToRemove = new();
				foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
				{
					if (item.l0M())
					{
						itemsToRemove.Add(item);
					}
				}
				foreach (MenuControls.BFMenuItem item in itemsToRemove)
				{
					RemoveAndCloseItem(item);
				}

				// Counted after the removal, so it only reflects items that stay. For example,
				// with three caller items left, the title goes to index 0, a separator to index 1,
				// and the caller items move to indexes 2 to 4.
				bool addSeparator = this.MI04<MenuControls.BFMenuItem>() > 0;
				MenuControls.BFMenuItem titleItem;
				// An explicit logo overrides the product image from bfData.AIBU(); the title text
				// is always bfData.SIBf().
				if (productLogoIconOverrideCANBENULL == null)
				{
					titleItem = CreateItem(bfData.SIBf(), bfData.AIBU(), false, null); //This is the application name at the top.
				}
				else
				{
					titleItem = CreateItem(bfData.SIBf(), productLogoIconOverrideCANBENULL, false, null); //This is the application name at the top.
				}

				// Makes the title row non-selectable. AddOrUpdateItem uses oAj to apply
				// isSelectable, so keyboard navigation skips this row.
				titleItem.oAj(false);
				InsertItem(0, titleItem); //Insert at the top (first).
				if (addSeparator)
				{
					InsertItem(1, CreateSeparator());
				}

				// Permission flags, read once and reused below. The empty strings fill the
				// optional second and third keys.
				bool allowSettings = s6w.q61.IsAllowed(bfData, InH5.AnHh.KnQX(-230138159 ^ -280882050 ^ BnLs.inLf.pn4Q.HnLV), "", "");
				bool allowLanguages = s6w.q61.IsAllowed(bfData, InH5.AnHh.KnQX(545061979 ^ 1126091157 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(-93504250 ^ -749254518 ^ BnLs.inLf.pn4Q.Tn48), "");
				bool allowLicense = s6w.q61.IsAllowed(bfData, InH5.AnHh.KnQX(681608544 >> 1 ^ 1523328110 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(681608544 >> 1 ^ 507000338 ^ BnLs.inLf.pn4Q.RnLG), "");
				bool allowExit = s6w.q61.IsAllowed(bfData, InH5.AnHh.KnQX(1249952090 ^ 1409447561 ^ BnLs.inLf.pn4Q.xnW0), "", "");

				// & binds tighter than &&, so this reads as (allowSettings & allowLicense) and
				// then the product checks. The whole license block, including its leading
				// separator, is skipped unless all four pass.
				if (allowSettings & allowLicense && mINw.rIN1.eINz(bfData.ProductID) && !bfData.pIKE())
				{
					AddItem(CreateSeparator()); //Separator

					// When wIf7() equals Jd3.AppConstants.jdy, only Enter License Key is added and
					// the Free vs Pro and Buy entries are left out.
					if (bfData.wIf7() != Jd3.AppConstants.jdy)
					{
						// A NONE link is logged as a failure instead of adding an entry that has
						// nowhere to go. The same pattern guards the purchase and help links.
						if (linkCompare != ElvoRio.BFPublicEnums.LinkTagID.NONE)
						{
							// The true argument marks the entry as pro-only. The click opens the
							// link through SafeOpenUrl with the captured bfData and link tag.
							AddItem(CreateItem(textFreeVsPro, EIkN.lIkR.yEzE.qEzn(), true, () => { uIt5.WIth.SafeOpenUrl(bfData, linkCompare); })); //Free vs Pro
						}
						else
						{
							dITI.wITl.VITc(InH5.AnHh.KnQX(-476038363 ^ -585468399 ^ BnLs.inLf.pn4Q.Gn4D), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1273165241 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(-185926398 ^ -570806641 ^ BnLs.inLf.pn4Q.jn4w), 116);
						}

						if (linkPurchase != ElvoRio.BFPublicEnums.LinkTagID.NONE)
						{
							AddItem(CreateItem(textBuyLicenseKey, EIkN.lIkR.VEPp.LEPe(), true, () => { uIt5.WIth.SafeOpenUrl(bfData, linkPurchase); })); //Buy License Key
						}
						else
						{
							dITI.wITl.VITc(InH5.AnHh.KnQX(-1038437996 ^ -232475438 ^ BnLs.inLf.pn4Q.Un4d), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1249952090 ^ 1409447625 ^ BnLs.inLf.pn4Q.xnW0), InH5.AnHh.KnQX(1163787770 << 6 ^ 1610404159 ^ BnLs.inLf.pn4Q.NnL8), 126);
						}
					}

					AddItem(CreateItem(textEnterLicenseKey, EIkN.lIkR.VEPp.LEPe(), true, methodEnterLicenseKey)); //Enter License Key
				}

				bool needSeparator = false;
				// Added whether or not the license block ran. needSeparator only records whether
				// any entry between here and Exit was added.
				AddItem(CreateSeparator()); //Separator

				// Assigned before any branch so the out parameter has a value on every path that
				// does not throw.
				mniSettings = null;
				if (allowSettings && methodSettings != null)
				{
					needSeparator = true;
					mniSettings = CreateItem(textSettings, EIkN.lIkR.JEza.kEzq(), false, methodSettings); //Settings
					AddItem(mniSettings);
				}

				// The language sub menu is built only when at least two languages are loaded; with
				// a single language there would be nothing to choose.
				if (allowSettings & allowLanguages && mINw.rIN1.FING(bfData.ProductID) && bfData.bIs1().Languages.Count > 1) //don't show if only 1 language
				{
					needSeparator = true;
					MenuControls.BFMenuItem mniLanguage = CreateItem(textLanguage, EIkN.lIkR.PEPk.lEP1(), false, null);
					// Creates a fresh kCY as this item's sub menu through nA2. The language items
					// below are created with mniLanguage.EAT() as their owner and added to it.
					mniLanguage.nA2(new kCY(bfData, InH5.AnHh.KnQX(-1903482288 ^ -1061705858 ^ BnLs.inLf.pn4Q.TnWW)));

					foreach (vI6q.LanguageFile language in bfData.bIs1().Languages) //Languages!
					{
						// Each language remembers its previous menu item in MIdY. That item is
						// closed first, so rebuilding the tray menu does not leave old item
						// windows behind.
						language.MIdY?.CloseWindow(5000u, InH5.AnHh.KnQX(-997252079 << 5 ^ -683949281 ^ BnLs.inLf.pn4Q.Yn4U));

						// Languages with fI6o equal to zero get no entry. Their old item has
						// already been closed above.
						if (language.fI6o == 0)
						{
							continue;
						}

						string languageText = language.AI6P;
						// The two names are compared ignoring case. When they differ, the entry
						// shows AI6P followed by SI6b wrapped in the two looked-up texts; when
						// they match, AI6P alone is shown.
						if (!qMW.QM4.EqualsOrdinalIgnoreCase(language.AI6P, new string[] { language.SI6b }))
						{
							languageText = string.Concat(language.AI6P, InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 10911510 ^ BnLs.inLf.pn4Q.Wn4R), language.SI6b, InH5.AnHh.KnQX(-1903482288 ^ -1338792534 ^ BnLs.inLf.pn4Q.Gn4D));
						}

						language.MIdY = new MenuControls.BFMenuItem(mniLanguage.EAT(), MenuControls.BFMenuItem.tEZW.Normal, languageText, language.GIdc, null, null, null, true, false, false, false, null, null, null, null);
						// The entry is checked when its wI6z matches the current language from
						// yId9(), ignoring case.
						language.MIdY.MAd(qMW.QM4.EqualsOrdinalIgnoreCase(bfData.bIs1().yId9(), new string[] { language.wI6z }));
						language.MIdY.QIuJ(language);
						// The new handler is combined with whatever xAH() already holds, not put
						// in its place. Clicking the language that is already current returns
						// early, so neither the language switch nor methodLanguageChangedExtra
						// runs.
						language.MIdY.dAQ(language.MIdY.xAH() + new kCY.EEZQ((menuItem) =>
						{
							if (qMW.QM4.EqualsOrdinalIgnoreCase(bfData.bIs1().yId9(), new string[] { language.wI6z }))
							{
								return;
							}

							bfData.bIs1().SetCurrentLanguageUITHREADONLY(bfData, language.wI6z, false, true, true);

							methodLanguageChangedExtra?.Invoke(language);
						}));
						mniLanguage.EAT().AddItem(language.MIdY);
					}
					AddItem(mniLanguage);
				}

				if (allowExit)
				{
					// Restart and Exit both call ExitApplicationSAFE; Restart passes
					// OEpT.RestartApp and Exit passes OEpT.None. Restart does not set
					// needSeparator.
					AddItem(CreateItem(textRestartApp, EIkN.lIkR.xEz4.TEzW(), false, () => { bfData.ExitApplicationSAFE(InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 759807339 ^ BnLs.inLf.pn4Q.bnLO), zIfU.BFData.OEpT.RestartApp, "", false, true); })); //Restart
				}

				// Help depends only on the product check and the link, not on allowSettings.
				if (mINw.rIN1.FING(bfData.ProductID))
				{
					if (linkHelp != ElvoRio.BFPublicEnums.LinkTagID.NONE)
					{
						needSeparator = true;
						AddItem(CreateItem(textHelp, EIkN.lIkR.VEGN.gEGf(), false, () => { uIt5.WIth.SafeOpenUrl(bfData, linkHelp); })); //Help
					}
					else
					{
						dITI.wITl.VITc(InH5.AnHh.KnQX(-1491047622 ^ -1348222417 ^ BnLs.inLf.pn4Q.NnL8), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-1843635351 ^ 43531036 ^ BnLs.inLf.pn4Q.anLK), InH5.AnHh.KnQX(1647785640 << 5 ^ 847240486 ^ BnLs.inLf.pn4Q.tnLM), 198);
					}
				}

				if (allowSettings && (methodAbout != null))
				{
					needSeparator = true;
					AddItem(CreateItem(textAbout, EIkN.lIkR.hEP6.cEPd(), false, methodAbout)); //About
				}

				if (allowExit)
				{
					// The separator before Exit appears only when Settings, Language, Help or
					// About was added. For example, with only Restart present, Exit directly
					// follows it.
					if (needSeparator)
					{
						AddItem(CreateSeparator()); //Separator
					}
					AddItem(CreateItem(textExit, EIkN.lIkR.JEoy.dEom(), false, () => { bfData.ExitApplicationSAFE(InH5.AnHh.KnQX(1647785640 << 5 ^ 509055908 ^ BnLs.inLf.pn4Q.XnLw), zIfU.BFData.OEpT.None, "", false, true); })); //Exit
				}
			}
			catch (System.Exception Error)
			{
				// Any failure is logged and mniSettings is set back to null. Items added before
				// the failure stay in the menu.
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-848854757 ^ -1150895880 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -535795649 ^ BnLs.inLf.pn4Q.bn42), 225);
				mniSettings = null;
			}
		}

		/// <summary>
		/// Builds a selectable Normal item owned by this menu. A non-null callback is wrapped in an
		/// EEZQ that ignores the menuItem argument; a null callback leaves the item with no click
		/// handler. Every item made here is marked with m0Z(true).
		/// </summary>
		private MenuControls.BFMenuItem CreateItem(string text, tImq.FIma image, bool isProOnly, UTv.xTF.KEiY? methodCallbackClick)
		{
			MenuControls.BFMenuItem item;

			if (methodCallbackClick is not null)
			{
				item = new(this, MenuControls.BFMenuItem.tEZW.Normal, text, image, new kCY.EEZQ((menuItem) =>
				{
					methodCallbackClick();
				}), null, null, true, false, isProOnly, false, null, null, null, null);
			}
			else
			{
				item = new(this, MenuControls.BFMenuItem.tEZW.Normal, text, image, null, null, null, true, false, isProOnly, false, null, null, null, null);
			}
			item.m0Z(true);
			return item;
		}

		private MenuControls.BFMenuItem CreateSeparator()
		{
			// Passes true in the isSelectable position, where PCu and UCD pass false.
			MenuControls.BFMenuItem item = new(this, MenuControls.BFMenuItem.tEZW.SeparatorNoText, "", null, null, null, null, true, false, false, false, null, null, null, null);
			item.m0Z(true);
			return item;
		}

		/// <summary>
		/// Get or sets value only (dumb)! 
		/// </summary>
		public MenuControls.BFMenuItem? lCf()
		{
			// Null means this is a root menu.
			return parentItem;
		}
		internal void uCs(MenuControls.BFMenuItem? item)
		{
			// Sets the parent item. Nothing else changes when it is set.
			parentItem = item;
		}
		public int xCK()
		{
			// Raw value; SizeAndScaleItems applies the monitor scale through qIuI.
			return maxTextWidth;
		}
		public void qCO(int value)
		{
			maxTextWidth = value;
		}
		/// <summary>
		/// Read-only access to the timer restarted in HideNow.
		/// </summary>
		public pI31.fI3k TimerLastHidden
		{
			get
			{
				return lastHiddenTimer;
			}
		}
		private IIeC.ToolTipWindow? GetToolTip()
		{
			return toolTip;
		}
		private void SetToolTip(IIeC.ToolTipWindow? value)
		{
			toolTip = value;
		}
		/// <summary>
		/// Get or sets value only (dumb)! 
		/// </summary>
		internal TIeT.AIeX TimerDelayShow
		{
			get
			{
				// Non-null means a delayed show is still waiting; ShowContextMenuUITHREADONLY
				// checks this before starting another.
				return delayShowTimer;
			}
			set
			{
				delayShowTimer = value;
			}
		}
		/// <summary>
		/// Get or sets value only (dumb)! 
		/// </summary>
		internal TIeT.AIeX? DCZ()
		{
			// Non-null means a delayed hide is still waiting.
			return delayHideTimer;
		}
		internal void JCy(TIeT.AIeX? timer)
		{
			delayHideTimer = timer;
		}
		/// <summary>
		/// Determines which side the context menu was drawn on.
		/// </summary>
		internal TEZv TCk()
		{
			// Read by child menus in PlaceNextToRectangle to pick the side they try first.
			return drawnSide;
		}
		internal void WC1(TEZv side)
		{
			drawnSide = side;
		}
		/// <summary>
		/// Determines which context menu (sub menu) is visible.
		/// </summary>
		internal kCY aCp()
		{
			// Can be null; CheckIfNeedToHide starts its walk down the open chain from here.
			return visibleSubMenu;
		}
		internal void NCe(kCY subMenu)
		{
			visibleSubMenu = subMenu;
		}
		public bool ECq()
		{
			// When false, ShowToolTipForItemIfNeededUITHREADONLY returns at once.
			return showToolTips;
		}
		public void DCV(bool value)
		{
			showToolTips = value;
		}
		/// <summary>
		/// Height of the padding used for the items.
		/// </summary>
		internal int HC8()
		{
			// Six units scaled for this window's monitor through YIBH().IUE. It is used above and
			// below an item's content and between the columns of the width formula.
			return zIfU.BFData.YIBH().IUE(IIuA(), 6, true);
		}
		internal int PCo()
		{
			// Sixteen units scaled the same way; it is the inner content height of an item and a
			// fixed column width in the layout.
			return zIfU.BFData.YIBH().IUE(IIuA(), 16, true);
		}
		/// <summary>
		/// Full height of an item.
		/// </summary>
		internal int lCP()
		{
			// For example, at a scale where HC8() is 6 and PCo() is 16, an item is 6 + 16 + 6 = 28
			// tall. Separators use RCz() * 3 instead.
			return HC8() + PCo() + HC8();
		}
		/// <summary>
		/// Width and Height of the gap (padding) between the Context menu and the items to click on.
		/// </summary>
		internal int RCz()
		{
			// One unit scaled. It is the border around the item area and sets the separator
			// height, which is three times this value.
			return zIfU.BFData.YIBH().IUE(IIuA(), 1, true);
		}
		#endregion

		#region Over Ride
		/// <summary>
		/// The attribute makes calls through a kCY reference a compile error, and a runtime call
		/// throws. Because the member is declared with new rather than override, a call through a
		/// jI0Q.LayeredWindowBase reference still reaches the base method.
		/// </summary>
		[Obsolete("Use ShowContextMenuUITHREADONLY.", true)]
		public new bool ShowWindow(bool allowActivate)
		{
			throw new System.Exception(InH5.AnHh.KnQX(-1064210425 ^ -1544339453 ^ BnLs.inLf.pn4Q.LnLm));
		}
		[Obsolete("Use ShowContextMenuUITHREADONLY.", true)]
		public new void GCT()
		{
			throw new System.Exception(InH5.AnHh.KnQX(-848854757 ^ -704421670 ^ BnLs.inLf.pn4Q.qnWE));
		}

		[Obsolete("Use HideContextMenuUITHREADONLY.", true)]
		public new void HideWindow(bool forceHideEvenIfNotVisible = false)
		{
			throw new System.Exception(InH5.AnHh.KnQX(-1286345664 >> 1 ^ -646958888 ^ BnLs.inLf.pn4Q.FnWl));
		}

		[Obsolete("Use AddItem.", true)]
		public new jI0Q.LayeredWindowBase? LC2(jI0Q.LayeredWindowBase? childWindow, bool value = true)
		{
			throw new System.Exception(InH5.AnHh.KnQX(-1031070423 ^ -955596222 ^ BnLs.inLf.pn4Q.LnL5));
		}

		[Obsolete("Use RemoveItem.", true)]
		public new void cCU(int index, jI0Q.LayeredWindowBase? childWindow)
		{
			throw new System.Exception(InH5.AnHh.KnQX(-645596526 ^ -651489068 ^ BnLs.inLf.pn4Q.anLi));
		}

		[Obsolete("Use RemoveItem.", true)]
		public new void RemoveAndCloseAllChildWindows()
		{
			throw new System.Exception(InH5.AnHh.KnQX(-1387356864 ^ -1050256217 ^ BnLs.inLf.pn4Q.Pn4q));
		}

		[Obsolete("Use RemoveItem.", true)]
		public new void WCS(jI0Q.LayeredWindowBase childWindow)
		{
			throw new System.Exception(InH5.AnHh.KnQX(-1903482288 ^ -2130104449 ^ BnLs.inLf.pn4Q.Fn4V));
		}

		[Obsolete("Use RemoveItem.", true)]
		public new void QCg()
		{
			throw new System.Exception(InH5.AnHh.KnQX(263086578 ^ 96764062 ^ BnLs.inLf.pn4Q.RnLG));
		}

		[Obsolete("Use RemoveItem.", true)]
		public new void hCF(jI0Q.LayeredWindowBase childWindow)
		{
			throw new System.Exception(InH5.AnHh.KnQX(-706711971 ^ -1894875275 ^ BnLs.inLf.pn4Q.enWF));
		}

		/// <summary>
		/// Both accessors throw. As with the other hidden members, a base-typed reference still
		/// reaches the base property.
		/// </summary>
		[Obsolete("Don't use this!", true)]
		public new bool IsEnabled
		{
			get
			{
				throw new System.Exception(InH5.AnHh.KnQX(-653108458 ^ -405971931 ^ BnLs.inLf.pn4Q.Sn4H));
			}
			set
			{
				throw new System.Exception(InH5.AnHh.KnQX(-276942087 ^ -1697201540 ^ BnLs.inLf.pn4Q.RnLJ));
			}
		}

		/// <summary>
		/// The only route from this class to the base ShowWindow, since the public ShowWindow here
		/// throws.
		/// </summary>
		private bool ShowWindowBase(bool allowActivate)
		{
			return base.ShowWindow(allowActivate);
		}

		/// <summary>
		/// The only route to the base HideWindow, used by HideNow.
		/// </summary>
		private void HideWindowBase(bool forceHideEvenIfNotVisible = false)
		{
			base.HideWindow(forceHideEvenIfNotVisible);
		}
		#endregion

		#region Private Worker Methods
		/// <summary>
		/// Polls only while the menu is visible and stops its own timer otherwise, so a hidden menu
		/// is not checked again until the next show restarts it.
		/// </summary>
		private void TimerCheckCloseCallback()
		{
			try
			{
				if (IsVisible)
				{
					CheckIfNeedToHide();
				}
				else
				{
					closeCheckTimer?.Stop();
				}
			}
			catch (Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1648587321 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(693565282 ^ 1665064600 ^ BnLs.inLf.pn4Q.An4g), 176);
			}
		}
		/// <summary>
		/// Stops both delay timers and clears them so a pending show or hide cannot run on a
		/// disposed menu. It then disposes the close-check timer and both fonts, closes the shadow
		/// and indicator child windows with a zero wait, and disposes the tool tip.
		/// base.DisposeWorker runs on the normal path and also after a logged exception.
		/// </summary>
		protected override OverrideReturnValue DisposeWorker()
		{
			try
			{
				TimerDelayShow?.Stop();
				TimerDelayShow = null;

				DCZ()?.Stop();
				JCy(null);

				STD.DTu.Dispose(ref closeCheckTimer);
				STD.DTu.Dispose(ref I0Q);
				STD.DTu.Dispose(ref K0L);

				// Each child window field is read once into a local and then tested, so the call
				// uses the same reference that was tested.
				var needDispose = dropShadow;
				if (needDispose is not null)
				{
					needDispose.CloseWindow(0u, InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 707974762 ^ BnLs.inLf.pn4Q.Pn46));
				}

				var needDispose2 = topScrollIndicator;
				if (needDispose2 is not null)
				{
					needDispose2.CloseWindow(0u, InH5.AnHh.KnQX(1771785018 ^ 1464094363 ^ BnLs.inLf.pn4Q.Sn4H));
				}

				var needDispose3 = bottomScrollIndicator;
				if (needDispose3 is not null)
				{
					needDispose3.CloseWindow(0u, InH5.AnHh.KnQX(50030686 ^ 568993418 ^ BnLs.inLf.pn4Q.Pn46));
				}

				STD.DTu.DisposeNeedSetNull(GetToolTip());
				SetToolTip(null);
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-476038363 ^ -1186060099 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(-246794088 ^ -272070431 ^ BnLs.inLf.pn4Q.xnW0), 205);
				return base.DisposeWorker();
			}
			return base.DisposeWorker();
		}
		#endregion

		#region Auto Close and Cleanup
		/// <summary>
		/// Keeps the menu open while the foreground window is this menu, while GIDv() is true for
		/// this menu, or while GIDv() is true for any sub menu on the open chain. A foreground
		/// window whose class name starts with either looked-up prefix hides the tree only from the
		/// root, and only when that window is not one of its sub menus. Any other foreground window
		/// hides the whole hierarchy.
		/// </summary>
		private void CheckIfNeedToHide()
		{
			try
			{
				nint foregroundWindow = HIo5.gIoh.GetForegroundWindow(true);
				if (foregroundWindow == fIuq())
				{
					return;
				}

				if (GIDv())
				{
					return;
				}

				// Walks down the open chain: the visible sub menu, then the sub menu of each
				// level's selected item. The walk ends at a level with no selected item or no sub
				// menu.
				kCY? subMenu = aCp();
				while (subMenu is not null)
				{
					if (subMenu.GIDv())
					{
						return;
					}
					subMenu = subMenu.GetSelectedItem()?.EAT();
				}

				string windowClassName = HIo5.gIoh.DIoZ(foregroundWindow);
				if (qMW.QM4.StartsWithOrdinalIgnoreCase(windowClassName, new string[] { InH5.AnHh.KnQX(-603801112 ^ -1451724898 ^ BnLs.inLf.pn4Q.cn4i) }) || qMW.QM4.StartsWithOrdinalIgnoreCase(windowClassName, new string[] { InH5.AnHh.KnQX(~-966571984 ^ 1668457545 ^ BnLs.inLf.pn4Q.enWF) }))
				{
					// A sub menu takes no action here and leaves the decision to the root. The
					// root hides only when the foreground window is none of its sub menus; its own
					// handle was already compared above.
					if (lCf() == null && IsWindowInSubMenus(this, foregroundWindow) == false) //Hierarchy includes self.
					{
						dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(-1903482288 ^ -124848238 ^ BnLs.inLf.pn4Q.KnWT), WICk, InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 27275993 ^ BnLs.inLf.pn4Q.NnL8)), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-246794088 ^ -702424179 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(545061979 ^ 991435812 ^ BnLs.inLf.pn4Q.qnWE), 243);
						HideContextMenuFullHierarchyUITHREADONLY(false, string.Concat(InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 939508149 ^ BnLs.inLf.pn4Q.Sn4H), WICk, InH5.AnHh.KnQX(590266369 ^ 944382504 ^ BnLs.inLf.pn4Q.qnWE), HIo5.gIoh.vIoM(foregroundWindow, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)));
					}
					// Return even when nothing was hidden, so these windows never reach the
					// unconditional hide below.
					return;
				}

				dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(~2087252623 ^ -2093423250 ^ BnLs.inLf.pn4Q.anLi), WICk, InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1961036116 ^ BnLs.inLf.pn4Q.anLK)), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(725043382 << 2 ^ -1584124800 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -2048444488 ^ BnLs.inLf.pn4Q.VnWg), 233);
				// Hides from the root down, whatever this menu's depth, so every level closes
				// together.
				HideContextMenuFullHierarchyUITHREADONLY(false, string.Concat(InH5.AnHh.KnQX(-246794088 ^ -435777165 ^ BnLs.inLf.pn4Q.fn4x), WICk, InH5.AnHh.KnQX(~1698837438 ^ -1283117069 ^ BnLs.inLf.pn4Q.Tn48), HIo5.gIoh.vIoM(foregroundWindow, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)));
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1387356864 ^ -789552761 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(1717301895 >> 3 ^ 1022721302 ^ BnLs.inLf.pn4Q.Un4d), 257);
			}
		}

		/// <summary>
		/// Depth-first search over every item's sub menu, visible or not, comparing each sub menu's
		/// fIuq() handle with windowHandle. The menu passed in is not itself compared. Returns true
		/// at the first match.
		/// </summary>
		private bool IsWindowInSubMenus(kCY menu, nint windowHandle)
		{
			//Recursive (no need for Closures since we pass the variables in, not out).
			//Find a contextMenu.subMenu, to match windowHandle against, if not found, then continue on child subMenus also.

			foreach (MenuControls.BFMenuItem item in menu.BI0D<MenuControls.BFMenuItem>())
			{
				if (item.EAT() is not null)
				{
					if ((item.EAT().fIuq() == windowHandle) || (IsWindowInSubMenus(item.EAT(), windowHandle) == true))
					{
						return true;
					}
				}
			}
			return false;
		}
		#endregion

		#region Show and Position The Context Menu
		/// <summary>
		/// Shows the Context Menu At The Current Mouse Cursor Position.
		/// </summary>
		/// <param name="pointOverride">Sets the position that the context menu is supposed to appear. It not supplied the mouse position is used instead.</param>
		public void ShowContextMenuForMouseCursorUITHREADONLY(bool delayShow, BFPoint? pointOverride = null, IEZr positionMode = IEZr.NextToRectangle, cEZH animationMode = cEZH.None, bool focusAfterShow = true)
		{
			try
			{
				if (pointOverride.HasValue)
				{
					ShowContextMenuUITHREADONLY(delayShow, new BFRectangle(pointOverride.Value.X, pointOverride.Value.Y, 1, 1), null, positionMode, animationMode, focusAfterShow);
				}
				else
				{
					BFPoint resMPoint = WFT.nFX.vFH(true);
					ShowContextMenuUITHREADONLY(delayShow, new BFRectangle(resMPoint.X, resMPoint.Y, 1, 1), null, positionMode, animationMode, focusAfterShow);
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(27544828 ^ 237389083 ^ BnLs.inLf.pn4Q.Fn4V), InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -7485458 ^ BnLs.inLf.pn4Q.An4B), 310);
			}
		}

		/// <summary>
		/// Shows the Context Menu Around A Given Rectangle.
		/// </summary>
		/// <param name="delayShow">True - will delay it showing AND sizing/positioning itself.</param>
		/// <param name="positionMode">Automatically flips windows if there is not enough room, this just picks the first option tested.</param>
		public void ShowContextMenuUITHREADONLY(bool delayShow, BFRectangle rectToOpenAround, kCY? nativeContextMenuToCloseSubMenus, IEZr positionMode = IEZr.NextToRectangle, cEZH animationMode = cEZH.None, bool focusAfterShow = true)
		{
			// Fixed order: close the other menu's sub menus, raise D06, move to a 1x1 anchor, lay
			// out, show or hide each item, register with the parent, show the window with or
			// without sliding, then focus.
			void ShowNow()
			{
				if (nativeContextMenuToCloseSubMenus is not null)
				{
					foreach (MenuControls.BFMenuItem item in nativeContextMenuToCloseSubMenus.BI0D<MenuControls.BFMenuItem>())
					{
						item.EAT()?.HideContextMenuThisOnlyAndChildrenUITHREADONLY(false, InH5.AnHh.KnQX(-335452966 ^ -225864377 ^ BnLs.inLf.pn4Q.xnW0));
					}
				}

				try
				{
					D06?.Invoke();
				}
				catch (System.Exception Error)
				{
					dITI.wITl.VITc(InH5.AnHh.KnQX(2039977383 ^ 1660499198 ^ BnLs.inLf.pn4Q.qnWE), Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1987630759 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(1481407671 ^ 1980391485 ^ BnLs.inLf.pn4Q.bn42), 341);
				}

				// The window is first moved to a 1x1 rectangle at the anchor because
				// SizeAndScaleItems picks the monitor from the current Bounds. Without this step,
				// a menu last shown on another monitor would be scaled for that monitor.
				Bounds = new BFRectangle(rectToOpenAround.X, rectToOpenAround.Y, 1, 1);
				SizeAndScaleItems(rectToOpenAround, positionMode);

				// Only items whose S0o() is true are shown; the others are force-hidden, and the
				// layout gives them no space.
				foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
				{
					if (item.S0o())
					{
						item.ShowWindow(false);
					}
					else
					{
						item.HideWindow(true);
					}
				}

				kCY? parentMenu = lCf()?.F0h;
				if (parentMenu is not null)
				{
					// Only one sub menu per parent stays open: a different sibling that is still
					// visible is hidden before this menu registers itself as the parent's visible
					// sub menu.
					if (parentMenu.aCp() is not null && parentMenu.aCp() != this)
					{
						parentMenu.aCp().HideContextMenuThisOnlyAndChildrenUITHREADONLY(false, InH5.AnHh.KnQX(1178697754 ^ 809774932 ^ BnLs.inLf.pn4Q.KnWT));
					}
					parentMenu.NCe(this);
				}

				// Sliding starts 25 scaled units away from the final position, on the side
				// opposite to the motion, and animates to the computed bounds. wI0z(0) is called
				// before the start position is set. For example, with SlideUp, a final Y of 500
				// and qIuI(25) equal to 25, the window appears at Y 525 and moves up to 500.
				if (animationMode == cEZH.SlideUp || animationMode == cEZH.SlideDown || animationMode == cEZH.SlideRight || animationMode == cEZH.SlideLeft)
				{
					BFRectangle showFinalBounds = Bounds;
					wI0z(0);
					if (animationMode == cEZH.SlideUp)
					{
						Bounds = new BFRectangle(X, Y + qIuI(25, true), Width, Height);
					}
					else if (animationMode == cEZH.SlideDown)
					{
						Bounds = new BFRectangle(X, Y - qIuI(25, true), Width, Height);
					}
					else if (animationMode == cEZH.SlideRight)
					{
						Bounds = new BFRectangle(X + qIuI(25, true), Y, Width, Height);
					}
					else
					{
						Bounds = new BFRectangle(X - qIuI(25, true), Y, Width, Height);
					}
					ShowWindowBase(focusAfterShow);
					SetWindowValuesAnimated(showFinalBounds, 255, 200, null);
				}
				else
				{
					ShowWindowBase(focusAfterShow);
				}

				if (focusAfterShow)
				{
					HIo5.gIoh.FocusWindow(aIu2, fIuq(), true, InH5.AnHh.KnQX(1114268477 << 6 ^ -281379289 ^ BnLs.inLf.pn4Q.RnLJ), false, false);
				}
			}

			try
			{
				MIun(InH5.AnHh.KnQX(-1213342038 ^ -360021182 ^ BnLs.inLf.pn4Q.Vn44), InH5.AnHh.KnQX(-93504250 ^ -693789987 ^ BnLs.inLf.pn4Q.knWf), 324);

				if (delayShow)
				{
					// The timer reference is kept after the timer starts, so any delayed request
					// that comes in meanwhile skips this branch.
					if (TimerDelayShow == null)
					{
						TimerDelayShow = TIeT.AIeX.Start(aIu2, delayShowInterval, InH5.AnHh.KnQX(27544828 ^ 933891178 ^ BnLs.inLf.pn4Q.znWL), new UTv.xTF.KEiY(ShowNow));
					}
				}
				else
				{
					TimerDelayShow?.Stop();
					TimerDelayShow = null;
					ShowNow();
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1093591618 ^ -779472297 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(-645596526 ^ -1509199562 ^ BnLs.inLf.pn4Q.UnLk), 407);
			}
			finally
			{
				// Runs even after an exception or when only a timer was scheduled, so the close
				// check is polling again after every show request.
				closeCheckTimer?.Start(true);
			}
		}

		/// <summary>
		/// Builds only the fonts that are null, using IIuA() for scale. SizeAndScaleItems disposes
		/// both fonts first, so there they are always rebuilt.
		/// </summary>
		internal void CreateFontsIfNeeded()
		{
			try
			{
				if (I0Q is null)
				{
					I0Q = DmL.NmQ.BuildDefaultFont(IIuA(), true, TmU.Am2.LEyd.Regular, BuildDefaultFontSizePercentEnum.Size_100_Percent, decimal.Zero);
				}
				if (K0L is null)
				{
					K0L = DmL.NmQ.BuildDefaultFont(IIuA(), true, TmU.Am2.LEyd.Bold, BuildDefaultFontSizePercentEnum.Size_100_Percent, decimal.Zero);
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2128409294 ^ 1674846637 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(263086578 ^ 382316567 ^ BnLs.inLf.pn4Q.cnWU), 427);
			}
		}
		/// <summary>
		/// Picks the monitor from the current Bounds and rebuilds the fonts. It measures each item
		/// in the bold font and adds PCo() + 2 * HC8() when both iAA() and CAN() are present. The
		/// widest width, capped at the scaled xCK(), sets the text column, and the shown items are
		/// then stacked from the top. The final window rectangle is positioned by positionMode
		/// inside the monitor rectangle, assigned and redrawn. The close-check timer is restarted
		/// afterwards even if an exception was logged.
		/// </summary>
		private void SizeAndScaleItems(BFRectangle rectToOpenAround, IEZr positionMode)
		{
			try
			{
				aIvs.pIvf monitors = aIu2.NIsy();
				WIu9(monitors.GetMonitor(Bounds.ToSystemDrawingRectangle(), false, BFMonitorNoMatchModeEnum.Primary, BFGetMonitorsSplitsModeEnum.NoSplits));
				STD.DTu.Dispose(ref I0Q);
				STD.DTu.Dispose(ref K0L);
				CreateFontsIfNeeded();

				//Auto resize width
				int textWidth = 0;
				int maxWidth = qIuI(xCK(), true);
				foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
				{
					BFSize textSize = VALLATRO.KYu.rE3p.MeasureStringStatic(item.d0V, K0L, BFSize.MaxSize, true, out _);
					if (item.iAA() is not null && item.CAN() is not null)
					{
						textSize.Width += PCo() + HC8() * 2;
					}
					if (textSize.Width > textWidth)
					{
						textWidth = textSize.Width;
					}
					// Each item learns separately whether its own text is over the cap, even
					// though the column is clamped to the cap below.
					item.cAv(textSize.Width > maxWidth);
				}
				if (textWidth > maxWidth)
				{
					textWidth = maxWidth;
				}

				int itemY = RCz();
				// The same as 6 * HC8() + 2 * PCo() + textWidth. For example, with HC8() 6, PCo()
				// 16 and text 100, the item is 36 + 32 + 100 = 168 wide, and the window is 168 + 2
				// * RCz() = 170.
				int itemWidth = HC8() + PCo() + HC8() + HC8() + textWidth + HC8() + PCo() + HC8();

				// Shown items stack from itemY = RCz() and take their full height. For example,
				// four normal items and one separator at scale one give 1 + 4 * 28 + 3 = 116, and
				// the window height is 116 + 1 = 117.
				foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
				{
					if (item.S0o())
					{
						if (item.R05() == MenuControls.BFMenuItem.tEZW.SeparatorNoText)
						{
							item.Bounds = new BFRectangle(RCz(), itemY, itemWidth, RCz() * 3);
						}
						else
						{
							item.Bounds = new BFRectangle(RCz(), itemY, itemWidth, lCP());
						}
						itemY += item.Bounds.Height;
					}
					else
					{
						// Items that are not shown are parked at the top with half an item's
						// height and do not move itemY.
						item.Bounds = new BFRectangle(RCz(), RCz(), itemWidth, lCP() / 2);
					}
				}
				ResetScrollOffsetValuesDONOTUSE();

				BFRectangle boundsNew = new(X, Y, itemWidth + RCz() * 2, itemY + RCz());
				hIgO.fIgK monitorScale = IIuA();
				// Without a monitor scale, the rectangle stays Empty and the positioning block
				// below is skipped, so the menu keeps its X and Y without any confinement.
				BFRectangle rectConfineToRect = monitorScale != null ? wiC.RiD.Dis(monitorScale.zIvn) : BFRectangle.Empty;

				if (rectConfineToRect != BFRectangle.Empty)
				{
					int gap = qIuI(2, true);
					if (positionMode == IEZr.AboveRectangle)
					{
						// Centres the menu horizontally over the anchor and puts its bottom gap
						// above the anchor's top. For example, with anchor X 400, WidthHalf 50 and
						// menu WidthHalf 85, X becomes 365. ClampToRectangle then keeps the menu
						// on screen.
						boundsNew.Location = new BFPoint(rectToOpenAround.X + rectToOpenAround.WidthHalf - boundsNew.WidthHalf, rectToOpenAround.Top - boundsNew.Height - gap);
						boundsNew = ClampToRectangle(boundsNew, rectConfineToRect, gap);
					}
					else if (positionMode == IEZr.BelowRectangle)
					{
						// Left-aligns the menu under the anchor and trims the height to the space
						// left above the confine bottom. SnapHeightToItems then adjusts it to
						// whole item heights. There is no horizontal clamp in this mode.
						boundsNew.Location = new BFPoint(rectToOpenAround.X, rectToOpenAround.Bottom + gap);
						if (boundsNew.Height > rectConfineToRect.Bottom - boundsNew.Y - gap)
						{
							boundsNew.Height = rectConfineToRect.Bottom - boundsNew.Y - gap;
						}
						boundsNew = SnapHeightToItems(boundsNew, lCP(), RCz());
					}
					else
					{
						// Side placement for the NextToRectangle mode and any other mode. The
						// chosen side is stored so that sub menus of this menu can follow it.
						boundsNew = PlaceNextToRectangle(this, rectToOpenAround, boundsNew, rectConfineToRect, gap, out TEZv newDrawnSide, out _);
						WC1(newDrawnSide);
					}
				}

				Bounds = boundsNew;
				DrawLayeredWindow(InH5.AnHh.KnQX(2047571219 ^ 2047978497 ^ BnLs.inLf.pn4Q.VnWS), true, false, true, true, 0);
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1901625209 >> 3 ^ 1443729976 ^ BnLs.inLf.pn4Q.Xn4b), InH5.AnHh.KnQX(-1436410827 ^ -146453471 ^ BnLs.inLf.pn4Q.Vn44), 517);
			}
			finally
			{
				// Read into a local once, so the field is tested and started through the same
				// reference.
				TIpU.wIp2 NeedRestartTimer = closeCheckTimer;
				if (NeedRestartTimer is not null)
				{
					NeedRestartTimer.Start(true);
				}
			}
		}

		/// <summary>
		/// Converts the height into an item count, including both border gaps, and rebuilds the
		/// height from the whole count that wOB.SOs.AOh returns. For example, height 117, gap 1 and
		/// item height 28 give 119 / 28 = 4.25, and the result is AOh(4.25) * 28 + 2. Separators
		/// are not counted separately.
		/// </summary>
		private static BFRectangle SnapHeightToItems(BFRectangle boundsNew, int itemHeight, int gap)
		{
			decimal itemCount = (decimal)(boundsNew.Height + gap * 2) / (decimal)itemHeight;
			return new BFRectangle(boundsNew.X, boundsNew.Y, boundsNew.Width, wOB.SOs.AOh(itemCount) * itemHeight + gap * 2);
		}

		/// <summary>
		/// A sub menu first tries its parent's side. If that side fails, it stays on that side,
		/// shrunk to fit and clamped. A root menu, or a sub menu whose parent has no side, tries
		/// left then right. If both fail, it opens toward the confine centre and is clamped. The
		/// side chosen is always returned in side, and reason carries a looked-up explanation.
		/// </summary>
		private static BFRectangle PlaceNextToRectangle(kCY menu, BFRectangle rectToOpenAround, BFRectangle boundsNew, BFRectangle rectConfineToRect, int gap, out kCY.TEZv side, out string reason)
		{
			PlacementContext context = default;
			context.rectBoundsNew = boundsNew;
			context.rectToOpenAround = rectToOpenAround;
			context.rectConfine = rectConfineToRect;
			context.gapScaled = gap;

			// The tallest height that still holds whole items. For example, a confine height of
			// 1040 with gap 2, RCz() 1 and lCP() 28 gives floor((1040 - 4 - 2) / 28) = 36 items,
			// so 36 * 28 + 2 = 1010.
			int maxHeight = (int)Math.Floor(((decimal)context.rectConfine.Height - (decimal)context.gapScaled * 2m - (decimal)(menu.RCz() * 2)) / (decimal)menu.lCP()) * menu.lCP() + menu.RCz() * 2;

			// For a root menu, the helpers refuse the side away from the screen centre, so the
			// menu opens inward.
			bool isRootMenu = false;
			TEZv parentSide = TEZv.None;
			if (menu.lCf() != null)
			{
				parentSide = menu.lCf().F0h.TCk();
			}
			else
			{
				isRootMenu = true;
			}

			int maxWidth = context.rectConfine.Width - context.gapScaled * 2;

			if (parentSide == TEZv.Left)
			{
				BFRectangle leftBounds = PlaceOnLeftSide(isRootMenu, out string leftReason, ref context);
				if (leftBounds != BFRectangle.Empty)
				{
					side = TEZv.Left;
					reason = string.Concat(InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 1102736134 ^ BnLs.inLf.pn4Q.hnWd), leftReason);
					return leftBounds;
				}
				// The left attempt has already moved rectBoundsNew, so the size is limited first
				// and then X and Y are set again explicitly before clamping.
				if (context.rectBoundsNew.Width > maxWidth)
				{
					context.rectBoundsNew.Width = maxWidth;
				}
				if (context.rectBoundsNew.Height > maxHeight)
				{
					context.rectBoundsNew.Height = maxHeight;
				}
				context.rectBoundsNew.X = context.rectToOpenAround.Left - context.rectBoundsNew.Width;
				context.rectBoundsNew.Y = context.rectToOpenAround.Y;
				context.rectBoundsNew = ClampToRectangle(context.rectBoundsNew, context.rectConfine, context.gapScaled);
				side = TEZv.Left;
				reason = InH5.AnHh.KnQX(-230138159 ^ -1426893463 ^ BnLs.inLf.pn4Q.XnLw);
				return context.rectBoundsNew;
			}

			if (parentSide == TEZv.Right)
			{
				BFRectangle rightBounds = PlaceOnRightSide(isRootMenu, out string rightReason, ref context);
				if (rightBounds != BFRectangle.Empty)
				{
					side = TEZv.Right;
					reason = string.Concat(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1148796852 ^ BnLs.inLf.pn4Q.rnWv), rightReason);
					return rightBounds;
				}
				if (context.rectBoundsNew.Width > maxWidth)
				{
					context.rectBoundsNew.Width = maxWidth;
				}
				if (context.rectBoundsNew.Height > maxHeight)
				{
					context.rectBoundsNew.Height = maxHeight;
				}
				context.rectBoundsNew.X = context.rectToOpenAround.Right;
				context.rectBoundsNew.Y = context.rectToOpenAround.Y;
				context.rectBoundsNew = ClampToRectangle(context.rectBoundsNew, context.rectConfine, context.gapScaled);
				side = TEZv.Right;
				reason = InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -1032998680 ^ BnLs.inLf.pn4Q.Yn4U);
				return context.rectBoundsNew;
			}

			// With no parent preference, left is tried before right.
			BFRectangle fittedBounds = PlaceOnLeftSide(isRootMenu, out string fitReason, ref context);
			if (fittedBounds != BFRectangle.Empty)
			{
				side = TEZv.Left;
				reason = string.Concat(InH5.AnHh.KnQX(~1698837438 ^ -449688661 ^ BnLs.inLf.pn4Q.UnLk), fitReason);
				return fittedBounds;
			}

			fittedBounds = PlaceOnRightSide(isRootMenu, out fitReason, ref context);
			if (fittedBounds != BFRectangle.Empty)
			{
				side = TEZv.Right;
				reason = string.Concat(InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 629740157 ^ BnLs.inLf.pn4Q.cnWU), fitReason);
				return fittedBounds;
			}

			if (context.rectBoundsNew.Width > maxWidth)
			{
				context.rectBoundsNew.Width = maxWidth;
			}
			if (context.rectBoundsNew.Height > maxHeight)
			{
				context.rectBoundsNew.Height = maxHeight;
			}

			// Opens toward the centre of the confine area. For example, with confine X 0 and width
			// 1920 the centre is 960, so an anchor centred at 300 gets a right-side menu and one
			// centred at 1500 gets a left-side menu.
			if (context.rectToOpenAround.X + context.rectToOpenAround.WidthHalf <= context.rectConfine.X + context.rectConfine.WidthHalf)
			{
				context.rectBoundsNew.X = context.rectToOpenAround.Right;
				context.rectBoundsNew.Y = context.rectToOpenAround.Y;
				context.rectBoundsNew = ClampToRectangle(context.rectBoundsNew, context.rectConfine, context.gapScaled);
				side = TEZv.Right;
				reason = InH5.AnHh.KnQX(2072922194 ^ 1625991047 ^ BnLs.inLf.pn4Q.qnWE);
				return context.rectBoundsNew;
			}

			context.rectBoundsNew.X = context.rectToOpenAround.Left - context.rectBoundsNew.Width;
			context.rectBoundsNew.Y = context.rectToOpenAround.Y;
			context.rectBoundsNew = ClampToRectangle(context.rectBoundsNew, context.rectConfine, context.gapScaled);
			side = TEZv.Left;
			reason = InH5.AnHh.KnQX(994190425 << 6 ^ -1388845457 ^ BnLs.inLf.pn4Q.Wn4G);
			return context.rectBoundsNew;
		}

		/// <summary>
		/// First puts the menu top-aligned with the anchor's top and to its right. That is accepted
		/// when the right and bottom edges lie strictly inside the confine minus the gap. Otherwise
		/// it tries bottom-aligned with the anchor, growing upward, which is accepted when the
		/// right edge fits and the top stays below the confine top plus the gap. Empty means
		/// rejected. For example, with confine bottom 1080, gap 2, an anchor from 900 to 928 and a
		/// menu 200 tall, the first try ends at 1100 and fails, and the second starts at 728.
		/// </summary>
		private static BFRectangle PlaceOnRightSide(bool isRootMenu, out string reason, ref PlacementContext context)
		{
			context.rectBoundsNew.X = context.rectToOpenAround.Right;
			context.rectBoundsNew.Y = context.rectToOpenAround.Top;

			// A root anchored right of the confine centre is refused here so it opens leftward
			// instead.
			if (isRootMenu && context.rectToOpenAround.X > context.rectConfine.X + context.rectConfine.WidthHalf)
			{
				reason = InH5.AnHh.KnQX(-1387356864 ^ -479112276 ^ BnLs.inLf.pn4Q.TnWW);
				return BFRectangle.Empty;
			}

			if (context.rectBoundsNew.Right < context.rectConfine.Right - context.gapScaled && context.rectBoundsNew.Bottom < context.rectConfine.Bottom - context.gapScaled)
			{
				reason = InH5.AnHh.KnQX(-385063868 ^ -714656624 ^ BnLs.inLf.pn4Q.SnW4);
				return context.rectBoundsNew;
			}

			context.rectBoundsNew.X = context.rectToOpenAround.Right;
			context.rectBoundsNew.Y = context.rectToOpenAround.Bottom - context.rectBoundsNew.Height;

			if (context.rectBoundsNew.Right >= context.rectConfine.Right - context.gapScaled || context.rectBoundsNew.Top <= context.rectConfine.Top + context.gapScaled)
			{
				reason = InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -889349834 ^ BnLs.inLf.pn4Q.TnWW);
				return BFRectangle.Empty;
			}

			reason = InH5.AnHh.KnQX(-1491047622 ^ -603566891 ^ BnLs.inLf.pn4Q.WnLy);
			return context.rectBoundsNew;
		}

		/// <summary>
		/// Mirror of PlaceOnRightSide: the menu's right edge touches the anchor's left edge, the
		/// left edge must stay right of the confine left plus the gap, and the same top-aligned
		/// then bottom-aligned order is used.
		/// </summary>
		private static BFRectangle PlaceOnLeftSide(bool isRootMenu, out string reason, ref PlacementContext context)
		{
			context.rectBoundsNew.X = context.rectToOpenAround.Left - context.rectBoundsNew.Width;
			context.rectBoundsNew.Y = context.rectToOpenAround.Top;

			// A root anchored left of the confine centre is refused here so it opens rightward.
			if (isRootMenu && context.rectToOpenAround.X < context.rectConfine.X + context.rectConfine.WidthHalf)
			{
				reason = InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -257802425 ^ BnLs.inLf.pn4Q.rnWv);
				return BFRectangle.Empty;
			}

			if (context.rectBoundsNew.Left > context.rectConfine.Left + context.gapScaled && context.rectBoundsNew.Bottom < context.rectConfine.Bottom - context.gapScaled)
			{
				reason = InH5.AnHh.KnQX(~1698837438 ^ -299583955 ^ BnLs.inLf.pn4Q.tnLM);
				return context.rectBoundsNew;
			}

			context.rectBoundsNew.X = context.rectToOpenAround.Left - context.rectBoundsNew.Width;
			context.rectBoundsNew.Y = context.rectToOpenAround.Bottom - context.rectBoundsNew.Height;

			if (context.rectBoundsNew.Left <= context.rectConfine.Left + context.gapScaled || context.rectBoundsNew.Top <= context.rectConfine.Top + context.gapScaled)
			{
				reason = InH5.AnHh.KnQX(-276942087 ^ -965893158 ^ BnLs.inLf.pn4Q.jn4w);
				return BFRectangle.Empty;
			}

			reason = InH5.AnHh.KnQX(921100232 ^ 2027561434 ^ BnLs.inLf.pn4Q.TnWW);
			return context.rectBoundsNew;
		}

		/// <summary>
		/// Pulls the rectangle inside the confine area minus the gap on each side. The right edge
		/// is handled before the left, and the bottom before the top, so a rectangle too large to
		/// fit ends up pinned to the left or top. For example, with confine X 0, width 1920 and gap
		/// 2, bounds at X 1800 and width 200 move to X 1718.
		/// </summary>
		private static BFRectangle ClampToRectangle(BFRectangle bounds, BFRectangle rectConfine, int gap)
		{
			if (bounds.Right > rectConfine.Right - gap)
			{
				bounds.X = rectConfine.Right - bounds.Width - gap;
			}

			if (bounds.X < rectConfine.X + gap)
			{
				bounds.X = rectConfine.X + gap;
			}

			if (bounds.Bottom > rectConfine.Bottom - gap)
			{
				bounds.Y = rectConfine.Bottom - bounds.Height - gap;
			}

			if (bounds.Y < rectConfine.Y + gap)
			{
				bounds.Y = rectConfine.Y + gap;
			}

			return bounds;
		}
		#endregion

		#region Auto Close
		/// <summary>
		/// Hide this context menu, and all child menus (if any).
		/// </summary>
		/// <param name="delayHide">Will delay the hide operation.</param>
		public void HideContextMenuThisOnlyAndChildrenUITHREADONLY(bool delayHide, string reason)
		{
			// Children are always hidden and deselected first, even when this menu is already
			// hidden, so nothing stays open under a hidden parent. A visible menu then unregisters
			// from its parent and hands focus back to it, hides its tool tip, restarts the
			// last-hidden timer, hides itself, clears and redraws its parent item, and raises F0d.
			void HideNow(bool isDelayed)
			{
				foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
				{
					item.EAT()?.HideContextMenuThisOnlyAndChildrenUITHREADONLY(false, string.Concat(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1230321413 ^ BnLs.inLf.pn4Q.KnWT), reason));
					item.IsSelected = false;
				}

				if (IsVisible == false)
				{
					return;
				}

				kCY? parentMenu = lCf()?.F0h;
				if (parentMenu is not null)
				{
					// Clears the parent's visible sub menu only while it still points here, so a
					// sibling that has opened since keeps its registration.
					if (parentMenu.aCp() == this)
					{
						parentMenu.NCe(null);
					}
					parentMenu.FocusWindow();
				}

				HideToolTipUITHREADONLY();

				TimerLastHidden.StartWithReset();

				HideWindowBase(false);

				if (lCf() is not null)
				{
					lCf().IsSelected = false;
					lCf().DrawLayeredWindow(InH5.AnHh.KnQX(~-966571984 ^ 519526536 ^ BnLs.inLf.pn4Q.wn4j), false, true, true, true, 0);
				}

				F0d?.Invoke();
			}

			try
			{
				if (delayHide == false)
				{
					HideNow(false);
				}
				else
				{
					if (DCZ() is null)
					{
						JCy(TIeT.AIeX.Start(aIu2, delayHideInterval, InH5.AnHh.KnQX(-246794088 ^ -20434169 ^ BnLs.inLf.pn4Q.Fn4V), new UTv.xTF.KEiY(() => HideNow(true))));
					}
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1129887134 ^ 738433201 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(~-1914128872 ^ 109987583 ^ BnLs.inLf.pn4Q.tnLM), 794);
			}
		}

		/// <summary>
		/// Hides the whole menu hierarchy, starting from the root menu.
		/// </summary>
		public void HideContextMenuFullHierarchyUITHREADONLY(bool delayHide, string reason)
		{
			try
			{
				if (lCf() == null)
				{
					HideContextMenuThisOnlyAndChildrenUITHREADONLY(delayHide, InH5.AnHh.KnQX(1447085603 ^ 490686194 ^ BnLs.inLf.pn4Q.Bn4X) + reason);
				}
				else
				{
					lCf().F0h.HideContextMenuFullHierarchyUITHREADONLY(delayHide, InH5.AnHh.KnQX(855390465 ^ 1329776692 ^ BnLs.inLf.pn4Q.Wn4G) + reason);
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-364667116 >> 3 ^ -2009945152 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(~914771354 ^ -362217661 ^ BnLs.inLf.pn4Q.Pn46), 812);
			}
		}
		#endregion

		#region Tool Tips
		/// <summary>
		/// Shows nothing when tool tips are off, or when KAF() is false and the hover text q0x is
		/// empty. Otherwise it makes sure a live tool tip window exists and shows q0x, or the item
		/// text d0V when q0x is empty, outside the top middle of the item's OICU() rectangle.
		/// </summary>
		public void ShowToolTipForItemIfNeededUITHREADONLY(MenuControls.BFMenuItem item)
		{
			string ItemText;

			try
			{
				if (ECq() == false)
				{
					return;
				}

				if (item.KAF() == false)
				{
					if (item.q0x.Length == 0)
					{
						return;
					}
				}

				// A tool tip that reports NIuB() is replaced by a new one owned by this menu's
				// handle.
				if (GetToolTip() is null || GetToolTip().NIuB())
				{
					SetToolTip(new IIeC.ToolTipWindow(aIu2, InH5.AnHh.KnQX(-539085880 ^ -2070146893 ^ BnLs.inLf.pn4Q.Yn4z), fIuq(), BFToolTipColourThemeModeEnum.AppWindow));
				}

				ItemText = item.q0x; //hover text!
				if (ItemText.Length == 0)
				{
					ItemText = item.d0V;
				}

				GetToolTip().OnMouseEnter(item.OICU().ToSystemDrawingRectangle(), BFToolTipMonitorModeEnum.WorkArea, BFToolTipSideEnum.Outside_TopMiddle, 2, (uint)IIeC.ToolTipWindow.DIeR.mSb(), (uint)IIeC.ToolTipWindow.CIeN.mSb(), false, true, true, ItemText, InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -1957280589 ^ BnLs.inLf.pn4Q.UnLk));
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-364667116 >> 3 ^ -635200009 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(1771785018 ^ 1250559516 ^ BnLs.inLf.pn4Q.Pn46), 847);
			}
		}

		/// <summary>
		/// Does nothing when no tool tip has been created yet.
		/// </summary>
		public void HideToolTipUITHREADONLY()
		{
			try
			{
				if (GetToolTip() is null)
				{
					return;
				}
				GetToolTip().OnMouseLeave(InH5.AnHh.KnQX(-246794088 ^ -1739783646 ^ BnLs.inLf.pn4Q.lnWs), true);
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1182085536 ^ -812704030 ^ BnLs.inLf.pn4Q.KnWT), InH5.AnHh.KnQX(-246794088 ^ -1643046259 ^ BnLs.inLf.pn4Q.sn4E), 862);
			}
		}
		#endregion

		#region Override
		/// <summary>
		/// Lays out again at the current position, using a 1x1 anchor and side placement, so fonts
		/// and sizes follow the new theme, language or scale before the base handler runs.
		/// </summary>
		public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
		{
			SizeAndScaleItems(new BFRectangle(X, Y, 1, 1), IEZr.NextToRectangle);
			return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Fills the background with the theme colour. It creates the shadow child and both scroll
		/// indicators on first use and raises each above the items. It shows an indicator only when
		/// the matching end of the list is off its border position, which happens after scrolling.
		/// </summary>
		protected override void DrawLayeredWindowWorker(VALLATRO.KYu.rE3p g, string reason)
		{
			g.Clear(U6d.d66.b6T(kW4.DWL.BW0(true, false, false, BFColourControlsThemeEnum.AutomaticDetection)));

			if (dropShadow == null)
			{
				dropShadow = new b0C.SelectionBorderWindow(this);
				KI0O(dropShadow, true);
			}
			dropShadow.BringWindowToTop();
			dropShadow.Bounds = new BFRectangle(0, 0, Width, Height);

			// The indicator is four times as wide as it is tall, for example 32 by 8 at scale one,
			// centred on BIDZ() and inset by RCz() from the top or bottom edge.
			int indicatorHeight = qIuI(8, true);
			int indicatorWidth = indicatorHeight * 4;

			if (topScrollIndicator == null)
			{
				topScrollIndicator = new RAo.rAx(this, true);
				KI0O(topScrollIndicator, false);
			}
			topScrollIndicator.BringWindowToTop();
			topScrollIndicator.Bounds = new BFRectangle(BIDZ() - indicatorWidth / 2, RCz(), indicatorWidth, indicatorHeight);

			MenuControls.BFMenuItem firstShownItem = this.QI0N<MenuControls.BFMenuItem>(new jI0Q.LayeredWindowBase.FEwA<MenuControls.BFMenuItem>(IsItemShown));
			// When no item is shown, both indicators are hidden.
			if (firstShownItem != null && firstShownItem.Bounds.Top != RCz())
			{
				topScrollIndicator.ShowWindow(false);
			}
			else
			{
				topScrollIndicator.HideWindow(false);
			}

			if (bottomScrollIndicator == null)
			{
				bottomScrollIndicator = new RAo.rAx(this, false);
				KI0O(bottomScrollIndicator, false);
			}
			bottomScrollIndicator.BringWindowToTop();
			bottomScrollIndicator.Bounds = new BFRectangle(BIDZ() - indicatorWidth / 2, Height - indicatorHeight - RCz(), indicatorWidth, indicatorHeight);

			MenuControls.BFMenuItem lastShownItem = this.oI0B<MenuControls.BFMenuItem>(new jI0Q.LayeredWindowBase.FEwA<MenuControls.BFMenuItem>(IsItemShown));
			if (lastShownItem != null && lastShownItem.Bounds.Bottom != Height - RCz())
			{
				bottomScrollIndicator.ShowWindow(false);
			}
			else
			{
				bottomScrollIndicator.HideWindow(false);
			}
		}
		/// <summary>
		/// Adapter so that S0o() can be passed as a FEwA predicate.
		/// </summary>
		private bool IsItemShown(MenuControls.BFMenuItem item)
		{
			return item.S0o();
		}
		#endregion

		#region Separators and adding items
		/// <summary>
		/// Keeps one no-text separator in the caller's variable. A separator that reports NIuB() is
		/// closed with a 5000u wait and replaced. A live one is left as it is, so a new tag is
		/// applied only when the separator is created.
		/// </summary>
		public void SC4(ref MenuControls.BFMenuItem? separator, object? tag = null)
		{
			if (separator != null && separator.NIuB() == true)
			{
				separator.CloseWindow(5000u, InH5.AnHh.KnQX(994190425 << 6 ^ -802753380 ^ BnLs.inLf.pn4Q.anLi));
				separator = null;
			}
			if (separator == null)
			{
				separator = new MenuControls.BFMenuItem(this, MenuControls.BFMenuItem.tEZW.SeparatorNoText, "", null, null, null, null, true, false, false, false, null, null, null, tag);
				AddItem(separator);
			}
		}

		/// <summary>
		/// Same as SC4 but with text. The text, like the tag, is used only when a new separator is
		/// created, so an existing separator keeps its old label.
		/// </summary>
		public void bCW(ref MenuControls.BFMenuItem? separator, string text, object? tag = null)
		{
			if (separator is not null && separator.NIuB() == true)
			{
				separator.CloseWindow(5000u, InH5.AnHh.KnQX(-1136824777 ^ -2099093060 ^ BnLs.inLf.pn4Q.Sn4H));
				separator = null;
			}
			if (separator is null)
			{
				separator = new MenuControls.BFMenuItem(this, MenuControls.BFMenuItem.tEZW.SeparatorWithText, text, null, null, null, null, true, false, false, false, null, null, null, tag);
				AddItem(separator);
			}
		}

		public void AddOrUpdateItem(ref MenuControls.BFMenuItem? item, object textLangKey, tImq.FIma? image = null, kCY.EEZQ? methodCallbackClick = null, bool isSelectable = true, bool isChecked = false, bool isProOnly = false, bool isDefaultActionItem = false, string needsSubMenuName = "", UTv.xTF.KEiY? methodSubMenuBeforeContextMenuShown = null, UTv.xTF.KEiY? methodSubMenuAfterContextMenuHidden = null, tImq.FIma? hoverButtonImage = null, kCY.EEZQ? methodCallbackHoverButtonClick = null, object? tag = null)
		{
			// Looks up the text for textLangKey through aIu2.bIs1().GetString and forwards it with
			// every other argument unchanged.
			AddOrUpdateItem(ref item, aIu2.bIs1().GetString(textLangKey), image, methodCallbackClick, isSelectable, isChecked, isProOnly, isDefaultActionItem, needsSubMenuName, methodSubMenuBeforeContextMenuShown, methodSubMenuAfterContextMenuHidden, hoverButtonImage, methodCallbackHoverButtonClick, tag);
		}

		/// <summary>
		/// Creates a new item, or updates the existing one (a closed item is replaced by a new one).
		/// </summary>
		public void AddOrUpdateItem(ref MenuControls.BFMenuItem? item, string text, tImq.FIma? image = null, kCY.EEZQ? methodCallbackClick = null, bool isSelectable = true, bool isChecked = false, bool isProOnly = false, bool isDefaultActionItem = false, string needsSubMenuName = "", UTv.xTF.KEiY? methodSubMenuBeforeContextMenuShown = null, UTv.xTF.KEiY? methodSubMenuAfterContextMenuHidden = null, tImq.FIma? hoverButtonImage = null, kCY.EEZQ? methodCallbackHoverButtonClick = null, object? tag = null)
		{
			while (true)
			{
				if (item != null)
				{
					if (item.NIuB() == true)
					{
						item.CloseWindow(5000u, InH5.AnHh.KnQX(-745913582 ^ -1789588089 ^ BnLs.inLf.pn4Q.Yn4U));
						item = null;
					}
					else
					{
						item.d0V = text;
						item.v0p(image);
						item.dAQ(methodCallbackClick);
						item.oAj(isSelectable);
						item.MAd(isChecked);
						item.i0k(isProOnly);
						item.x0z(isDefaultActionItem);
						item.KA9(hoverButtonImage);
						item.OAf(methodCallbackHoverButtonClick);
						item.QIuJ(tag);
						if (needsSubMenuName.Length > 0)
						{
							item.y0O(needsSubMenuName, methodSubMenuBeforeContextMenuShown, methodSubMenuAfterContextMenuHidden);
						}
						return;
					}
				}
				else
				{
					item = new MenuControls.BFMenuItem(this, MenuControls.BFMenuItem.tEZW.Normal, text, image, methodCallbackClick, null, null, isSelectable, isChecked, isProOnly, isDefaultActionItem, null, hoverButtonImage, methodCallbackHoverButtonClick, tag);
					if (needsSubMenuName.Length > 0)
					{
						item.y0O(needsSubMenuName, methodSubMenuBeforeContextMenuShown, methodSubMenuAfterContextMenuHidden);
					}
					AddItem(item);
					return;
				}
			}
		}
		/// <summary>
		/// Builds a Normal item with isProOnly and isDefaultActionItem false and the given subMenu
		/// attached directly. Returns the added item.
		/// </summary>
		public MenuControls.BFMenuItem? AddItem(string text, tImq.FIma? image = null, kCY.EEZQ? methodCallbackClick = null, kCY.hEZL? methodCallbackMouseEnter = null, kCY.DEZ4? methodCallbackMouseLeave = null, bool isSelectable = true, bool isChecked = false, kCY? subMenu = null, tImq.FIma? hoverButtonImage = null, kCY.EEZQ? methodCallbackHoverButtonClick = null, object? tag = null)
		{
			MenuControls.BFMenuItem item = new(this, MenuControls.BFMenuItem.tEZW.Normal, text, image, methodCallbackClick, methodCallbackMouseEnter, methodCallbackMouseLeave, isSelectable, isChecked, false, false, subMenu, hoverButtonImage, methodCallbackHoverButtonClick, tag);
			AddItem(item);
			return item;
		}

		/// <summary>
		/// Separators added here are non-selectable, so keyboard navigation passes over them.
		/// </summary>
		public void PCu(object? tag = null)
		{
			AddItem(new MenuControls.BFMenuItem(this, MenuControls.BFMenuItem.tEZW.SeparatorNoText, "", null, null, null, null, false, false, false, false, null, null, null, tag));
		}
		public void UCD(string text, object? tag = null)
		{
			AddItem(new MenuControls.BFMenuItem(this, MenuControls.BFMenuItem.tEZW.SeparatorWithText, text, null, null, null, null, false, false, false, false, null, null, null, tag));
		}
		/// <summary>
		/// Adds the item as a child window of this menu through KI0O and returns the same instance
		/// for chaining.
		/// </summary>
		public MenuControls.BFMenuItem AddItem(MenuControls.BFMenuItem item)
		{
			KI0O(item, true);
			return item;
		}

		/// <summary>
		/// A failure in UI0i is logged and the item is still returned, so the return value does not
		/// show whether the insert worked.
		/// </summary>
		public MenuControls.BFMenuItem? InsertItem(int index, MenuControls.BFMenuItem item)
		{
			try
			{
				UI0i(index, item);
				return item;
			}
			catch (Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1903482288 ^ -1061705690 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(1781784353 ^ 604986751 ^ BnLs.inLf.pn4Q.TnWW), 205);
				return item;
			}
		}

		/// <summary>
		/// Counts the items whose lAI() is true. It returns 0 on error, which makes WndProcKeyDown
		/// pass navigation keys on to the base.
		/// </summary>
		private int GetSelectableItemCount()
		{
			try
			{
				int count = 0;
				foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
				{
					if (item.lAI())
					{
						count++;
					}
				}
				return count;
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-830590478 ^ 533191327 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(~-966571984 ^ 1290168383 ^ BnLs.inLf.pn4Q.cn4i), 225);
				return 0;
			}
		}

		/// <summary>
		/// The index counts every child window through MI0L() and JI0M(), not only menu items, so
		/// it lines up with SelectItem(int) and the wrap-around loops. Returns -1 when nothing is
		/// selected or on error.
		/// </summary>
		private int GetSelectedItemIndex()
		{
			try
			{
				for (int index = 0; index < MI0L(); index += 1)
				{
					MenuControls.BFMenuItem? item = JI0M(index) as MenuControls.BFMenuItem;
					if (item == null)
					{
						continue;
					}
					if (item.IsSelected)
					{
						return index;
					}
				}
				return -1;
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 765087172 ^ BnLs.inLf.pn4Q.FnLq), InH5.AnHh.KnQX(994190425 << 6 ^ -2009982964 ^ BnLs.inLf.pn4Q.XnLw), 247);
				return -1;
			}
		}

		/// <summary>
		/// Returns the first selected item in BI0D order, or null when none is selected or on
		/// error.
		/// </summary>
		private MenuControls.BFMenuItem? GetSelectedItem()
		{
			try
			{
				foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
				{
					if (item.IsSelected)
					{
						return item;
					}
				}
				return null;
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2039977383 ^ 1174190127 ^ BnLs.inLf.pn4Q.SnW4), InH5.AnHh.KnQX(1114268477 << 6 ^ -444088941 ^ BnLs.inLf.pn4Q.xn4y), 266);
				return null;
			}
		}

		/// <summary>
		/// Out-of-range indexes and children that are not menu items are ignored.
		/// </summary>
		private void SelectItem(int index)
		{
			try
			{
				if (index >= 0 && index < MI0L())
				{
					MenuControls.BFMenuItem? item = JI0M(index) as MenuControls.BFMenuItem;
					if (item is not null)
					{
						SelectItem(item);
					}
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1263070190 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(1640334930 ^ 1682198845 ^ BnLs.inLf.pn4Q.LnL5), 284);
			}
		}

		/// <summary>
		/// Only items whose lAI() is true can be selected.
		/// </summary>
		public void SelectItem(MenuControls.BFMenuItem item)
		{
			try
			{
				if (item.lAI())
				{
					item.IsSelected = true;
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1717301895 >> 3 ^ 1394832219 ^ BnLs.inLf.pn4Q.FnLq), InH5.AnHh.KnQX(1884340331 ^ 520874844 ^ BnLs.inLf.pn4Q.sn4E), 297);
			}
		}

		/// <summary>
		/// Select the first menu Item enabled.
		/// </summary>
		public void SelectFirstItem()
		{
			try
			{
				foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
				{
					if (item.lAI())
					{
						item.IsSelected = true;
						break;
					}
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1771785018 ^ 2127869499 ^ BnLs.inLf.pn4Q.fn4x), InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -1731030674 ^ BnLs.inLf.pn4Q.bn42), 316);
			}
		}

		/// <summary>
		/// Select the last menu Item enabled.
		/// </summary>
		public void SelectLastItem()
		{
			try
			{
				foreach (MenuControls.BFMenuItem item in this.YI0A<MenuControls.BFMenuItem>())
				{
					if (item.lAI())
					{
						item.IsSelected = true;
						break;
					}
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-848854757 ^ -1573082914 ^ BnLs.inLf.pn4Q.sn4E), InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1131600004 ^ BnLs.inLf.pn4Q.TnW9), 335);
			}
		}
		/// <summary>
		/// Lazily re-walks BI0D on every enumeration, so it reflects items added or removed since
		/// the previous pass.
		/// </summary>
		public IEnumerable<MenuControls.BFMenuItem> P0n
		{
			get
			{
				foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
				{
					yield return item;
				}
			}
		}
		#endregion

		#region Remove Items
		/// <summary>
		/// This sub function removes the item and also makes sure the window is closed.
		/// </summary>
		public void RemoveAndCloseItem(MenuControls.BFMenuItem item)
		{
			try
			{
				LI0h(item);
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1373617747 ^ -1961593124 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(-1031070423 ^ -1934123145 ^ BnLs.inLf.pn4Q.TnWW), 361);
			}
		}

		/// <summary>
		/// This sub function removes the item by it's index and also makes sure the window is closed.
		/// </summary>
		public void RemoveAndCloseItemAt(int index)
		{
			try
			{
				RemoveAndCloseChildWindowAt(index);
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-476038363 ^ -585467177 ^ BnLs.inLf.pn4Q.Gn4D), InH5.AnHh.KnQX(27544828 ^ 25002692 ^ BnLs.inLf.pn4Q.FnWl), 376);
			}
		}

		/// <summary>
		/// This function removes ALL the items and makes sure each window is closed.
		/// </summary>
		public void RemoveAndCloseAllItems()
		{
			try
			{
				base.RemoveAndCloseAllChildWindows();
			}
			catch (System.Exception Error)
			{
				unchecked
				{
					dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1137618425 + 1594448452 ^ -700380159 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(1994056723 - 1561301255 ^ 433163858 ^ BnLs.inLf.pn4Q.VnWS), 391);
				}
			}
		}
		#endregion

		#region Windows Proc
		/// <summary>
		/// Entering the menu takes focus. Every move stops and clears a pending delayed hide, so
		/// moving back into a menu that is about to close keeps it open.
		/// </summary>
		protected override OverrideReturnValue WndProcMouseMove(nint hwnd, sIbB.CIbs.WindowsMessage message, nuint wParam, nint lParam, BFPoint pointClient, bool isEntering)
		{
			try
			{
				if (isEntering)
				{
					FocusWindow();
				}

				TIeT.AIeX hideTimer = DCZ();
				if (hideTimer is not null)
				{
					hideTimer.Stop(); //Stops a pending hide.
				}

				JCy(null);
				return base.WndProcMouseMove(hwnd, message, wParam, lParam, pointClient, isEntering);
			}
			catch (Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1409282273 ^ -411071968 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(~-1914128872 ^ 2056580094 ^ BnLs.inLf.pn4Q.NnL8), 21);
				return base.WndProcMouseMove(hwnd, message, wParam, lParam, pointClient, isEntering);
			}
		}

		protected override OverrideReturnValue WndProcMouseWheel(int wheelDelta, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum virtualKeys, int mouseScreenX, int mouseScreenY, nuint wParamRaw, nint lParamRaw)
		{
			try
			{
				// Each unit of wheelDelta scrolls by five item heights, for example 1 * 28 * 5 =
				// 140 when lCP() is 28. The base handler runs afterwards in every case.
				ScrollChildWindowsDelta(wheelDelta * (lCP() * 5), RCz());
			}
			catch (Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-997252079 << 5 ^ -1121177727 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(unchecked(-(1914406132)) ^ -1549636322 ^ BnLs.inLf.pn4Q.bn42), 35);
			}
			return base.WndProcMouseWheel(wheelDelta, virtualKeys, mouseScreenX, mouseScreenY, wParamRaw, lParamRaw);
		}

		/// <summary>
		/// Some Keys (similar to a hot key but with access to differet contextmenu instance are handled here.
		/// </summary>
		protected override nint WndProcKeyDown(nint hwnd, sIbB.CIbs.WindowsMessage message, BFNativeEnums.VirtualKeysEnum wParamVK, nint lParam, bool allowCallsToDefWindowProc)
		{
			MenuControls.BFMenuItem? selectedItem;
			try
			{
				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_RETURN)
				{
					foreach (MenuControls.BFMenuItem item in this.BI0D<MenuControls.BFMenuItem>())
					{
						if (item.IsSelected)
						{
							item.LeftClickItemUITHREADONLY();
							return IntPtr.Zero;
						}
					}
					// Enter with nothing selected is still treated as handled.
					return IntPtr.Zero;
				}

				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_ESCAPE)
				{
					// Focus moves back to the parent only for a sub menu with a selection. Escape
					// hides this level even when it is the root.
					if (GetSelectedItem() is not null && lCf() is not null)
					{
						lCf().F0h.FocusWindow();
					}
					HideContextMenuThisOnlyAndChildrenUITHREADONLY(false, InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -201296949 ^ BnLs.inLf.pn4Q.FnWl));
					return IntPtr.Zero;
				}

				if (GetSelectableItemCount() == 0)
				{
					return base.WndProcKeyDown(hwnd, message, wParamVK, lParam, allowCallsToDefWindowProc);
				}

				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_HOME)
				{
					SelectFirstItem();
					return IntPtr.Zero;
				}
				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_END)
				{
					SelectLastItem();
					return IntPtr.Zero;
				}
				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_UP)
				{
					SelectPreviousItem();
					return IntPtr.Zero;
				}
				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_PRIOR_PageUp)
				{
					// Ten single steps run inside one CI0q batch, and one redraw follows once the
					// batch is disposed. PageUp passes false and PageDown passes true.
					using (jI0Q.LayeredWindowBase.LEwC batchUpdate = CI0q(false))
					{
						for (int step = 0; step < 10; step++)
						{
							SelectPreviousItem();
						}
					}
					DrawLayeredWindow(InH5.AnHh.KnQX(~-1843635351 ^ 1134939562 ^ BnLs.inLf.pn4Q.bn42), true, true, true, true, 0);
					return IntPtr.Zero;
				}
				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_DOWN)
				{
					SelectNextItem();
					return IntPtr.Zero;
				}
				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_NEXT_PageDown)
				{
					using (jI0Q.LayeredWindowBase.LEwC batchUpdate = CI0q(true))
					{
						for (int step = 0; step < 10; step++)
						{
							SelectNextItem();
						}
					}
					DrawLayeredWindow(InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 1458374260 ^ BnLs.inLf.pn4Q.InWD), true, true, true, true, 0);
					return IntPtr.Zero;
				}
				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_RIGHT)
				{
					selectedItem = GetSelectedItem();
					if (selectedItem is null || selectedItem.EAT() is null)
					{
						return IntPtr.Zero;
					}
					if (!selectedItem.EAT().IsVisible)
					{
						// After asking the item to open its sub menu without delay, visibility is
						// checked again. Focus and selection move into the sub menu only when it
						// really appeared.
						selectedItem.ShowSubMenuIfNeededUITHREADONLY(false);
					}
					if (selectedItem.EAT().IsVisible)
					{
						selectedItem.EAT().FocusWindow();
						foreach (MenuControls.BFMenuItem subItem in selectedItem.EAT().BI0D<MenuControls.BFMenuItem>())
						{
							if (subItem.lAI())
							{
								subItem.IsSelected = true;
								break;
							}
						}
					}
					return IntPtr.Zero;
				}
				if (wParamVK == BFNativeEnums.VirtualKeysEnum.VK_LEFT)
				{
					// Left on a root menu, or with nothing selected, does nothing.
					if (GetSelectedItem() is not null && lCf() is not null)
					{
						lCf().F0h.FocusWindow();
						HideContextMenuThisOnlyAndChildrenUITHREADONLY(false, InH5.AnHh.KnQX(-230338834 ^ -1352504574 ^ BnLs.inLf.pn4Q.Vn44));
					}
					return IntPtr.Zero;
				}
				return base.WndProcKeyDown(hwnd, message, wParamVK, lParam, allowCallsToDefWindowProc);
			}
			catch (Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(282449369 ^ 1110415472 ^ BnLs.inLf.pn4Q.Wn4R), InH5.AnHh.KnQX(1647785640 << 5 ^ 1674765081 ^ BnLs.inLf.pn4Q.YnLz), 179);
				return base.WndProcKeyDown(hwnd, message, wParamVK, lParam, allowCallsToDefWindowProc);
			}
		}

		/// <summary>
		/// Moves to the nearest selectable item above the selection and wraps from the bottom when
		/// there is none. For example, with selectable indexes 0, 2 and 5 and the selection at 0,
		/// the first loop finds nothing and the second picks 5. When the selection is the only
		/// selectable item, it stays. With no selection, the last item is chosen.
		/// </summary>
		private void SelectPreviousItem()
		{
			int selectedIndex = GetSelectedItemIndex();
			if (selectedIndex == -1)
			{
				SelectLastItem();
				return;
			}

			for (int index = selectedIndex - 1; index >= 0; index--)
			{
				if (JI0M(index) is MenuControls.BFMenuItem item && item.lAI())
				{
					SelectItem(index);
					return;
				}
			}

			for (int index = MI0L() - 1; index > selectedIndex; index--)
			{
				if (JI0M(index) is MenuControls.BFMenuItem item && item.lAI())
				{
					SelectItem(index);
					return;
				}
			}
		}
		/// <summary>
		/// Mirror of SelectPreviousItem. With selectable indexes 0, 2 and 5, the selection moves 0,
		/// 2, 5 and then wraps to 0. With no selection, the first item is chosen.
		/// </summary>
		private void SelectNextItem()
		{
			int selectedIndex = GetSelectedItemIndex();
			if (selectedIndex == -1)
			{
				SelectFirstItem();
				return;
			}

			for (int index = selectedIndex + 1; index < MI0L(); index += 1)
			{
				if (JI0M(index) is MenuControls.BFMenuItem item && item.lAI())
				{
					SelectItem(index);
					return;
				}
			}

			for (int index = 0; index < selectedIndex; index += 1)
			{
				if (JI0M(index) is MenuControls.BFMenuItem item && item.lAI())
				{
					SelectItem(index);
					return;
				}
			}
		}

		/// <summary>
		/// Returns zero for WM_NCHITTEST without calling the base, which is HTNOWHERE in Win32
		/// terms. Losing focus runs CheckIfNeedToHide before the base handles the message.
		/// </summary>
		protected override nint WndProcWorker(nint hwnd, sIbB.CIbs.WindowsMessage message, nuint wParam, nint lParam, bool allowCallsToDefWindowProc)
		{
			nint result1;
			try
			{
				if (message == sIbB.CIbs.WindowsMessage.WM_NCHITTEST)
				{
					result1 = IntPtr.Zero;
				}
				else
				{
					if (message == sIbB.CIbs.WindowsMessage.WM_KILLFOCUS)
					{
						CheckIfNeedToHide();
					}
					result1 = base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
				}
			}
			catch (System.Exception Error)
			{
				dITI.wITl.VITc("", Error, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-655652143 << 5 ^ 1443799397 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(2039977383 ^ 216877549 ^ BnLs.inLf.pn4Q.cn4i), 264);
				result1 = base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
			}
			return result1;
		}
		#endregion

		#region Variables & Initialization
		/// <summary>
		/// Calls FnLg.znLS.zY7Q() before building the two delay intervals used by every instance.
		/// </summary>
		static kCY()
		{
			FnLg.znLS.zY7Q();
			delayShowInterval = FS5.cSh.OSi(200m);
			delayHideInterval = FS5.cSh.OSi(600m);
		}
		#endregion
	}
}
