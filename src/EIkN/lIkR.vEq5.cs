namespace EIkN
{
	public static partial class lIkR
	{
		/// <summary>
		/// The program's logo, the image Program.Main hands to the start-up. Its SVG art is hidden,
		/// so it carries no SVG data and draws as a blank placeholder of the size asked for.
		/// </summary>
		public partial class vEq5 : TIkc.AIkn
		{
			public static vEq5 QEq3()
			{
				return new vEq5();
			}

			public override string GnWe()
			{
				return nameof(vEq5);
			}

			public override string CnWa()
			{
				return nameof(vEq5);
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

			public vEq5()
			{
				FnLg.znLS.zY7Q();
			}
		}
	}
}
