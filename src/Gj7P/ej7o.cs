using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElvoRio;
using static ElvoRio.BFNativeConstants;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFPublicEnums;
using static DirectN.CSharpMacro;
using WindowsMessage = sIbB.CIbs.WindowsMessage;

#pragma warning disable CS0618 // Type or member is obsolete
namespace Gj7P
{
  public partial class ej7o<Pj7G>
    : ListView, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
  {
    #region WndProc
    /// <summary>
    /// Each message first goes to FT9.xTA.sTN, which can consume it before any handling here. The
    /// cases below either finish the message themselves with break, leaving base.WndProc uncalled,
    /// or fall through to default with goto default so the ListView still sees it. Any exception is
    /// logged and swallowed, and m.Result keeps whatever value it held.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      try
      {
        if (FT9.xTA.sTN(m, true, false, true))
          return;

        switch (m.Msg)
        {
          case (int)WindowsMessage.WM_VSCROLL:
            {
              // Repaints the whole control on every vertical scroll, then still lets the base
              // class do the scrolling.
              Invalidate();

              goto default;
            }

          case (int)WindowsMessage.LVM_HITTEST:
            {
              // For LVM_HITTEST a wParam of -1 asks the list view for the extended hit-test
              // result, which fills in the group-header flags that the WM_LBUTTONDOWN case
              // compares against.
              m.WParam = new IntPtr(-1);

              goto default;
            }

          case (int)WindowsMessage.WM_LBUTTONDOWN:
            {
              // Hit-tests the current cursor position in client coordinates. On a group header,
              // iItem is used as the group id, not an item index.
              var info = HitTestNative(QUARERA.WindowsFormsExtensions.PointToClient(this, WFT.nFX.vFH(true)));

              if (info.iItem < 0)
              {
                Invalidate();
                goto default;
              }

              // The flags must equal header plus collapse button exactly. A click anywhere else,
              // or one with extra flags, only repaints and gets normal click handling.
              if (info.flags != (LVHITTESTINFOFlags.LVHT_EX_GROUP_HEADER | LVHITTESTINFOFlags.LVHT_EX_GROUP_COLLAPSE))
              {
                Invalidate();
                goto default;
              }

              // Reads only the collapsed bit of the clicked group so that its current state can be
              // toggled.
              var lvGroup = new LVGROUP();
              lvGroup.cbSize = (uint)Marshal.SizeOf(lvGroup);
              lvGroup.mask = LVGROUPMaskEnum.LVGF_STATE;
              lvGroup.stateMask = (uint)LVGROUPStateEnum.LVGS_COLLAPSED;
              lvGroup.iGroupId = info.iItem;

              HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_GETGROUPINFO, info.iItem, ref lvGroup);

              var newLvGroup = new LVGROUP();
              newLvGroup.cbSize = (uint)Marshal.SizeOf(newLvGroup);

              newLvGroup.mask = LVGROUPMaskEnum.LVGF_STATE;

              // Toggle example: if the group is collapsed, the new state is collapsible only, and
              // because stateMask covers both bits the collapsed bit is cleared, which expands the
              // group. If it is expanded, both bits are set. The collapsible bit is kept in both
              // cases.
              if ((lvGroup.state & LVGROUPStateEnum.LVGS_COLLAPSED) == LVGROUPStateEnum.LVGS_COLLAPSED)
                newLvGroup.state = LVGROUPStateEnum.LVGS_COLLAPSIBLE;
              else
                newLvGroup.state = LVGROUPStateEnum.LVGS_COLLAPSED | LVGROUPStateEnum.LVGS_COLLAPSIBLE;

              newLvGroup.stateMask = (uint)(LVGROUPStateEnum.LVGS_COLLAPSED | LVGROUPStateEnum.LVGS_COLLAPSIBLE);
              newLvGroup.iGroupId = info.iItem;

              HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_SETGROUPINFO, info.iItem, ref newLvGroup);

              // Break, not goto default, so the base class never sees this click and the toggle
              // does not also change the selection.
              break;
            }

          case (int)WindowsMessage.WM_NCDESTROY:
            {
              // Removes the header subclass installed with id 1 and callback Mjht before the list
              // view is gone. Both the header handle and the delegate must still be set for the
              // removal to be attempted.
              if (vjhV != IntPtr.Zero && Mjht != null)
                BFNativeMethods.RemoveWindowSubclass(vjhV, Mjht, new UIntPtr(1));

              goto default;
            }

          case (int)WindowsMessage.WM_PAINT:
            {
              // When ejJm is set, painting goes through the base class. Otherwise the whole client
              // area is marked valid and nothing is drawn here, so Windows stops sending WM_PAINT
              // for that area.
              if (ejJm)
                goto default;

              BFNativeMethods.ValidateRect(Handle, IntPtr.Zero);
              m.Result = IntPtr.Zero;

              break;
            }

          case (int)WindowsMessage.WM_NOTIFY:
            {
              if (m.LParam == IntPtr.Zero)
                goto default;

              // Reads the notification header first and only continues for custom-draw
              // notifications. Everything else, and a null lParam, goes to the base class.
              var wPData = s5L.D5Q.o5W<NMHDR_idFromAsIntPtr>(m.LParam);

              if (wPData.code != WMNOTIFYCODE.NM_CUSTOMDRAW)
                goto default;

              var nmcd = s5L.D5Q.o5W<BFNativeStructs.NMCUSTOMDRAW>(m.LParam);

              // At pre-paint the control is asked to send a notification for each item, so that
              // each item's pre-paint can be answered below.
              if (nmcd.dwDrawStage == NMCUSTOMDRAW_DrawStage.CDDS_PREPAINT)
              {
                m.Result = new IntPtr((int)CustomDrawReturnFlags.CDRF_NOTIFYITEMDRAW);
                break;
              }

              if (nmcd.dwDrawStage != NMCUSTOMDRAW_DrawStage.CDDS_ITEMPREPAINT)
                goto default;

              // Skipping default drawing for every item means the list view never draws item
              // content itself. Post-paint and the other stages still reach the base class.
              m.Result = new IntPtr((int)CustomDrawReturnFlags.CDRF_SKIPDEFAULT);
              break;
            }

          case (int)WindowsMessage.WM_SETCURSOR:
            {
              // The hit-test code in the low word of lParam decides the cursor. Outside the client
              // area, a system cursor is loaded and set directly, and the non-zero result tells
              // Windows the cursor has been handled.
              if (gILf.rILN.BILe(m.LParam) != (int)HITTEST.HTCLIENT)
              {
                BFNativeMethods.SetCursor(BFNativeMethods.LoadCursor(IntPtr.Zero, 32512));
                m.Result = new IntPtr(1);
                break;
              }

              var cp = QUARERA.WindowsFormsExtensions.PointToClient(this, WFT.nFX.vFH(true));

              var item = GetItemAt(cp.X, cp.Y);

              if (item == null)
              {
                BFNativeMethods.SetCursor(BFNativeMethods.LoadCursor(IntPtr.Zero, 32512));
                m.Result = new IntPtr(1);
                break;
              }

              // When the control's Cursor property is already Hand, the subitem checks are skipped
              // and the second cursor is always shown over any item. Otherwise the pointer must be
              // over a un2W subitem with a non-empty mn2M, or the first cursor is shown.
              if (Cursor != Cursors.Hand)
              {
                var si = item.GetSubItemAt(cp.X, cp.Y) as un2W;

                if (si == null)
                {
                  BFNativeMethods.SetCursor(BFNativeMethods.LoadCursor(IntPtr.Zero, 32512));
                  m.Result = new IntPtr(1);
                  break;
                }

                if (si.mn2M.Length <= 0)
                {
                  BFNativeMethods.SetCursor(BFNativeMethods.LoadCursor(IntPtr.Zero, 32512));
                  m.Result = new IntPtr(1);
                  break;
                }
              }

              BFNativeMethods.SetCursor(BFNativeMethods.LoadCursor(IntPtr.Zero, 32649));
              m.Result = new IntPtr(1);

              break;
            }

          default:
            // Messages not finished above get the standard ListView handling.
            base.WndProc(ref m);
            break;
        }
      }
      catch(Exception ex)
      {
        dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
          InH5.AnHh.KnQX(-1187095866 ^ -1708246052 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(-298144049 << 2 ^ -1204204506 ^ BnLs.inLf.pn4Q.FnWl), 178);
      }
    }
    #endregion


    #region WndProcHeaderControl
    /// <summary>
    /// Subclass callback for the header control whose handle is kept in vjhV. Cjhq displays its
    /// tooltips. Without Cjhq or the header handle, every message goes straight to the default
    /// subclass procedure. Exceptions are logged and then the message is passed on to the default
    /// procedure.
    /// </summary>
    IntPtr WndProcHeader(IntPtr hWnd, uint uMsg, UIntPtr wParam, IntPtr lParam, UIntPtr uIdSubclass, IntPtr dwRefData)
    {
      IntPtr ret;

      try
      {
        if (Cjhq == null)
          return BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);

        if (vjhV == IntPtr.Zero)
          return BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);

        // A double-click on the header resizes the columns and returns zero without calling the
        // default procedure, so the header's own double-click handling never runs.
        if (uMsg == (uint)WindowsMessage.WM_LBUTTONDBLCLK)
        {
          this.ResizeColumnsToFitAutomaticallyDONOTUSE();
          return IntPtr.Zero;
        }

        switch (uMsg)
        {
          case (uint)WindowsMessage.WM_PAINT:
            {
              // The draw state is read once and passed to every column. The header is then
              // repainted into a context the size of its window, after clearing it to a colour
              // that depends on Enabled.
              var drawState = sjJc();

              var rect = HIo5.gIoh.nIox(hWnd);

              using (var lic = sII2.LIIT.YIIg(hWnd, YMn.vME.NMc(rect.Size), null))
              {
                lic.Clear(kW4.DWL.BW0(Enabled, false, false, BFColourControlsThemeEnum.AutomaticDetection));

                int offset = 0;

                // Columns are laid out left to right by adding up their widths. For example,
                // widths 120 and 80 give rectangles starting at x 0 and x 120, each as tall as the
                // header.
                foreach (ColumnHeader ch in Columns)
                {
                  if (ch == null)
                    continue;

                  // A column that is not a IjFq.GjFa throws, so the catch block logs it and the
                  // message falls back to the header's default painting.
                  DrawColumnHeaderCustom(lic, (ch as IjFq.GjFa) ?? throw new Exception(InH5.AnHh.KnQX(263086578 ^ 1302004796 ^ BnLs.inLf.pn4Q.hnWd)), new Rectangle(offset, 0, ch.Width, rect.Height), drawState);

                  offset += ch.Width;
                }
              }

              // Validating after the custom paint stops the header from receiving the same
              // WM_PAINT again. The default procedure is not called, so the header never paints
              // over this drawing.
              BFNativeMethods.ValidateRect(hWnd, IntPtr.Zero);

              ret = new IntPtr(1);
              break;
            }

          case (uint)WindowsMessage.WM_MOUSELEAVE:
            {
              // Hides the header tooltip and repaints, so no hover look is left after the pointer
              // leaves.
              Cjhq.OnMouseLeave(InH5.AnHh.KnQX(2031472895 ^ 931365549 ^ BnLs.inLf.pn4Q.Qn4F), false);
              BFNativeMethods.InvalidateRect(hWnd, IntPtr.Zero, true);

              ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
              break;
            }

          case (uint)WindowsMessage.WM_LBUTTONDOWN:
          case (uint)WindowsMessage.WM_MBUTTONDOWN:
          case (uint)WindowsMessage.WM_RBUTTONDOWN:
          case (uint)WindowsMessage.WM_LBUTTONUP:
          case (uint)WindowsMessage.WM_MBUTTONUP:
          case (uint)WindowsMessage.WM_RBUTTONUP:
            {
              // Every mouse button press or release repaints the whole header before the default
              // handling runs.
              BFNativeMethods.InvalidateRect(hWnd, IntPtr.Zero, true);

              ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
              break;
            }

          case (uint)WindowsMessage.WM_MOUSEMOVE:
            {
              BFNativeMethods.InvalidateRect(hWnd, IntPtr.Zero, true);

              // When sjJc reports true, no tooltip is shown and any open one is hidden.
              if (sjJc())
              {
                Cjhq.OnMouseLeave(InH5.AnHh.KnQX(-767846020 >> 6 ^ -2097405416 ^ BnLs.inLf.pn4Q.Wn4G), false);

                ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
                break;
              }

              // The pointer position comes from the low and high words of lParam and is already
              // relative to the header, which is what HDM_HITTEST expects.
              var lp = new POINT
              {
                X = gILf.rILN.BILe(lParam),
                Y = gILf.rILN.YIL8(lParam)
              };

              var hdht = new HDHITTESTINFO
              {
                pt = lp
              };

              HI46.iI4Y.SendMessage(false, vjhV, (uint)HeaderMessages.HDM_HITTEST, 0, ref hdht);

              // A tooltip is considered only when the flags are exactly on-header and the index is
              // a valid column. Dividers, empty header space and out-of-range indices pass
              // straight through.
              if (hdht.flags != HDHITTESTINFOFlags.HHT_ONHEADER)
              {
                ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
                break;
              }

              if (hdht.iItem < 0)
              {
                ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
                break;
              }

              if (hdht.iItem >= Columns.Count)
              {
                ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
                break;
              }

              var ch = Columns[hdht.iItem] as IjFq.GjFa;

              if (ch == null)
                throw new Exception(InH5.AnHh.KnQX(-1491047622 ^ -373933638 ^ BnLs.inLf.pn4Q.Qn4F));

              var CHText = ch.Text;

              // A non-blank jjF8 replaces the column text as the tooltip text and is also the text
              // whose width is measured.
              if (!string.IsNullOrWhiteSpace(ch.jjF8))
                CHText = ch.jjF8;

              // If the measured text width is at most the column width, the text is not cut off,
              // so any tooltip is hidden instead. For example, text 90 wide in a 100-wide column
              // shows no tooltip.
              if (WjJE(this, CHText) <= ch.Width)
              {
                Cjhq.OnMouseLeave(InH5.AnHh.KnQX(994190425 << 6 ^ -842423489 ^ BnLs.inLf.pn4Q.Ln4p), false);

                ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
                break;
              }

              var rectHDR = new RECT();

              // A zero return means the item rectangle could not be read, so no tooltip is shown.
              if (HI46.iI4Y.SendMessage(false, vjhV, (uint)HeaderMessages.HDM_GETITEMRECT, hdht.iItem, ref rectHDR) == IntPtr.Zero)
              {
                ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
                break;
              }

              // The item rectangle is moved 2 pixels to the right before it is converted to screen
              // coordinates and used to place the tooltip.
              rectHDR.Left += 2;

              Cjhq.OnMouseEnter(RectangleToScreen(rectHDR.ToRectangle()), BFToolTipMonitorModeEnum.WorkArea, BFToolTipSideEnum.Outside_RightMiddleOrLeftMiddle, 2,
                IIeC.ToolTipWindow.DIeR.mSb(), IIeC.ToolTipWindow.CIeN.mSb(), false, true, true, CHText, "NoSaveSize");

              ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
              break;
            }

          default:
            {
              ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
              break;
            }
        }
      }
      catch(Exception ex)
      {
        dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
          InH5.AnHh.KnQX(~2087252623 ^ -1119733689 ^ BnLs.inLf.pn4Q.Sn4H), InH5.AnHh.KnQX(1641767670 ^ 1600854044 ^ BnLs.inLf.pn4Q.Gn4D), 299);

        ret = BFNativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
      }

      return ret;
    }
    #endregion


    #region Properties

    /// <summary>
    /// These BF-prefixed properties only read and write their fields. They are hidden from the
    /// designer, serialization and the property grid.
    /// </summary>
    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public hIgO.fIgK BFMonitorScale { get => cj5d; set => cj5d = value; }

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TIeT.AIeX BFTimerChangeEvents { get => Tj5X; set => Tj5X = value; }

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool BFUseMonospacedFont { get => oj5T; set => oj5T = value; }

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool BFDontUseNiceFont { get => Hj52; set => Hj52 = value; }
    
    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ControlScaleModeEnum BFControlScaleMode { get => nj5U; set => nj5U = value; }

    /// <summary>
    /// Stores a native font handle in Ij5S. The property is hidden from the designer like the
    /// others but is not marked read-only.
    /// </summary>
    [Bindable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public nint FontHandle { get => Ij5S; set => Ij5S = value; }

    /// <summary>
    /// Turns off auto-size and clears margin and padding together.
    /// </summary>
    void ResetAutoSizeMarginAndPadding()
    {
      AutoSize = false;
      Margin = Padding.Empty;
      Padding = Padding.Empty;
    }

    /// <summary>
    /// Reading and writing the base Font are split across two properties, so neither one exposes
    /// both directions.
    /// </summary>
    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Font FontReadOnly => base.Font;


    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Font FontWriteOnly { set => base.Font = value; }

    /// <summary>
    /// Like the other ReadOnly and Value properties, this goes directly to the base member and is
    /// kept out of the designer.
    /// </summary>
    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [DefaultValue(false)]
    public bool AutoSizeReadOnly => base.AutoSize;

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Padding MarginReadOnly => base.Margin;

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Padding MarginValue { get => base.Margin; set => base.Margin = value; }

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Padding PaddingReadOnly => base.Padding;

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Padding PaddingValue { get => base.Padding; set => base.Padding = value; }

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Color BackColorReadOnly => base.BackColor;

    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Color ForeColorReadOnly => base.ForeColor;


    /// <summary>
    /// Sets the base colour, copies it into zj5g so the two stay in step, and repaints.
    /// </summary>
    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Color BackColorInvalidating { get =>  base.BackColor; set { base.BackColor = value; zj5g = value; Invalidate(); } }

    /// <summary>
    /// Same as BackColorInvalidating but without the Invalidate call, so nothing is repainted until
    /// something else triggers it.
    /// </summary>
    [Bindable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Color BackColorOVERRIDE { get => base.BackColor; set { base.BackColor = value; zj5g = value; } }

    #endregion

  }
}
