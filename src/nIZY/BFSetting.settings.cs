namespace nIZY
{
	public abstract partial class BFSetting<T>
	{
		/// <summary>Sets the value even when locked and saves it at once.</summary>
		public void aIZf(T value)
		{
			SetValue(value);
			SaveSetting(false);
		}
	}
}
