/*
 * Declares, inside the static partial class lIkR, a family of nested TIkc.AIkn subclasses that
 * each give fixed answers to the same set of overridden members. Each class builds its three
 * strings by passing InH5.AnHh.KnQX an int made by XORing literal constants with a field of
 * BnLs.inLf.pn4Q, so the int is worked out again on every call. Each class also returns one
 * BFSvgColourModeEnum value, a CnCj flag and null for all three Bitmap properties. In every fully
 * shown class the static factory only calls the constructor, and the constructor first calls
 * FnLg.znLS.zY7Q(). Each class also pairs a static field with a null test and a getter.
 */
namespace EIkN
{
	public static partial class lIkR
	{
		public partial class sEox : TIkc.AIkn
		{
			/// <summary>
			/// True while LYvG is null. AYvb returns that same field, so a caller can test here
			/// first instead of handling a null result.
			/// </summary>
			internal static bool TYvP()
			{
				return LYvG == null;
			}

			/// <summary>
			/// Returns LYvG as it stands, which may be null; TYvP reports which case applies.
			/// </summary>
			internal static sEox AYvb()
			{
				return LYvG;
			}
		}

		/// <summary>
		/// Blue-mode entry whose CnCj answer is true. It holds no instance fields, so every SEoP
		/// instance returns identical values.
		/// </summary>
		public class SEoP : TIkc.AIkn
		{
			/// <summary>
			/// Static slot shared by all SEoP instances. HYrl tests it for null and dYrI returns
			/// it. The same field-plus-two-accessors pattern repeats in each sibling class below.
			/// </summary>
			internal static SEoP yYvz;

			/// <summary>
			/// Only calls the constructor, so every call also runs FnLg.znLS.zY7Q(). The new
			/// modifier hides any inherited static member of the same name, so code written against
			/// TIkc.AIkn binds to that member and not to this factory.
			/// </summary>
			public new static SEoP TEob()
			{
				return new SEoP();
			}

			/// <summary>
			/// The KnQX argument is literal ^ literal ^ pn4Q.VnWS, evaluated on each call. Changing
			/// either literal or the chosen pn4Q field changes the int passed, and so the string
			/// returned.
			/// </summary>
			public override string GnWe()
			{
				return InH5.AnHh.KnQX(-93504250 ^ -93931164 ^ BnLs.inLf.pn4Q.VnWS);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-1425942415 ^ -2113905444 ^ BnLs.inLf.pn4Q.jn4w);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(1249952090 ^ 304780824 ^ BnLs.inLf.pn4Q.XnLw);
			}

			/// <summary>
			/// Blue here goes with a true CnCj result. In this file the four classes that return
			/// another mode (YEGF, lEG5, cEGM, lEGm) all return false from CnCj.
			/// </summary>
			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			/// <summary>
			/// This and the next two Bitmap overrides return null in every class here, so any
			/// caller that reads them must handle null.
			/// </summary>
			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			/// <summary>
			/// Runs FnLg.znLS.zY7Q() before the instance can be used, whether it is built directly
			/// or through TEob.
			/// </summary>
			public SEoP()
			{
				FnLg.znLS.zY7Q();
			}

			/// <summary>
			/// True while yYvz is null. Test this before using dYrI, which can return null.
			/// </summary>
			internal static bool HYrl()
			{
				return yYvz == null;
			}

			internal static SEoP dYrI()
			{
				return yYvz;
			}
		}

		public class QEGl : TIkc.AIkn
		{
			internal static QEGl iYrj;

			public new static QEGl nEGI()
			{
				return new QEGl();
			}

			public override string GnWe()
			{
				return InH5.AnHh.KnQX(-1373617747 ^ -719892700 ^ BnLs.inLf.pn4Q.WnLy);
			}

			public override string CnWa()
			{
				// The unchecked negation of 1635128217 gives -1635128217 and cannot overflow, so
				// unchecked changes nothing here. It is the first operand of the XOR chain.
				return InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -960618248 ^ BnLs.inLf.pn4Q.Xn4b);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(-476038363 ^ -1144077103 ^ BnLs.inLf.pn4Q.An4B);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public QEGl()
			{
				FnLg.znLS.zY7Q();
			}

