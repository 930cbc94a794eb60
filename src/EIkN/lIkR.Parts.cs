namespace EIkN
{
	public static partial class lIkR
	{
		// The other halves of icons that the files declare only in part. Their art is hidden: no
		// SVG data and no bitmaps, so each draws as a blank placeholder of the size asked for.

		public partial class sEox
		{
			internal static sEox LYvG;

			public override string GnWe()
			{
				return nameof(sEox);
			}

			public override string CnWa()
			{
				return nameof(sEox);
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

		public partial class VEGa
		{
			public override string CnWa()
			{
				return nameof(VEGa);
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
