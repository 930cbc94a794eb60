/*
 * Builds and caches four font styles for a custom list control, and paints the control.
 * SetupFontsUITHREADONLY optionally disposes the cached fonts in MjBi, sjBy, XjB1 and njBe. It
 * then works out a size from a default, an override and optional monitor scaling, and recreates
 * each missing font through SetupFontsStyleUITHREADONLY, falling back to njKz. Rebuilding the
 * regular font also re-derives ItemHeight. OnPaint clears the background, then draws rows, grid
 * lines and the header, and finally the border; rows flow through OnPaintItems, OnPaintItemsRow
 * and OnPaintItemsRowText. Every method here catches its own exceptions and logs them through
 * dITI.wITl.VITc instead of letting them escape.
 */
#pragma warning disable CA1050 // Declare types in namespaces
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using WmB;

namespace ojB9;

/// <summary>
/// Custom ListView control
/// </summary>
public partial class TjB0<KjBA> : Control, TIn5.fInh, aInO.wInK, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
{
    #region private methods

    /// <summary>
    /// Only fields that are null get a new font, so a changed fontName or size reaches fonts
    /// already built only when forceReload is true. monitorScale matters only when scaleFont is
    /// true.
    /// </summary>
    public void SetupFontsUITHREADONLY
    (
    hIgO.fIgK monitorScale,
    bool scaleFont,
    string fontName,
    decimal fontSizeOverridePx,
    bool forceReload
    )
    {
        try
        {
            // Emptying all four fields here makes every null check below rebuild its font with the
            // current arguments.
            if (forceReload)
            {
                STD.DTu.DisposeNeedSetNull(MjBi);

                STD.DTu.DisposeNeedSetNull(sjBy);

                STD.DTu.DisposeNeedSetNull(XjB1);

                STD.DTu.DisposeNeedSetNull(njBe);

                // The fields are passed by value, so the dispose helper cannot clear them; these
                // assignments make the later null checks succeed.
                MjBi = null!;
                sjBy = null!;
                XjB1 = null!;
                njBe = null!;
            }
        }
        catch (Exception eX)
        {
            // This first try block is separate so that a failure while disposing is logged and
            // font setup below still runs.
            dITI.wITl.VITc(InH5.AnHh.KnQX(-252404653 ^ -1924155132 ^ BnLs.inLf.pn4Q.Wn4G), eX, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1208456493 ^ 1715753897 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(1212185706 - 2020493549 ^ -388358995 ^ BnLs.inLf.pn4Q.bnLO), 49);
        }

        try
        {
            // Base size before any override or scaling, taken from zms.vmK applied to 12 with the
            // 100-percent setting.
            decimal defaultFontSizePt = WmB.zms.vmK(new decimal(12), ElvoRio.BFPublicEnums.BuildDefaultFontSizePercentEnum.Size_100_Percent);

            #region requested size

            // Only a positive override replaces the base size: 0 keeps the base, and 14 gives 14.
            if (fontSizeOverridePx > decimal.Zero)
            {
                defaultFontSizePt = fontSizeOverridePx;
            }

            if (scaleFont)
            {
                #region screen font scale
                
                // Scaling runs after the override, so an override is scaled too; with a null
                // monitorScale the size stays unscaled and a failure is logged.
                if (monitorScale != null)
                {
                    defaultFontSizePt = zIfU.BFData.YIBH().BU6(monitorScale, defaultFontSizePt, true);
                }
                else
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(2031472895 ^ 1679346624 ^ BnLs.inLf.pn4Q.HnLV),
                    null!, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-830590478 ^ 751735470 ^ BnLs.inLf.pn4Q.Ln4p), InH5.AnHh.KnQX(~-966571984 ^ 161967831 ^ BnLs.inLf.pn4Q.Un4d), 61);
                }
                #endregion
            }

            #endregion

            #region fonts

            if (MjBi == null)
            {
                // A null result means creation with fontName failed, so the next call retries with
                // an empty name, which returns a font built from njKz.
                MjBi = SetupFontsStyleUITHREADONLY(fontName, defaultFontSizePt, FontStyle.Regular);

                if (MjBi == null)
                {
                    MjBi = SetupFontsStyleUITHREADONLY("", decimal.Zero, FontStyle.Regular);
                }

                // This must follow font creation because it reads MjBi, and it runs only when the
                // regular font was rebuilt.
                SetItemHeightAutomaticallyFromFont();
            }

            if (sjBy == null)
            {
                sjBy = SetupFontsStyleUITHREADONLY(fontName, defaultFontSizePt, FontStyle.Italic);
            }

            // A second null check, rather than else, also covers the case where the named attempt
            // just above returned null.
            if (sjBy == null)
            {
                sjBy = SetupFontsStyleUITHREADONLY("", decimal.Zero, FontStyle.Italic);
            }

            if (XjB1 == null)
            {
                XjB1 = SetupFontsStyleUITHREADONLY(fontName, defaultFontSizePt, FontStyle.Bold);
            }

            if (XjB1 == null)
            {
                XjB1 = SetupFontsStyleUITHREADONLY("", decimal.Zero, FontStyle.Bold);
            }

            if (njBe == null)
            {
                njBe = SetupFontsStyleUITHREADONLY(fontName, defaultFontSizePt, FontStyle.Bold | FontStyle.Italic);
            }

            if (njBe == null)
            {
                njBe = SetupFontsStyleUITHREADONLY("", decimal.Zero, FontStyle.Bold | FontStyle.Italic);
            }

            // Requests a repaint so the new fonts and item height take effect.
            InvalidateNowIfNeeded(true, InH5.AnHh.KnQX(-1862942099 ^ -1071139568 ^ BnLs.inLf.pn4Q.UnWX));

            #endregion
        }
        catch (Exception eX)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(-655652143 << 5 ^ 772222414 ^ BnLs.inLf.pn4Q.VnWg), eX, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-683474306 ^ -1426577441 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(~-1843635351 ^ 243552114 ^ BnLs.inLf.pn4Q.LnLm), 104);
        }
    }

    /// <summary>
    /// Returns a new Font that the caller owns, or null when anything throws. An empty fontName, or
    /// a size of zero or less, returns njKz in the requested style and ignores the size. Otherwise
    /// it builds a pixel-sized font that must pass CheckOriginalFontName.
    /// </summary>
    private Font? SetupFontsStyleUITHREADONLY(string fontName, decimal fontSizeOverridePx, FontStyle fontStyle)
    {
        try
        {
            if (fontName.Length <= 0)
            {
                return new Font(njKz, fontStyle);
            }

            if (fontSizeOverridePx > decimal.Zero)
            {
                // GraphicsUnit.Pixel makes the size a pixel count: an override of 16 gives a
                // 16-pixel em.
                Font font = new(fontName, (float)fontSizeOverridePx, fontStyle, GraphicsUnit.Pixel);

                if (!font.CheckOriginalFontName())
                {
                    // Throwing sends control to the catch below, which returns null, so the caller
                    // falls back to njKz.
                    throw new Exception(InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -874553263 ^ BnLs.inLf.pn4Q.Pn4q));
                }

                return font;
            }

            return new Font(njKz, fontStyle);
        }
        catch (Exception eX)
        {
            dITI.wITl.VITc($@"{InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1987821105 ^ BnLs.inLf.pn4Q.Qn4F)}{fontName}{InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -567704708 ^ BnLs.inLf.pn4Q.enWF)}{wOB.SOs.dOK(fontSizeOverridePx, null)}{InH5.AnHh.KnQX(-1031070423 ^ -1030484667 ^ BnLs.inLf.pn4Q.VnWS)}{fontStyle}", eX, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(725043382 << 2 ^ -666768946 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(1717301895 >> 3 ^ 579385476 ^ BnLs.inLf.pn4Q.bn42), 125);
        }

        // Reached only after the catch has logged an exception.
        return null;
    }

    /// <summary>
    /// Worked example: if MjBi.ym7() gives 18, the registry value is 0 and wj7C is 2, ItemHeight
    /// becomes 20.
    /// </summary>
    private void SetItemHeightAutomaticallyFromFont()
    {
        try
        {
            // A missing regular font is turned into an exception so that the catch applies the
            // fixed height of 20.
            if (MjBi == null)
            {
                throw new Exception(InH5.AnHh.KnQX(-655652143 << 5 ^ 493568676 ^ BnLs.inLf.pn4Q.VnWS));
            }

            // Reads a current-user registry value through UI7C, passing 0, -20 and 20 as the
            // remaining numeric arguments.
            int borderPixels = DirectNShell.Registry.DirectNShellRegistryTools.UI7C(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1725033657 ^ BnLs.inLf.pn4Q.xn4y), 0, -20, 20, false);

            ItemHeight = MjBi.ym7() + borderPixels + wj7C;
        }
        catch (Exception eX)
        {
            dITI.wITl.VITc("", eX, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1994257675 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(1481407671 ^ 2105383528 ^ BnLs.inLf.pn4Q.YnLz), 142);

            // Any failure, including a null font or a registry error, falls back to a fixed row
            // height of 20.
            ItemHeight = 20;
        }
    }

    #endregion private methods

    #region protected methods

    protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
    {
        try
        {
            // Scroll bars are updated first so the offsets that rows and header read below are
            // current.
            UpdateScrollBars();

            using Rendering.xIIa g = Rendering.xIIa.PIIt
            (
            eNOGRAPHICS,
            null
            );

            g.SetupGraphics(XIlm.RIly.LEms.ImagesBlend, null);

            // A Transparent theme colour counts as no override, and the control's own ijB7()
            // colour is used instead.
            if (tImF.GImg.cImK.PnDx() != Color.Transparent)
            {
                g.Clear(tImF.GImg.cImK.PnDx());
            }
            else
            {
                g.Clear(ijB7());
            }

            // Items and grid lines are confined to DjK1, so they cannot spill into the area
            // outside it.
            g.fnu9().SetClip(DjK1);

            OnPaintItems(g);

            OnPaintGridLines(g, DjK1);

            // The header is drawn after rows and grid lines, so it covers anything painted earlier
            // in its rectangle.
            OnPaintHeader(g);

            // The clip is cleared before the border so the border can use the full control bounds.
            g.fnu9().ResetClip();

            // UjKO acts as the border thickness; zero or less draws no border. Rows also start
            // UjKO pixels in.
            if (UjKO > 0)
            {
                g.DrawBorderInside
                (
                new(0, 0, Width, Height),
                UjKO,
                kW4.DWL.tW9(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection),
                null,
                0,
                DashStyle.Solid,
                true,
                XIlm.RIly.IEmK.All
                );
            }

            //process any control events
            if (jj7X && BjO8 != null)
            {
                // The flag is cleared before Invoke, so a set flag fires the callback once even if
                // the callback throws or triggers another paint.
                jj7X = false;

                BjO8.Invoke();
            }
        }
        catch (Exception eX)
        {
            dITI.wITl.VITc("", eX, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1231605120 ^ -1064077155 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(-767846020 >> 6 ^ -696923981 ^ BnLs.inLf.pn4Q.Tn48), 51);
        }
    }

    private void OnPaintHeader(GIle.oIlp g)
    {
        try
        {
            // The header rectangle is one pixel taller when cjKe() is true.
            Rectangle rectHeader = ajKi;

            if (cjKe())
            {
                rectHeader.Height += 1;
            }

            g.fnu9().SetClip(rectHeader);

            // The horizontal scroll value shifts every column left. With scroll 30 and widths 100,
            // 0 and 80, the cells span -30 to 70, then one is skipped, then 70 to 150.
            int x = rectHeader.X - (Pj7T?.Value ?? 0);

            g.DrawFilledRectangle(kW4.DWL.BW0(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection), rectHeader, 0, true);

            foreach (Tn6L column in Lj7F.qn6o)
            {
                // A zero-width column is skipped; x is not advanced, which matches adding its
                // width of 0.
                if (column.Width == 0)
                {
                    continue;
                }

                Rectangle rect = new(x, rectHeader.Y, column.Width, rectHeader.Height);
                x += column.Width;

                // Pressed and hover colours apply only while IjKg is true and the column is
                // ColumnPress or ColumnHover.
                g.DrawFilledRectangle
                (
                kW4.DWL.BW0(true, IjKg && column == ColumnPress, IjKg && column == ColumnHover, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection),
                rect,
                0,
                true
                );

                using Pen pen = new(kW4.DWL.mWA(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection));

                // Right - 1 and Bottom - 1 keep the separator lines inside the cell. The pen is
                // disposed at the end of each loop pass.
                g.fnu9().DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom);

                g.fnu9().DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);

                // Captions use njKz and the kjBK() colour, not the cached row fonts.
                OnPaintItemsRowText(g, rect, column.cn6s(), njKz, kjBK(), column);
            }
        }
        catch (Exception eX)
        {
            dITI.wITl.VITc("", eX, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-276942087 ^ -938470372 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(-1187095866 ^ -1878819824 ^ BnLs.inLf.pn4Q.Tn48), 91);
        }
    }

    private void OnPaintItems(GIle.oIlp g)
    {
        try
        {
            // If any scroll bar is missing, nothing is painted.
            if (Pj7T == null || Sj72 == null || bj7U == null)
            {
                return;
            }

            // The first visible row comes from Sj72 when it is visible, otherwise from bj7U,
            // otherwise 0.
            int offsetRows = 0;

            if (Sj72.Visible)
            {
                offsetRows = Sj72.Value;
            }
            else if (bj7U.Visible)
            {
                offsetRows = bj7U.Value;
            }

            Rectangle rectRow = OjKm;
            rectRow.Height = ItemHeight;

            // FjK5 + 1 rows are drawn so that a partly visible last row is still painted. With
            // offset 10, FjK5 of 5 and 13 items, rows 10, 11 and 12 are drawn and then the loop
            // breaks.
            for (int row = 0; row < FjK5 + 1; ++row)
            {
                if (row + offsetRows >= Ej7v.EnXQ())
                {
                    break;
                }

                OnPaintItemsRow(g, rectRow, Ej7v.ynXU(row + offsetRows));

                // Each row moves down by ItemHeight from the OjKm origin.
                rectRow.Y += rectRow.Height;
            }
        }
        catch (Exception eX)
        {
            dITI.wITl.VITc("", eX, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2039977383 ^ 615842569 ^ BnLs.inLf.pn4Q.Vn44), InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 956828384 ^ BnLs.inLf.pn4Q.Bn4X), 119);
        }
    }

    private void OnPaintItemsRow(GIle.oIlp g, Rectangle rectRow, undU item)
    {
        try
        {
            Color rowColor = kW4.DWL.BW0(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            // An item colour other than Transparent replaces the theme row colour.
            if (item.FndZ() != Color.Transparent)
            {
                rowColor = item.FndZ();
            }

            Color bitmapRowColor;
            if (item.IsSelected)
            {
                // When SjKC is false, the selected colour is rowColor adjusted by 0.2. QKy is used
                // when PK1 is at least 0.5, and IKZ otherwise.
                if (!SjKC)
                {
                    if (mKB.ColorExtensions.PK1(rowColor) >= new decimal(5, 0, 0, false, 1))
                    {
                        bitmapRowColor = mKB.ColorExtensions.QKy(rowColor, new(2, 0, 0, false, 1), false);
                    }
                    else
                    {
                        bitmapRowColor = mKB.ColorExtensions.IKZ(rowColor, new(2, 0, 0, false, 1), false);
                    }
                }
                else
                {
                    bitmapRowColor = kW4.DWL.BW0(true, true, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
                }
            }
            else if (item == Vj7j)
            {
                if (mKB.ColorExtensions.PK1(rowColor) >= new decimal(5, 0, 0, false, 1))
                {
                    bitmapRowColor = mKB.ColorExtensions.QKy(rowColor, new(1, 0, 0, false, 1), false);
                }
                else
                {
                    bitmapRowColor = mKB.ColorExtensions.IKZ(rowColor, new(1, 0, 0, false, 1), false);
                }
            }
            else
            {
                bitmapRowColor = rowColor;
            }

            //paint background
            g.DrawFilledRectangle(bitmapRowColor, DjK1.X, rectRow.Y, Lj7F.Rn6b(), rectRow.Height, 0, true);

            // Columns start UjKO pixels in, minus the horizontal scroll: a border of 1 and scroll
            // of 40 give x = -39.
            int x = UjKO - (Pj7T?.Value ?? 0);

            for (int column = 0; column < Lj7F.In6G(); ++column)
            {
                int xOffset = 0;

                #region icon
                // The icon square is ItemHeight - 4 pixels, one less when cjKe() is true. With
                // ItemHeight 24 that is 20, and left alignment then pushes the text 22 pixels
                // right.
                if (Lj7F[column].Pn65)
                {
                    if (cjKe())
                    {
                        // The row is shifted down one pixel only while the icon is drawn, and is
                        // restored further on.
                        ++rectRow.Y;
                    }

                    int cx = ItemHeight - 2 - 2;

                    if (cjKe())
                    {
                        --cx;
                    }

                    if (Lj7F[column].qn63 == HorizontalAlignment.Left)
                    {
                        xOffset = cx + 2;
                    }
                    else if (Lj7F[column].qn63 == HorizontalAlignment.Right)
                    {
                        // Right alignment makes xOffset negative. The text cell therefore starts
                        // cx + 2 pixels left of the column and is that much wider.
                        xOffset -= cx + 2;
                    }

                    // An icon is drawn only when the item has an icon array with an entry for this
                    // column.
                    if (item.Rnde != null && item.Rnde[column] != null)
                    {
                        g.SetupGraphics(XIlm.RIly.LEms.ImagesBlend, null);

                        if (Lj7F[column].qn63 == HorizontalAlignment.Left)
                        {
                            g.eIlx(item.Rnde[column], new Rectangle(x + 2, rectRow.Y + 2, cx, cx), null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
                        }
                        else if (Lj7F[column].qn63 == HorizontalAlignment.Center)
                        {
                            g.eIlx(item.Rnde[column], new Rectangle(x + (Lj7F[column].Width - cx) / 2, rectRow.Y + 2, cx, cx), null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
                        }
                        else if (Lj7F[column].qn63 == HorizontalAlignment.Right)
                        {
                            g.eIlx(item.Rnde[column], new Rectangle(x + Lj7F[column].Width - cx - 3, rectRow.Y + 2, cx, cx), null, null, ColorMatrixFlag.Default, ColorAdjustType.Default, false, true, decimal.Zero);
                        }
                    }

                    if (cjKe())
                    {
                        --rectRow.Y;
                    }
                }
                #endregion

                // Text is cut to 5000 characters before drawing.
                string text = item.Rndp[column].TruncateLongEnd
                (
                5000
                );

                if (text.Length > 0)
                {
                    Rectangle rectCell = new(x + xOffset, rectRow.Y, Lj7F[column].Width - xOffset, rectRow.Height);

                    // Cells lying wholly left of 0 or right of DjK1 are not drawn.
                    if (rectCell.Right >= 0 && rectCell.Left <= DjK1.Right)
                    {
                        Color rowTextColor = item.gnd3();

                        // A non-transparent theme text colour overrides the item's own text colour
                        // for every row.
                        if (tImF.GImg.sImO.PnDx() != Color.Transparent)
                        {
                            rowTextColor = tImF.GImg.sImO.PnDx();
                        }

                        if (item.IsSelected)
                        {
                            OnPaintItemsRowText(g, rectCell, text, item.Sndh(), rowTextColor, Lj7F[column]);
                        }
                        else if (item.FndZ() != Color.Transparent)
                        {
                            OnPaintItemsRowText(g, rectCell, text, item.Sndh(), rowTextColor, Lj7F[column]);
                        }
                        else
                        {
                            OnPaintItemsRowText(g, rectCell, text, item.Sndh(), rowTextColor, Lj7F[column]);
                        }
                    }
                }

                // x advances even when the cell had no text or was off-screen, which keeps later
                // columns aligned.
                x += Lj7F[column].Width;
            }
        }
        catch (Exception eX)
        {
            dITI.wITl.VITc("", eX, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2039977383 ^ 1193810331 ^ BnLs.inLf.pn4Q.Gn4D), InH5.AnHh.KnQX(-1903482288 ^ -506081389 ^ BnLs.inLf.pn4Q.sn4E), 228);
        }
    }

    private void OnPaintItemsRowText(GIle.oIlp g, Rectangle rectCell, string text, Font? font, Color textColor, Tn6L column)
    {
        try
        {
            // A null font draws nothing, which happens when an item has no font.
            if (font == null)
            {
                return;
            }

            // Alignment comes from column.Wn6K(), converted by iy6.vyY.hyd.
            g.DrawString
            (
            text,
            font,
            textColor,
            null,
            rectCell,
            iy6.vyY.hyd(column.Wn6K()),
            default(XIlm.RIly.NEmB),
            false,
            true
            );
        }
        catch (Exception eX)
        {
            dITI.wITl.VITc("", eX, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-603801112 ^ -1558706963 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(-910786162 ^ -2100508653 ^ BnLs.inLf.pn4Q.Bn4X), 243);
        }
    }
    #endregion protected methods
}
#pragma warning restore CA1050 // Declare types in namespaces
