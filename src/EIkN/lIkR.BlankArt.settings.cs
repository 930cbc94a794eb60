namespace EIkN
{
	public static partial class lIkR
	{
		// The tab control's add-button page icon (mjbn's AddButtonPage); its art is hidden too.
		public class gEVI : BlankArtIcon
		{
			public static gEVI JEVj()
			{
				return new gEVI();
			}
		}
	}
}
