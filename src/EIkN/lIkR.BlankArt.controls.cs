namespace EIkN
{
	public static partial class lIkR
	{
		/// <summary>
		/// A blank-art icon is an SVG icon of the program (TIkc.AIkn), as its callers hold it,
		/// whose SVG data and bitmaps are hidden: it carries none, and its renderings stay the blank
		/// placeholders above.
		/// </summary>
		public abstract partial class BlankArtIcon
		{
			/// <summary>No SVG data.</summary>
			public override string PnDP()
			{
				return "";
			}

			/// <summary>No colour mode of its own.</summary>
			public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb()
			{
				return ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL;
			}

			/// <summary>No bitmap.</summary>
			public override System.Drawing.Bitmap DnDz => null;

			/// <summary>No bitmap.</summary>
			public override System.Drawing.Bitmap XnCl => null;

			/// <summary>No bitmap.</summary>
			public override System.Drawing.Bitmap DnCI => null;

			public override bool CnCj()
			{
				return false;
			}
		}
	}
}
