namespace EIkN
{
	public static partial class lIkR
	{
		/// <summary>
		/// An icon of the program whose SVG art is hidden: there is no SVG data and no bitmap to
		/// draw, so every rendering is a blank (transparent) placeholder of the size asked for.
		/// Its name and cache key are its class name. It is an icon of the program's kind
		/// (TIkc.AIkn), as the pages and buttons that show these icons type them.
		/// </summary>
		public abstract partial class BlankArtIcon : TIkc.AIkn
		{
			protected BlankArtIcon()
			{
				FnLg.znLS.zY7Q();
			}

			public override string GnWe()
			{
				return GetType().Name;
			}

			public override string CnWa()
			{
				return GetType().Name;
			}

			public override mIj5.gIjh RenderSvgToBitmapWorkerCoreDONOTUSE(System.Drawing.Size size, out System.Drawing.Size sizeReturnedImage, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, bool switchToLightIconForDarkTheme = false)
			{
				sizeReturnedImage = size;
				return new mIj5.gIjh(QIES.RIEU.GetBitmapFromColour(size.Width, size.Height, System.Drawing.Color.Transparent, GetType().Name), true);
			}
		}

		/// <summary>
		/// The program's logo, the image Program.Main hands to the start-up. Its art is hidden.
		/// </summary>
		public class vEq5 : BlankArtIcon
		{
			public static vEq5 QEq3()
			{
				return new vEq5();
			}
		}

		// The icons below are named by the program's files; their art is hidden as well.

		public class FEzl : BlankArtIcon
		{
			public static FEzl oEzI()
			{
				return new FEzl();
			}
		}

		public class HEqD : BlankArtIcon
		{
			public static HEqD zEqC()
			{
				return new HEqD();
			}
		}

		public class JEoR : BlankArtIcon
		{
			public static JEoR wEoN()
			{
				return new JEoR();
			}
		}

		public class JEoy : BlankArtIcon
		{
			public static JEoy dEom()
			{
				return new JEoy();
			}
		}

		public class JEqF : BlankArtIcon
		{
			public static JEqF vEqv()
			{
				return new JEqF();
			}
		}

		public class JEza : BlankArtIcon
		{
			public static JEza kEzq()
			{
				return new JEza();
			}
		}

		public class JnIu : BlankArtIcon
		{
			public static JnIu cnID()
			{
				return new JnIu();
			}
		}

		public class MEah : BlankArtIcon
		{
			public static MEah EEa5()
			{
				return new MEah();
			}
		}

		public class MnId : BlankArtIcon
		{
			public static MnId mnIX()
			{
				return new MnId();
			}
		}

		public class NEa2 : BlankArtIcon
		{
			public static NEa2 bEaU()
			{
				return new NEa2();
			}
		}

		public class PEPk : BlankArtIcon
		{
			public static PEPk lEP1()
			{
				return new PEPk();
			}
		}

		public class PEVq : BlankArtIcon
		{
			public static PEVq UEVV()
			{
				return new PEVq();
			}
		}

		public class VEPp : BlankArtIcon
		{
			public static VEPp LEPe()
			{
				return new VEPp();
			}
		}

		public class VEth : BlankArtIcon
		{
			public static VEth GEt5()
			{
				return new VEth();
			}
		}

		public class XEPG : BlankArtIcon
		{
			public static XEPG hEPP()
			{
				return new XEPG();
			}
		}

		public class hEP6 : BlankArtIcon
		{
			public static hEP6 cEPd()
			{
				return new hEP6();
			}
		}

		public class lEbR : BlankArtIcon
		{
			public static lEbR FEbN()
			{
				return new lEbR();
			}
		}

		public class pEtV : BlankArtIcon
		{
			public static pEtV OEtt()
			{
				return new pEtV();
			}
		}

		public class qEtL : BlankArtIcon
		{
			public static qEtL LEt4()
			{
				return new qEtL();
			}
		}

		public class rEqH : BlankArtIcon
		{
			public static rEqH hEqQ()
			{
				return new rEqH();
			}
		}

		public class sEaO : BlankArtIcon
		{
			public static sEaO oEa7()
			{
				return new sEaO();
			}
		}

		public class unlK : BlankArtIcon
		{
			public static unlK LnlO()
			{
				return new unlK();
			}
		}

		public class wEaj : BlankArtIcon
		{
			public static wEaj HEaE()
			{
				return new wEaj();
			}
		}

		public class wEtR : BlankArtIcon
		{
			public static wEtR YEtN()
			{
				return new wEtR();
			}
		}

		public class xEz4 : BlankArtIcon
		{
			public static xEz4 TEzW()
			{
				return new xEz4();
			}
		}

		public class xnIj : BlankArtIcon
		{
			public static xnIj RnIE()
			{
				return new xnIj();
			}
		}

		public class yEzE : BlankArtIcon
		{
			public static yEzE qEzn()
			{
				return new yEzE();
			}
		}

		public class ynjE : BlankArtIcon
		{
			public static ynjE jnjn()
			{
				return new ynjE();
			}
		}
	}
}
