/*
 * Extends a generic ListView with colour-override properties and defines the typed list item and
 * an index comparer it uses. Fore colour setters write base.ForeColor and Vj5F together, and the
 * override checks compare Vj5F and zj5g with Color.Transparent, so Transparent means "not
 * overridden". Back colour, enter and focus events all route to one enable/disable refresh. AnT0
 * keeps typed data in SnTk, swaps its first cell for a un2W so typed lookups succeed, and hands
 * all icon work to a private fjEc. Its setters and lookups log failures and return false or null,
 * while the STRICT and DnTB variants throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using mIj5;
using SjEY;
using Sjnp;
using tImq;
using zIfU;

namespace Gj7P
{
	public partial class ej7o<Pj7G> : ListView, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
	{
		#region friendly properties

		/// <summary>
		/// Whether a Back colour override has been set.
		/// </summary>
		[Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true)]
		public bool BackColorIsOverridden => zj5g != Color.Transparent;

		/// <summary>
		/// Sets the Fore colour, records it as the override and repaints.
		/// </summary>
		[Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true)]
		public Color ForeColorTracked
		{
			get => base.ForeColor;
			// Any non-Transparent value makes ForeColorIsOverridden true, and assigning
			// Color.Transparent clears the override flag again.
			set
			{
				base.ForeColor = value;
				Vj5F = value;
				// Invalidate forces the repaint; ForeColorOVERRIDE below skips this step, so
				// callers using it must repaint themselves.
				Invalidate();
			}
		}


		/// <summary>
		/// Sets the Fore colour and records it as the override, without repainting.
		/// </summary>
		[Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true)]
		public Color ForeColorOVERRIDE
		{
			get => base.ForeColor;
			// Same bookkeeping as ForeColorTracked but with no Invalidate, which suits callers
			// that set several values and repaint once.
			set
			{
				base.ForeColor = value;
				Vj5F = value;
			}
		}


		/// <summary>
		/// Whether a Fore colour override has been set.
		/// </summary>
		[Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true)]
		public bool ForeColorIsOverridden => Vj5F != Color.Transparent;


		/// <summary>
		/// Read-only view of the base background image, hidden from the designer and serialization
		/// like the rest of this region.
		/// </summary>
		[Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true)]
		public Image? CurrentBackgroundImage => base.BackgroundImage;


		[Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true)]
		public ImageLayout CurrentBackgroundImageLayout => base.BackgroundImageLayout;


		/// <summary>
		/// Plain pass-through to the base property with no override tracking, unlike the fore
		/// colour setters above.
		/// </summary>
		[Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true)]
		public Image? BackgroundImageSetting
		{
			get => base.BackgroundImage;
			set => base.BackgroundImage = value;
		}


		[Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true)]
		public ImageLayout BackgroundImageLayoutSetting
		{
			get => base.BackgroundImageLayout;
			set => base.BackgroundImageLayout = value;
		}

		#endregion

		#region interface ( Jjni.mjn3 ) friendlier name

		/// <summary>
		/// Explicit implementation exposing base.PreferredSize through the Jjni.mjn3 interface.
		/// </summary>
		Size Jjni.mjn3.PreferredSize => base.PreferredSize;

		#endregion

		#region processing

		/// <summary>
		/// All three handlers call the same refresh, whose name says it must run on the UI thread,
		/// where WinForms raises these events.
		/// </summary>
		private void ej7o_BackColorChanged(object? sender, EventArgs a) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();
		private void ej7o_Enter(object? sender, EventArgs a) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();
		private void ej7o_GotFocus(object? sender, EventArgs a) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();

		#endregion

		/// <summary>
		/// Orders list items by their index; null items come first.
		/// </summary>
		private class HnTu : IComparer
		{
			private readonly ListView listView;

			internal HnTu(ListView listView)
			{
				this.listView = listView;
			}

			/// <summary>
			/// Nulls sort first, then the result is the difference of the two indexes: for indexes
			/// 5 and 2 it returns 3, so a sorts after b. A non-null argument that is not a
			/// ListViewItem makes the cast throw.
			/// </summary>
			public int Compare(object? a, object? b)
			{
				if (a == null && b == null)
					return 0;
				if (a == null)
					return -1;
				if (b == null)
					return 1;
				return ((ListViewItem)a).Index - ((ListViewItem)b).Index;
			}
		}

		/// <summary>
		/// A list item carrying typed data, with icon and link support for its sub items.
		/// </summary>
		public class AnT0 : ListViewItem, zjnw
		{
			/// <summary>
			/// Each item gets its own id once, at construction, from oIjj.IIjI.sIjE.
			/// </summary>
			public readonly Guid id = oIjj.IIjI.sIjE(null);

			public bool on22 = true;

			internal int Jn2U;

			internal ListViewGroup? An2S;

			/// <summary>
			/// Holds all icon state for the item; every image member below forwards to it.
			/// </summary>
			private readonly fjEc svgMe = new fjEc();

			public Pj7G? SnTk { get; set; }


			/// <summary>
			/// Returns the data, throwing when none is set.
			/// </summary>
			[SpecialName]
			public Pj7G GetDataStrict()
			{
				// The property is read once into a local so the null check and the return see the
				// same value.
				Pj7G? rval = SnTk;
				if (rval is null)
					throw new Exception(InH5.AnHh.KnQX(-1107516937 ^ -1701558898 ^ BnLs.inLf.pn4Q.wn4j));
				return rval;
			}


			[SpecialName]
			internal ListViewSubItemCollection GetSubItems()
			{
				return SubItems;
			}


			/// <summary>
			/// Null when there are no cells, and also null when cell 0 is not a un2W, because
			/// GetSubItemAtIndex logs and returns null in that case.
			/// </summary>
			public un2W? WnTt
			{
				get
				{
					if (GetSubItemCount() == 0)
						return null;
					return GetSubItemAtIndex(0);
				}
			}


			/// <summary>
			/// Unforgiving version of TextItem.
			/// </summary>
			public un2W TextItemSTRICT => WnTt ?? throw new Exception(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1652997700 ^ BnLs.inLf.pn4Q.cn4i));


			[Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public int CurrentStateImageIndex => base.StateImageIndex;


			/// <summary>
			/// Referencing this member is a compile error. SnTk replaces Tag.
			/// </summary>
			[Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Obsolete($"Use the new {nameof(SnTk)} property", true)]
			public object? LegacyTag => base.Tag;


			[Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public bool SubItemsUseItemStyle => base.UseItemStyleForSubItems;


			/// <summary>
			/// Hides ListViewItem.Bounds, so this version runs only through an AnT0 reference;
			/// calls through a ListViewItem reference reach the base property.
			/// </summary>
			public new Rectangle Bounds
			{
				get
				{
					try
					{
						return base.Bounds;
					}
					catch (Exception exception)
					{
						// Any exception from the base property is logged and Rectangle.Empty is
						// returned, so callers must treat an empty rectangle as having no bounds.
						dITI.wITl.VITc(string.Empty, exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
						return Rectangle.Empty;
					}
				}
			}


			public AnT0(string text = "", FIma? imageSvg = null, Pj7G? data = default)
			{
				// TnT5 runs before lnT3 so the holder's jjEX call comes before the image is
				// stored.
				TnT5();

				// Cells keep their own style, which lets AddSubItem underline and recolour one
				// link cell without restyling the whole row.
				base.UseItemStyleForSubItems = false;
				base.Text = text;
				SnTk = data;
				lnT3(imageSvg);

				// Sub item 0 is the row's own text cell. It is swapped for a un2W so that
				// GetSubItemAtIndex(0) and WnTt find the typed class instead of logging and
				// returning null.
				SubItems[0] = new un2W(this, text, imageSvg, "", "", data);
			}

			/// <summary>
			/// Initializes a new item with the specified text and sized images.
			/// </summary>
			/// <param name="text"></param>
			/// <param name="image16"></param>
			/// <param name="image24"></param>
			/// <param name="image32"></param>
			/// <param name="data"></param>
			public AnT0(string text, gIjh image16, gIjh image24, gIjh image32, Pj7G? data = default)
			{
				// Follows the same order as the other constructor, with SetImages in place of
				// lnT3.
				TnT5();

				base.UseItemStyleForSubItems = false;
				base.Text = text;
				SnTk = data;

				SetImages(image16, image24, image32);

				// Cell 0 receives the same three images as the item so the row and its text cell
				// stay in step.
				SubItems[0] = new un2W(this, text, image16, image24, image32, "", "", data);
			}

			public un2W AddSubItem(string text = "", FIma? imageSvg = null, string? toolTipText = "", string? url = "", Pj7G? data = default)
			{
				// The url is normalised by G9H.L9r.t9D, and the next line reads url.Length, so
				// this step relies on it returning a non-null string.
				url = G9H.L9r.t9D(url);

				// A url that is not a valid absolute URL only logs a warning; the cell is still
				// created with that url.
				if (url.Length > 0 && uIt5.WIth.IsValidUrlAbsolute(url, out Uri? uri, false) == false)
				{
					dITI.wITl.VITc($"! AddNewSubItem: not valid URL-THIS WILL CAUSE IT TO FAIL ONCLICK - {url}", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
				}

				un2W toReturn = new un2W(this, text, imageSvg, toolTipText, url, data);

				// A non-empty url styles the cell as a link: underlined, with a colour from
				// kW4.DWL.GWC.
				if (url.Length > 0)
				{
					WmB.zms.AdjustFontStyleUITHREADONLY(toReturn, FontStyle.Underline);
					toReturn.ForeColor = kW4.DWL.GWC(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
				}


				// Appended at the end, so an item holding only its text cell gets the new cell at
				// index 1.
				SubItems.Add(toReturn);

				return toReturn;
			}

			/// <summary>
			/// Same steps as the overload above, carrying three sized images instead of one svg
			/// image.
			/// </summary>
			public un2W AddSubItem(string text, gIjh image16, gIjh image24, gIjh image32, string? toolTipText = "", string? url = "", Pj7G? data = default)
			{
				url = G9H.L9r.t9D(url);

				if (url.Length > 0 && uIt5.WIth.IsValidUrlAbsolute(url, out Uri? uri, false) == false)
				{
					dITI.wITl.VITc($"! AddNewSubItem: not valid URL-THIS WILL CAUSE IT TO FAIL ONCLICK - {url}", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
				}

				un2W toReturn = new un2W(this, text, image16, image24, image32, toolTipText, url, data);

				if (url.Length > 0)
				{
					WmB.zms.AdjustFontStyleUITHREADONLY(toReturn, FontStyle.Underline);
					toReturn.ForeColor = kW4.DWL.GWC(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
				}


				SubItems.Add(toReturn);

				return toReturn;
			}


			public bool SetSubItemImage(int index, FIma? imageSvg, string? toolTipText = "")
			{
				try
				{
					// Index 0 is valid here because cell 0 is the row's own text cell.
					if (index < 0 || index >= SubItems.Count)
						throw new Exception("! SetSubItemImage index: " + index);

					// For cell 0 the item's own image and tooltip are updated too. If that cell is
					// not a un2W, the item has already changed before the throw below.
					if (index == 0)
					{
						lnT3(imageSvg);
						ToolTipText = toolTipText;
					}

					if (SubItems[index] is not un2W item)
						throw new Exception("oof");

					item.bn2s(imageSvg);
					item.bn2i = toolTipText;

					// ListView is null while the item is not in a list, and the null-conditional
					// then skips the repaint.
					ListView?.Invalidate();


					return true;
				}
				catch (Exception exception)
				{
					// Every failure in the block, bad index or wrong cell type, ends here: logged,
					// and reported to the caller as false.
					dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
					return false;
				}
			}


			public bool SetSubItemImage(int index, gIjh image16, gIjh image24, gIjh image32, string? toolTipText = "")
			{
				try
				{
					if (index < 0 || index >= SubItems.Count)
						throw new Exception("! SetSubItemImage index: " + index);

					// Same cell-0 rule as the svg overload, using the three sized images.
					if (index == 0)
					{
						SetImages(image16, image24, image32);
						ToolTipText = toolTipText;
					}

					if (SubItems[index] is not un2W item)
						throw new Exception("oof");

					item.sn2K(image16, image24, image32);
					item.bn2i = toolTipText;

					ListView?.Invalidate();


					return true;
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
					return false;
				}
			}


			public un2W? GetSubItemAtIndex(int index)
			{
				try
				{
					// With three cells, indexes 0 to 2 pass; 3 or -1 throw inside the try and come
					// back as null after logging.
					if (index < 0 || index >= SubItems.Count)
						throw new Exception("Wrong index: " + index);

					if (SubItems[index] is not un2W toReturn)
						throw new Exception($"oof {Name} {Text} {SubItems[index].Text}");

					return toReturn;
				}
				catch (Exception exception)
				{
					dITI.wITl.VITc("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
					return null;
				}
			}

			public un2W DnTB(int index)
			{
				// Throwing counterpart of GetSubItemAtIndex, for callers that cannot handle null.
				return GetSubItemAtIndex(index) ?? throw new Exception(InH5.AnHh.KnQX(-385063868 ^ -260284293 ^ BnLs.inLf.pn4Q.cnWU));
			}


			/// <summary>
			/// Gets subitem list
			/// </summary>
			public IEnumerable<un2W> Yn2I { get { return SubItems.OfType<un2W>(); } }


			/// <summary>
			/// Counts every cell, including any that are not un2W, so it can exceed the count of
			/// Yn2I.
			/// </summary>
			[SpecialName]
			public int GetSubItemCount()
			{
				return SubItems.Count;
			}


			[Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public FIma? ImageSvg
			{
				get => svgMe.ImageSvg;
				set => svgMe.ImageSvg = value;
			}


			/// <summary>
			/// Answered by the holder's SjE4.
			/// </summary>
			[Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public bool HasImage => svgMe.SjE4();


			/// <summary>
			/// Passed into both ImagesGetImageForScaling overloads as the svg colour mode.
			/// </summary>
			[Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public BFSvgColourModeEnum SvgColourModeOverride { get; set; }


			public void TnT5()
			{
				svgMe.jjEX();
			}
			/// <summary>
			/// These members only forward to the matching svgMe method; the holder owns the
			/// attached controls and images.
			/// </summary>
			public void AttachControl(Jjni.mjn3? control)
			{
				svgMe.PjET(control);
			}
			public void AttachButton(Jjni.mjn3? control, ButtonBase? button)
			{
				svgMe.GjE2(control, button);
			}
			public void AttachToolStripItem(Jjni.mjn3? control, ToolStripItem? item)
			{
				svgMe.BjEU(control, item);
			}
			public void ApplyIconSetting(BFData setting)
			{
				svgMe.ujES(setting);
			}
			public void DetachAll()
			{
				svgMe.xjEg();
			}
			public void lnT3(FIma? imageSvg)
			{
				svgMe.GjEv(imageSvg);
			}
			public void CopySvgFrom(fjEc? source)
			{
				svgMe.qjEF(source);
			}
			public void SetImages(gIjh image16, gIjh image24, gIjh image32)
			{
				svgMe.SjEr(image16, image24, image32);
			}
			/// <summary>
			/// Image size is chosen from the control; the overload below takes an explicit target
			/// size. Both report the chosen size through size.
			/// </summary>
			public gIjh ImagesGetImageForScaling(Control? control, out Size size)
			{
				return svgMe.PjEQ(control, out size, SvgColourModeOverride);
			}
			public gIjh ImagesGetImageForScaling(int targetSize, out Size size)
			{
				return svgMe.EjEL(targetSize, out size, SvgColourModeOverride);
			}


			#region interface ( zjnw )

			/// <summary>
			/// Read-only views of ImageIndex, ImageKey and ImageList exposed for the zjnw
			/// interface.
			/// </summary>
			[Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0)]
			public int CurrentImageIndex => ImageIndex;


			[Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue("")]
			public string? CurrentImageKey => ImageKey;


			[Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)]
			public ImageList? CurrentImageList => ImageList;

			#endregion
		}
	}
}
