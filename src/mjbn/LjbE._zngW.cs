/*
 * Defines the tab page that the tab control holds, each page paired with one FnUe button through
 * nnFN. A page stores its selection (FngA), enablement (nngN, true by default) and a was-selected
 * flag (YngK), which the tab control writes from SelectPage and RunCurrentPageSelectedMethod.
 * Subclasses override the virtual hooks and the MnhI and PageTextLangKey properties. These decide
 * whether the page gets a tab, what label and image its button shows, whether a badge is drawn,
 * and whether the user may leave the page. A text change on a page already placed in a tab control
 * triggers a relayout, since button sizes come from the page name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mjbn
{
	public partial class LjbE
	{
		// Page can have members
		public class zngW : mjEy.vjEZ
		{
			// Private properties
			public FnUe nnFN;
			/// <summary>
			/// Set true only by SelectPage, which first clears the flag on every page, so at most
			/// one page is selected through that path.
			/// </summary>
			private bool selected;
			/// <summary>
			/// A page with this false is skipped by SelectPage, SelectPageFirst and the fallback
			/// selection in RemovePage.
			/// </summary>
			private bool pageEnabled;
			/// <summary>
			/// Set to true after each selection or reselection; the shown code never sets it back
			/// to false.
			/// </summary>
			private bool wasSelected;
			/// <summary>
			/// Set by the constructor that takes a LinkTagID.
			/// </summary>
			private ElvoRio.BFPublicEnums.LinkTagID linkTag;
			private TIkc.AIkn pageImage;
			/// <summary>
			/// Fixed to ijx.Vj8.Key.NULL; a subclass that needs a localised label overrides
			/// PageTextLangKey instead.
			/// </summary>
			private readonly object pageTextLangKey;

			// Custom events
			public event UTv.xTF.fEi6 JnF9;

			// Public properties
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public bool FngA
			{
				get => selected; set => selected = value;
			}
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public bool nngN
			{
				get => pageEnabled; set => pageEnabled = value;
			}
			/// <summary>
			/// Decided by runtime type: only an AddButtonPage reports true.
			/// </summary>
			public bool IsPageAddButton => this is AddButtonPage;
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public bool YngK
			{
				get => wasSelected; set => wasSelected = value;
			}


			public zIfU.BFData qngO() => zIfU.BFData.xIsT();
			public ValtaRel.ThemedForm ingJ() => QUARERA.WindowsFormsExtensions.qKo(this);
			/// <summary>
			/// Throws when the form returned by qKo is not an LbS.CbU.
			/// </summary>
			public LbS.CbU Vng5() => QUARERA.WindowsFormsExtensions.qKo(this) as LbS.CbU ?? throw new Exception("Missing control 'FindForm().Parent'");

			/// <summary>
			/// Throws for a page that is not a direct child of a LjbE, for example before XjbT has
			/// added it.
			/// </summary>
			public LjbE Tngi()
			{
				if (Parent is LjbE tabControl)
					return tabControl;
				throw new Exception("Missing parent control.");
			}
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public ElvoRio.BFPublicEnums.LinkTagID Rngm { get => linkTag; set => linkTag = value; }

			// Necessary for own display of values
			[DefaultValue(BorderStyle.None)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			public BorderStyle Dng1 => base.BorderStyle;


			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public virtual TIkc.AIkn MnhI { get => pageImage; set => pageImage = value; }

			// Dynamic page header
			public virtual object PageTextLangKey => pageTextLangKey;


			// Constructors
			public zngW()
			{
				FnLg.znLS.zY7Q();
				pageEnabled = true;
				pageTextLangKey = ijx.Vj8.Key.NULL;

				// Default properties
				BFControlScaleMode = ElvoRio.BFPublicEnums.ControlScaleModeEnum.ChildrenOnly;
				ClearPadding();
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

				BorderStyle = BorderStyle.None;
				// The full type name becomes Name, which ToString reports.
				Name = GetType().ToString();
			}
			public zngW(ElvoRio.BFPublicEnums.LinkTagID a) : this()
			{
				FnLg.znLS.zY7Q();
				Rngm = a;
			}


			// Custom events for the page itself
			public virtual bool HandlerIsTabNeeded()
			{
				// XjbT asks this first; a page returning false is never added to the list and gets
				// no button.
				return true;
			}
			/// <summary>
			/// FnUe draws its badge when this result equals default(GnF5) and tImF.GImg.iIm5.PnDx()
			/// is false.
			/// </summary>
			public virtual AEn9.nEnA.GnF5 HandlerFeatureInUseCheck()
			{
				return AEn9.nEnA.GnF5.None;
			}
			/// <summary>
			/// Run for every page by ejb2 through RunAllTabPageOnLoadMethodsCalledOnce, before the
			/// first selection.
			/// </summary>
			public virtual void HandlerOnLoadCalledOnce()
			{
			}
			/// <summary>
			/// Run for every page each time the tab control's RunAllTabPageOnLoadMethods is called.
			/// </summary>
			public virtual void HandlerOnLoadCalledRepeatable()
			{
			}
			/// <summary>
			/// Called on the newly selected page by SelectPage, and again by
			/// RunCurrentPageSelectedMethod. Both then call dngu and set YngK.
			/// </summary>
			public virtual void HandlerPageSelected()
			{
			}
			/// <summary>
			/// SelectPage asks the current page; returning false keeps that page selected and
			/// blocks the switch.
			/// </summary>
			public virtual bool cnhj() => true;
			public virtual string WnhE() => "";

			/// <summary>
			/// Raises JnF9, which SelectPage and RunCurrentPageSelectedMethod fire right after
			/// HandlerPageSelected.
			/// </summary>
			public void dngu()
			{
				JnF9?.Invoke();
			}

			// Handling events
			protected override void OnTextChanged(EventArgs e)
			{
				try
				{
					base.OnTextChanged(e);
					// Before the page is added there is no parent, so no relayout happens. A
					// parent that is not a LjbE makes Tngi throw, and the catch logs it.
					if (Parent != null)
						Tngi().MoveSizeControls();
				}
				catch (Exception e1)
				{
					dITI.wITl.VITc("", e1);
				}
			}
			public override ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
			{
				var result = base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
				return result;
			}
			protected override void WndProc(ref Message m)
			{
				// When sTN returns true the message is consumed and the base handler never sees
				// it.
				if (FT9.xTA.sTN(m, true, false, true))
					return;

				// Pass message to default handler
				base.WndProc(ref m);
			}

			// Convert to string
			public override string ToString()
			{
				// The "Visible" value reported is the selection flag FngA, not Control.Visible.
				return "Page : '" + Name + "', Visible : " + GarneNix.Booleans.BoolExtensions.eKQ(FngA);
			}
			protected override void OnPaintBackground(PaintEventArgs a)
			{
				base.OnPaintBackground(a);
			}
			protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
			{
				try
				{
					using (var graphics = Rendering.xIIa.PIIt(eNOGRAPHICS))
					{
						graphics.Clear(kW4.DWL.BW0(Enabled));
						// The MnFW image is cast to Bitmap and drawn at its own size from the
						// top-left corner, over the theme background.
						if (MnFW != null)
							graphics.eIlx((Bitmap)MnFW, new Rectangle(0, 0, MnFW.Width, MnFW.Height));
					}
				}
				catch (Exception e)
				{
					dITI.wITl.VITc("", e);
				}
			}

			private void ClearPadding()
			{
				Bjnc = Padding.Empty;
				SjnT = Padding.Empty;
			}

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			public Font wngp => VjEG;

			[ReadOnly(true)]
			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Font rnga { set => SjEb = value; }

			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DefaultValue(false)]
			public bool WngV => ejnl;

			[Bindable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			public Padding Png8 => cjnj;

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Padding MngG { get => cjnj; set => Bjnc = value; }

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			[Browsable(false)]
			[Bindable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Padding Fngb => Fjn6;

			[Browsable(false)]
			[Bindable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			public Padding AnFI { get => Fjn6; set => SjnT = value; }

			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[ReadOnly(true)]
			[Browsable(false)]
			public Color anFE => sjnU;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			[Browsable(false)]
			public Color tnFc => Ajng;

			// Hide standard color property
			[ReadOnly(true)]
			[Browsable(false)]
			[Bindable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Color dnFd
			{ get => sjnU; set { base.BackColorOVERRIDE = value; ljnh = value; Invalidate(); } }

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Bindable(false)]
			[Browsable(false)]
			public new Color BackColorOVERRIDE
			{ get => sjnU; set { base.BackColorOVERRIDE = value; ljnh = value; } }

			// Hide standard color property
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			public Color NnFS
			{ get => Ajng; set { base.ForeColorOVERRIDE = value; Rjn5 = value; Invalidate(); } }


			// Hide standard color property
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Bindable(false)]
			[ReadOnly(true)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public new Color ForeColorOVERRIDE
			{ get => Ajng; set { base.ForeColorOVERRIDE = value; Rjn5 = value; } }

			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			public Image inFr => fjnW;

			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			public ImageLayout tnFQ => NjnD;

			/// <summary>
			/// The getter reads fjnW while the setter writes gjnA.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			[Bindable(false)]
			public Image MnFW { get => fjnW; set => gjnA = value; }

			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			[Bindable(false)]
			[ReadOnly(true)]
			public ImageLayout VnFC { get => NjnD; set => ujnN = value; }
		}
	}
}
