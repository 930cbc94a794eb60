namespace EIkN
{
	public static partial class lIkR
	{
		/// <summary>The help icon of the tray menu (missing art: a blank placeholder).</summary>
		public class VEGN : BlankArtIcon
		{
			public static VEGN gEGf()
			{
				return new VEGN();
			}
		}
	}
}
