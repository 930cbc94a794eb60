using System.Windows.Forms;
using ElvoRio;

namespace uiF
{
    /// <summary>Flag tests: true when every bit of the flag is set in the value.</summary>
    public static partial class Kig
    {
        public static bool QiL(Keys value, Keys flag) => (value & flag) == flag;

        public static bool DiQ(MouseButtons value, MouseButtons flag) => (value & flag) == flag;

        public static bool giv(BFPublicEnums.BFWindowStyle value, BFPublicEnums.BFWindowStyle flag) => (value & flag) == flag;

        public static bool yir(BFPublicEnums.BFWindowStyleEx value, BFPublicEnums.BFWindowStyleEx flag) => (value & flag) == flag;
    }
}
