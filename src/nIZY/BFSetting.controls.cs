namespace nIZY
{
	public abstract partial class BFSetting<T>
	{
		/// <summary>
		/// The setting's value as its readers take it (Value: loading already gives NotAllowedValue
		/// when the licence check refuses it). Settings that check the licence again at each read
		/// override it.
		/// </summary>
		public virtual T PnDx() => Value;

		/// <summary>Locked by an administrator policy (or the OS is older than the setting needs).</summary>
		public bool jIZh() => IsLocked;

		/// <summary>The licence check allows the setting.</summary>
		public bool XIZk() => IsAllowed;

		/// <summary>The oldest OS the setting works on.</summary>
		public ElvoRio.BFPublicEnums.BFOSVersionEnum bIZp => MinimumOSVersion;
	}
}
