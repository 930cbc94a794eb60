namespace GarneNix.Text
{
    public class StringValue : Values.TypedValue<string>
    {
        private static StringValue Instance;

        public StringValue()
        {
            Runtime.Startup.Initialize();
        }

        internal static bool IsInstanceMissing()
        {
            return Instance == null;
        }

        internal static StringValue GetInstance()
        {
            return Instance;
        }
    }
}
