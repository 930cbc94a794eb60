namespace WmB;

public static partial class zms
{
	/// <summary>
	/// How SetControlDefaultFontScaledWithFontModeUITHREADONLY treats a control's font: Normal and
	/// Regular set the default font (Normal also gives tool strips their regular font),
	/// KeepExistingFont walks the controls for scaling but assigns no font.
	/// </summary>
	public enum LEyF
	{
		Normal = 0,
		Regular = 1,
		KeepExistingFont = 2
	}
}
