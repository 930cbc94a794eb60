/*
 * Measures a smoothed frame rate from calls to OneFrameDone and compares it with a target MaxFPS.
 * Frames are counted until at least five have passed and at least 150 ms have gone by since the
 * last sample. The rate for that span is then averaged with the previous value. FPSCalculated
 * turns the result into a target-to-actual ratio clamped to 0.1–10. ToString and DrawFPS render
 * both values as a text overlay.
 */
using BFClientTools.BFPublicEnums;
using System.Drawing;
using System.Drawing.Drawing2D;
using FontTools = zmp.FontHelper;

namespace ElvoRio;

public class FPSCalculatorAndMaster
{
    /// <summary>
    /// This default is always overwritten by the constructor's argument.
    /// </summary>
    public readonly decimal MaxFPS = 60.0M;
    private readonly BFStopWatch FPSWatch;
    private decimal FrameCount = 0;
    private decimal LastKnownTime = 0;
    private decimal _FPS = 0;
    public decimal FPS
    {
        get { return _FPS; }
        private set { _FPS = value; }
    }

    public decimal FPSCalculated
    {
        get
        {
            if (FPS <= 0)
            {
                // Before the first sample FPS is still 0, so the ratio reports 1 instead of
                // dividing by zero.
                return 1;
            }
            // For example, a target of 60 and a measurement of 30 gives 2.0, while a measurement
            // of 3 gives 20 and is clamped to 10.
            decimal val = MaxFPS / FPS;
            if (val < 0.1M)
            {
                val = 0.1M;
            }
            if (val > 10.0M)
            {
                val = 10.0M;
            }
            return val;
        }
    }

    public FPSCalculatorAndMaster(decimal maxFPSoptional)
    {
        FPSWatch = new BFStopWatch(true, "");
        FPS = 0;
        MaxFPS = maxFPSoptional;
        // The value is checked after assignment, so a target of 1 or less throws and no instance
        // is created.
        if (MaxFPS <= 1)
        {
            throw new Exception("Max FPS must be greater than 1.");
        }
    }

    public void OneFrameDone()
    {
        FrameCount += 1.0M;
        CalculateFPS();
    }

    private void CalculateFPS()
    {
        try
        {
            if (FrameCount >= 5)
            {
                var CurrentTimes = (decimal)FPSWatch.ElapsedMilliseconds;
                var DiffTime = CurrentTimes - LastKnownTime;

                // Below five frames or 150 ms, frames keep piling up into the next sample, which
                // keeps short, noisy spans out of the result.
                if (DiffTime >= 150)
                {
                    var PreviousFPS = FPS;
                    FPS = FrameCount * (1000.0M / DiffTime);
                    // Each new sample is averaged with the previous FPS. For example, 12 frames in
                    // 200 ms give 60, the first result is (60 + 0) / 2 = 30, and a second 60
                    // sample gives 45.
                    FPS = (FPS + PreviousFPS) / 2.0M;

                    LastKnownTime = CurrentTimes;
                    FrameCount = 0;
                }
            }
        }
        catch (Exception ex)
        {
            BFDebug.WriteLineTo("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }
    }

    public void DrawFPS(GIle.oIlp g)
    {
        try
        {
            StringFormat sf = new
            (
            options: StringFormatFlags.NoWrap
            )
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near,
                Trimming = StringTrimming.EllipsisCharacter
            };
            using (Font useFont = FontTools.GetSystemFontNEEDSDISPOSE(SystemFonts.DefaultFont))
            {
                // Text is drawn from (5,5) on one line with ellipsis trimming, using the system
                // default font.
                g.DrawStringFancyNO_UNICODE(ToString(), new Rectangle(5, 5, 1000, 1000), useFont, sf, Color.White, Color.White, Color.Black, 2, out RectangleF usedRectF);
            }
        }
        catch (Exception ex)
        {
            BFDebug.WriteLineTo("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }
    }

    public override string ToString()
    {
        // Formatting also attempts a sample, so the displayed value can refresh even between
        // OneFrameDone calls.
        CalculateFPS();
        return FPS.ToString("000.0") + "/" + MaxFPS.ToString("000.0") + "fps -" + FPSCalculated.ToString("00.00") + "x";
    }
}
