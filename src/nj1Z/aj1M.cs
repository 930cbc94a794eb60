namespace nj1Z
{
    /// <summary>The app's picture box under the name the designer files use; all of it is ElvoRio.BFPictureBox.</summary>
    public class aj1M : ElvoRio.BFPictureBox
    {
    }
}
