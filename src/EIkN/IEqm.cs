/*
 * Declares a set of AIkn subclasses nested in lIkR. Each one answers the same overrides with fixed
 * values: three strings from GnWe, CnWa and PnDP, an SVG colour mode from onDb, three bitmap
 * properties, and a boolean from CnCj. Each string is produced by passing AnHh.KnQX an integer
 * key, built by XOR-ing constants with a field of inLf.pn4Q. In IEqm, NEqw, qEqa and OEqt the
 * bitmap properties run such a string through L9r.ConvertFromBase64StringToByteArray into
 * RIEU.LoadBitmapFromDataTHROWS, and in the rest they return null. Every constructor calls
 * znLS.zY7Q, and every class except fEVf pairs an is-null check with a getter over a static field;
 * where onDb is overridden, BFBlue goes with CnCj true and NaturalColours with false.
 */
using System.Drawing;
using BFClientTools.BFPublicEnums;
using BnLs;
using FnLg;
using G9H;
using InH5;
using QIES;
using TIkc;

namespace EIkN;

public static partial class lIkR
{
    public partial class IEqm : AIkn
    {
        /// <summary>
        /// The shift binds tighter than ^, so 681608544 &gt;&gt; 1 is evaluated before both XORs.
        /// Changing any operand or the pn4Q field changes the string KnQX receives. The getter
        /// calls the loader again on every read and nothing here caches the Bitmap. The false, null
        /// and LoadEmbeddedColourData arguments are the same for every bitmap load in this file.
        /// </summary>
        public override Bitmap DnDz => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(681608544 >> 1 ^ 1185286673 ^ inLf.pn4Q.Wn4R)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        /// <summary>
        /// Same load path as DnDz with a different key; XOR works bit by bit on int, so the
        /// negative constants cannot overflow.
        /// </summary>
        public override Bitmap XnCl => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(-476038363 ^ -1642940000 ^ inLf.pn4Q.Wn4G)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        /// <summary>
        /// The &lt;&lt; 1 discards the bit that shifts out instead of overflowing, so no unchecked
        /// is needed even though the shifted value leaves int range.
        /// </summary>
        public override Bitmap DnCI => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(-1160861851 << 1 ^ 1796441701 ^ inLf.pn4Q.xnW0)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        public override bool CnCj() => false;
        /// <summary>
        /// Construction runs znLS.zY7Q before anything else; any added constructor should make the
        /// same call so it behaves like its siblings.
        /// </summary>
        public IEqm() => znLS.zY7Q();
        /// <summary>
        /// Reports whether CY21 is null; callers can check this before relying on hY2p.
        /// </summary>
        internal static bool iY2w() => CY21 == null;
        /// <summary>
        /// Returns CY21 as it stands, so the result is null whenever iY2w returns true.
        /// </summary>
        internal static IEqm hY2p() => CY21;
    }

    /// <summary>
    /// Uses NaturalColours and three loaded bitmaps, with CnCj false.
    /// </summary>
    public class NEqw : AIkn
    {
        /// <summary>
        /// Backs CY2a and GY2q.
        /// </summary>
        private static NEqw instance;
        /// <summary>
        /// Returns a new NEqw on every call and does not store it, so two calls never share an
        /// instance.
        /// </summary>
        public static NEqw cEqp() => new NEqw();
        /// <summary>
        /// Every string override builds its key this way: a constant expression XORed with one pn4Q
        /// field, resolved by AnHh.KnQX on each call.
        /// </summary>
        public override string GnWe() => AnHh.KnQX(-1857822558 ^ -43563355 ^ inLf.pn4Q.Pn4q);
        /// <summary>
        /// Shares the FnLq field with qEqa.CnWa, so the two keys differ only in their constant
        /// parts.
        /// </summary>
        public override string CnWa() => AnHh.KnQX(1208456493 ^ 400815390 ^ inLf.pn4Q.FnLq);
        /// <summary>
        /// Only the low 32 bits of the shift survive: 994190425 × 64 = 63628187200, which wraps to
        /// -796322240 before the XORs.
        /// </summary>
        public override string PnDP() => AnHh.KnQX(994190425 << 6 ^ -1642524188 ^ inLf.pn4Q.Qn4F);
        /// <summary>
        /// In this file, NaturalColours always pairs with CnCj returning false.
        /// </summary>
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.NaturalColours;
        public override Bitmap DnDz => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(556414773 ^ 1013768610 ^ inLf.pn4Q.Ln4p)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        /// <summary>
        /// ~1619615880 is the bitwise complement, -1619615881, and it is taken before the XORs.
        /// </summary>
        public override Bitmap XnCl => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(~1619615880 ^ -377749984 ^ inLf.pn4Q.Rn47)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        public override Bitmap DnCI => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(2031472895 ^ 1546494356 ^ inLf.pn4Q.YnLz)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        public override bool CnCj() => false;
        public NEqw() => znLS.zY7Q();
        internal static bool CY2a() => instance == null;
        /// <summary>
        /// Returns the static field unchanged, so the result is null exactly when CY2a is true.
        /// </summary>
        internal static NEqw GY2q() => instance;
    }

