/*
 * Extends the WinForms TextBox with a clear button and fixed text margins. The button is a sibling
 * in the parent's Controls collection, and the margins are sent through EM_SETMARGINS.
 * AdjustClearButton is the hub that the control's event overrides call. It first re-applies the
 * margins, then sizes, positions and shows or hides the button from the current Height, bounds,
 * Enabled, ReadOnly, Visible and Text. WndProc rewrites every EM_SETMARGINS reaching the control
 * to the GetTextMargins value. Most other properties expose base members or plain fields under
 * other names, and the colour setters also record an override that the IsOverridden checks read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HI;
using ElvoRio;
using MUK;
using oIRR;
using vIkX;
using UVn;
using vUbc;
using EC;
using BFLogModeEnum = ElvoRio.BFPublicEnums.BFLogModeEnum;
using BFLogLevelEnum = ElvoRio.BFPublicEnums.BFLogLevelEnum;
using BFOSVersionEnum = ElvoRio.BFPublicEnums.BFOSVersionEnum;
using ControlScaleModeEnum = ElvoRio.BFPublicEnums.ControlScaleModeEnum;
using OverrideReturnValue = ElvoRio.BFPublicEnums.OverrideReturnValue;
using BFColourControlsThemeEnum = ElvoRio.BFPublicEnums.BFColourControlsThemeEnum;
// The text box's contracts under the names the other controls implement them (djYV lists them in this order).
using IBFMarginAndPaddingChanged = Jjni.mjn3;
using IBFControlScaleMode = Ujnm.tjny;
using IBFColourControls = VjnZ.YjnM;
using IBFDontAllowCtrlAnyKeyBehaviours = Ljn1.Yjnk;

namespace oEd7
{

#region BFTextBox
	public partial class BFTextBox : TextBox, IBFMarginAndPaddingChanged, IBFControlScaleMode, IBFColourControls, IBFDontAllowCtrlAnyKeyBehaviours
	{
		#region private/internal members
			/// <summary>
			/// Win32 EM_SETMARGINS; WndProc watches for it so that any margin change sent to the
			/// control is replaced by GetTextMargins.
			/// </summary>
			private const int EmSetMargins = 0xD3;
			/// <summary>
			/// Win32 EM_SETCUEBANNER, sent by SetPlaceholderText.
			/// </summary>
			private const uint EmSetCueBanner = 0x1501;

			/// <summary>
			/// Created at most once by OnParentChanged and added to the parent's Controls, not this
			/// control's, so its Location is in parent coordinates; null before that and after
			/// SetClearButtonDisabled.
			/// </summary>
			private SEXZ.eEXM clearButton;
			/// <summary>
			/// Set by SetClearButtonDisabled and never cleared in the shown code; while true,
			/// OnParentChanged will not create a button.
			/// </summary>
			private bool clearButtonDisabled;
			/// <summary>
			/// When true, AdjustClearButton may show the button on a ReadOnly box; otherwise
			/// ReadOnly hides it.
			/// </summary>
			private bool clearButtonAllowedWhenReadOnly;
			/// <summary>
			/// Holds only the most recently added handler (cleared when it is removed), so BFTextWithoutTextChanged
			/// can detach and reattach exactly one subscriber; with several subscribers the others
			/// still fire.
			/// </summary>
			private EventHandler textChangedHandler;
			/// <summary>
			/// Passed to IUE for every size in AdjustClearButton and GetTextMargins; changing it
			/// does not re-lay out the button until the next AdjustClearButton call.
			/// </summary>
			private hIgO.fIgK monitorScale;
			private TIeT.AIeX timerChangeEvents;
			private bool useMonospacedFont;
			private bool dontUseNiceFont;
			private ControlScaleModeEnum controlScaleMode;
			private nint fontHandle;
			/// <summary>
			/// Color.Transparent, set in the constructor, means no override; the BF and OVERRIDE
			/// colour setters store the last colour so the IsOverridden properties can report it.
			/// </summary>
			protected Color overriddenBackColor;
			protected Color overriddenForeColor;
			private static BFTextBox instance;

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			[EditorBrowsable(EditorBrowsableState.Always)]
			[ReadOnly(false)]
			public event UTv.xTF.KEiY BFValueChangedByButton;

			/// <summary>
			/// Forwards to TextChanged; the add side also records the handler for
			/// BFTextWithoutTextChanged.
			/// </summary>
			public event EventHandler BFTextChanged
			{
				add
				{
					textChangedHandler = value;
					base.TextChanged += value;
				}
				remove
				{
					// Removing the stored handler clears it, so BFTextWithoutTextChanged
					// does not reattach a removed handler.
					if (textChangedHandler == value)
					{
						textChangedHandler = null;
					}
					base.TextChanged -= value;
				}
			}

			/// <summary>
			/// Explicit interface member that returns the base preferred size unchanged.
			/// </summary>
			Size IBFMarginAndPaddingChanged.PreferredSize
				=> base.PreferredSize;

			/// <summary>
			/// Reads the public RightToLeft property by reflection, starting at Parent. Only
			/// RightToLeft.Yes or a true bool gives true, so Inherit and No both count as
			/// left-to-right. The PropertyInfo found first is reused for later ancestors, the walk
			/// stops at the first ancestor that has the property, and it gives up after 10 levels.
			/// No Parent, a null value or any exception yields false.
			/// </summary>
			private bool IsParentRightToLeftLayout
			{
				get
				{
					PropertyInfo? property = null;
					bool isRTL = false;
					Control? parent = null;

					try
					{
						if (Parent == null)
						{
							return false;
						}

						parent = Parent;

						for (int tryCount = 0; tryCount < 10; tryCount++)
						{
							if (parent == null)
							{
								isRTL = false;

								break;
							}
							else
							{
								if (property == null)
								{
									property = parent.GetType().GetProperty("RightToLeft", BindingFlags.Public | BindingFlags.Instance);
								}								

								if (property != null)
								{
									var value = property.GetValue(parent, null);

									if (value != null)
									{
										// A RightToLeft property may be a bool or the RightToLeft enum.
										isRTL = value is bool boolValue ? boolValue : value is System.Windows.Forms.RightToLeft rtlValue && rtlValue == System.Windows.Forms.RightToLeft.Yes;
									}
									else
									{
										isRTL = false;
									}									
									break;
								}								
							}

							parent = parent.Parent;
						}
						
						return isRTL;
					}
					catch (Exception ex)
					{
						WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

						return false;
					}
				}
			}

			/// <summary>
			/// Margins are re-applied on every call, even before the button exists, and the method
			/// then returns early when there is no button.
			/// </summary>
			internal void AdjustClearButton()
			{
				int space = 0;
				bool buttonReallyVisible = false;

				try
				{
					ApplyTextMargins();

					if (clearButton == null)	// SET IN OnParentChanged()
					{
						return;
					}

					clearButton.Enabled = Enabled;

					// On Windows 11 the button is a square inset by the gap on every side; for
					// example, if IUE returns 4 and Height is 23, the button is 15 by 15.
					if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11)
					{
						space = zIfU.BFData.YIBH().IUE(BFMonitorScale, 4, true);

						clearButton.Size = new Size(Height - space * 2, Height - space * 2);
					}
					else
					{
						// Elsewhere the gap is a fixed 2 and the width comes from IUE of 18; with
						// IUE returning 18 and Height 23, the button is 14 wide and 19 high.
						space = 2;

						clearButton.Size = new Size(zIfU.BFData.YIBH().IUE(BFMonitorScale, 18, true) - space * 2, Height - space * 2);	// 18x18 IS THE IMAGE
					}

					// Left, Top and Right are in the parent's coordinates, the same space as the
					// button, so right-to-left parents get the button at the inner left edge and
					// others at the inner right edge.
					if (IsParentRightToLeftLayout)
					{
						clearButton.Location = new Point(Left + space, Top + space);
					}
					else
					{
						clearButton.Location = new Point(Right - clearButton.Width - space, Top + space);
					}

					// Starts from Enabled, and each later check can only turn it off.
					buttonReallyVisible = Enabled;

					if (ReadOnly && !clearButtonAllowedWhenReadOnly)
					{
						buttonReallyVisible = false;
					}

					if (!Visible)
					{
						buttonReallyVisible = false;
					}

					if (Text.Length == 0)
					{
						buttonReallyVisible = false;
					}

					if (qMW.QM4.EqualsOrdinalIgnoreCase(Text, new string[] { "" }))
					{
						buttonReallyVisible = false;
					}

					// ensure inside the screen
					if (Parent != null && !wiC.RiD.Contains(Parent.RectangleToScreen(Bounds), WFT.nFX.vFH(false)))
					{
						buttonReallyVisible = false;
					}

					// BringToFront keeps the sibling button above the text box in the parent's
					// z-order.
					clearButton.Visible = buttonReallyVisible;
					clearButton.BringToFront();
					clearButton.Invalidate();
				}
				catch (Exception ex)
				{
					WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				}
			}

			/// <summary>
			/// Clears AutoSize and zeroes Margin and Padding; the constructor calls it.
			/// </summary>
			private void ResetLayoutSpacing()
			{
				AutoSize = false;
				Margin = Padding.Empty;
				Padding = Padding.Empty;
			}

			/// <summary>
			/// Named method handed to the timer in OnMouseLeave so that a second layout pass runs
			/// later.
			/// </summary>
			private void DelayedAdjustClearButton()
			{
				AdjustClearButton();
			}

			internal static bool InstanceIsNull()
			{
				return instance == null;
			}

			internal static BFTextBox GetInstance()
			{
				return instance;
			}
		#endregion private/internal members

		#region private/internal/protected accessor helper functions
			/// <summary>
			/// Without a handle it does nothing, and a later call has to apply the margins. wParam
			/// 3 sets both the left and right margins (EC_LEFTMARGIN | EC_RIGHTMARGIN).
			/// </summary>
			private void ApplyTextMargins()
			{
				if (!IsHandleCreated)
				{
					return;
				}

				HI46.iI4Y.SendMessage(false, Handle, sIbB.CIbs.WindowsMessage.EM_SETMARGINS, 3, GetTextMargins());
			}

			/// <summary>
			/// Combines the IUE results for 4 and 26 at BFMonitorScale into one int through iILi;
			/// ApplyTextMargins and the WndProc rewrite both use this value.
			/// </summary>
			private int GetTextMargins()
			{
				return (int)gILf.rILN.iILi(zIfU.BFData.YIBH().IUE(BFMonitorScale, 4, true), zIfU.BFData.YIBH().IUE(BFMonitorScale, 26, true));
			}
		#endregion private/internal/protected accessor helper functions

		#region public properties
			/// <summary>
			/// Write-only: sets Text with the handler stored in textChangedHandler detached, then
			/// reattaches it. OnTextChanged still runs, so the clear button is still updated.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public string BFTextWithoutTextChanged
			{
				set
				{
					if (textChangedHandler != null)
					{
						base.TextChanged -= textChangedHandler;
					}

					Text = value;

					if (textChangedHandler != null)
					{
						base.TextChanged += textChangedHandler;
					}
				}
			}

			/// <summary>
			/// The Value properties are read-only views of base members, while the OVERRIDE
			/// properties write straight to base without any extra work.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			[Bindable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DefaultValue(true)]
			public bool HideSelectionValue
				=> base.HideSelection;

			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DefaultValue(false)]
			public bool MultilineValue
				=> base.Multiline;

			/// <summary>
			/// This and the following BF properties are plain field wrappers with no validation and
			/// no side effects.
			/// </summary>
			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Browsable(false)]
			[Bindable(false)]
			public hIgO.fIgK BFMonitorScale
			{
				get => monitorScale;
				set => monitorScale = value;
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			public TIeT.AIeX BFTimerChangeEvents
			{
				get => timerChangeEvents;
				set => timerChangeEvents = value;
			}

			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool BFUseMonospacedFont
			{
				get => useMonospacedFont;
				set => useMonospacedFont = value;
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			[ReadOnly(true)]
			public bool BFDontUseNiceFont
			{
				get => dontUseNiceFont;
				set => dontUseNiceFont = value;
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[Browsable(false)]
			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			public ControlScaleModeEnum BFControlScaleMode
			{
				get => controlScaleMode;
				set => controlScaleMode = value;
			}

			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public nint FontHandle
			{
				get => fontHandle;
				set => fontHandle = value;
			}

			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			public Font FontValue
				=> base.Font;

			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Font FontOVERRIDE
			{
				set => base.Font = value;
			}

			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			[DefaultValue(false)]
			public bool AutoSizeValue
				=> base.AutoSize;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			[ReadOnly(true)]
			public Padding MarginValue
				=> base.Margin;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			[ReadOnly(true)]
			public Padding MarginOVERRIDE
			{
				get => base.Margin;
				set => base.Margin = value;
			}

			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			public Padding PaddingValue
				=> base.Padding;

			[Bindable(false)]
			[ReadOnly(true)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Padding PaddingOVERRIDE
			{
				get => base.Padding;
				set => base.Padding = value;
			}

			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Color BackColorValue
				=> base.BackColor;

			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			public Color ForeColorValue
				=> base.ForeColor;

			/// <summary>
			/// Sets the colour, records it as an override and repaints, whereas BackColorOVERRIDE
			/// does the same without Invalidate. Setting Color.Transparent through either one makes
			/// BackColorIsOverridden false again.
			/// </summary>
			[ReadOnly(true)]
			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Color BFBackColor
			{
				get => base.BackColor;
				set
				{
					base.BackColor = value;
					overriddenBackColor = value;
					Invalidate();
				}
			}

			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			public Color BackColorOVERRIDE
			{
				get => base.BackColor;
				set
				{
					base.BackColor = value;
					overriddenBackColor = value;
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public bool BackColorIsOverridden
				=> overriddenBackColor != Color.Transparent;

			/// <summary>
			/// Same pattern as BFBackColor for the foreground, with ForeColorOVERRIDE as the
			/// variant that does not repaint.
			/// </summary>
			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			public Color BFForeColor
			{
				get => base.ForeColor;
				set
				{
					base.ForeColor = value;
					overriddenForeColor = value;
					Invalidate();
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[Bindable(false)]
			[Browsable(false)]
			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Color ForeColorOVERRIDE
			{
				get => base.ForeColor;
				set
				{
					base.ForeColor = value;
					overriddenForeColor = value;
				}
			}

			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			public bool ForeColorIsOverridden
				=> overriddenForeColor != Color.Transparent;

			[ReadOnly(true)]
			[Browsable(false)]
			[Bindable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Image BackgroundImageValue
				=> base.BackgroundImage;

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Browsable(false)]
			[Bindable(false)]
			public ImageLayout BackgroundImageLayoutValue
				=> base.BackgroundImageLayout;

			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Browsable(false)]
			public Image BackgroundImageOVERRIDE
			{
				get => base.BackgroundImage;
				set => base.BackgroundImage = value;
			}

			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			public ImageLayout BackgroundImageLayoutOVERRIDE
			{
				get => base.BackgroundImageLayout;
				set => base.BackgroundImageLayout = value;
			}
		#endregion public properties

		#region public virtual
			/// <summary>
			/// Re-lays out the button, then calls NIWv on Handle; reading Handle creates the window
			/// if it does not exist yet. It then rewires both colour handlers and repaints.
			/// NotFromBaseCall is returned on both paths, including after a logged exception.
			/// </summary>
			public virtual OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
			{
				try
				{
					AdjustClearButton();

					if (kW4.DWL.ThemeMode(BFColourControlsThemeEnum.AutomaticDetection) == BFColourControlsThemeEnum.Dark)
					{
						PIWF.hIWg.NIWv(Handle, "");
					}
					else
					{
						PIWF.hIWg.NIWv(Handle, "");
					}

					bul.BFColourControlsTools.WireControlForBFColourControlsBackColourHandler(this, this);
					bul.BFColourControlsTools.WireControlForBFColourControlsForeColourHandler(this, this);

					Invalidate();

					return OverrideReturnValue.NotFromBaseCall;
				}
				catch (Exception ex)
				{
					WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

					return OverrideReturnValue.NotFromBaseCall;
				}
			}
		#endregion public virtual

		#region protected override: ProcessCmdKey/OnClick/OnMouseEnter/OnMouseMove/OnMouseLeave/WndProc
			/// <summary>
			/// Re-applies the margins before the base processes the key; OnClick does the same for
			/// clicks.
			/// </summary>
			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				ApplyTextMargins();

				return base.ProcessCmdKey(ref msg, keyData);
			}

			protected override void OnClick(EventArgs e)
			{
				ApplyTextMargins();

				base.OnClick(e);
			}

			/// <summary>
			/// Mouse enter, move and leave each rerun the button layout after the base handler, and
			/// any exception is logged rather than thrown.
			/// </summary>
			protected override void OnMouseEnter(EventArgs e)
			{
				try
				{
				base.OnMouseEnter(e);
				AdjustClearButton();
				}
				catch (Exception ex)
		    	{
		       		WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		    	}
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				try
				{
					base.OnMouseMove(e);
					AdjustClearButton();
				}
				catch (Exception ex)
		    	{
					WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		    	}
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				try
				{
					base.OnMouseLeave(e);
					AdjustClearButton();

					// Schedules a second pass through TIeT.AIeX.Start, keyed by the method name,
					// with the interval that OSi gives for 200.
					TIeT.AIeX.Start(zIfU.BFData.xIsT(), FS5.cSh.OSi(200m), nameof(this.DelayedAdjustClearButton), DelayedAdjustClearButton);
				}
				catch (Exception ex)
		    	{
		       		WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		    	}
			}

			/// <summary>
			/// Exceptions from message processing, including those from base.WndProc, are logged
			/// and not rethrown.
			/// </summary>
			protected override void WndProc(ref Message m)
			{
				try
				{
					// When sTN returns true, the message is consumed here and the base edit
					// control never sees it.
					if (FT9.xTA.sTN(m, true, false, true))
					{
						return;
					}

					// Every EM_SETMARGINS, including the ones ApplyTextMargins sends, is rewritten
					// to wParam 3 and the GetTextMargins value before the base sees it, so margins
					// requested by other code are replaced.
					if (m.Msg == EmSetMargins)
					{
						m.WParam					= new IntPtr(3);
						m.LParam					= new IntPtr(GetTextMargins());
						base.WndProc(ref m);
					}
					else
					{
						base.WndProc(ref m);
					}
				}
				catch (Exception ex)
				{
					WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				}
			}
		#endregion protected override: ProcessCmdKey/OnClick/OnMouseEnter/OnMouseMove/OnMouseLeave/WndProc
	}
#endregion BFTextBox
}
