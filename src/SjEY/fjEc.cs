namespace SjEY
{
    /// <summary>
    /// A control's image holder under the name the controls use; the body is
    /// ButtonImages.ButtonImage.
    /// </summary>
    public partial class fjEc : ButtonImages.ButtonImage
    {
    }
}
