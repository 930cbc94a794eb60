namespace nIZY
{
	public abstract partial class BFSetting<T>
	{
		/// <summary>
		/// Sets the value even when locked and saves it at once. No lock can refuse it, so it
		/// returns true (the token handlers of CalroRel's OAuthLoginHelper take it as one).
		/// </summary>
		public bool aIZf(T value)
		{
			SetValue(value);
			SaveSetting(false);
			return true;
		}
	}
}
