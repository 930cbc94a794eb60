namespace EIkN
{
	public static partial class lIkR
	{
		// The generic file image RIEU.FileAndWindowIcons gives files that have no icon of their own; its art is hidden too.
		public class GenericFileIcon : BlankArtIcon
		{
			public static GenericFileIcon Get()
			{
				return new GenericFileIcon();
			}
		}
	}
}
