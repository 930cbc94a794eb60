namespace EIkN
{
	public static partial class lIkR
	{
		// The other halves of the icons that IEqm.cs declares only in part. Their art is hidden: no
		// SVG data and no bitmaps, so each draws as a blank placeholder of the size asked for.

		public partial class IEqm
		{
			internal static IEqm CY21;

			public override string GnWe()
			{
				return nameof(IEqm);
			}

			public override string CnWa()
			{
				return nameof(IEqm);
			}

			public override string PnDP()
			{
				return "";
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NaturalColours;
			}
		}

		public partial class fEVf
		{
			public override string GnWe()
			{
				return nameof(fEVf);
			}

			public override string CnWa()
			{
				return nameof(fEVf);
			}

			public override string PnDP()
			{
				return "";
			}

			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NaturalColours;
			}

			public override System.Drawing.Bitmap DnDz => null;

			public override System.Drawing.Bitmap XnCl => null;

			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return false;
			}
		}
	}
}
