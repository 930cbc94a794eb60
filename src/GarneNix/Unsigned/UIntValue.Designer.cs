namespace GarneNix.Unsigned
{
    public class UIntValue : Values.TypedValue<uint>
	{
		internal static UIntValue Instance;

		public UIntValue()
		{
			Runtime.Startup.Initialize();
		}

		internal static bool IsInstanceMissing()
		{
			return Instance == null;
		}

		internal static UIntValue GetInstance()
		{
			return Instance;
		}
	}
}
