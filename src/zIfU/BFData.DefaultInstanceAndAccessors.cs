/*
 * Holds a static factory, a private constructor and paired getters and setters over backing
 * fields, plus two Icon properties built from the value returned by AIBU(). Most setters are
 * private, so only code inside the class assigns those values; gIsQ is internal, while dIsC, vIsB
 * and the XIsu setter are public. ProductIcon256 keeps its converted icon after the first success,
 * while BIBr converts on every read.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using ElvoRio;
using BFClientTools.BFPublicEnums;

namespace zIfU;

public partial class BFData : IDisposable
{
    /// <summary>
    /// Passes BEpX.FEph, the cast result of EIkN.lIkR.HEqD.zEqC(), Guid.Empty, an empty string,
    /// LinkTagID.NULL and true, and discards the out value.
    /// </summary>
    public static BFData aIfv()
    {
        bool unused;
        return new BFData(BEpX.FEph, (tImq.FIma)EIkN.lIkR.HEqD.zEqC(), null, null, Guid.Empty, "", null, null, BFLogFlagsEnum.None, LinkTagID.NULL, true, null, out unused);
    }

    /// <summary>
    /// Sets cIKq.Value to true before storing BEpX.FEph through DIsv.
    /// </summary>
    private BFData()
    {
        cIKq.Value = true;
        DIsv(BEpX.FEph);
    }

    internal BEpX dIsF()
    {
        return cIOd;
    }

    private void DIsv(BEpX a)
    {
        cIOd = a;
    }

    public uint kIsH()
    {
        return zIOX;
    }

    internal void gIsQ(uint a)
    {
        zIOX = a;
    }

    public object XIsu
    {
        get => aIO2;
        set => aIO2 = value;
    }

    public string hIsD()
    {
        return NIOU;
    }

    public void dIsC(string a)
    {
        NIOU = a;
    }

    /// <summary>
    /// The setter is private, so only code inside the class can assign the thread.
    /// </summary>
    public Thread MainUiThread
    {
        get => gIOg;
        private set => gIOg = value;
    }

    /// <summary>
    /// Static, so every BFData instance reads the same point.
    /// </summary>
    public static BFPoint uIsR()
    {
        return zIOF;
    }

    private static void rIsN(BFPoint a)
    {
        zIOF = a;
    }

    public Encoding SIss()
    {
        return OIOv;
    }

    public void vIsB(Encoding a)
    {
        OIOv = a;
    }

    public yR9.wRA WIsO()
    {
        return mIOr;
    }

    private void iIs7(yR9.wRA a)
    {
        mIOr = a;
    }

    public LI1q.HI1a EIsh()
    {
        return RIOH;
    }

    private void PIs5(LI1q.HI1a a)
    {
        RIOH = a;
    }

    public aIRq.lIRa wIsi()
    {
        return QIOQ;
    }

    private void kIsM(aIRq.lIRa a)
    {
        QIOQ = a;
    }

    public aIvs.pIvf NIsy()
    {
        return sIOL;
    }

    private void lIsm(aIvs.pIvf a)
    {
        sIOL = a;
    }

    public wIdH.VIdr bIs1()
    {
        return JIO4;
    }

    private void hIsw(wIdH.VIdr a)
    {
        JIO4 = a;
    }

    public Wgb.ugP nIse()
    {
        return fIOW;
    }

    private void LIsa(Wgb.ugP a)
    {
        fIOW = a;
    }

    public dHj.dHI yIsV()
    {
        return tIOu;
    }

    private void mIst(dHj.dHI a)
    {
        tIOu = a;
    }

    public GarneNix.CommandLine.AppCommandLine gIsx()
    {
        return kIOD;
    }

    private void kIso(GarneNix.CommandLine.AppCommandLine a)
    {
        kIOD = a;
    }

    public WindowHelper.WindowHandleCache mIsP()
    {
        return vIOC;
    }

    private void gIsb(WindowHelper.WindowHandleCache a)
    {
        vIOC = a;
    }

    internal UIa5.hIah WIBj
    {
        get => pIO0;
        private set => pIO0 = value;
    }

    internal IIaM.pIai qIBc
    {
        get => eIOA;
        private set => eIOA = value;
    }

    public eEp9 SIBd
    {
        get => jIO9;
        private set => jIO9 = value;
    }

    public mITB.pITs fIB2
    {
        get => XIOR;
        private set => XIOR = value;
    }

    public tImq.FIma AIBU()
    {
        return IION;
    }

    private void aIBS(tImq.FIma a)
    {
        IION = a;
        return;
    }

    public Icon ProductIcon256
    {
        get
        {
            // Converts only while the field is null, so a null result leaves it unset and the
            // conversion runs again on the next read.
            if (lIOf == null)
                lIOf = AIBU().ConvertToIconWithMultipleSizes(BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL);
            if (lIOf != null)
                return lIOf;
            // Reached only when the conversion gave null: logs a Fail entry at L1_Important, then
            // returns null.
            dITI.wITl.VITc(InH5.AnHh.KnQX(1640334930 ^ 1157002061 ^ BnLs.inLf.pn4Q.YnLz), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important);
            return lIOf;
        }
    }

    public System.Drawing.Icon BIBr
    {
        // Nothing is cached here, so each read performs a new conversion, passing this instance.
        get => AIBU().ConvertToIconForSystemTrayIcon(this, BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight, BFSvgColourModeEnum.NULL);
    }
}
