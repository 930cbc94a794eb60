/*
 * Defines three nested types of a generic ListView subclass: an item type ordered by its text, a
 * subitem type that carries a typed data value and hands all image work to its own fjEc instance,
 * and a disposable scope for bulk edits. The scope's constructor saves and clears the control's
 * sorter and sort order, sets ejJm to false and calls Sj7z. While the scope is open, items are
 * changed through jjh6. Dispose calls jjJI, sets ejJm back to true, restores the saved sorting and
 * may resize columns, so callers should create the scope, edit, then dispose it, as a using block
 * does.
 */
using ElvoRio;
using Jjni;
using Ljn1;
using Microsoft.Win32;
using SjEY;
using Sjnp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ujnm;
using VjnZ;
using zIfU;

namespace Gj7P {
	public partial class ej7o<Pj7G> : ListView, mjn3, tjny, YjnM, Yjnk {
		public delegate void bnTF(List<AnT0> items);
		public delegate void UnTr(List<AnT0> items);
		public class ComparableItem : AnT0, IComparable<ComparableItem> {
			public ComparableItem(string text = "", tImq.FIma imageSvg = null, Pj7G data = default)
				: base(text, imageSvg, data){
			}
			public ComparableItem(string text, mIj5.gIjh image1, mIj5.gIjh image2, mIj5.gIjh image3, Pj7G data = default)
				: base(text, image1, image2, image3, data){
			}
			/// <summary>
			/// A null other counts as smaller, so every item sorts after null; two items are
			/// otherwise ordered by their Text through qMW.QM4.iMh.
			/// </summary>
			public int CompareTo(ComparableItem other) {
				if(other == null) {
					return 1;
				}
				return qMW.QM4.iMh(this.Text, other.Text);
			}
		}
		public class un2W : ListViewItem.ListViewSubItem, zjnw {
			/// <summary>
			/// Holds the extraText given to the constructor; mn2M holds extraKey after it passes
			/// through G9H.L9r.t9D.
			/// </summary>
			internal string bn2i = "";
			internal string mn2M = "";
			Pj7G data= default;
			private readonly fjEc images = new();
			BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = default;
			public Pj7G Data {
				get => data;
				set => data = value;
			}
			/// <summary>
			/// Obsolete with error set to true, so any use of Tag fails to compile; typed values go
			/// through Data. The getter exists, but no setter is declared.
			/// </summary>
			[Obsolete("Use the new Data property", true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Browsable(false)]
			[Bindable(false)]
			public new object Tag {
				get => base.Tag;
			}
			public un2W(AnT0 item, string text = "", tImq.FIma imageSvg = null, string extraText = "", string extraKey = "", Pj7G data = default)
				: base(item, text){
				// The image store is initialised before the SVG is assigned, so bn2s writes into a
				// prepared store.
				this.InitialiseImages();
				bn2s(imageSvg);
				this.bn2i = extraText;
				this.mn2M = G9H.L9r.t9D(extraKey);
				Data = data;
			}
			public un2W(AnT0 item, string text, mIj5.gIjh image1, mIj5.gIjh image2, mIj5.gIjh image3, string extraText = "", string extraKey = "", Pj7G data = default)
				: base(item, text){
				this.InitialiseImages();
				sn2K(image1, image2, image3);
				this.bn2i = extraText;
				this.mn2M = G9H.L9r.t9D(extraKey);
				Data = data;
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[ReadOnly(true)]
			[Bindable(false)]
			[Browsable(false)]
			public tImq.FIma ImageSvg {
				get => images.ImageSvg;
				set => images.ImageSvg = value;
			}
			[ReadOnly(true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Bindable(false)]
			[Browsable(false)]
			public bool HasImage {
				get => images.SjE4();
			}
			[Browsable(false)]
			[Bindable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[ReadOnly(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public BFPublicEnums.BFSvgColourModeEnum SvgColourModeOverride {
				get => svgColourModeOverride;
				set => svgColourModeOverride = value;
			}
			public void InitialiseImages(){
				images.jjEX();
			}
			public void SetImageOwner(mjn3 owner) {

				images.PjET(owner);
			}
			public void ApplyImageToButton(mjn3 owner, ButtonBase button) {

				images.GjE2(owner, button);
			}
			public void ApplyImageToToolStripItem(mjn3 owner, ToolStripItem toolStripItem) {

				images.BjEU(owner, toolStripItem);
			}
			public void SetImageSource(BFData source) {
				images.ujES(source);
			}
			public void ClearImages(){
				images.xjEg();
			}
			public void bn2s(tImq.FIma imageSvg) {
				images.GjEv(imageSvg);
			}
			public void CopyImagesFrom(fjEc source) {
				images.qjEF(source);
			}
            public void sn2K(mIj5.gIjh image1, mIj5.gIjh image2, mIj5.gIjh image3) {
                images.SjEr(image1, image2, image3);
            }
            /// <summary>
            /// Both overloads pass SvgColourModeOverride, so this subitem's override applies
            /// whenever a scaled image is fetched. This one sizes from a control, the next from an
            /// explicit scaling value.
            /// </summary>
            public mIj5.gIjh ImagesGetImageForScaling(Control control, out Size size) {
				return images.PjEQ(control, out size, SvgColourModeOverride);
            }
            public mIj5.gIjh ImagesGetImageForScaling(int scaling, out Size size) {
                return images.EjEL(scaling, out size, SvgColourModeOverride);
            }
        }
		public class Hn2k : IDisposable {
			private readonly ej7o<Pj7G> listView;
			private readonly BFPublicEnums.BFListViewResizeColumnsModeEnum resizeMode;
			private readonly System.Collections.IComparer savedSorter;
			private readonly SortOrder savedSorting;
			internal Hn2k(ej7o<Pj7G> listView, BFPublicEnums.BFListViewResizeColumnsModeEnum resizeMode) {
				this.listView = listView ?? throw new Exception(InH5.AnHh.KnQX(-1949401866 >> 4 ^ -146940532 ^ BnLs.inLf.pn4Q.Fn4V));
				this.resizeMode = resizeMode;
				// The sorter and sort order are saved and then cleared, so the control does not
				// re-sort on each insert while the scope is open.
				savedSorter = this.listView.ListViewItemSorter;
				this.listView.ListViewItemSorter = null;
				savedSorting = this.listView.Sorting;
				this.listView.Sorting = SortOrder.None;
				this.listView.ejJm = false;
				this.listView.Sj7z();
			}
			public void Dispose() {
				// A disposed control is rejected with an exception rather than being modified.
				if(listView == null) {
					throw new Exception(InH5.AnHh.KnQX(-1182085536 ^ -1898952434 ^ BnLs.inLf.pn4Q.InWD));
				}
				if(listView.IsDisposed) {
					throw new Exception(InH5.AnHh.KnQX(1771785018 ^ 529375247 ^ BnLs.inLf.pn4Q.Rn47));
				}
				bool resizeColumns;
				listView.jjJI();
				listView.ejJm = true;
				// Only a non-null sorter and a sort order other than None are restored. If either
				// was unset when the scope opened, any value set during the scope is kept.
				if(savedSorter != null) {
					listView.ListViewItemSorter = savedSorter;
				}
				if(savedSorting != SortOrder.None) {
					listView.Sorting = savedSorting;
				}
				// With Always, columns are resized on every dispose. With FirstTimeOnly, they are
				// resized only while Ej5E is false, and Ej5E is then set so later scopes skip the
				// resize. Any other mode never resizes.
				resizeColumns = resizeMode == BFPublicEnums.BFListViewResizeColumnsModeEnum.Always
					|| (resizeMode == BFPublicEnums.BFListViewResizeColumnsModeEnum.FirstTimeOnly && !listView.Ej5E);
				if(resizeColumns) {
					listView.ResizeColumnsToFitAutomaticallyDONOTUSE();
					listView.Ej5E = true;
				}
			}
			/// <summary>
			/// Returns the same item so the caller can keep setting it up.
			/// </summary>
			public AnT0 Add(AnT0 item) {
				listView.jjh6.Add(item);
				return item;
			}
			public AnT0 Add(string text = "", tImq.FIma imageSvg = null, Pj7G data = default) {
				var newItem = new AnT0(text, imageSvg, data);
				listView.jjh6.Add(newItem);
				return newItem;
			}
			public AnT0 Insert(int index, AnT0 item) {
				listView.jjh6.Insert(index, item);
				return item;
			}
			public void Remove(AnT0 item) {
				// A null item is ignored rather than passed on to jjh6.
				if(item == null) { return; }
				listView.jjh6.Remove(item);
			}
			public void RemoveAt(int index) => listView.jjh6.RemoveAt(index);
			public AnT0 Replace(int index, AnT0 item) {
				listView.jjh6[index] = item;
				return item;
			}
			public void RemoveByKey(string key) => listView.jjh6.RemoveByKey(key);
		}
	}
}
