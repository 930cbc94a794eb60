namespace nIZY
{
	public abstract partial class BFSetting<T>
	{
		/// <summary>How the value is protected at rest (EncryptionMode); 0 is not encrypted.</summary>
		public BFPublicEnums.BFSettingEncryptionModeEnum QIZe => EncryptionMode;
	}
}
