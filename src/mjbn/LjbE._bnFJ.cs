namespace mjbn
{
	public partial class LjbE
	{
		// Page acting as the add button
		private class AddButtonPage : zngW
		{
			public override TIkc.AIkn MnhI => EIkN.lIkR.gEVI.JEVj();
			public override object PageTextLangKey => 0;

			// Constructors
			internal AddButtonPage()
			{
				FnLg.znLS.zY7Q();
				// Disabled, so SelectPage and SelectPageFirst never make the add button current.
				nngN = false;
			}
		}
	}
}