			/// <summary>
			/// Paired null test for iYrj; eYrn returns the field itself.
			/// </summary>
			internal static bool LYrE()
			{
				return iYrj == null;
			}

			internal static QEGl eYrn()
			{
				return iYrj;
			}
		}

		public class KEGE : TIkc.AIkn
		{
			/// <summary>
			/// Private, unlike the internal fields of most siblings, so vYrY and bYr6 are the only
			/// way code outside KEGE reaches it.
			/// </summary>
			private static KEGE instance;

			public new static KEGE lEGn()
			{
				return new KEGE();
			}

			public override string GnWe()
			{
				return InH5.AnHh.KnQX(1747777553 ^ 1182514203 ^ BnLs.inLf.pn4Q.bn42);
			}

			public override string CnWa()
			{
				// The unchecked sum is -1902551000 + 1715495205 = -187055795, which fits in an int
				// and does not wrap. That value is then XORed with the next literal and the pn4Q
				// field.
				return InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -307279832 ^ BnLs.inLf.pn4Q.cnWU);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(-189008690 ^ -1094548070 ^ BnLs.inLf.pn4Q.An4g);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public KEGE()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool vYrY()
			{
				return instance == null;
			}

			internal static KEGE bYr6()
			{
				return instance;
			}
		}

		public class rEGY : TIkc.AIkn
		{
			internal static rEGY DYrd;

			public new static rEGY bEG6()
			{
				return new rEGY();
			}

			public override string GnWe()
			{
				// Same shape as every GnWe here: two literals XORed with one pn4Q field (anLi in
				// this class).
				return InH5.AnHh.KnQX(-53543183 ^ -59748185 ^ BnLs.inLf.pn4Q.anLi);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-1231605120 ^ -1190890561 ^ BnLs.inLf.pn4Q.Fn4V);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(1884340331 ^ 265162403 ^ BnLs.inLf.pn4Q.UnLk);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public rEGY()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool XYrX()
			{
				return DYrd == null;
			}

			internal static rEGY bYrT()
			{
				return DYrd;
			}
		}

		public class IEGX : TIkc.AIkn
		{
			/// <summary>
			/// Internal static slot read by qYrU and tYrS.
			/// </summary>
			internal static IEGX CYr2;

			public new static IEGX NEGT()
			{
				return new IEGX();
			}

			public override string GnWe()
			{
				return InH5.AnHh.KnQX(-1436410827 ^ -519253366 ^ BnLs.inLf.pn4Q.Bn4X);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-1409282273 ^ -636456478 ^ BnLs.inLf.pn4Q.Rn47);
			}

			public override string PnDP()
			{
				// Shift binds tighter than ^, so the left operand is 725043382 << 2. In 32-bit
				// arithmetic that is 2900173528 wrapped to -1394793768, and an int shift never
				// throws, even in a checked context.
				return InH5.AnHh.KnQX(725043382 << 2 ^ -65403133 ^ BnLs.inLf.pn4Q.UnWX);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public IEGX()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool qYrU()
			{
				return CYr2 == null;
			}

			internal static IEGX tYrS()
			{
				return CYr2;
			}
		}

		public class VEGU : TIkc.AIkn
		{
			private static VEGU instance;

			public new static VEGU DEGS()
			{
				return new VEGU();
			}

			public override string GnWe()
			{
				return InH5.AnHh.KnQX(1208456493 ^ 2031503304 ^ BnLs.inLf.pn4Q.TnW9);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-230338834 ^ -1858715798 ^ BnLs.inLf.pn4Q.LnLm);
			}

			public override string PnDP()
			{
				// Uses pn4Q.Rn47, the same field IEGX.CnWa uses. The literals differ, so the int
				// passed to KnQX differs too.
				return InH5.AnHh.KnQX(921100232 ^ 1089905039 ^ BnLs.inLf.pn4Q.Rn47);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public VEGU()
			{
				FnLg.znLS.zY7Q();
			}

			/// <summary>
			/// Reports whether the private instance field is null; AYrv returns it.
			/// </summary>
			internal static bool WYrF()
			{
				return instance == null;
			}

			internal static VEGU AYrv()
			{
				return instance;
			}
		}