    /// <summary>
    /// Same shape as NEqw: NaturalColours, three loaded bitmaps, CnCj false, and a factory that
    /// returns a fresh instance.
    /// </summary>
    public class qEqa : AIkn
    {
        private static qEqa instance;
        public static qEqa KEqq() => new qEqa();
        /// <summary>
        /// ~-830590478 evaluates to 830590477; gEVI.PnDP uses the same complement with a different
        /// partner constant.
        /// </summary>
        public override string GnWe() => AnHh.KnQX(~-830590478 ^ 1252729804 ^ inLf.pn4Q.WnLy);
        public override string CnWa() => AnHh.KnQX(~-1914128872 ^ 770961432 ^ inLf.pn4Q.FnLq);
        public override string PnDP() => AnHh.KnQX(-1231780666 ^ -2035926692 ^ inLf.pn4Q.Un4d);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.NaturalColours;
        public override Bitmap DnDz => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(1253894659 ^ 1372889770 ^ inLf.pn4Q.qnWE)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        /// <summary>
        /// The parenthesised subtraction gives 1994056723 - 1561301255 = 432755468, which stays in
        /// int range, so unlike OEqt.PnDP it needs no unchecked.
        /// </summary>
        public override Bitmap XnCl => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX((1994056723 - 1561301255) ^ 1051466115 ^ inLf.pn4Q.wn4j)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        public override Bitmap DnCI => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(-230338834 ^ -1458835073 ^ inLf.pn4Q.Yn4z)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        public override bool CnCj() => false;
        public qEqa() => znLS.zY7Q();
        /// <summary>
        /// Null check on the private static field that JY28 returns.
        /// </summary>
        internal static bool BY2t() => instance == null;
        internal static qEqa JY28() => instance;
    }

