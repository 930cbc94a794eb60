/*
 * Gives BFFunctions's image-size calculation the short name GUi, passing every argument through
 * unchanged and returning its result.
 */
using System.Drawing;

namespace MUK
{
    public abstract partial class DUB
    {
        /// <summary>BFFunctions.CalcImageSize under the name its callers use.</summary>
        public static Size GUi(Size size, Size constraintSize, Size maximumSize, int tollerance, bool stretchDimensions)
        {
            return CalcImageSize(size, constraintSize, maximumSize, tollerance, stretchDimensions);
        }
    }
}