		public class YEGF : TIkc.AIkn
		{
			private static YEGF instance;

			public new static YEGF EEGv()
			{
				return new YEGF();
			}

			public override string GnWe()
			{
				return InH5.AnHh.KnQX(-1038437996 ^ -2144032328 ^ BnLs.inLf.pn4Q.hnWd);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-93504250 ^ -2017293201 ^ BnLs.inLf.pn4Q.Wn4G);
			}

			public override string PnDP()
			{
				// The left operand is 679816319 << 6, which is 43508244416 truncated to 32 bits,
				// giving 558571456, before the XORs are applied.
				return InH5.AnHh.KnQX(679816319 << 6 ^ 489780286 ^ BnLs.inLf.pn4Q.SnW4);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				// Red here goes with CnCj returning false below, unlike the blue-mode classes.
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFRed;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				// False, like every class here whose colour mode is not BFBlue.
				return false;
			}

			public YEGF()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool lYrH()
			{
				return instance == null;
			}

			internal static YEGF IYrQ()
			{
				return instance;
			}
		}

		public class NEGH : TIkc.AIkn
		{
			internal static NEGH QYrL;

			public new static NEGH XEGQ()
			{
				return new NEGH();
			}

			public override string GnWe()
			{
				return InH5.AnHh.KnQX(1641767670 ^ 1022196370 ^ BnLs.inLf.pn4Q.Vn44);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(873860987 ^ 1727889228 ^ BnLs.inLf.pn4Q.Wn4R);
			}

			public override string PnDP()
			{
				// pn4Q.SnW4 is also used by YEGF.PnDP. Only the literal part of the XOR tells the
				// two calls apart.
				return InH5.AnHh.KnQX(1747777553 ^ 1414960755 ^ BnLs.inLf.pn4Q.SnW4);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public NEGH()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool JYr4()
			{
				return QYrL == null;
			}

			internal static NEGH OYrW()
			{
				return QYrL;
			}
		}

		public class WEG4 : TIkc.AIkn
		{
			internal static WEG4 jYru;

			public new static WEG4 kEGW()
			{
				return new WEG4();
			}

			public override string GnWe()
			{
				// pn4Q.An4g also feeds KEGE.PnDP and XEGD.PnDP, each with its own literals.
				return InH5.AnHh.KnQX(556414773 ^ 1800646333 ^ BnLs.inLf.pn4Q.An4g);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-476038363 ^ -1389499883 ^ BnLs.inLf.pn4Q.Qn4F);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(1982361036 ^ 1077362614 ^ BnLs.inLf.pn4Q.znWL);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public WEG4()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool sYrD()
			{
				return jYru == null;
			}

			internal static WEG4 qYrC()
			{
				return jYru;
			}
		}

		public class XEGD : TIkc.AIkn
		{
			internal static XEGD pYr0;

			public new static XEGD nEGC()
			{
				return new XEGD();
			}

			public override string GnWe()
			{
				// Three literals are XORed here instead of two. XOR is associative, so the result
				// is the same whatever the grouping.
				return InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -891419319 ^ BnLs.inLf.pn4Q.RnLG);
			}

			public override string CnWa()
			{
				// 1717301895 >> 3 is 214662736, because the three low bits are dropped, and this
				// is done before the XOR.
				return InH5.AnHh.KnQX(1717301895 >> 3 ^ 635579588 ^ BnLs.inLf.pn4Q.Tn48);
			}

			public override string PnDP()
			{
				// Shares the first literal and the An4g field with KEGE.PnDP, and only the second
				// literal differs. Swapping the two would swap the strings the classes return.
				return InH5.AnHh.KnQX(-189008690 ^ -1094553968 ^ BnLs.inLf.pn4Q.An4g);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public XEGD()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool TYrA()
			{
				return pYr0 == null;
			}

			internal static XEGD dYr9()
			{
				return pYr0;
			}
		}

		public class LEGA : TIkc.AIkn
		{
			internal static LEGA CYrR;

			public new static LEGA xEG9()
			{
				return new LEGA();
			}

			public override string GnWe()
			{
				return InH5.AnHh.KnQX(263086578 ^ 1020030252 ^ BnLs.inLf.pn4Q.VnWg);
			}

			public override string CnWa()
			{
				// Negating -1639238368 gives 1639238368. That fits in an int, so the unchecked
				// context does not come into play.
				return InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 356285016 ^ BnLs.inLf.pn4Q.tnLM);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(50030686 ^ 534907313 ^ BnLs.inLf.pn4Q.HnLV);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public LEGA()
			{
				FnLg.znLS.zY7Q();
			}

			/// <summary>
			/// Paired null test for CYrR; CYrf returns the field.
			/// </summary>
			internal static bool QYrN()
			{
				return CYrR == null;
			}

			internal static LEGA CYrf()
			{
				return CYrR;
			}
		}

		public class VEGN : TIkc.AIkn
		{
			private static VEGN instance;

			public new static VEGN gEGf()
			{
				return new VEGN();
			}

			public override string GnWe()
			{
				// Uses pn4Q.LnLm, the field VEGU.CnWa also uses, with different literals.
				return InH5.AnHh.KnQX(-683474306 ^ -1271884186 ^ BnLs.inLf.pn4Q.LnLm);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-1182085536 ^ -73122520 ^ BnLs.inLf.pn4Q.hnWd);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(-1862942099 ^ -339214856 ^ BnLs.inLf.pn4Q.rnWv);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public VEGN()
			{
				FnLg.znLS.zY7Q();
			}

			/// <summary>
			/// Reports whether the private instance field is null; EYrK returns it.
			/// </summary>
			internal static bool WYrB()
			{
				return instance == null;
			}

			internal static VEGN EYrK()
			{
				return instance;
			}
		}

		public class fEGB : TIkc.AIkn
		{
			internal static fEGB dYrO;

			public new static fEGB MEGK()
			{
				return new fEGB();
			}

			public override string GnWe()
			{
				// The first literal, -1436410827, also opens IEGX.GnWe. The second literal and the
				// pn4Q field (RnLJ) make the argument differ.
				return InH5.AnHh.KnQX(-1436410827 ^ -539276154 ^ BnLs.inLf.pn4Q.RnLJ);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-335452966 ^ -1827684739 ^ BnLs.inLf.pn4Q.xn4y);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(-246794088 ^ -1549688391 ^ BnLs.inLf.pn4Q.Wn4R);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public fEGB()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool FYr7()
			{
				return dYrO == null;
			}

			internal static fEGB MYrJ()
			{
				return dYrO;
			}
		}

		public class NEG7 : TIkc.AIkn
		{
			internal static NEG7 dYrh;

			public new static NEG7 FEGJ()
			{
				return new NEG7();
			}

			public override string GnWe()
			{
				// pn4Q.RnLG is also the field in XEGD.GnWe, which uses a three-literal chain
				// instead.
				return InH5.AnHh.KnQX(2047571219 ^ 1886403499 ^ BnLs.inLf.pn4Q.RnLG);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-1136824777 ^ -955608562 ^ BnLs.inLf.pn4Q.WnLy);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(746894496 ^ 1937579163 ^ BnLs.inLf.pn4Q.FnLq);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public NEG7()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool qYr5()
			{
				return dYrh == null;
			}

			/// <summary>
			/// May return null; qYr5 reports whether it does.
			/// </summary>
			internal static NEG7 fYr3()
			{
				return dYrh;
			}
		}

		public class lEG5 : TIkc.AIkn
		{
			private static lEG5 instance;

			public new static lEG5 BEG3()
			{
				return new lEG5();
			}

			public override string GnWe()
			{
				return InH5.AnHh.KnQX(263086578 ^ 1425922149 ^ BnLs.inLf.pn4Q.Yn4z);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-1176472409 ^ -1982864599 ^ BnLs.inLf.pn4Q.Un4d);
			}

			public override string PnDP()
			{
				// 1001908837 + 1976675840 = 2978584677 overflows an int, and unchecked lets it
				// wrap to -1316382619 instead of throwing.
				return InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -480113016 ^ BnLs.inLf.pn4Q.Wn4R);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				// The only Green mode in this file, and it also returns false from CnCj.
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFGreen;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return false;
			}

			public lEG5()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool xYrM()
			{
				return instance == null;
			}

			internal static lEG5 kYrZ()
			{
				return instance;
			}
		}

		public class cEGM : TIkc.AIkn
		{
			private static cEGM instance;

			public new static cEGM DEGZ()
			{
				return new cEGM();
			}

			public override string GnWe()
			{
				// Shift binds tighter than ^. -1909027890 >> 1 is an arithmetic shift that keeps
				// the sign, giving -954513945.
				return InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1137933502 ^ BnLs.inLf.pn4Q.WnLy);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-185926398 ^ -308496147 ^ BnLs.inLf.pn4Q.cnWU);
			}

			public override string PnDP()
			{
				// pn4Q.WnLy also feeds GnWe in this class. The different three-literal chain here
				// keeps the two KnQX arguments apart.
				return InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -8058962 ^ BnLs.inLf.pn4Q.WnLy);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFRed;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return false;
			}

			public cEGM()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool xYrm()
			{
				return instance == null;
			}

			/// <summary>
			/// Returns the private instance field, possibly null; xYrm tests it.
			/// </summary>
			internal static cEGM dYrk()
			{
				return instance;
			}
		}

		public class lEGm : TIkc.AIkn
		{
			internal static lEGm CYr1;

			public new static lEGm OEGk()
			{
				return new lEGm();
			}

			public override string GnWe()
			{
				return InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -603098524 ^ BnLs.inLf.pn4Q.Sn4H);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-385063868 ^ -1318956104 ^ BnLs.inLf.pn4Q.An4B);
			}

			public override string PnDP()
			{
				// pn4Q.An4B also feeds CnWa in this class. The negated literal -1954357114 fits in
				// an int, and it and the other literal make the two arguments differ.
				return InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -739447408 ^ BnLs.inLf.pn4Q.An4B);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				// The only Yellow mode here, paired with a false CnCj.
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFYellow;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return false;
			}

			public lEGm()
			{
				FnLg.znLS.zY7Q();
			}

			internal static bool hYrw()
			{
				return CYr1 == null;
			}

			internal static lEGm UYrp()
			{
				return CYr1;
			}
		}

		public class KEGw : TIkc.AIkn
		{
			internal static KEGw cYre;

			public new static KEGw kEGp()
			{
				return new KEGw();
			}

			public override string GnWe()
			{
				// 1647785640 << 5 is 52729140480 truncated to 32 bits, giving 1189532928, before
				// it is XORed with 517067321 and pn4Q.Xn4b.
				return InH5.AnHh.KnQX(1647785640 << 5 ^ 517067321 ^ BnLs.inLf.pn4Q.Xn4b);
			}

			public override string CnWa()
			{
				return InH5.AnHh.KnQX(-1213342038 ^ -2066744748 ^ BnLs.inLf.pn4Q.VnWg);
			}

			public override string PnDP()
			{
				return InH5.AnHh.KnQX(-1231605120 ^ -2009272378 ^ BnLs.inLf.pn4Q.Gn4D);
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.BFBlue;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return true;
			}

			public KEGw()
			{
				FnLg.znLS.zY7Q();
			}

			/// <summary>
			/// Paired null test for cYre; rYrq returns it.
			/// </summary>
			internal static bool MYra()
			{
				return cYre == null;
			}

			internal static KEGw rYrq()
			{
				return cYre;
			}
		}

		public partial class VEGa : TIkc.AIkn
		{
			/// <summary>
			/// Private static slot of this partial class, not reachable by name from outside VEGa.
			/// </summary>
			private static VEGa uYrV;

			/// <summary>
			/// Like the sibling factories, it only calls the constructor.
			/// </summary>
			public new static VEGa MEGq()
			{
				return new VEGa();
			}

			public override string GnWe()
			{
				// Uses the same two-literals-XOR-pn4Q-field pattern, here with wn4j.
				return InH5.AnHh.KnQX(2039977383 ^ 1592651248 ^ BnLs.inLf.pn4Q.wn4j);
			}
		}
	}
}
