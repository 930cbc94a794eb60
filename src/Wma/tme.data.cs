using System.Text;

namespace Wma
{
    public static partial class tme
    {
        // Stands apart from tme.cs so that it is in the build while tme.cs is not.
        [zcq.Gca]
        public static string hks(byte[] values)
        {
            // Null gives an empty string, the same as an empty array; bytes are joined with ", "
            // in decimal.
            if (values == null)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }

                sb.Append(zKD.SKu.LKC(values[i], null));
            }
            return EVDADOR.StringBuilderExtensions.MZe(sb);
        }
    }
}