    public class OEqt : AIkn
    {
        /// <summary>
        /// Internal, so other code in the assembly can assign it; FY2o and yY2G read whatever it
        /// holds.
        /// </summary>
        internal static OEqt CY2x;
        /// <summary>
        /// Creates a new OEqt on each call without touching CY2x.
        /// </summary>
        public static OEqt NEq8() => new OEqt();
        public override string GnWe() => AnHh.KnQX(-1064210425 ^ -329952602 ^ inLf.pn4Q.knWf);
        public override string CnWa() => AnHh.KnQX(-683474306 ^ -1972840688 ^ inLf.pn4Q.Vn44);
        /// <summary>
        /// The subtraction gives -3034068378, which is below int.MinValue. unchecked lets the
        /// constant wrap instead of failing to compile: adding 2^32 gives 1260898918, which is then
        /// XORed with 609277614 and the pn4Q field.
        /// </summary>
        public override string PnDP() => AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 609277614 ^ inLf.pn4Q.anLK);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.NaturalColours;
        public override Bitmap DnDz => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(1640334930 ^ 517373929 ^ inLf.pn4Q.xn4y)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        public override Bitmap XnCl => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(1884340331 ^ 845356839 ^ inLf.pn4Q.hnWd)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        public override Bitmap DnCI => RIEU.LoadBitmapFromDataTHROWS(L9r.ConvertFromBase64StringToByteArray(AnHh.KnQX(-385063868 ^ -1072675707 ^ inLf.pn4Q.jn4w)), false, null, BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData, null);
        public override bool CnCj() => false;
        public OEqt() => znLS.zY7Q();
        internal static bool FY2o() => CY2x == null;
        internal static OEqt yY2G() => CY2x;
    }

    /// <summary>
    /// From this class on, all three bitmap properties return null, so anything reading DnDz, XnCl
    /// or DnCI must handle a null Bitmap.
    /// </summary>
    public class xEqo : AIkn
    {
        internal static xEqo zY2P;
        public static xEqo TEqG() => new xEqo();
        /// <summary>
        /// Three constants are XORed before the pn4Q field; XOR is associative, so regrouping them
        /// would not change the key.
        /// </summary>
        public override string GnWe() => AnHh.KnQX(-438941767 ^ 230833001 ^ -568931230 ^ inLf.pn4Q.znWL);
        public override string CnWa() => AnHh.KnQX(50030686 ^ 1840035669 ^ inLf.pn4Q.sn4E);
        public override string PnDP() => AnHh.KnQX(-1857822558 ^ -878637648 ^ inLf.pn4Q.enWF);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.NaturalColours;
        /// <summary>
        /// No image data for this class; the getter returns null without calling the loader.
        /// </summary>
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => false;
        public xEqo() => znLS.zY7Q();
        internal static bool KY2b() => zY2P == null;
        internal static xEqo VY2z() => zY2P;
    }

    /// <summary>
    /// Like xEqo: NaturalColours, no bitmaps, and CnCj false.
    /// </summary>
    public class KEqb : AIkn
    {
        /// <summary>
        /// Internal static field read by kYUI and WYUj.
        /// </summary>
        internal static KEqb GYUl;
        public static KEqb VEqz() => new KEqb();
        public override string GnWe() => AnHh.KnQX(1249952090 ^ 1845016307 ^ inLf.pn4Q.wn4j);
        public override string CnWa() => AnHh.KnQX(1884340331 ^ 715999189 ^ inLf.pn4Q.enWF);
        /// <summary>
        /// Reuses OEqt.PnDP's unchecked constant, 1260898918 after wrapping, with a different
        /// partner constant and pn4Q field.
        /// </summary>
        public override string PnDP() => AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 370347386 ^ inLf.pn4Q.Vn44);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.NaturalColours;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => false;
        public KEqb() => znLS.zY7Q();
        internal static bool kYUI() => GYUl == null;
        internal static KEqb WYUj() => GYUl;
    }

    /// <summary>
    /// First of the BFBlue classes: onDb returns BFBlue, every bitmap getter returns null, and CnCj
    /// returns true.
    /// </summary>
    public class gEVI : AIkn
    {
        private static gEVI instance;
        public static gEVI JEVj() => new gEVI();
        public override string GnWe() => AnHh.KnQX(-307839273 ^ -317006485 ^ inLf.pn4Q.anLi);
        public override string CnWa() => AnHh.KnQX(1249952090 ^ 1845012895 ^ inLf.pn4Q.wn4j);
        /// <summary>
        /// Same ~-830590478 complement, 830590477, as qEqa.GnWe, here XORed with 1803310779.
        /// </summary>
        public override string PnDP() => AnHh.KnQX(~-830590478 ^ 1803310779 ^ inLf.pn4Q.enWF);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        /// <summary>
        /// True here and in every other BFBlue class in this file.
        /// </summary>
        public override bool CnCj() => true;
        public gEVI() => znLS.zY7Q();
        internal static bool fYUn() => instance == null;
        internal static gEVI kYUc() => instance;
    }

    public class GEVn : AIkn
    {
        /// <summary>
        /// Internal, so eYU6 and zYUd reflect any value assigned elsewhere in the assembly.
        /// </summary>
        internal static GEVn rYUY;
        public static GEVn BEVc() => new GEVn();
        public override string GnWe() => AnHh.KnQX(-1914406132 ^ -791633650 ^ inLf.pn4Q.Vn44);
        public override string CnWa() => AnHh.KnQX(263086578 ^ 383400449 ^ inLf.pn4Q.cnWU);
        public override string PnDP() => AnHh.KnQX(-1136824777 ^ -223181485 ^ inLf.pn4Q.Qn4F);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => true;
        public GEVn() => znLS.zY7Q();
        internal static bool eYU6() => rYUY == null;
        internal static GEVn zYUd() => rYUY;
    }

    public class WEV6 : AIkn
    {
        internal static WEV6 qYUX;
        public static WEV6 gEVd() => new WEV6();
        /// <summary>
        /// -298144049 &lt;&lt; 2 equals -1192576196, which stays within int range, and is then used
        /// in both XORs.
        /// </summary>
        public override string GnWe() => AnHh.KnQX(-298144049 << 2 ^ -1980113315 ^ inLf.pn4Q.TnW9);
        public override string CnWa() => AnHh.KnQX(-853022577 ^ -1028252840 ^ inLf.pn4Q.Fn4V);
        public override string PnDP() => AnHh.KnQX(1639238368 ^ 249341286 ^ inLf.pn4Q.anLK);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => true;
        public WEV6() => znLS.zY7Q();
        internal static bool GYUT() => qYUX == null;
        internal static WEV6 uYU2() => qYUX;
    }

    public class eEVT : AIkn
    {
        /// <summary>
        /// Internal static field checked by gYUS and returned by nYUg.
        /// </summary>
        internal static eEVT uYUU;
        public static eEVT QEV2() => new eEVT();
        public override string GnWe() => AnHh.KnQX(-1231605120 ^ -1615060558 ^ inLf.pn4Q.Tn48);
        /// <summary>
        /// Right shift of a negative int is arithmetic and keeps the sign: -1286345664 &gt;&gt; 1 =
        /// -643172832.
        /// </summary>
        public override string CnWa() => AnHh.KnQX(-1286345664 >> 1 ^ -1396649280 ^ inLf.pn4Q.cn4i);
        /// <summary>
        /// Three constants and the lnWs field are XORed into one key; the order of the XORs does
        /// not affect the result.
        /// </summary>
        public override string PnDP() => AnHh.KnQX(1126882936 ^ 1060865868 ^ 352690070 ^ inLf.pn4Q.lnWs);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => true;
        public eEVT() => znLS.zY7Q();
        internal static bool gYUS() => uYUU == null;
        internal static eEVT nYUg() => uYUU;
    }

    public class wEVS : AIkn
    {
        private static wEVS instance;
        public static wEVS WEVg() => new wEVS();
        /// <summary>
        /// Uses the bnLO field, as cEVW.GnWe and cEVC.CnWa do, but with its own constant pair.
        /// </summary>
        public override string GnWe() => AnHh.KnQX(213156674 ^ 732596576 ^ inLf.pn4Q.bnLO);
        public override string CnWa() => AnHh.KnQX(2031472895 ^ 2044717129 ^ inLf.pn4Q.FnWl);
        public override string PnDP() => AnHh.KnQX(-185926398 ^ -243737505 ^ inLf.pn4Q.LnL5);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => true;
        public wEVS() => znLS.zY7Q();
        internal static bool tYUv() => instance == null;
        internal static wEVS CYUr() => instance;
    }

    public class aEVv : AIkn
    {
        internal static aEVv OYUH;
        public static aEVv qEVr() => new aEVv();
        public override string GnWe() => AnHh.KnQX(-53543183 ^ -2013571126 ^ inLf.pn4Q.WnLy);
        /// <summary>
        /// The &lt;&lt; 6 drops the high bits that shift out, just as the &lt;&lt; 6 in NEqw.PnDP
        /// does.
        /// </summary>
        public override string CnWa() => AnHh.KnQX(2134716651 << 6 ^ -891412711 ^ inLf.pn4Q.LnL5);
        public override string PnDP() => AnHh.KnQX(-745913582 ^ -1516476832 ^ inLf.pn4Q.KnWT);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => true;
        public aEVv() => znLS.zY7Q();
        internal static bool MYUQ() => OYUH == null;
        internal static aEVv oYUL() => OYUH;
    }

    public class IEVQ : AIkn
    {
        private static IEVQ instance;
        public static IEVQ rEVL() => new IEVQ();
        /// <summary>
        /// 1901625209 &gt;&gt; 3 rounds down: 1901625209 / 8 = 237703151.125, giving 237703151
        /// before the XORs.
        /// </summary>
        public override string GnWe() => AnHh.KnQX(1901625209 >> 3 ^ 1907843435 ^ inLf.pn4Q.UnLk);
        public override string CnWa() => AnHh.KnQX(-706711971 ^ -1617190265 ^ inLf.pn4Q.An4g);
        /// <summary>
        /// Same 994190425 &lt;&lt; 6 term as NEqw.PnDP, -796322240 after the low-32-bit cut, paired
        /// with -846058193 and HnLV.
        /// </summary>
        public override string PnDP() => AnHh.KnQX(994190425 << 6 ^ -846058193 ^ inLf.pn4Q.HnLV);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => true;
        public IEVQ() => znLS.zY7Q();
        internal static bool pYUW() => instance == null;
        internal static IEVQ tYUu() => instance;
    }

    public class cEVW : AIkn
    {
        private static cEVW instance;
        public static cEVW NEVu() => new cEVW();
        public override string GnWe() => AnHh.KnQX(282449369 ^ 936101523 ^ inLf.pn4Q.bnLO);
        public override string CnWa() => AnHh.KnQX(1208456493 ^ 2070397079 ^ inLf.pn4Q.VnWg);
        /// <summary>
        /// The first two constants match the start of xEqo.GnWe; only the third constant and the
        /// Xn4b field differ.
        /// </summary>
        public override string PnDP() => AnHh.KnQX(-438941767 ^ 230833001 ^ -1340011919 ^ inLf.pn4Q.Xn4b);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => true;
        public cEVW() => znLS.zY7Q();
        internal static bool UYUC() => instance == null;
        internal static cEVW LYU0() => instance;
    }

    public class cEVC : AIkn
    {
        private static cEVC instance;
        public static cEVC IEV0() => new cEVC();
        /// <summary>
        /// 181262066 &gt;&gt; 3 drops the remainder: 181262066 / 8 = 22657758.25, giving 22657758.
        /// </summary>
        public override string GnWe() => AnHh.KnQX(181262066 >> 3 ^ 789333226 ^ inLf.pn4Q.bn42);
        public override string CnWa() => AnHh.KnQX(1178697754 ^ 1633654570 ^ inLf.pn4Q.bnLO);
        public override string PnDP() => AnHh.KnQX(1208456493 ^ 932969577 ^ inLf.pn4Q.UnLk);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => true;
        public cEVC() => znLS.zY7Q();
        internal static bool bYU9() => instance == null;
        internal static cEVC mYUR() => instance;
    }

    public class TEV9 : AIkn
    {
        private static TEV9 instance;
        public static TEV9 XEVR() => new TEV9();
        public override string GnWe() => AnHh.KnQX(1747777553 ^ 809546493 ^ inLf.pn4Q.An4B);
        /// <summary>
        /// An arithmetic right shift rounds toward negative infinity: -1949401866 / 16 =
        /// -121837616.625, so the result is -121837617, not -121837616.
        /// </summary>
        public override string CnWa() => AnHh.KnQX(-1949401866 >> 4 ^ -1928855686 ^ inLf.pn4Q.RnLJ);
        public override string PnDP() => AnHh.KnQX(-70070245 ^ -987873584 ^ inLf.pn4Q.Sn4H);
        public override BFSvgColourModeEnum onDb() => BFSvgColourModeEnum.BFBlue;
        public override Bitmap DnDz => null;
        public override Bitmap XnCl => null;
        public override Bitmap DnCI => null;
        public override bool CnCj() => true;
        public TEV9() => znLS.zY7Q();
        internal static bool UYUf() => instance == null;
        internal static TEV9 KYUs() => instance;
    }

    public partial class fEVf : AIkn
    {
        /// <summary>
        /// Internal static field of fEVf's own type, so any code in the assembly can read or assign
        /// it.
        /// </summary>
        internal static fEVf iYUB;
    }
}
