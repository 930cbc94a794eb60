namespace GarneNix.Numbers
{
    public class IntValue : Values.TypedValue<int>
	{
		internal static IntValue Instance;

		public IntValue()
		{
			Runtime.Startup.Initialize();
		}

		internal static bool IsInstanceMissing()
		{
			return Instance == null;
		}

		internal static IntValue GetInstance()
		{
			return Instance;
		}
	}
}
