namespace nIZY
{
	public abstract partial class BFSetting<T>
	{
		/// <summary>
		/// The setting was loaded once (LoadSetting ran); readers such as WmB.zms load it on first
		/// use.
		/// </summary>
		public bool YIZt { get; private set; }
	}
}
